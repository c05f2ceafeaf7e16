// The sniper gun under a camera, shooting at targets built as a level holds them.
using PathologicalGames;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds its scene by hand, so the gun, its camera, its pool and every target exist only
/// as long as one test runs or until Restart is called.
/// </summary>
public class GunTests : SceneTest
{
	/// <summary>
	/// Records each hit message a target receives: the ShootInfo value for OnHit and the
	/// BarrierInfo damage for OnRayHit. The barrier test counts these entries to tell which tags
	/// got a message.
	/// </summary>
	class Hits : MonoBehaviour
	{
		public List<object> got = new List<object>();
		void OnHit(ShootInfo info) { got.Add(info.value); }
		void OnRayHit(BarrierInfo info) { got.Add(info.damage); }
	}

	/// <summary>
	/// Builds the gun under a camera tagged MainCamera, with a flame child and an effect pool
	/// beside it. The fields callback is invoked last inside the setup lambda, so a test's
	/// overrides (for example _mData) replace the defaults set just above.
	/// </summary>
	internal static sniperGun Gun(System.Action<sniperGun> fields = null)
	{
		GameObject cam = Make("FPScamra", "gun", "gun/flame"), pool = Make("EeffectPool", "bulletHoleOne:H");
		// The tag is what makes Camera.main resolve to this camera; the init test checks that
		// g.MainCamera is that same camera.
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		pool.AddComponent<SpawnPool>();
		return Add<sniperGun>(At(cam, "gun"), g => {
			g.ShakeController = cam.AddComponent<Shake>();
			g.ProfireSript = At(cam, "gun/flame");
			g.NoiseLevels = new float[] { 1 };
			g.hitPrefab = Make("hit");
			g.hitwallPrefab = Make("wall");
			g.hitBloodPrefab = Make("blood");
			fields?.Invoke(g);
		});
	}

	static GameObject Target(string name, string tag, float z, float y = 0)
	{
		GameObject t = Make(name, ":B");
		t.tag = tag;
		t.transform.position = new Vector3(0, y, z);
		return t;
	}

	[Fact]
	public void InitTakesTheWeaponDataOrDevModeAndKeepsASetTotal()
	{
		// With capacity 8 in the weapon data, the magazine, total and per-shot counts all read 8,
		// and damage and cooldown come straight from the data.
		sniperGun g = Gun(x => x._mData = new WeaponData { bulletCapacity = 8, shootDamage = 70, shootSpeedtime = 2 });
		Assert.Equal(new[] { 8f, 8, 8, 70, 2 }, new[] { g.GunMagLast, g.BulletTotalNumber, g.BulletNumbers, g.ShootDamage, g.ShootColdTime });
		Assert.True(!g.ProfireSript.activeSelf && g.MainCamera == Camera.main && g.fireTransform == g.transform && g.shooter == g.gameObject);
		Restart();
		// With no data and a total of 3, the magazine and total follow it while BulletNumbers
		// reads 5.
		g = Gun(x => x.BulletTotalNumber = 3);
		Assert.Equal(new[] { 3, 3, 5 }, new[] { g.GunMagLast, g.BulletTotalNumber, g.BulletNumbers });
		Restart();
		gl.IsDevMode = true;
		g = Gun();
		Assert.Equal(new[] { 100000, 100000, 100000 }, new[] { g.GunMagLast, g.BulletTotalNumber, g.BulletNumbers });
	}

