// The main menu panels.
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void UiManagerOpensItsPanelsByEventUntilDestroyed()
	{
		// The player panel comes from PlayerTests.Player and is reached through ui. It is hidden
		// first, so only the event can make it active.
		PlayerTests.Player();
		GameObject ui = Make("UIRoot", "ShopPanel:TH", "ShopPanel/exit:B", "LevelPanel:TH", "LevelPanel/exit:B", "Arsenal:TH");
		At(ui, "LevelPanel").AddComponent<UI_Level>();
		At(ui, "PlayerPanel").SetActive(false);
		ui.AddComponent<UIRoot>();
		UI_Manager m = ui.AddComponent<UI_Manager>();
		Assert.Same(m, UI_Manager.getInstance());
		string[] keys = { EventKey.OPEN_GUI_STORE, EventKey.GUI_LEVEL, EventKey.GUI_PLAYERINFO, EventKey.GUI_ARSENAL };
		string[] panels = { "ShopPanel", "LevelPanel", "PlayerPanel", "Arsenal" };
		// Each key opens the panel at the same index: store, level, player info and arsenal.
		for (int i = 0; i < 4; i++) {
			EventManager.GetInstance().dispath(keys[i], null);
			Assert.True(At(ui, panels[i]).activeSelf);
		}
		// Both exit buttons close their panels through a tween, which is why 60 frames pass before
		// checking.
		Click(ui, "ShopPanel/exit");
		Click(ui, "PlayerPanel/playerTop/exitPlayerInfo");
		Run(60);
		Assert.False(At(ui, "ShopPanel").activeSelf || At(ui, "PlayerPanel").activeSelf);
		// RETURN_MAIN hides all four panels. Once the manager is destroyed, the same events open
		// none of them.
		EventManager.GetInstance().dispath(EventKey.RETURN_MAIN, null);
		Assert.All(panels, p => Assert.False(At(ui, p).activeSelf));
		Object.Destroy(m);
		Run();
		foreach (string k in keys) EventManager.GetInstance().dispath(k, null);
		Assert.All(panels, p => Assert.False(At(ui, p).activeSelf));
	}

	[Fact]
	public void MainLoadingCreepsToAFullBarBeforeLoadingTheMenu()
	{
		GameObject l = Make("Loading", "progress_max:S", "jindu:L", "bigCircle", "migulogo", "norlogo");
		At(l, "migulogo").AddComponent<UITexture>();
		At(l, "norlogo").AddComponent<UITexture>();
		// With MM.migu set, adding the loader shows the migu logo and hides the normal one, and it
		// flags MainloadingOver at once.
		MM.migu = true;
		Add<UI_MainLoading>(l);
		Assert.True(At<UITexture>(l, "migulogo").enabled && !At<UITexture>(l, "norlogo").enabled && gl.MainloadingOver);
		UILabel label = At<UILabel>(l, "jindu");
		int frames = 0;
		// The loop runs until a scene load has happened, capped at 500 frames. The label must not
		// read 100% before then, and the load has to come between frames 50 and 100.
		for (; Application.loadedLevelName == null && frames < 500; frames++) {
			Assert.NotEqual("100%", label.text);
			Run();
		}
		Assert.Equal("100%", label.text);
		Assert.InRange(frames, 50, 100);
		Assert.Null(GameObject.Find("Loading"));
	}

	[Fact]
	public void AboutShowsTheVersionAndStateAndClosesAfterItsTween()
	{
		string[] paths = { "bg:T", "bg/exit:B", "bg/version:L", "bg/state:L" };
		GameObject a = Make("About", paths);
		Add<UI_About>(a);
		// With no apk version set, the label shows 1.0 and the state label is off. The exit tween
		// closes the panel within 60 frames.
		Assert.Equal(" 版 本 号 ： 1.0", At<UILabel>(a, "bg/version").text);
		Assert.False(At<UILabel>(a, "bg/state").enabled);
		Click(a, "bg/exit");
		Run(60);
		Assert.False(a.activeSelf);
		MM.apkVersionName = "2.3";
		// The version label follows MM.apkVersionName, and the state label is enabled only for
		// appid "1002".
		foreach (string id in new[] { "1002", "7" }) {
			MM.appid = id;
			a = Make("About" + id, paths);
			Add<UI_About>(a);
			Assert.Equal(" 版 本 号 ： 2.3", At<UILabel>(a, "bg/version").text);
			Assert.Equal(id == "1002", At<UILabel>(a, "bg/state").enabled);
		}
	}

	[Fact]
	public void ActivityPushOffersAPopUpByChanceAndFlagsUpToThreeTimes()
	{
		List<string> got = Listen(EventKey.OpenPanleCharge, EventKey.OpenPanleChristmas);
		// Seeding Random before each add makes the pop-up's chance roll repeat for a given seed.
		// The name carries ChristmasTime and the seed, so each push is a distinct object.
		GameObject Push(int seed)
		{
			Random.seed = seed;
			GameObject p = Make("Push" + UI_ActivityPush.ChristmasTime + seed, "ChargeServerPush/confirm:B", "ChargeServerPush/exit:B",
				"ChristmasPush/cancle:B", "ChristmasPush/exit:B", "ChristmasPush/confirm:B");
			p.AddComponent<UI_ActivityPush>();
			return p;
		}
		GameObject p = Push(0);
		// Before guide step 59 neither offer shows and ChristmasTime stays 0.
		Assert.False(At(p, "ChargeServerPush").activeSelf || At(p, "ChristmasPush").activeSelf || UI_ActivityPush.ChristmasTime > 0);
		GuiderManager.FinishStep(59);
		gl.Christmas = 1;
		gl.ChargeVersion = gl.TaskVersion = true;
		// After the guide, seed 0 picks the charge offer and seed 1 the Christmas offer.
		// Confirming the charge offer closes it at once.
		p = Push(0);
		Assert.True(At(p, "ChargeServerPush").activeSelf && !At(p, "ChristmasPush").activeSelf);
		Click(p, "ChargeServerPush/confirm");
		Assert.False(p.activeSelf);
		p = Push(1);
		Assert.True(At(p, "ChristmasPush").activeSelf && !At(p, "ChargeServerPush").activeSelf);
		// Confirming the Christmas offer leaves the panel open and only cancel closes it. Each
		// confirm dispatches its own event once.
		Click(p, "ChristmasPush/confirm");
		Assert.True(p.activeSelf);
		Click(p, "ChristmasPush/cancle");
		Assert.False(p.activeSelf);
		Assert.Equal(new[] { "OpenPanleCharge", "OpenPanleChristmas" }, got);
		// With Christmas off nothing shows. When it is back on, the push stays active but no
		// longer shows the Christmas offer.
		gl.Christmas = 0;
		Assert.False(Push(1).activeSelf);
		gl.Christmas = 1;
		p = Push(1);
		Assert.True(p.activeSelf && !At(p, "ChristmasPush").activeSelf);
	}

	[Fact]
	public void ControlTogglesAudioMovesTheSensitivityAndClosesOnce()
	{
		AudioManger audio = Make("audio").AddComponent<AudioManger>();
		// Background and effect sounds are started first, so the toggles have playing sources to
		// stop and restart.
		audio.PlayBackAudio("Audio/menu", true, 1);
		GameObject fx = Make("fx");
		audio.PlayGeneAudio(fx, "Audio/fx", true);
		GameObject c = Make("Control", "controlBG:T", "controlBG/closeControl:B", "controlBG/music/musicOff:B", "controlBG/music/musicOn:B",
			"controlBG/effect/effectOff:B", "controlBG/effect/effectOn:B", "controlBG/Slider/lingminMax:B", "controlBG/Slider/lingminMin:B",
			"controlBG/Slider/lingminSlider:S", "controlBG/Slider/lingminSlider/Thumb/lingminNum:L", "controlBG/about:B",
			"controlBG/AboutPanel:H", "controlBG/AboutPanel/bg:T", "company:L");
		c.transform.parent = Make("UIRoot").transform;
		At(c, "controlBG/Slider/lingminSlider").AddComponent<UISlider>();
		Add<UI_Control>(c, x => x.controlPanel = c);
		List<string> got = Listen(EventKey.SHOW_UI_PANEL, EventKey.PLAYS_AUDIO);
		Run();
		Assert.Equal("游戏名称： 战地狙击", At<UILabel>(c, "company").text);
		// Music off stops the background source and clears AudioManger.BackMusic. Music on resumes
		// it. Effects off stops the fx source and clears GeneSound.
		Click(c, "controlBG/music/musicOn");
		Assert.True(At(c, "controlBG/music/musicOff").activeSelf && !At(c, "controlBG/music/musicOn").activeSelf);
		Assert.False(audio.GetComponent<AudioSource>().isPlaying || AudioManger.BackMusic);
		Click(c, "controlBG/music/musicOff");
		Assert.True(audio.GetComponent<AudioSource>().isPlaying && At(c, "controlBG/music/musicOn").activeSelf);
		Click(c, "controlBG/effect/effectOn");
		Assert.True(At(c, "controlBG/effect/effectOff").activeSelf && !fx.GetComponent<AudioSource>().isPlaying && !AudioManger.GeneSound);
		// One step up from 50 gives a setting of 51 and a value of 0.51, and one step down gives
		// 50 again.
		Click(c, "controlBG/Slider/lingminMax");
		Assert.Equal(new[] { 0.51f, 51f }, new[] { gl.LingminValue, gl.LingminSetting });
		Click(c, "controlBG/Slider/lingminMin");
		Assert.Equal(50f, gl.LingminSetting);
		Click(c, "controlBG/about");
		Assert.True(At(c, "controlBG/AboutPanel").activeSelf);
		// Each close dispatches exactly two events. Reopening and closing again adds two more, so
		// every close dispatches afresh.
		for (int i = 1; i <= 2; i++) {
			c.SetActive(true);
			Click(c, "controlBG/closeControl");
			Run(60);
			Assert.False(c.activeSelf);
			Assert.Equal(2 * i, got.Count);
		}
	}

	[Fact]
	public void MedalPanelExchangesMedalsForEnergyByTier()
	{
		// The medal button later reads preState from this UI_MainAnim on the 3DCamera.
		Make("3DCamera").AddComponent<UI_MainAnim>();
		GameObject ui = Make("UIRoot", "EnergyPanel:H", "EnergyPanel/MoneyPanelview:T", "Medal/medalBt:B", "Medal/medalBt/medalUI:S",
			"Medal/medalBt/medalTime:L", "Medal/medalPanel:TH", "Medal/medalPanel/exit:B", "Medal/medalPanel/getMedal:B", "Medal/medalPanel/nowMedal:L",
			"Medal/medalPanel/nowTime:L", "Medal/medalPanel/oneGroup/exchangeBt:B", "Medal/medalPanel/oneGroup/energyNum:L",
			"Medal/medalPanel/oneGroup/medalNum:L", "Medal/medalPanel/twoGroup/exchangeBt:B", "Medal/medalPanel/twoGroup/energyNum:L",
			"Medal/medalPanel/twoGroup/medalNum:L");
		GameObject m = At(ui, "Medal");
		Add<UI_Medal>(m);
		gl.nowTime = 65432;
		Run();
		// The same nowTime text appears on the button label and on the panel label.
		Assert.Equal("01:05:43 01:05:43", At<UILabel>(m, "medalBt/medalTime").text + " " + At<UILabel>(m, "medalPanel/nowTime").text);
		Assert.True(At(m, "medalBt").activeSelf && !At(m, "medalPanel").activeSelf);
		Click(m, "medalBt");
		Run(4);
		Assert.True(At(m, "medalPanel").activeSelf);
		Assert.Equal("medal1", At<UISprite>(m, "medalBt/medalUI").spriteName);
		// Group one at tier t uses entry t-1 and group two uses entry t. At tier 4, group two
		// reads the repeated last entry, so that entry is duplicated.
		int[] cost = { 1200, 2000, 3000, 6000, 6000 }, gain = { 10000, 20000, 30000, 60000, 60000 };
		for (int tier = 1; tier <= 4; tier++)
			for (int two = 0; two <= 1; two++) {
				gl.chooseTime = tier;
				gl.Medal = 10000;
				Charge.energyNum = 0;
				Run();
				Assert.Equal(new[] { cost[tier - 1 + two], gain[tier - 1 + two] }, new[] { At<UILabel>(m, two == 0 ? "medalPanel/oneGroup/medalNum" : "medalPanel/twoGroup/medalNum").text,
					At<UILabel>(m, two == 0 ? "medalPanel/oneGroup/energyNum" : "medalPanel/twoGroup/energyNum").text }.Select(int.Parse));
				Click(m, two == 0 ? "medalPanel/oneGroup/exchangeBt" : "medalPanel/twoGroup/exchangeBt");
				// Each exchange takes the cost from 10000 medals and sets energy, which started at
				// 0, to the gain.
				Assert.Equal(new[] { 10000 - cost[tier - 1 + two], gain[tier - 1 + two] }, new[] { gl.Medal, Charge.energyNum });
			}
		// With only 100 medals the exchange spends nothing and logs the shortage message.
		gl.Medal = 100;
		Click(m, "medalPanel/oneGroup/exchangeBt");
		Assert.Equal(100, gl.Medal);
		Assert.Contains("战地勋章不足", log.ToString());
		Run();
		Assert.Equal("100", At<UILabel>(m, "medalPanel/nowMedal").text);
		Assert.Equal(new Vector3(0, -55, 0), At(m, "medalPanel/twoGroup").transform.localPosition);
		// With a single group, twoGroup hides and oneGroup moves from its two-group spot to y -15.
		gl.isHaveOneMetalGroup = 1;
		Run();
		Assert.True(!At(m, "medalPanel/twoGroup").activeSelf && At(m, "medalPanel/oneGroup").transform.localPosition == new Vector3(0, -15, 0));
		Click(m, "medalPanel/getMedal");
		Assert.True(At(ui, "EnergyPanel").activeSelf);
		Click(m, "medalPanel/exit");
		Run(60);
		Assert.False(At(m, "medalPanel").activeSelf);
		// The medal button hides while preState is 1, and also while ispaution is 1.
		GameObject.Find("3DCamera").GetComponent<UI_MainAnim>().preState = 1;
		Run();
		Assert.False(At(m, "medalBt").activeSelf);
		GameObject.Find("3DCamera").GetComponent<UI_MainAnim>().preState = 0;
		gl.ispaution = 1;
		Run();
		Assert.False(At(m, "medalBt").activeSelf);
	}

	[Fact]
	public void MoneyPacksOpenThePurchaseDialogAndCloseDispatchesOnce()
	{
		GameObject d = PlayerTests.Dialog();
		GameObject m = Make("Money", "MoneyPanelview:T", "MoneyPanelview/closeMoneyPanel:B");
		// Four buy buttons are created, one for each entry checked against
		// ComDialogWin.changeNumber.
		for (int i = 0; i < 4; i++) Make(m, "MoneyPanelview/Money/Grid/moneyBuy" + i + ":B");
		m.AddComponent<UI_MoneyBuy>();
		List<string> got = Listen(EventKey.MONEY_BOT, EventKey.STORE_CLEAR);
		Run();
		for (int i = 0; i < 4; i++) {
			Click(m, "MoneyPanelview/Money/Grid/moneyBuy" + i);
			// Each pack fills the shared dialog with the same icon and price, and with the amount
			// at that pack's index.
			Assert.Equal("10201 " + ComDialogWin.changeNumber[i] + " 1",
				At<UISprite>(d, "win/icon").spriteName + " " + At<UILabel>(d, "win/num").text + " " + At<UILabel>(d, "win/price").text);
		}
		for (int i = 1; i <= 2; i++) {
			m.SetActive(true);
			Click(m, "MoneyPanelview/closeMoneyPanel");
			Run(60);
			Assert.False(m.activeSelf);
			Assert.Equal(2 * i, got.Count);
		}
	}
}
