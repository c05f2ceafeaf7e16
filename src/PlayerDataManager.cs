/// <summary>
/// 主角等级表
/// </summary>
public class PlayerDataManager
{
	//等级，暴击率，防御，血量，速度，升级经验
	private static float[,] table = {
		{1, 5.2f, 13f, 240f, 101f, 105f}, {2, 5.4f, 16f, 280f, 102f, 220f}, {3, 5.6f, 19f, 320f, 103f, 345f},
		{4, 5.8f, 22f, 360f, 104f, 480f}, {5, 6.0f, 25f, 400f, 105f, 625f}, {6, 6.2f, 28f, 440f, 106f, 780f},
		{7, 6.4f, 31f, 480f, 107f, 945f}, {8, 6.6f, 34f, 520f, 108f, 1120f}, {9, 6.8f, 37f, 560f, 109f, 1305f},
		{10, 7.0f, 40f, 600f, 110f, 1500f}, {11, 7.2f, 43f, 640f, 111f, 1705f}, {12, 7.4f, 46f, 680f, 112f, 1920f},
		{13, 7.6f, 49f, 720f, 113f, 2145f}, {14, 7.8f, 52f, 760f, 114f, 2380f}, {15, 8.0f, 55f, 800f, 115f, 2625f},
		{16, 8.2f, 58f, 840f, 116f, 2880f}, {17, 8.4f, 61f, 880f, 117f, 3145f}, {18, 8.6f, 64f, 920f, 118f, 3420f},
		{19, 8.8f, 67f, 960f, 119f, 3705f}, {20, 9.0f, 70f, 1000f, 120f, 4000f}, {21, 9.2f, 73f, 1040f, 121f, 4305f},
		{22, 9.4f, 76f, 1080f, 122f, 4620f}, {23, 9.6f, 79f, 1120f, 123f, 4945f}, {24, 9.8f, 82f, 1160f, 124f, 5280f},
		{25, 10.0f, 85f, 1200f, 125f, 5625f}, {26, 10.2f, 88f, 1240f, 126f, 5980f}, {27, 10.4f, 91f, 1280f, 127f, 6345f},
		{28, 10.6f, 94f, 1320f, 128f, 6720f}, {29, 10.8f, 97f, 1360f, 129f, 7105f}, {30, 11.0f, 100f, 1400f, 130f, 7500f},
		{31, 11.2f, 103f, 1440f, 131f, 7905f}, {32, 11.4f, 106f, 1480f, 132f, 8320f}, {33, 11.6f, 109f, 1520f, 133f, 8745f},
		{34, 11.8f, 112f, 1560f, 134f, 9180f}, {35, 12.0f, 115f, 1600f, 135f, 9625f}, {36, 12.2f, 118f, 1640f, 136f, 10080f},
		{37, 12.4f, 121f, 1680f, 137f, 10545f}, {38, 12.6f, 124f, 1720f, 138f, 11020f}, {39, 12.8f, 127f, 1760f, 139f, 11505f},
		{40, 13.0f, 130f, 1800f, 140f, 12000f}, {41, 13.2f, 133f, 1840f, 141f, 12505f}, {42, 13.4f, 136f, 1880f, 142f, 13020f},
		{43, 13.6f, 139f, 1920f, 143f, 13545f}, {44, 13.8f, 142f, 1960f, 144f, 14080f}, {45, 14.0f, 145f, 2000f, 145f, 14625f},
		{46, 14.2f, 148f, 2040f, 146f, 15180f}, {47, 14.4f, 151f, 2080f, 147f, 15745f}, {48, 14.6f, 154f, 2120f, 148f, 16320f},
		{49, 14.8f, 157f, 2160f, 149f, 16905f}, {50, 15.0f, 160f, 2200f, 150f, 17500f}
	};

	/// <summary>
	/// The row is level minus one, so valid levels run from 1 to 50, and any other level throws
	/// IndexOutOfRangeException. Level 3 gives binggo 5.6, def 19, hp 320, speed 103 and nextExp
	/// 345.
	/// </summary>
	public static PlayerData GetData(int level)
	{
		PlayerData data = new PlayerData();
		data.level = level;
		data.binggo = table[level - 1, 1];
		data.def = table[level - 1, 2];
		data.hp = table[level - 1, 3];
		data.speed = table[level - 1, 4];
		data.nextExp = table[level - 1, 5];
		return data;
	}

	public static PlayerData curData
	{
		// Built anew on every read from PlayerState.heroLevel. A level change shows at once, and
		// edits to the returned object are not kept.
		get { return GetData(PlayerState.heroLevel); }
	}

	/// <summary>
	/// 战斗力：主角等级和强化等级的属性合计
	/// </summary>
	public static int GetFightNum()
	{
		PlayerData hero = curData;
		PlayerData streng = PlayerStrengthenManager.curData;
		// Crit is weighted 10, defense 2, and hp and speed 1 each, and the float total is
		// truncated to int. Level 1 alone gives 5.2*10 + 13*2 + 240 + 101, about 419, before
		// strengthen values are added.
		return (int)((hero.binggo + streng.binggo) * 10 + (hero.def + streng.def) * 2 + (hero.hp + streng.hp) + (hero.speed + streng.speed));
	}
}
