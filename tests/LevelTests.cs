// The in-level HUD (UIManage) and the pause panel (UI_Pause).
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
	/// <summary>The level scene as it holds UIManage: the HUD, its panels (hidden) and the UI camera.</summary>
	internal static UIManage Level(int level)
	{
		// The level number and the start flag are set before UIManage is added. The music test
		// shows that the level in place when the component is added picks the background music.
		LevelDataManager.GetInstance().levelInfo = level;
		gl.isStart = true;
		GameObject ui = Make("UI", "BloodBar", "uiCamera", "GamePanel/Center/gameTime:B", "GamePanel/TopLeft/Pause:B", "GamePanel/TopLeft/Left:B",
			"GamePanel/ButtomRight/Hide:B", "GamePanel/ButtomLeft/btnShoulei:B", "GamePanel/TopRight/Right:B", "GamePanel/Repick:B",
			"GamePanel/Shoot:B", "GamePanel/Handle:B", "FuhuoPanel:TH", "SuccessPanel:H", "SuccessPanel/next:B", "WujinAwardFailPanel:H",
			"WujinAwardFailPanel/blackBG", "PausePanel:H", "FailPanel:H", "StroyPanel:H", "SlowCameraPanel:H", "WujinPanel:H",
			"WujinAccountPanel:H", "WujinFinishPanel:H", "WujinGotoAwardPanel:H");
		// The UI camera, the success panel and the revive panel get their components here. The
		// other panels are plain objects that UIManage only shows and hides.
		At(ui, "uiCamera").AddComponent<Camera>();
		At(ui, "SuccessPanel").AddComponent<UI_Success>();
		At(ui, "FuhuoPanel").AddComponent<UI_Fuhuo>();
		return Add<UIManage>(ui);
	}

	[Fact]
	public void FailOpensTheRevivePanelInALevelAndTheAwardPanelAfterEndless()
	{
		// A Kais of -1 is the fail signal. One frame later the revive countdown reads 6, time is
		// frozen and Kais has become 4.
		UIManage m = Level(3);
		List<string> got = Listen(EventKey.GameFail, EventKey.WujinFinished);
		Run();
		int stale = 0;
		// The counter checks that the revive panel's closing tween has not finished while the
		// countdown is still running.
		m.FuhuoPanel.GetComponent<TweenScale>().onFinished.Add(new EventDelegate(() => stale++));
		UI_Fuhuo.timeNum = 0;
		gl.Kais = -1;
		Run();
		Assert.Equal(new[] { 6, 0, 4 }, new[] { UI_Fuhuo.timeNum, (int)Time.timeScale, gl.Kais });
		// 45 steps of 0.125 add up to 5.625 and four more reach 6.125, on either side of the
		// countdown of 6. The revive panel gives way to the fail panel only in between.
		Run(45, 0.125f);
		Assert.True(m.FuhuoPanel.activeSelf && !m.WujinAwardFailPanel.activeSelf && !m.FailPanel.activeSelf && stale == 0);
		Run(4, 0.125f);
		Assert.True(!m.FuhuoPanel.activeSelf && m.FailPanel.activeSelf);
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "TaskRecord.xml")));
		// A fail after an endless run opens the award panel instead and records a chapter 0 copy.
		// The listener sees GameFail once per fail plus one WujinFinished.
		gl.isWujinFinished = true;
		gl.Kais = -1;
		Run();
		Assert.True(m.WujinAwardFailPanel.activeSelf);
		Assert.Equal(0, TaskRecord.Instance.copyList.Single().chapter);
		Assert.Equal(new[] { "GameFail", "GameFail", "WujinFinished" }, got);
	}

	[Fact]
	public void WinSettlesALevelOnceAndShowsTheEndlessPanels()
	{
		UIManage m = Level(0);
		m.transform.position = new Vector3(1000, 0, 0);
		// A one-hp enemy hit in the head gives the win exactly one kill and one headshot.
		GuiderManager.FinishStep(26);
		sniperGun g = GunTests.Gun();
		GameObject enemy = Make("enemy", "head:B");
		enemy.AddComponent<Rigidbody>();
		enemy.AddComponent<AILevelBasic>().hp = 1;
		At(enemy, "head").tag = "enemy";
		At(enemy, "head").transform.position = new Vector3(0, 0, 10);
		List<string> got = Listen(EventKey.GameSuccess, EventKey.WujinEnterGate);
		Run(60);
		g.Shoot();
		// A time count of 300.99 is shown in JiFen as 301. The win freezes time, sets Kais to 4
		// and stops shooting.
		gl.timeCount = 300.99f;
		gl.isShooting = true;
		gl.Kais = 1;
		Run();
		Assert.Equal(new[] { "GameSuccess" }, got);
		TaskRecord.CopyInfo copy = TaskRecord.Instance.copyList.Single();
		Assert.Equal(new[] { 1, 1, 1, 1, 301, 0, 4 }, new[] { copy.chapter, copy.num, gl.KillCount, gl.HeadshotCount, gl.JiFen, (int)Time.timeScale, gl.Kais });
		Assert.True(m.SuccessPanel.activeSelf && !gl.isShooting);
		Assert.NotNull(GameObject.Find("next(Clone)"));
		// An endless start settles to the go-to-award panel and an endless finish to the account
		// panel. Every settle adds to the same event list, which ends with five entries in this
		// order.
		gl.isWujinStart = true;
		gl.Kais = 1;
		Run();
		Assert.True(m.WujinGotoAwardPanel.activeSelf && !m.WujinAccountPanel.activeSelf);
		gl.isWujinFinished = true;
		gl.Kais = 1;
		Run();
		Assert.True(m.WujinAccountPanel.activeSelf);
		gl.Kais = 3;
		Run(2);
		Assert.Equal(new[] { "GameSuccess", "GameSuccess", "WujinEnterGate", "GameSuccess", "GameSuccess" }, got);
		Restart();
		// After Restart a fresh pause panel lights the first and third stars, so the level 0
		// result survived. Winning level 0 again marks all three of its tasks.
		GameObject p = Pause().gameObject;
		Run();
		Assert.Equal(new[] { true, false, true }, new[] { "s0", "s1", "s2" }.Select(s => At<UISprite>(p, s).enabled));
		Level(0);
		Run();
		gl.Kais = 1;
		Run();
		Assert.Equal(new[] { 1, 1, 1 }, Enumerable.Range(0, 3).Select(i => LevelDataManager.GetInstance().levelTask[0, 0, i]));
	}

	[Fact]
	public void RestartScoreOutSlowCameraAndKeysDriveTheState()
	{
		UIManage m = Level(3);
		Run();
		// A Kais of 2 restarts the level: bullets reset to 300, the allowed score to 250, time
		// runs again and Kais becomes 4. A second restart with Kais 2 is not acted on.
		gl.isRuning = true;
		gl.userBulletNum = 1;
		gl.AllowCurScore = 9;
		Time.timeScale = 0;
		gl.Kais = 2;
		Run();
		Assert.Equal(new[] { 300, 250, 4, 1 }, new[] { gl.userBulletNum, gl.AllowCurScore, gl.Kais, (int)Time.timeScale });
		gl.userBulletNum = 1;
		gl.Kais = 2;
		Run();
		Assert.Equal(new[] { 1, 2 }, new[] { gl.userBulletNum, gl.Kais });
		gl.AllowCurScore = 0;
		// With no allowed score left, a Kais of 0 turns into the fail value -1.
		gl.Kais = 0;
		Run();
		Assert.Equal(-1, gl.Kais);
		// A Kais of 6 opens the slow camera, blocks shooting and holds Kais at 7 for at least 140
		// frames. Within 160 frames it hands over to the success panel with Kais 4.
		gl.Kais = 6;
		Run();
		Assert.True(m.SlowCameraPanel.activeSelf && !gl.canShootObj);
		Assert.Equal(7, gl.Kais);
		Run(140);
		Assert.Equal(7, gl.Kais);
		Run(20);
		Assert.True(m.SuccessPanel.activeSelf && !m.SlowCameraPanel.activeSelf);
		Assert.Equal(4, gl.Kais);
		m.SuccessPanel.SetActive(false);
		Time.timeScale = 1;
		// The M key opens the success panel and the L key opens the revive panel.
		Host.Press(KeyCode.M);
		Run();
		Assert.True(m.SuccessPanel.activeSelf);
		Host.Press(KeyCode.L);
		Run();
		Assert.True(m.FuhuoPanel.activeSelf);
	}

	[Fact]
	public void MusicFollowsTheLevelAndTheTeXieLayersSwitchUntilDestroyed()
	{
		AudioManger audio = Make("audio").AddComponent<AudioManger>();
		UIManage m = Level(1);
		Assert.Equal(AudioCfg.BackMusic.night, audio.GetComponent<AudioSource>().clip.name);
		Camera cam = m.uiCamera.camera;
		EventManager.GetInstance().dispath(EventKey.TexXieStart, null);
		// During the TeXie effect the UI camera draws only the TeXie layer. Afterwards 3 shifted
		// by the NGUI layer index sets two bits, NGUI and the layer above it.
		Assert.Equal(1 << LayerMask.NameToLayer("TeXie"), cam.cullingMask);
		EventManager.GetInstance().dispath(EventKey.TexXieOver, null);
		Assert.Equal(3 << LayerMask.NameToLayer("NGUI"), cam.cullingMask);
		// Once UIManage is destroyed, the event no longer changes the mask.
		Object.Destroy(m);
		Run();
		EventManager.GetInstance().dispath(EventKey.TexXieStart, null);
		Assert.Equal(3 << LayerMask.NameToLayer("NGUI"), cam.cullingMask);
		Restart();
		audio = Make("audio").AddComponent<AudioManger>();
		gl.isWujinFinished = true;
		// An endless finish on level 2 picks the other background track.
		Level(2);
		Assert.Equal(AudioCfg.BackMusic.muji, audio.GetComponent<AudioSource>().clip.name);
	}

	[Fact]
	public void ANewStoryShowsOnceAndIsSaved()
	{
		// After guide step 59 the new story panel appears between frames 10 and 20. On a second
		// visit to the same level it stays hidden, and storyIsFirst for that level reads 2.
		GuiderManager.FinishStep(59);
		UIManage m = Level(1);
		Run(10);
		Assert.False(m.StroyPanel.activeSelf);
		Run(10);
		Assert.True(m.StroyPanel.activeSelf);
		Restart();
		m = Level(1);
		Run(30);
		Assert.False(m.StroyPanel.activeSelf);
		Assert.Equal(2, LevelDataManager.GetInstance().storyIsFirst[1]);
	}

	[Fact]
	public void OnLevelTwoTheAdGuidePointsAtTheNearestPlaneAfterFiveSeconds()
	{
		Make("player").tag = "Player";
		// The planes sit at z 10, 4 and 7. The one at 4 is nearest the player and is the one the
		// tip must name.
		foreach (int z in new[] { 10, 4, 7 }) {
			GameObject plane = new GameObject("plane" + z) { tag = "AdvPlane" };
			plane.transform.position = new Vector3(0, 0, z);
		}
		object tip = null;
		// The tip is kept only when the event's second argument is 104, the obstacle number the
		// guide also stores.
		EventManager.GetInstance().addEvent(EventKey.GuiderHandleObsAd, (d, p) => tip = p == 104 ? d : null);
		List<string> got = Listen(EventKey.GuiderClearTip);
		Level(2);
		// Nothing is pointed at within 225 frames; by 255 frames the tip is set and time is frozen
		// until GuiderAdGame resumes it.
		Run(225);
		Assert.Null(tip);
		Run(30);
		Assert.Equal("plane4", ((Transform)tip).name);
		Assert.Equal(104, GuiderManager.alarmObstacle);
		Assert.Equal(0, Time.timeScale);
		EventManager.GetInstance().dispath(EventKey.GuiderAdGame, null);
		Assert.Equal(1, Time.timeScale);
		Run(60);
		Assert.Equal(new[] { "GuiderClearTip" }, got);
	}

	static UI_Pause Pause()
	{
		GameObject p = Make("PausePanel", "Global/Exit:B", "Global/Goto:B", "Global/lingminMax:B", "Global/lingminMin:B", "lingminNum:L",
			"Global/lingminSlider:S", "normal/levelName:L", "normal/task/pause_task1:L", "normal/task/pause_task2:L", "normal/task/pause_task3:L",
			"wujinSpecial/score:L", "wujinSpecial/wave:L", "s0:S", "s1:S", "s2:S");
		At(p, "Global/lingminSlider").AddComponent<UISlider>();
		// WujinFinishPanel is a separate root object, so the endless exit test can find it by name
		// after the pause panel hides.
		return Add<UI_Pause>(p, x => {
			x.star = new[] { At<UISprite>(p, "s0"), At<UISprite>(p, "s1"), At<UISprite>(p, "s2") };
			x.PausePanel = p;
			x.WujinFinishPanel = Make("WujinFinishPanel", ":H");
		});
	}

	[Fact]
	public void PauseShowsTheLevelTasksOrTheStageScore()
	{
		LevelDataManager lm = LevelDataManager.GetInstance();
		lm.levelIndex = 1;
		lm.levelInfo = 3;
		lm.levelDiff = LevelDataManager.levelDifficulty.normal;
		// Tasks 3 and 5 of level 1 stage 3 are marked done. The pause panel then lights stars s0
		// and s2, and colours the second task label differently from the third.
		lm.levelTask[1, 3, 3] = lm.levelTask[1, 3, 5] = 1;
		GameObject p = Pause().gameObject;
		Run();
		Assert.Equal(new[] { "炼油厂", "完成关卡", "在240秒内完成关卡", "爆头击杀4个敌人" },
			new[] { "normal/levelName", "normal/task/pause_task1", "normal/task/pause_task2", "normal/task/pause_task3" }.Select(s => At<UILabel>(p, s).text));
		Assert.Equal(new[] { true, false, true }, new[] { "s0", "s1", "s2" }.Select(s => At<UISprite>(p, s).enabled));
		Assert.True(At<UILabel>(p, "normal/task/pause_task2").color != At<UILabel>(p, "normal/task/pause_task3").color);
		Restart();
		gl.isRegularStage = true;
		// In a regular stage the score label shows bestScore. The wave label reads 12, and 17,
		// five more, once isEndless is also set.
		gl.bestScore = 321; gl.stageIndex = 2; gl.wave = 3; gl.stagein = 5;
		p = Pause().gameObject;
		Run();
		Assert.Equal("321 12", At<UILabel>(p, "wujinSpecial/score").text + " " + At<UILabel>(p, "wujinSpecial/wave").text);
		gl.isEndless = true;
		Run();
		Assert.Equal("17", At<UILabel>(p, "wujinSpecial/wave").text);
	}

	[Fact]
	public void PauseButtonsContinueExitAndMoveTheSensitivity()
	{
		List<string> got = Listen(EventKey.PAUSE_CHECK);
		GameObject p = Pause().gameObject;
		Run();
		Time.timeScale = 0;
		// Goto resumes time, hides the panel, sets isGoActClick and dispatches PAUSE_CHECK once.
		Click(p, "Global/Goto");
		Assert.True(Time.timeScale == 1 && !p.activeSelf && gl.isGoActClick);
		Assert.Equal(new[] { "PAUSE_CHECK" }, got);
		p.SetActive(true);
		// One step up moves the setting from 50 to 51. Two steps down bring the value to 0.49, and
		// the setting of 49 is still there after Restart.
		Click(p, "Global/lingminMax");
		Assert.Equal(51, gl.LingminSetting);
		Click(p, "Global/lingminMin");
		Click(p, "Global/lingminMin");
		Assert.Equal(0.49f, gl.LingminValue, 4);
		// Exit returns to the UIMain scene and saves the task record. In an endless regular stage
		// it instead hides the panel, shows WujinFinishPanel and dispatches RESULTSAFE.
		Click(p, "Global/Exit");
		Run();
		Assert.Equal("UIMain", Application.loadedLevelName);
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "TaskRecord.xml")));
		Restart();
		Assert.Equal(49, gl.LingminSetting);
		gl.isRegularStage = gl.isEndless = true;
		got = Listen(EventKey.RESULTSAFE);
		p = Pause().gameObject;
		Click(p, "Global/Exit");
		Assert.True(!p.activeSelf && GameObject.Find("WujinFinishPanel").activeSelf);
		Assert.Equal(new[] { "RESULTSAFE" }, got);
	}
}
