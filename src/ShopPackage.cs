/// <summary>
/// 商城礼包
/// </summary>
public class ShopPackage
{
	//礼包购买后刷新的事件key
	public const string refreshEvent = "ShopPackageRefresh";
}
