/// <summary>
/// 推送礼包：是否已买（1已买），买后是否还要展示礼包武器
/// </summary>
public class TuisongData
{
	public static int czLBBought = 0;
	public static int thGoldBought = 0;
	public static int thSilverBought = 0;
	public static int energyLBBought = 0;
	/// <summary>
	/// Both flags start true, so the weapons show until something turns a flag off.
	/// </summary>
	public static bool showGoldWeapons = true;
	public static bool showSilverWeapons = true;
}
