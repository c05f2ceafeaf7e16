/// <summary>
/// 一级的主角属性：暴击率(binggo)、防御、血量、速度，升到下一级要的经验
/// </summary>
public class PlayerData
{
	/// <summary>
	/// PlayerDataManager.GetData leaves _type unset, so it stays 0 there.
	/// </summary>
	public int _type;
	public int level;
	public float binggo;
	public float def;
	public float hp;
	public float speed;
	public float nextExp;
}
