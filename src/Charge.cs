/// <summary>
/// 玩家的金币、能量、道具数量和强化进度
/// </summary>
public class Charge
{
	/// <summary>
	/// These are plain statics that start at zero each run. Nothing in this class loads or saves
	/// them.
	/// </summary>
	public static int moneyNum = 0;
	public static int energyNum = 0;
	public static int itemCount1 = 0;
	public static int itemCount2 = 0;
	public static int itemCount3 = 0;
	public static int strengthenLevel = 0;
	//剩余强化次数
	public static int strengthenTimes = 5;
}
