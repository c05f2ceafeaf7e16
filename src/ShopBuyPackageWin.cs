/// <summary>
/// 土豪金和土豪银礼包：第一个是武器，后三个是道具，数量一一对应
/// </summary>
public class ShopBuyPackageWin
{
	/// <summary>
	/// Entry i of the ids goes with entry i of the counts, so gold's second item comes twenty times
	/// and silver's ten.
	/// </summary>
	public static int[] goldPackageIds = {2006, 10405, 10406, 10407};
	public static int[] goldPackageCounts = {1, 20, 20, 20};
	public static int[] silverPackageIds = {2005, 10401, 10402, 10403};
	public static int[] silverPackageCounts = {1, 10, 10, 10};
}
