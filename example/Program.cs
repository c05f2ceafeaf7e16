// The start: does the engine's part for one level and no more. It builds the objects the level
// scene holds for UIManage and sniperGun, adds the scripts, runs frames, fires at the enemy until
// it is dead, presses M and prints what happened. Each run reads the saved daily-task record
// first, so a second run with the same data folder adds its cleared stage to the first. All game
// logic is the project's own.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
	// Finds or makes the objects along a path under parent.
	static GameObject Go(GameObject parent, string path)
	{
		foreach (string name in path.Split('/')) {
			Transform child = parent.transform.Find(name);
			if (child == null) {
				child = new GameObject(name).transform;
				child.parent = parent.transform;
			}
			parent = child.gameObject;
		}
		return parent;
	}

	static void Main()
	{
		// The UI root: the HUD, BloodBar and the hidden result panels.
		GameObject ui = new GameObject("UIRoot");
		ui.AddComponent<UIRoot>();
		new GameObject("audio").AddComponent<AudioManger>();
		Go(ui, "BloodBar");
		Go(ui, "uiCamera").AddComponent<Camera>();
		foreach (string button in new[] { "Center/gameTime", "TopLeft/Pause", "ButtomRight/Hide", "Shoot" })
			Go(ui, "GamePanel/" + button).AddComponent<BoxCollider>();
		string[] panels = { "PausePanel", "FailPanel", "SuccessPanel", "StroyPanel", "FuhuoPanel", "SlowCameraPanel", "WujinPanel",
			"WujinAccountPanel", "WujinAwardFailPanel", "WujinFinishPanel", "WujinGotoAwardPanel" };
		foreach (string panel in panels) Go(ui, panel).SetActive(false);
		Go(ui, "FuhuoPanel").AddComponent<TweenScale>();
		Go(ui, "SuccessPanel").AddComponent<UI_Success>();
		Go(ui, "SuccessPanel/next").AddComponent<BoxCollider>();
		// The UI sits apart from the 3D world, out of the gun's line of fire.
		ui.transform.position = new Vector3(1000, 0, 0);
		gl.isStart = true;
		// The saved daily-task record is read before the level, so this run adds to the last one.
		TaskRecord.ReadData();
		// UIManage's panel fields are set before it wakes, as the scene holds them.
		ui.SetActive(false);
		UIManage hud = ui.AddComponent<UIManage>();
		foreach (string field in new[] { "GamePanel", "uiCamera" }.Concat(panels))
			typeof(UIManage).GetField(field).SetValue(hud, ui.transform.Find(field).gameObject);
		ui.SetActive(true);

		// The camera with the gun; the gun's fields are set before it wakes, as the scene holds them.
		GameObject cam = new GameObject("FPScamra") { tag = "MainCamera" };
		cam.AddComponent<Camera>();
		GameObject gunObject = Go(cam, "gun");
		gunObject.SetActive(false);
		sniperGun gun = gunObject.AddComponent<sniperGun>();
		gun.ShakeController = cam.AddComponent<Shake>();
		gun.ProfireSript = Go(gunObject, "flame");
		gun.NoiseLevels = new float[0];
		gun.hitPrefab = new GameObject("hitEffect");
		gunObject.SetActive(true);
		GameObject pool = new GameObject("EeffectPool");
		Go(pool, "bulletHoleOne").SetActive(false);
		pool.AddComponent<PathologicalGames.SpawnPool>();

		// One enemy ten metres in front of the camera.
		GameObject enemy = new GameObject("enemy");
		enemy.AddComponent<Rigidbody>();
		AILevelBasic ai = enemy.AddComponent<AILevelBasic>();
		ai.hp = 300;
		GameObject body = Go(enemy, "ColliderBody");
		body.tag = "enemy";
		body.AddComponent<BoxCollider>();
		body.transform.position = new Vector3(0, 0, 10);

		Console.WriteLine("Level " + LevelDataManager.levelName[0, 0] + ": enemy hp " + ai.hp + ", magazine " + gun.GunMagLast);
		for (int shot = 1; !ai.isDead && shot <= 10; shot++) {
			for (int i = 0; i < 60; i++) Host.Frame(0.02f);
			gun.Shoot();
			Host.Frame(0.02f);
			Console.WriteLine("Shot " + shot + ": enemy hp " + ai.hp + ", magazine " + gun.GunMagLast + (ai.isDead ? ", the enemy is dead" : ""));
		}
		Console.WriteLine("Pressing M");
		Host.Press(KeyCode.M);
		Host.Frame(0.02f);
		Console.WriteLine("gl.Kais = " + gl.Kais + ", score " + gl.JiFen + " s, time scale " + Time.timeScale);
		Console.WriteLine("Panels shown: " + string.Join(", ", panels.Where(p => ui.transform.Find(p).gameObject.activeSelf)));
		TaskRecord.CopyInfo copy = TaskRecord.Instance.copyList.Last();
		Console.WriteLine("Task recorded: cleared chapter " + copy.chapter + " stage " + copy.num + " (" + copy.level + "), saved under " + Application.persistentDataPath);
		TaskRecord saved = LocalDataManager.readData<TaskRecord>(null);
		Console.WriteLine("Cleared stages in the saved record: " + saved.copyList.Count(c => c.chapter > 0));
	}
}