	[Fact]
	public void ShotsDamageEnemiesAfterTheCooldownAndTheLastRoundReloads()
	{
		Make("audio").AddComponent<AudioManger>();
		sniperGun g = Gun(x => x._mData.bulletCapacity = 3);
		// This target is nearer than the enemy (z 3 against 10), yet the second shot still lowers
		// the enemy's hp, so a target on this layer does not take the shot.
		Target("talk", "enemy", 3).layer = LayerMask.NameToLayer("talkRangerLayer");
		GameObject enemy = Make("enemy", "ColliderBody:B", "head:B");
		enemy.AddComponent<Rigidbody>();
		AILevelBasic ai = enemy.AddComponent<AILevelBasic>();
		ai.hp = 1000;
		gl.ShootDamageAdd = 20;
		foreach (Transform t in enemy.transform) t.tag = "enemy";
		At(enemy, "ColliderBody").transform.position = new Vector3(0, 0, 10);
		At(enemy, "head").transform.position = new Vector3(0, 0, 12);
		// A shot right after creation leaves hp at 1000; only after 60 frames does the next one
		// land.
		g.Shoot();
		Assert.Equal(1000, ai.hp);
		Run(60);
		g.Shoot();
		// With ShootDamageAdd at 20, a body hit takes between 115 and 124 from 1000.
		Assert.InRange(ai.hp, 876, 885);
		Assert.Equal(AudioCfg.Gun.KNIFESHOOT, g.GetComponent<AudioSource>().clip.name);
		Assert.NotEqual(Vector3.zero, Camera.main.transform.localPosition);
		Run(30);
		Assert.Equal(Vector3.zero, Camera.main.transform.localPosition);
		Run(30);
		// With the body collider off, the ray reaches the head at z 12. That hit takes 172 to
		// 186.5, pays at least 100 gold, and leaves 1 of the 3 rounds.
		At<BoxCollider>(enemy, "ColliderBody").enabled = false;
		g.UseAlternateSound = true;
		ai.hp = 1000;
		g.Shoot();
		Assert.InRange(ai.hp, 1000 - 186.5f, 1000 - 172);
		Assert.True(gl.GoldEarned >= 100 && g.GunMagLast == 1);
		Assert.Equal(AudioCfg.Gun.SNIPERSHOOT, g.GetComponent<AudioSource>().clip.name);
		Run(60);
		// Without its Rigidbody the enemy keeps its hp, while the round is still spent and the
		// empty magazine starts the reload.
		Object.Destroy(enemy.GetComponent<Rigidbody>());
		Run();
		g.Shoot();
		Assert.Equal(0, g.GunMagLast);
		Assert.InRange(ai.hp, 1000 - 186.5f, 1000 - 172);
		Assert.True(gl.HasPendingRepick && gl.IsReloading);
		// The reload ends between 99 and 104 frames later and refills to the capacity of 3. A
		// repick on a full magazine changes nothing.
		Run(99);
		Assert.Equal(0, g.GunMagLast);
		Run(5);
		Assert.Equal(3, g.GunMagLast);
		Assert.False(gl.HasPendingRepick || gl.IsReloading);
		g.repick();
		Assert.Equal(3, g.GunMagLast);
	}

	[Fact]
	public void ShieldsPropsWallsGroundAndBirdsGetTheirHitsAndHoles()
	{
		Make("audio").AddComponent<AudioManger>();
		sniperGun g = Gun(x => x._mData.bulletCapacity = 9);
		string[] tags = { "EnemyHead", "shuinidun", "prop", "Scene", "Ground", "Bird2" };
		foreach (string tag in tags) {
			// Each target sits at z 10, raised 0.4. The Run(60) before each shot waits out the
			// cooldown.
			GameObject t = Target(tag, tag, 10, 0.4f);
			Hits h = t.AddComponent<Hits>();
			Run(60);
			g.Shoot();
			// Only Scene and Ground receive no hit message. The wall prefab appears only for
			// Scene, and blood plus the metal hit sound only for Bird2.
			Assert.Equal(tag == "Scene" || tag == "Ground" ? 0 : 1, h.got.Count);
			Assert.Equal(tag == "Scene", GameObject.Find("wall(Clone)") != null);
			Assert.Equal(tag == "Bird2", GameObject.Find("blood(Clone)") != null && t.GetComponent<AudioSource>().clip.name == AudioCfg.Player.HIT_METAL);
			Run();
			// Only the EnemyHead target has lost its collider by the next frame. Every target is
			// destroyed before the next tag is tried.
			Assert.True(g != null && (t.GetComponent<Collider>() == null) == (tag == "EnemyHead"));
			Object.Destroy(t);
			Run();
		}
		GameObject[] holes = GameObject.FindGameObjectsWithTag("Untagged").Where(o => o.name == "bulletHoleOne(Clone)").ToArray();
		// Three of the six shots leave a hole, each within 1e-4 of the impact point.
		Assert.Equal(3, holes.Length);
		Assert.All(holes, o => Assert.True(Vector3.Distance(new Vector3(0, 0, 10), o.transform.position) < 1e-4f));
	}

	[Fact]
	public void UpdateCopiesTheGunIntoGlAndTheScopeSwaysWhileAiming()
	{
		sniperGun g = Gun();
		gl.IsPlayerReady = true;
		Run();
		// Once the player is ready, one frame enables aiming and copies the default total of 5
		// into both gl counts.
		Assert.True(gl.IsAimEnabled);
		Assert.Equal(new[] { 5, 5 }, new[] { gl.BulletTotalNumber, gl.RemainingBullets });
		Run(5);
		Assert.NotEqual(Vector3.zero, Camera.main.transform.localPosition);
		gl.IsPlayerReady = false;
		Run();
		// After readiness is cleared and the shake is reset, the camera stays at zero, so the sway
		// only runs while aiming.
		g.ShakeController.ResetPos();
		Run(5);
		Assert.Equal(Vector3.zero, Camera.main.transform.localPosition);
	}
}
