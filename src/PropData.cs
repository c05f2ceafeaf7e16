/// <summary>
/// 一种道具和数量（10201金币 10202能量），购买时带价格
/// </summary>
public class PropData
{
	public int id;
	public int num;
	public int price;

	/// <summary>
	/// The constructor leaves price at 0; set it before showing the prop in a purchase window.
	/// </summary>
	public PropData(int id, int num)
	{
		this.id = id;
		this.num = num;
	}

	//放进玩家背包
	public static void AddToPlayer(int id, int num)
	{
		PropManager.GetInstance().AddProp(id, num);
	}
}
