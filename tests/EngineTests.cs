// The scripts that run on the engine alone, gl and glFuncion.
using UnityEngine;
using Xunit;

public class EngineTests : SceneTest
{
	[Fact]
	public void AiMovesAlongItsPointsOnlyWhileAllowedAndStopsAtTheLast()
	{
		AI ai = Add<AI>(Make("enemy"));
		ai.AddPoint(new Vector3(0, 0, 2));
		ai.AddPoint(new Vector3(4, 0, 2));
		// Until gl.IsAiMoving is set, the AI must not move at all. Afterwards it ends within 0.5
		// of the last point and stays put for 50 more frames.
		Run(30);
		Assert.Equal(Vector3.zero, ai.transform.position);
		gl.IsAiMoving = true;
		Run(300);
		Vector3 end = ai.transform.position;
		Assert.True(Vector3.Distance(end, new Vector3(4, 0, 2)) < 0.5f);
		Run(50);
		Assert.Equal(end, ai.transform.position);
	}

	[Fact]
	public void BillboardTurnsAboutTheVerticalTowardTheCameraAndEasesBackFromAfar()
	{
		GameObject cam = Make("cam", ":");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.transform.position = new Vector3(3, 5, 0);
		Billborad b = Add<Billborad>(Make("board"));
		Run();
		// With the camera at (3, 5, 0) and the board at the origin, forward becomes +x. The height
		// difference is dropped because the board turns only about the vertical.
		Assert.True(Vector3.Distance(new Vector3(1, 0, 0), b.transform.forward) < 1e-3f);
		cam.transform.position = new Vector3(20, 5, 0);
		Run();
		Vector3 f = b.transform.forward;
		// From (20, 5, 0) the board eases only partway toward the camera after one run, so forward
		// still has a sizable z part as well as x, and no y part.
		Assert.True(f.z > 0.3f && f.x > 0.3f && System.Math.Abs(f.y) < 1e-4f);
	}

	[Fact]
	public void ParticleAnimatorStepsByRealTimeWhilePaused()
	{
		GameObject go = Make("fx");
		ParticleSystem ps = go.AddComponent<ParticleSystem>();
		Add<ParticaleAnimator>(go);
		Time.timeScale = 0;
		Run(10, 0.1f);
		// Although the clock is stopped, the particle time still grows; the expected 0.9 is nine
		// steps of 0.1.
		Assert.Equal(0.9f, ps.time, 3);
	}

	[Fact]
	public void RenderQueueForcesTheSharedQueueOnceOnlyWhenAsked()
	{
		Material once = new Material(), always = new Material();
		GameObject a = Make("a"), b = Make("b");
		a.AddComponent<Renderer>().sharedMaterial = once;
		b.AddComponent<Renderer>().sharedMaterial = always;
		RenderQueue q = Add<RenderQueue>(a, x => x.runOnlyOnce = true);
		Add<RenderQueue>(b);
		Run();
		// With runOnlyOnce set, queue 3100 is applied on the first run and the component then
		// disables itself. After both materials are reset to 2000, only the other material goes
		// back to 3100.
		Assert.Equal(3100, once.renderQueue);
		Assert.False(q.enabled);
		once.renderQueue = always.renderQueue = 2000;
		Run();
		Assert.Equal(2000, once.renderQueue);
		Assert.Equal(3100, always.renderQueue);
	}

	[Fact]
	public void ScaleParticlesMultipliesSizesAndRendererScalesByScaleSize()
	{
		GameObject go = Make("fx", "a", "b");
		ParticleSystem pa = At(go, "a").AddComponent<ParticleSystem>(), pb = At(go, "b").AddComponent<ParticleSystem>();
		ParticleSystemRenderer r = At(go, "a").AddComponent<ParticleSystemRenderer>();
		pa.startSize = 2; r.lengthScale = 3; r.velocityScale = 4; pb.startSize = 5;
		Add<ScaleParticles>(go, s => s.ScaleSize = 2);
		Run();
		// ScaleSize 2 doubles each value: start sizes 2 and 5 become 4 and 10, the length and
		// velocity scales 3 and 4 become 6 and 8, and localScale 1 becomes 2.
		Assert.Equal(new[] { 4f, 6f, 8f, 10f }, new[] { pa.startSize, r.lengthScale, r.velocityScale, pb.startSize });
		Assert.Equal(Vector3.one * 2, go.transform.localScale);
	}

	[Fact]
	public void AdjustorFixesTheAspectAtFiveToThree()
	{
		GameObject go = Make("cam");
		Camera c = go.AddComponent<Camera>();
		Add<UI_Adjustor>(go);
		Run();
		Assert.Equal(5 / 3f, c.aspect, 4);
	}

	[Fact]
	public void SceneManagerKeepsItsString()
	{
		SceneManager.GetInstance()._canshuZhanshi = "stage2";
		Assert.Equal("stage2", SceneManager.GetInstance()._canshuZhanshi);
	}

	[Fact]
	public void TimeToolConvertsUnixTimesDaysAndClocks()
	{
		Assert.InRange(TimeTool.GetCurTimeUnix() - System.DateTimeOffset.UtcNow.ToUnixTimeSeconds(), -2, 2);
		System.DateTime late = new System.DateTime(2026, 3, 4, 23, 59, 59);
		double u = TimeTool.ConvertDateTime2Unix(late);
		Assert.Equal(late, TimeTool.ConvertUnix2DateTime(u));
		// 23:59:59 plus one second crosses midnight, while an hour before it still lies on the
		// same day.
		Assert.True(TimeTool.IsChangeDay(u, u + 1));
		Assert.False(TimeTool.IsChangeDay(u - 3600, u));
		// 90061 s is 25 h 1 min 1 s (90000 + 60 + 1), so hours do not wrap at 24. The second
		// expected value matches 65432 read as milliseconds: 1 min, 5 s and 43 hundredths.
		Assert.Equal("25:01:01", TimeTool.Time2Normal(90061));
		Assert.Equal("01:05:43", TimeTool.Time2Normal2(65432));
	}

