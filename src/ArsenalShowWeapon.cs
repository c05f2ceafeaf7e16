/// <summary>
/// 买了礼包后在武器库里展示礼包的武器
/// </summary>
public class ArsenalShowWeapon
{
	/// <summary>
	/// Dispatches GUI_ARSENAL with the first gold package id as data and param 0.
	/// </summary>
	public static void ShowGoldPackageWeapons()
	{
		EventManager.GetInstance().dispath(EventKey.GUI_ARSENAL, ShopBuyPackageWin.goldPackageIds[0], 0);
	}

	/// <summary>
	/// Same, with the first silver package id.
	/// </summary>
	public static void ShowYinPackageWeapons()
	{
		EventManager.GetInstance().dispath(EventKey.GUI_ARSENAL, ShopBuyPackageWin.silverPackageIds[0], 0);
	}
}
