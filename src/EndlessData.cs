/// <summary>
/// 无尽模式的当前关卡：第curPage页的第curLevel关，每页levelsPerPage关
/// </summary>
public class EndlessData
{
	/// <summary>
	/// Both counters are 1-based, so page 1, level 1 is the start.
	/// </summary>
	public static int curLevel = 1;
	public static int curPage = 1;
	public static int levelsPerPage = 10;
}
