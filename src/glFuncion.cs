/*
 * Static helpers that act on gl's shared state and on scene objects. Init returns the per-level gl
 * fields to their start values and then calls ClearShootState, so that helper's writes win where
 * both touch a field. The other methods are separate utilities: hiding an object tree, converting
 * a world position into UI space, a signed angle, audio start and stop, and resets for gift
 * counters, pay time and time scale.
 */
using UnityEngine;
public class glFuncion {
	/// <summary>
	/// Toggles every renderer and collider on the object and its children, inactive ones included;
	/// isShow = true shows and enables them.
	/// </summary>
	public static void Hide(GameObject HD,bool isShow){
		// Passing true includes inactive children, and HD's own components are included too; only
		// the enabled flags change, so GameObjects stay active and their scripts keep running.
		var rends = HD.GetComponentsInChildren<Renderer>(true);
		foreach (var r in rends) {
			r.enabled = isShow;
		}
		//隐藏挂节点的下层物体
		var cols = HD.GetComponentsInChildren<Collider>(true);
		foreach (var cs in cols) {
			cs.enabled = isShow;
		}
	}

	public static void Init(){
		gl.MaxDamageRange = gl.BaseDamageRange;
		gl.IsGameOver = false;
		gl.IsStageCleared = false;
		gl.IsAimSafe = false;
		gl.IsTutorialShown = false;
		gl.IsAimEnabled = false;
		gl.IsKillMissionOn = false;
		gl.IsLaserKillOn = false;
		gl.IsSilencerOn = false;
		gl.IsLightOn = false;
		gl.IsSniperOn = false;
		gl.GiftPropCount = 0;
		gl.IsCrouching = false;
		gl.GiftHealthCount = 0;
		gl.IsShieldOn = false;
		gl.HasShotFired = false;
		gl.IsEnemyAlerted = false;
		gl.IsHealing = false;
		gl.IsPlayerReady = false;
		gl.IsBombArmed = false;
		gl.IsHostageRescued = false;
		gl.IsLevelComplete = false;
		gl.IsTeachMode = false;
		gl.KillStreak = 0;
		gl.RescueCount = 0;
		gl.IsInvincible = false;
		gl.IsHeadHit = false;
		gl.HeadshotCount = 0;
		gl.GoldEarned = 0;
		gl.SpecialItemCount = 0;
		gl.ContinueCount = 0;
		gl.TotalPlayTime = 0;
		gl.StoredAmmo = 0;
		gl.ChallengeProgress = 0;
		gl.HitCount = 0;
		gl.MissCount = 0;
		gl.TimeBonus = 0;
		gl.ElapsedTime = 0;
		if (gl.IsDevMode) {
						gl.TimeLimit = 40.0f;
				} else{
						gl.TimeLimit = 300.0f;
				}
		// Restores normal speed in case SetTimeScale changed it.
		Time.timeScale = 1f;

		gl.ShotStreak = 0;
		gl.IsMusicOn = true;
		gl.IsQteShaking = false;
		gl.IsGameOverDialog = false;
		gl.ReviveCount = 0;
		gl.KillCount = 0;
		gl.DeathCount = 0;
		gl.ComboCount = 0;
		gl.IsTutorialSkipped = false;
		gl.IsCameraLocked = false;
		StoryData.StoryIndex = 0;
		gl.IsAutoSave = true;
		gl.IsNetworkGame = false;
		gl.LastCheckpoint = -1;
		gl.IsHintEnabled = true;
		gl.IsFogEnabled = false;
		gl.IsNightTime = false;
		gl.AllowLeftOne = false;
		gl.AllowLeftTwo = false;
		gl.IsProfilerOn = false;
		gl.MaxLives = 8;
		gl.IsShopOpen = false;
		gl.IsShootingInsurance = false;
		gl.HasShotFired = false;
		gl.IsStageCleared = false;
		gl.IsAutoFire = false;
		gl.IsCustomMode = false;
		gl.IsBonusRound = false;
		gl.IsMusicPlaying = false;
		gl.LastAchieved = -1;
		// Runs after the assignments above, so Init ends with IsAimSafe true although it set it
		// false earlier.
		ClearShootState ();
		gl.IsTouchEnabled = true;
		gl.IsTimeScaled = true;
		gl.StoredTimeOffset = 0;
	}

	//增加调试日志
	public static void DDLog(string msg)
	{
	}

	public static float distance(Transform T, Transform E){
		return Mathf.Abs(Vector3.Distance(T.position, E.position));
	}

	/// <summary>
	/// 世界坐标转为ui坐标
	/// </summary>
	/// <returns>The to U.</returns>
	/// <param name="pos">Position.</param>
	public static Vector3 WorldToUI(Vector3 pos){
		Vector3 posI = Camera.main.WorldToScreenPoint(pos);
		// The main camera's screen position is turned into a point seen by UICamera.mainCamera;
		// the screen depth from the first step serves as distance for the second, then z is zeroed
		// to put the result on the UI plane.
		Vector3 worldPoint = UICamera.mainCamera.ScreenToWorldPoint(posI);
		worldPoint.z = 0;
		return worldPoint;
	}
	
	//三围矢量
	public static float FindAngle(Vector3 fromVector, Vector3 toVector, Vector3 upVector)
	{
		if (toVector == Vector3.zero)
			return 0f;
		
		// Angle is unsigned, 0 to 180 degrees; the sign comes from which side of upVector the
		// cross product points. Example: from (1,0,0) to (0,0,1) with up (0,1,0) the cross is
		// (0,-1,0), so -90 degrees, returned as about -1.571 radians.
		float angle = Vector3.Angle( fromVector, toVector);
		Vector3 normal = Vector3.Cross(fromVector, toVector);
		angle *= Mathf.Sign(Vector3.Dot(normal, upVector));
		angle *= Mathf.Deg2Rad;
		return angle;
		
	}
	#region 跳跃音效
	public static void PlayJumpNumFun(GameObject aniCharacter, bool enable = true, string audioType = null,bool _isLoop = true){
		if (AudioManger.instance == null) {
			return;
		}
		if (enable) {
			AudioManger.instance.PlayGeneAudio(aniCharacter, audioType, _isLoop, false, 1.0f);
		} else {
			AudioManger.instance.StopGeneAudio(aniCharacter);
		}
	}
	#endregion
	public static void ClearShootState(){
		if(gl.IsStageCleared){
			gl.IsStageCleared = false;			
		}
		if(gl.HasShotFired){
			gl.HasShotFired = false;
		}
		if(!gl.IsAimSafe){
			gl.IsAimSafe = true;
		}
		if(gl.IsDemonClicked){
			gl.IsDemonClicked = false;
		}
	}

	public static void ClearGiftProp(){
		gl.GiftCoinCount=0;
		gl.GiftHealthCount=0;
		gl.GiftPropCount=0;
	}
	
	//重置时间
	public static void ResetTime(){
		// Goes through the PayTime setter, so the default is also written to PlayerPrefs.
		gl.PayTime = gl.PayTimeDefault;
	}
	//对时间进行缓变
	public static void SetTimeScale(int _time){
		// Only whole-number scales can be set; 0 freezes scaled time.
		Time.timeScale = _time;
	}
}
