/// <summary>
/// 主界面状态：充值图标是否显示，是否有待开的奖池
/// </summary>
public class GameState
{
	public static int chargeState = 0;
	public static bool lotteryPending = false;
}
