// The player panel (UI_PlayerInfo) and the level-up popup (UI_PlayerStrengthen).
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest
{
	/// <summary>The main menu's player panel under UIRoot, with the lottery panel at the root.</summary>
	internal static UI_PlayerInfo Player()
	{
		GameObject ui = Make("UIRoot", "LotteryPanel:H", "LotteryPanel/energyBG:R", "LotteryPanel/moneyBG:R", "PlayerPanel");
		GameObject p = Make(At(ui, "PlayerPanel"), "playerTop:P", "playerTop/exitPlayerInfo:B", "guidePanel:TH", "guidePanel/confirm:B",
			"arsenalPanel:TH", "playerRight:P", "playerRight/levelUp:H", "playerRight/levelUp/bg:P", "playerRight/levelUp/bg/widget/goon:B",
			"playerRight/playerInfoData/playerFight2:L", "playerRight/playerInfoData/playerLV2:L", "playerRight/playerInfoData/playerLVSlider2:S",
			"playerRight/playerAttribute:SB", "playerRight/playerAttribute/redTip2:S", "playerRight/playerInfoBtn:SB", "playerRight/closePlayer:B",
			"infoPanel:B", "infoPanel/Check", "infoPanel/NoCheck", "infoPanel/redTip1:S", "gunPanel:B", "gunPanel/Check", "gunPanel/NoCheck",
			"playerRight/playerAttributeData/strenNum:L", "playerRight/playerAttributeData/energyNum:L", "playerRight/playerAttributeData/moneyNum:L",
			"playerRight/playerAttributeData/strength:B", "playerRight/playerAttributeData/help:B", "playerRight/playerAttributeData/StrengthenPanel/bg:T",
			"playerRight/playerAttributeData/StrengthenPanel/bg/exit:B", "lottery:B", "lottery/lotteryEffect", "lottery/lotteryNum:S", "chargeBt:SB",
			"chargeServerBG/close:B");
		foreach (string s in new[] { "binggo", "def", "hp", "level", "speed" })
			Make(p, "playerRight/playerAttributeData/now/" + s + ":L", "playerRight/playerAttributeData/next/" + s + ":L", "playerRight/levelUp/bg/widget/" + s + ":L");
		Add<UI_PlayerStrengthen>(At(p, "playerRight/levelUp"));
		return Add<UI_PlayerInfo>(p, x => x.PlayerPanel = p);
	}

	/// <summary>The purchase dialog with its hidden window.</summary>
	internal static GameObject Dialog()
	{
		GameObject d = Make("Dialog", "win:H", "win/icon:S", "win/num:L", "win/price:L", "win/lack", "win/confirm:B", "win/cancel:B");
		At(d, "win").AddComponent<ComDialogWin>();
		d.AddComponent<ComDialog>();
		return d;
	}

	/// <summary>
	/// Joins the five labels in the order binggo, def, hp, speed, level. A missing label or an
	/// empty text leaves an empty slot, as in "6 32 520  4".
	/// </summary>
	static string Labels(GameObject p, string dir) =>
		string.Join(" ", new[] { "binggo", "def", "hp", "speed", "level" }.Select(s => p.transform.Find(dir + s)?.GetComponent<UILabel>().text));

	[Fact]
	public void StatsFollowTheHeroAndStrengthenLevelsAndTheRedTipsFollowTheRule()
	{
		// At strengthen level 3 the now column describes level 3 and the next column level 4. The
		// experience bar fills 150 of 220.
		PlayerState.heroLevel = 2;
		PlayerState.heroExp = 150;
		Charge.strengthenLevel = 3;
		Charge.strengthenTimes = 2;
		Charge.moneyNum = 2500;
		Charge.energyNum = 250;
		GameObject p = Player().gameObject;
		Run();
		Assert.Equal("6 28 460 108 3", Labels(p, "playerRight/playerAttributeData/now/"));
		Assert.Equal("6 32 520 110 4", Labels(p, "playerRight/playerAttributeData/next/"));
		Assert.Equal("687 2 2 2500 250", string.Join(" ", new[] { "playerInfoData/playerFight2", "playerInfoData/playerLV2",
			"playerAttributeData/strenNum", "playerAttributeData/moneyNum", "playerAttributeData/energyNum" }.Select(s => At<UILabel>(p, "playerRight/" + s).text)));
		Assert.Equal(150 / 220f, At<UISprite>(p, "playerRight/playerInfoData/playerLVSlider2").fillAmount, 4);
		Assert.True(At<UISprite>(p, "infoPanel/redTip1").enabled && At<UISprite>(p, "playerRight/playerAttribute/redTip2").enabled);
		// Both red tips show with 2500 money, 250 energy and a strengthen left. One money short,
		// one energy short, or no strengthens left turns both off.
		foreach (System.Action shortOfSomething in new System.Action[] { () => Charge.moneyNum--, () => Charge.energyNum--, () => Charge.strengthenTimes = 0 }) {
			Charge.moneyNum = 2500; Charge.energyNum = 250; Charge.strengthenTimes = 2;
			shortOfSomething();
			Run();
			Assert.False(At<UISprite>(p, "infoPanel/redTip1").enabled || At<UISprite>(p, "playerRight/playerAttribute/redTip2").enabled);
		}
	}

	[Fact]
	public void StrengthenSpendsAndLevelsUpOrAsksForWhatIsMissing()
	{
		GameObject d = Dialog();
		Charge.strengthenLevel = 3;
		Charge.strengthenTimes = 2;
		Charge.moneyNum = 3000;
		Charge.energyNum = 300;
		PlayerState.heroLevel = 2;
		GameObject p = Player().gameObject;
		Run();
		Click(p, "infoPanel");
		Click(p, "playerRight/playerAttribute");
		// One strengthen spends 2500 money, 250 energy and one of the remaining times, taking 3000
		// and 300 down to 500 and 50 and the level to 4.
		Click(p, "playerRight/playerAttributeData/strength");
		Assert.Equal(new[] { 500, 50, 1, 4 }, new[] { Charge.moneyNum, Charge.energyNum, Charge.strengthenTimes, Charge.strengthenLevel });
		Run();
		Assert.Equal("6 32 520  4", Labels(p, "playerRight/levelUp/bg/widget/"));
		// With both money and energy short, the dialog asks first for the energy cost (10202, 250,
		// lack shown). Once energy is restored, it asks for the money cost (10201, 2500), so
		// energy is checked before money.
		Click(p, "playerRight/playerAttributeData/strength");
		Assert.Equal("10202 250 True", At<UISprite>(d, "win/icon").spriteName + " " + At<UILabel>(d, "win/num").text + " " + At(d, "win/lack").activeSelf);
		Charge.energyNum = 300;
		Click(p, "playerRight/playerAttributeData/strength");
		Assert.Equal("10201 2500", At<UISprite>(d, "win/icon").spriteName + " " + At<UILabel>(d, "win/num").text);
		Charge.moneyNum = 3000;
		// With no strengthens left, or at level 49, the click spends nothing and logs its message
		// instead.
		Charge.strengthenTimes = 0;
		Click(p, "playerRight/playerAttributeData/strength");
		Charge.strengthenTimes = 1;
		Charge.strengthenLevel = 49;
		Charge.moneyNum = 30000;
		Charge.energyNum = 3000;
		Click(p, "playerRight/playerAttributeData/strength");
		Assert.Equal(new[] { 30000, 3000, 1, 49 }, new[] { Charge.moneyNum, Charge.energyNum, Charge.strengthenTimes, Charge.strengthenLevel });
		Assert.Contains("剩余强化次数不足", log.ToString());
		Assert.Contains("您已强化到最高等级", log.ToString());
	}

	[Fact]
	public void TabsPanelsWeaponsCloseAndExit()
	{
		GameObject p = Player().gameObject;
		Run();
		// The info tab opens the right-hand panel. The attribute and info buttons swap which data
		// block is active, and the attribute sprite turns to its up state.
		Click(p, "infoPanel");
		Assert.True(At(p, "playerRight").activeSelf && At(p, "infoPanel/Check").activeSelf);
		Click(p, "playerRight/playerAttribute");
		Run();
		Assert.True(At(p, "playerRight/playerAttributeData").activeSelf && !At(p, "playerRight/playerInfoData").activeSelf);
		Assert.Equal("属性强化-up", At<UISprite>(p, "playerRight/playerAttribute").spriteName);
		Click(p, "playerRight/playerInfoBtn");
		Assert.True(At(p, "playerRight/playerInfoData").activeSelf && !At(p, "playerRight/playerAttributeData").activeSelf);
		// Clicking the info tab again closes the panel after its tween. The gun tab toggles the
		// arsenal the same way.
		Click(p, "infoPanel");
		Run(60);
		Assert.False(At(p, "playerRight").activeSelf || At(p, "infoPanel/Check").activeSelf);
		Click(p, "gunPanel");
		Assert.True(At(p, "arsenalPanel").activeSelf && At(p, "gunPanel/Check").activeSelf);
		Click(p, "gunPanel");
		Run(60);
		Assert.False(At(p, "arsenalPanel").activeSelf);
		// closePlayer hides only the right-hand panel, while exitPlayerInfo hides the whole player
		// panel.
		Click(p, "infoPanel");
		Click(p, "playerRight/closePlayer");
		Run(60);
		Assert.False(At(p, "playerRight").activeSelf);
		Click(p, "infoPanel");
		Click(p, "playerTop/exitPlayerInfo");
		Run(60);
		Assert.False(p.activeSelf);
	}

	[Fact]
	public void LotteryChargeGuidePackAndTheAnimatedIcons()
	{
		GuiderManager.FinishStep(59);
		// After the guide, seed 1 lets a pending lottery open at once and clear the flag. The last
		// test shows that seed 0 leaves the flag pending.
		GameState.lotteryPending = true;
		Random.seed = 1;
		UI_PlayerInfo info = Player();
		GameObject p = info.gameObject, lottery = GameObject.Find("UIRoot").transform.Find("LotteryPanel").gameObject;
		Run();
		Assert.True(lottery.activeSelf && !GameState.lotteryPending);
		lottery.SetActive(false);
		// The lottery button and the OpenGoldBoom event both reopen the lottery panel.
		Click(p, "lottery");
		Assert.True(lottery.activeSelf);
		lottery.SetActive(false);
		EventManager.GetInstance().dispath(EventKey.OpenGoldBoom, null);
		Assert.True(lottery.activeSelf);

		List<string> got = Listen(EventKey.OpenChargePanel, EventKey.CloseChargePanel);
		// While chargeState is 1, the button opens and closes the charge panel through one event
		// each, and its sprite moves on from Christmas1 to Christmas0 within 20 frames. A
		// chargeState of 0 hides it.
		GameState.chargeState = 1;
		Run(5);
		Click(p, "chargeBt");
		Click(p, "chargeServerBG/close");
		Assert.Equal(new[] { "OpenChargePanel", "CloseChargePanel" }, got);
		Assert.Equal("Christmas1", At<UISprite>(p, "chargeBt").spriteName);
		Run(20);
		Assert.Equal("Christmas0", At<UISprite>(p, "chargeBt").spriteName);
		GameState.chargeState = 0;
		Run();
		Assert.False(At(p, "chargeBt").activeSelf);

		// The guide panel event grants 15, 2 and 20 of the three props, and confirm hides the
		// panel.
		EventManager.GetInstance().dispath(EventKey.OpenGuidePanel, null);
		Assert.True(At(p, "guidePanel").activeSelf);
		Assert.Equal(new[] { 15, 2, 20 }, new[] { 10405, 10305, 10407 }.Select(PropManager.GetInstance().GetPropNum));
		Click(p, "guidePanel/confirm");
		Assert.False(At(p, "guidePanel").activeSelf);

		// This sprite name spawns one effect under the lottery button, and a second one follows
		// within 105 frames.
		At<UISprite>(p, "lottery/lotteryNum").spriteName = "baopo8";
		Run();
		Assert.Single(At(p, "lottery").GetComponentsInChildren<Transform>(), t => t.name == "lotteryEffect(Clone)");
		Run(105);
		Assert.Equal(2, At(p, "lottery").GetComponentsInChildren<Transform>().Count(t => t.name == "lotteryEffect(Clone)"));
	}

	[Fact]
	public void ALotteryPendingAfterTheGuideOpensOnlyByChance()
	{
		GuiderManager.FinishStep(59);
		GameState.lotteryPending = true;
		Random.seed = 0;
		Player();
		Run();
		Assert.True(GameState.lotteryPending);
	}
}
