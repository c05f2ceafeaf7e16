/// <summary>
/// 一把枪的数据：射击间隔（秒）、伤害、弹夹容量
/// </summary>
public class WeaponData
{
	//装备位置：主武器、副武器
	public enum LoadPos
	{
		main,
		second
	}

	public int id;
	/// <summary>
	/// Defaults: one shot a second, 100 damage and five rounds per clip.
	/// </summary>
	public float shootSpeedtime = 1f;
	public float shootDamage = 100f;
	public int bulletCapacity = 5;
}
