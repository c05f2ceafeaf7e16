// What MMSDK does with the billing SDK's reports.
using UnityEngine;
using Xunit;

public class BillingTests : SceneTest
{
	/// <summary>
	/// Each row gives the pay code and the analytics point, then the expected money, energy, count
	/// of each of the three items, total paid, pack tier and the cost sent to MM. A cost of 0 means
	/// nothing is sent. For example, rmb6Gold grants 60000 money, adds 600 to the total paid, sets
	/// tier 1 and sends 6.
	/// </summary>
	[Theory]
	[InlineData("czLB", "czLB", 0, 5000, 0, 10, 0, 0)]
	[InlineData("cjDJLB", "cjDJLB", 0, 0, 50, 1000, 0, 10)]
	[InlineData("rmb6Gold", "buyGold6", 60000, 0, 0, 600, 1, 6)]
	[InlineData("rmb10Gold", "buyGold10", 110000, 0, 0, 1000, 2, 10)]
	[InlineData("rmb15Gold", "buyGold15", 180000, 0, 0, 1500, 3, 15)]
	[InlineData("rmb30Gold", "buyGold30", 400000, 0, 0, 3000, 4, 30)]
	[InlineData("rmb6Energy", "buyEnergy6", 0, 6000, 0, 600, 1, 6)]
	[InlineData("rmb10Energy", "buyEnergy10", 0, 11000, 0, 1000, 2, 10)]
	[InlineData("rmb15Energy", "buyEnergy15", 0, 18000, 0, 1500, 3, 15)]
	[InlineData("rmb30Energy", "buyEnergy30", 0, 40000, 0, 3000, 4, 30)]
	[InlineData("thGold", "thGold", 100000, 0, 0, 3000, 0, 30)]
	[InlineData("thSilver", "thSilver", 30000, 0, 0, 1500, 0, 15)]
	[InlineData("energyLB", "energyLB", 50000, 20000, 0, 1500, 0, 15)]
	public void PaySuccessGrantsWhatTheCodeBuys(string code, string point, int money, int energy, int items, int paid, int tier, int cost)
	{
		GameObject sdk = Make("MMSDK");
		sdk.AddComponent<MMSDK>();
		List<string> got = Listen(ShopPackage.refreshEvent);
		MM.currentPayCode = code;
		// A nonzero timeout, a shortened pay time, a pause and a stopped clock are set so the
		// success path's resets show: afterwards timeoutState is 0, PayTime is back at
		// PayTimeDefault, the game is not paused and timeScale is 1.
		gl.ElapsedTime = 10;
		gl.timeoutState = 1;
		gl.PayTime = 5;
		gl.IsPaused = true;
		Time.timeScale = 0;
		sdk.SendMessage("paycode", "0|ok");
		Assert.Equal(new[] { money, energy, items, items, items, paid, tier, 0, 0, 1 }, new[] { Charge.moneyNum, Charge.energyNum, Charge.itemCount1,
			Charge.itemCount2, Charge.itemCount3, gl.totalPaid, gl.lastPackTier, gl.payState, gl.timeoutState, (int)Time.timeScale });
		Assert.True(gl.PayTime == gl.PayTimeDefault && !gl.IsPaused);
		Assert.Equal(cost == 0 ? new int[0] : new[] { cost }, MM.costsSent);
		Assert.Single(Umeng.GA.pays);
		Assert.Equal(point + ":pay", Umeng.Analytics.events.Single());
		// Only the th packages and energyLB raise the shop refresh event, and only once each.
		Assert.Equal(code.StartsWith("th") || code == "energyLB" ? 1 : 0, got.Count);
		// The counters are zeroed so that the static paycodeTest entry, still using the same
		// currentPayCode, has to grant the same amounts again by itself.
		Charge.moneyNum = Charge.energyNum = Charge.itemCount1 = 0;
		MMSDK.paycodeTest("0|ok");
		Assert.Equal(new[] { money, energy, items }, new[] { Charge.moneyNum, Charge.energyNum, Charge.itemCount1 });
	}

	[Fact]
	public void ThePackagesGiveTheirWeaponAndPropsAndShowTheWeaponOnce()
	{
		GameObject sdk = Make("MMSDK");
		sdk.AddComponent<MMSDK>();
		List<object> shown = new List<object>();
		EventManager.GetInstance().addEvent(EventKey.GUI_ARSENAL, (d, p) => shown.Add(d));
		foreach (string code in new[] { "thGold", "thGold", "thSilver" }) {
			MM.currentPayCode = code;
			sdk.SendMessage("paycode", "0|ok");
		}
		PlayerWeaponDataManager w = PlayerWeaponDataManager.GetInstance();
		// Buying thGold twice still leaves weapon 2006 owned and shown only once. thSilver's 2005
		// is added after it and equipped in the main slot.
		Assert.Equal(new[] { 2006, 2005 }, w.ownWeapons);
		Assert.Equal(2005, w.loadWeapons[WeaponData.LoadPos.main]);
		Assert.Equal(new[] { 40, 40, 10 }, new[] { 10405, 10407, 10401 }.Select(PropManager.GetInstance().GetPropNum));
		Assert.Equal(new object[] { 2006, 2005 }, shown);
		Assert.Equal(2, TuisongData.thGoldBought + TuisongData.thSilverBought);
	}

	[Fact]
	public void PayFailureOnlyRestoresTimeAndSaysSo()
	{
		GameObject sdk = Make("MMSDK");
		sdk.AddComponent<MMSDK>();
		MM.currentPayCode = "rmb30Gold";
		Time.timeScale = 0;
		sdk.SendMessage("paycode", "1|cancel");
		Assert.Equal(1, Time.timeScale);
		// A sum of 0 shows that the failed code recorded no money, no payment total, no cost
		// report and no analytics pay.
		Assert.Equal(0, Charge.moneyNum + gl.totalPaid + MM.costsSent.Count + Umeng.GA.pays.Count);
		Assert.Contains("支付结果：失败", log.ToString());
	}

	[Fact]
	public void ServerFlagsRankingSmsTypeAndAppIdAreKept()
	{
		GameObject sdk = Make("MMSDK");
		MMSDK s = sdk.AddComponent<MMSDK>();
		// A single object rather than an array is rejected and sets no flag, so serverFlag53 stays
		// false below. In the array, the entry of type 7 sets none of the three flags checked.
		s.ShowJson("{\"type\":53}");
		Assert.Contains("wrong json data", log.ToString());
		s.ShowJson("[{\"type\":52},{\"type\":54},{\"type\":7}]");
		Assert.Equal(new[] { true, false, true }, new[] { gl.serverFlag52, gl.serverFlag53, gl.serverFlag54 });
		s.ShowRanking("12");
		sdk.SendMessage("smsType", "3");
		sdk.SendMessage("getAppid", "77");
		Assert.Equal("12 3 77", gl.rank + " " + MMSDK.smsTypeId + " " + MMSDK.appId);
	}
}
