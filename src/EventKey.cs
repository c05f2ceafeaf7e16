/// <summary>
/// 所有事件的key
/// </summary>
public class EventKey
{
	/// <summary>
	/// Each value repeats its constant's name. EventManager keys its dictionary by these strings,
	/// so matching is exact and case-sensitive. Dispatching a key that has no listeners does
	/// nothing, and two constants holding the same text would share one callback list.
	/// </summary>
	public const string TASKGET = "TASKGET";
	public const string GameFail = "GameFail";
	public const string GameSuccess = "GameSuccess";
	public const string WujinFinished = "WujinFinished";
	public const string WujinEnterGate = "WujinEnterGate";
	public const string TexXieStart = "TexXieStart";
	public const string TexXieOver = "TexXieOver";
	public const string PlanStopTimeCheck = "PlanStopTimeCheck";
	public const string PAUSE_CHECK = "PAUSE_CHECK";
	public const string RESULTSAFE = "RESULTSAFE";
	public const string RETURN_MAIN = "RETURN_MAIN";
	public const string OPEN_GUI_STORE = "OPEN_GUI_STORE";
	public const string GUI_LEVEL = "GUI_LEVEL";
	public const string GUI_PLAYERINFO = "GUI_PLAYERINFO";
	/// <summary>
	/// ArsenalShowWeapon dispatches this key with a package's first weapon id as data and param 0.
	/// </summary>
	public const string GUI_ARSENAL = "GUI_ARSENAL";
	/// <summary>
	/// Some values here are upper-case and others mixed-case. Use the constant rather than retyped
	/// text, or the lookup misses silently.
	/// </summary>
	public const string SHOW_UI_PANEL = "SHOW_UI_PANEL";
	public const string PLAYS_AUDIO = "PLAYS_AUDIO";
	public const string MONEY_BOT = "MONEY_BOT";
	public const string STORE_CLEAR = "STORE_CLEAR";
	public const string OpenPanleCharge = "OpenPanleCharge";
	public const string OpenPanleChristmas = "OpenPanleChristmas";
	public const string OpenChargePanel = "OpenChargePanel";
	public const string CloseChargePanel = "CloseChargePanel";
	public const string OpenGoldBoom = "OpenGoldBoom";
	public const string OpenGuidePanel = "OpenGuidePanel";
	public const string CloseGuidePanel = "CloseGuidePanel";
	public const string ResetWeaponBtn = "ResetWeaponBtn";
	public const string GuiderAdGame = "GuiderAdGame";
	public const string GuiderHandleObsAd = "GuiderHandleObsAd";
	public const string GuiderClearTip = "GuiderClearTip";
	public const string GuiderClickAttr = "GuiderClickAttr";
	public const string GuiderCoinBoom = "GuiderCoinBoom";
	public const string GuiderClickBoom = "GuiderClickBoom";
	public const string GuiderLevelThree = "GuiderLevelThree";
}