	[Fact]
	public void SavedValuesOfGlAreReadBackByTheNextRun()
	{
		gl.LingminSetting = 37; gl.LingminValue = 0.37f; gl.TotalScore = 900; gl.WujinTodayScore = 12;
		gl.isPaySuccess = 1; gl.isPayTwice = 2; gl.PayTime = 42; gl.Medal = 1500;
		// Setting a gl value writes it to PlayerPrefs.txt in the persistent data path at once,
		// before any restart.
		Assert.Contains("_medal=1500", File.ReadAllText(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt")));
		Restart();
		Assert.Equal(new[] { 37f, 0.37f, 900, 12, 1, 2, 42, 1500 },
			new[] { gl.LingminSetting, gl.LingminValue, gl.TotalScore, gl.WujinTodayScore, gl.isPaySuccess, gl.isPayTwice, gl.PayTime, gl.Medal });
	}

	[Fact]
	public void GlFuncionHidesResetsMeasuresAndProjects()
	{
		GameObject go = Make("obj", "child:B");
		At(go, "child").AddComponent<Renderer>();
		At(go, "child").SetActive(false);
		glFuncion.Hide(go, false);
		Assert.False(At<Renderer>(go, "child").enabled || At<BoxCollider>(go, "child").enabled);
		glFuncion.Hide(go, true);
		Assert.True(At<Renderer>(go, "child").enabled && At<BoxCollider>(go, "child").enabled);

		gl.IsDevMode = true; gl.ElapsedTime = 5; gl.IsStageCleared = gl.HasShotFired = gl.IsDemonClicked = true; Time.timeScale = 0;
		glFuncion.Init();
		// In dev mode Init sets a 40 s limit, otherwise 300 s. It also zeroes the elapsed time,
		// restores timeScale 1 and clears the stage flags.
		Assert.Equal(new[] { 40f, 0f, 1f }, new[] { gl.TimeLimit, gl.ElapsedTime, Time.timeScale });
		Assert.True(gl.IsAimSafe && !gl.IsStageCleared && !gl.HasShotFired && !gl.IsDemonClicked);
		gl.IsDevMode = false;
		glFuncion.Init();
		Assert.Equal(300f, gl.TimeLimit);

		Make("e").transform.position = new Vector3(3, 4, 0);
		Assert.Equal(5f, glFuncion.distance(go.transform, GameObject.Find("e").transform), 4);
		GameObject main = Make("main"), ui = Make("ui");
		main.tag = "MainCamera";
		main.AddComponent<Camera>();
		ui.AddComponent<Camera>().orthographic = true;
		ui.GetComponent<Camera>().orthographicSize = 1;
		ui.AddComponent<UICamera>();
		Vector3 p = glFuncion.WorldToUI(new Vector3(5, 0, 10));
		// The main camera sits at the origin with a 60° view, so the half height at depth 10 is
		// 10·tan 30°, written as sin 30°/sin 60°, about 5.77. That gives x = 5 / 5.77 ≈ 0.866.
		Assert.Equal(5 / (10 * Mathf.Sin(Mathf.Deg2Rad * 30) / Mathf.Sin(Mathf.Deg2Rad * 60)), p.x, 3);
		Assert.Equal(0, p.z);

		// Turning forward into +x about up gives +π/2 ≈ 1.5708, the reverse gives −π/2, and a zero
		// target gives 0.
		Assert.Equal(1.5708f, glFuncion.FindAngle(Vector3.forward, new Vector3(1, 0, 0), Vector3.up), 3);
		Assert.Equal(-1.5708f, glFuncion.FindAngle(new Vector3(1, 0, 0), Vector3.forward, Vector3.up), 3);
		Assert.Equal(0, glFuncion.FindAngle(Vector3.forward, Vector3.zero, Vector3.up));
		gl.GiftCoinCount = gl.GiftHealthCount = gl.GiftPropCount = 3;
		glFuncion.ClearGiftProp();
		Assert.Equal(0, gl.GiftCoinCount + gl.GiftHealthCount + gl.GiftPropCount);
		gl.PayTime = 5;
		glFuncion.ResetTime();
		Assert.Equal(gl.PayTimeDefault, gl.PayTime);
		glFuncion.SetTimeScale(2);
		Assert.Equal(2, Time.timeScale);
	}

	[Fact]
	public void EnableUiBlocksEveryColliderUnderAPanelAndClicksFollow()
	{
		GameObject p = Make("panel", "a:B", "b/c:B");
		At(p, "b").SetActive(false);
		int clicks = 0;
		UIEventListener.Get(At(p, "a")).onClick = g => clicks++;
		UI_Tools.enableUI(p, false);
		Assert.All(p.GetComponentsInChildren<BoxCollider>(true), c => Assert.False(c.enabled));
		Assert.False(Click(p, "a"));
		UI_Tools.enableUI(p);
		Assert.All(p.GetComponentsInChildren<BoxCollider>(true), c => Assert.True(c.enabled));
		Assert.True(Click(p, "a"));
		UICamera.touchEnabled = false;
		Assert.False(Click(p, "a"));
		// Only the click made while the colliders and touch were both enabled is counted.
		Assert.Equal(1, clicks);
	}
}
