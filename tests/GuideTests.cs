// The tutorial guide through the player panel and the level HUD.
using UnityEngine;
using Xunit;

public class GuideTests : SceneTest
{
	/// <summary>
	/// Guide steps are taken through the clone copies of buttons, found by their "(Clone)" name,
	/// not through the originals.
	/// </summary>
	static bool ClickClone(string name) => UICamera.Click(GameObject.Find(name + "(Clone)"));

	[Fact]
	public void PlayerPanelGuideRunsFromStep47ThroughTheLevelUpAndTheLottery()
	{
		GuiderManager.FinishStep(47);
		Charge.moneyNum = Charge.energyNum = 100000;
		GameObject p = PlayerTests.Player().gameObject;
		List<string> got = Listen(EventKey.GuiderLevelThree, EventKey.GuiderClickBoom);
		Run();
		EventManager.GetInstance().dispath(EventKey.GuiderClickAttr, null);
		// While the guide runs, the original infoPanel button takes no click; only its clone
		// advances the guide from step 47 to 48.
		Assert.False(Click(p, "infoPanel"));
		Assert.True(ClickClone("infoPanel"));
		Assert.Equal(48, GuiderManager.curStep);
		Assert.True(At(p, "playerRight").activeSelf && Click(p, "infoPanel/Check") == false);
		Assert.True(ClickClone("playerAttribute"));
		Assert.True(At(p, "playerRight/playerAttributeData").activeSelf);
		Assert.True(ClickClone("strength"));
		Assert.Equal(1, Charge.strengthenLevel);
		Assert.Equal(51, GuiderManager.curStep);
		// Step 51 locks touch; 60 frames later touch is open again and the level-up panel shows.
		Assert.False(UICamera.touchEnabled);
		Run(60);
		Assert.True(UICamera.touchEnabled && At(p, "playerRight/levelUp").activeSelf);
		Assert.True(ClickClone("goon"));
		Assert.False(At(p, "playerRight/levelUp").activeSelf);
		// So far only GuiderLevelThree has fired; GuiderClickBoom follows in the lottery part.
		Assert.Equal(new[] { "GuiderLevelThree" }, got);
		Assert.Equal(52, GuiderManager.curStep);

		GuiderManager.FinishStep(57);
		EventManager.GetInstance().dispath(EventKey.GuiderCoinBoom, null);
		Assert.True(ClickClone("lottery"));
		Assert.True(GameObject.Find("LotteryPanel").activeSelf);
		Assert.Equal(58, GuiderManager.curStep);
		Assert.False(UICamera.touchEnabled);
		Run(60);
		Assert.True(UICamera.touchEnabled);
		Assert.Equal(59, GuiderManager.curStep);
		Assert.Equal(new[] { "GuiderLevelThree", "GuiderClickBoom" }, got);
		Restart();
		// After a restart the finished guide is kept, and clicking lottery no longer locks touch.
		Assert.True(GuiderManager.IsFinishGuide());
		p = PlayerTests.Player().gameObject;
		Run();
		Click(p, "lottery");
		Assert.True(UICamera.touchEnabled);
	}

	[Fact]
	public void TheLevelViewGuideShowsTipsAndTheHudLocksButForTheGuidedControls()
	{
		GuiderManager.FinishStep(5);
		Make("GuiderRole").transform.position = new Vector3(1, 2, 3);
		LevelTests.Level(0);
		Run();
		Transform tips = GameObject.Find("GuiderTips").transform;
		Assert.Equal(new Vector3(-60, 0, 0), tips.Find("Handle").position);
		// Handle sits at (-60, 0, 0), and the tips' role sits at the scene's GuiderRole position
		// (1, 2, 3) shifted by (-60, 100, 0).
		Assert.Equal(new Vector3(-59, 102, 3), tips.Find("GuiderRole").position);
		UICamera.Click(tips.Find("GuiderRole").gameObject);
		Assert.Equal(6, GuiderManager.curStep);
		Run();
		Assert.Null(GameObject.Find("GuiderTips"));

		Restart();
		GuiderManager.isErery20S = true;
		GameObject ui = LevelTests.Level(0).gameObject;
		Run();
		Assert.False(At(ui, "GamePanel/Center/gameTime").activeSelf);
		// With isErery20S set, the game timer is hidden and only the Hide and Pause colliders of
		// the HUD stay enabled.
		Assert.Equal(new[] { "Hide", "Pause" }, ui.GetComponentsInChildren<BoxCollider>().Where(c => c.enabled).Select(c => c.name).OrderBy(n => n));
	}

	[Fact]
	public void AFinishedGuideRunsNoStepAndIsKept()
	{
		GuiderManager.FinishStep(59);
		Restart();
		Assert.True(GuiderManager.IsFinishGuide());
		Charge.moneyNum = Charge.energyNum = 100000;
		GameObject p = PlayerTests.Player().gameObject;
		GameObject ui = LevelTests.Level(0).gameObject;
		GuiderManager.isErery20S = true;
		Run();
		EventManager.GetInstance().dispath(EventKey.GuiderClickAttr, null);
		EventManager.GetInstance().dispath(EventKey.GuiderCoinBoom, null);
		Click(p, "infoPanel");
		Click(p, "playerRight/playerAttribute");
		Click(p, "playerRight/playerAttributeData/strength");
		Click(p, "lottery");
		Assert.True(UICamera.touchEnabled);
		Run(60);
		// No guide clone or tips object appears, every HUD collider stays enabled and the step
		// stays at 59.
		Assert.All(new[] { "infoPanel(Clone)", "strength(Clone)", "goon(Clone)", "lottery(Clone)", "GuiderTips" }, n => Assert.Null(GameObject.Find(n)));
		Assert.True(ui.GetComponentsInChildren<BoxCollider>().All(c => c.enabled));
		Assert.Equal(59, GuiderManager.curStep);
	}
}
