/*
 * Runs the in-game UI as a state machine over the shared code gl.Kais, which Update polls every
 * frame. The fail (-1), win (1), restart (2), win-event (3), playing (0) and slow-camera (6)
 * states each act and then move the code to 4 or 7, pausing with Time.timeScale where a result
 * panel opens. Awake finds the blood bar, starts level music and subscribes four handlers that
 * OnDestroy removes. Start sets up the guide and, on level 2, a timer that later pauses play and
 * points the guide at the nearest ad plane.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIManage : MonoBehaviour
{
		/// <summary>
		/// Static, so it refers to the bar found by the latest Awake; Awake hides it right away.
		/// </summary>
		public static GameObject bloodBar;
		public GameObject GamePanel;
		public GameObject PausePanel;
		public GameObject FailPanel;
		public GameObject SuccessPanel;
		public GameObject StroyPanel;
		public GameObject FuhuoPanel;
		public GameObject uiCamera;
		public GameObject SlowCameraPanel;
		public GameObject WujinPanel;
		public GameObject WujinAccountPanel;
		public GameObject WujinAwardFailPanel;
		public GameObject WujinFinishPanel;
		public GameObject WujinGotoAwardPanel;

		private bool isShowStory = false;

		void Awake ()
		{
				bloodBar = GameObject.Find ("BloodBar"); 
				bloodBar.SetActive (false);
				PlayerBGmusic ();
				
				EventManager.GetInstance ().addEvent (EventKey.TexXieStart, new EventManager.EventCallBack (this.TexXieStart));
				EventManager.GetInstance ().addEvent (EventKey.TexXieOver, new EventManager.EventCallBack (this.TexXieOver));
				EventManager.GetInstance ().addEvent (EventKey.GuiderAdGame, new EventManager.EventCallBack (GuiderAvoidAd));
				EventManager.GetInstance ().addEvent (EventKey.PlanStopTimeCheck, new EventManager.EventCallBack (this.RemoveTimeTask));
				NGUITools.SetActive (WujinPanel, gl.isWujinStart);
		}
	
		void Update ()
		{
				// These keys force a win (M) or a loss (L) through the same Kais branches that
				// play uses.
				if (Input.GetKeyDown (KeyCode.M)) {
						gl.Kais = 1;
				}
				if (Input.GetKeyDown (KeyCode.L)) {
						gl.Kais = -1;
				}
		
				// GamePanel and uiCamera end every frame matching gl.isStart, whatever UImanage
				// set on them just before.
				UImanage ();
				PlayStroy ();
		
				NGUITools.SetActive (GamePanel, gl.isStart);
				
				NGUITools.SetActive (uiCamera, gl.isStart);
		}
	
		void PlayStroy ()
		{
				// Polled every frame from Update; the story is shown at most once per UIManage
				// instance and never in endless mode.
				if (GuiderManager.IsFinishGuide ()) {
						if (gl.isWujinStart || gl.isWujinFinished) {
								return;
						}
						if (gl.isStart && !isShowStory) {
								StartCoroutine (ShowStory (0.3f));
								isShowStory = true;
						}
				}
		}
		//控制UI
		void UImanage ()
		{
				// Counts scaled time, so it stops while a result panel holds timeScale at 0. The
				// win branch stores it truncated as gl.JiFen, for example 83.7 becomes 83.
				gl.timeCount += Time.deltaTime;
				if (gl.Kais == -1) {
						EventManager.GetInstance ().dispath (EventKey.GameFail, null, 0);
						//如果是无尽模式
						if (gl.isWujinFinished) {

								// This branch depends on gl.isWujinFinished alone. Otherwise the
								// revive panel opens, its countdown is set to 6 and the game is
								// paused.
								NGUITools.SetActive (WujinAwardFailPanel, true);

								TaskRecord.Instance.RecordData (TaskType.endless, 1);
								EventManager.GetInstance ().dispath (EventKey.WujinFinished, null, 0);

								Time.timeScale = 0;
								if (AudioManger.instance != null) {
										AudioManger.instance.PlayGeneAudio (WujinAwardFailPanel.transform.Find ("blackBG").gameObject, AudioCfg.UISound.GameFail, false, false);
								}

						} else {
								NGUITools.SetActive (FuhuoPanel, true);
								FuhuoPanel.GetComponent<TweenScale> ().onFinished.Clear ();
								FuhuoPanel.GetComponent<TweenScale> ().PlayForward ();
				
								gl.DYSTaskCheck = false;
								UI_Fuhuo.timeNum = 6;
								Time.timeScale = 0;
						}
						glFuncion.ClearShootState ();
						gl.Kais = 4;
						TaskRecord.SaveData ();
				} else if (gl.Kais == 1) {
						// GameSuccess is sent once per win, here for both modes.
						EventManager.GetInstance ().dispath (EventKey.GameSuccess, null, 0);
						if (gl.isWujinStart) {
								//如果是无尽模式//结算界面
								if (gl.isWujinFinished) {
										//最终结算
										NGUITools.SetActive (WujinAccountPanel, true);
								} else {
										//领取奖励界面
										NGUITools.SetActive (WujinGotoAwardPanel, true);
										EventManager.GetInstance ().dispath (EventKey.WujinEnterGate, null, 0);
								}
						} else {
								TaskRecord.Instance.RecordData (TaskType.crosscopy, 0);

								LevelAcount.GetLevelAcount (0);
								gl.JiFen = (int)gl.timeCount;
								NGUITools.SetActive (PausePanel, false);
								NGUITools.SetActive (SuccessPanel, true);
								NGUITools.SetActive (FailPanel, false);

								UI_Success successPanel = SuccessPanel.GetComponent<UI_Success> ();
								successPanel.UpdateGuider ();
						}

						// This tail is shared by both modes: it stops shooting, pauses, parks the
						// state at 4 so nothing repeats next frame, and saves task records.
						gl.isShooting = false;
						Time.timeScale = 0;
						gl.Kais = 4;
						glFuncion.ClearShootState ();
						TaskRecord.SaveData ();
				} else if (gl.Kais == 2) {
						// The reset runs only while gl.isRuning is set and clears that flag. It
						// restores 300 bullets, a score allowance of 250 and normal time.
						if (gl.isRuning) {
								NGUITools.SetActive (GamePanel, true);
								NGUITools.SetActive (PausePanel, false);
								NGUITools.SetActive (SuccessPanel, false);
								NGUITools.SetActive (FailPanel, false);
				
								gl.userBulletNum = 300;
								gl.isRuning = false;

								gl.timeCount = 0;
								gl.Kais = 4;
								gl.AllowCurScore = 250;
								Time.timeScale = 1;
						}
						TaskRecord.SaveData ();
				} else if (gl.Kais == 3) {
						EventManager.GetInstance ().dispath (EventKey.GameSuccess, null, 0);
						gl.Kais = 4;
						TaskRecord.SaveData ();
				} else if (gl.Kais == 0) {
						// During play, an allowance at or below 0 turns into a loss: Kais becomes
						// -1, and the fail branch runs on the next frame. For example, an
						// allowance of -20 is clamped to 0 and recorded.
						if (gl.AllowCurScore <= 0) {
								gl.Kais = -1;	
								gl.AllowCurScore = 0;
								TaskRecord.Instance.RecordData (TaskType.specsingle, 3);
						}
				} else if (gl.Kais == 6) {
						// The state moves to 7 so this runs once. ShowSlowCamera then sets Kais to
						// 1, so the normal win branch finishes the level.
						NGUITools.SetActive (SlowCameraPanel, true);
						NGUITools.SetActive (GamePanel, false);
						gl.canShootObj = false;
						StartCoroutine (ShowSlowCamera ());
						gl.Kais = 7;
						EventManager.GetInstance ().dispath (EventKey.GameSuccess, null, 0);
				}
		}
	 
		void OnDestroy ()
		{
				EventManager.GetInstance ().removeEvent (EventKey.TexXieStart, new EventManager.EventCallBack (this.TexXieStart));
				EventManager.GetInstance ().removeEvent (EventKey.TexXieOver, new EventManager.EventCallBack (this.TexXieOver));
				EventManager.GetInstance ().removeEvent (EventKey.GuiderAdGame, new EventManager.EventCallBack (this.GuiderAvoidAd));
				EventManager.GetInstance ().removeEvent (EventKey.PlanStopTimeCheck, new EventManager.EventCallBack (this.RemoveTimeTask));
		}

		void TexXieStart (object data = null, int param = 0)
		{
				if (uiCamera != null) {
						// Culling masks hold one bit per layer, so only TeXie is drawn during this
						// effect. If TeXie were layer 9, the mask would be 1 << 9 = 512.
						uiCamera.camera.cullingMask = (1 << LayerMask.NameToLayer ("TeXie"));
				}
		}

		void TexXieOver (object data = null, int param = 0)
		{
				if (uiCamera != null) {
						uiCamera.camera.cullingMask = (1 << LayerMask.NameToLayer ("NGUI")) | (1 << LayerMask.NameToLayer ("TeXie"));
				}
		}
		//开始播放mianmusic
		void PlayerBGmusic ()
		{
				if (AudioManger.instance != null) {
						string music = AudioCfg.BackMusic.normal;
						// Levels 0, 1 and 2 pick normal, night and fog music, and any other level
						// keeps normal. A finished endless run overrides all of them with muji.
						int curLevel = LevelDataManager.GetInstance ().levelInfo;
						switch (curLevel) {
						case 0:
								music = AudioCfg.BackMusic.normal;
								break;
						case 1:
								music = AudioCfg.BackMusic.night;
								break;
						
						case 2:
								music = AudioCfg.BackMusic.fog;
								break;
						default:	
								break;
						}
						if (gl.isWujinFinished) {
								music = AudioCfg.BackMusic.muji;
						}
						AudioManger.instance.PlayBackAudio (music, true, 0.2f);
				}
		}
		
		// Use this for initialization
		void Start ()
		{
				int curLevel = LevelDataManager.GetInstance ().levelInfo;
				UI_Tools.enableUI (GamePanel, true);
				GuiderManager.LoadGuider ();
				if (curLevel == 0) {
						GuideViewOpt ();
				}
		
				if (GuiderManager.curStep == 6 || GuiderManager.curStep == 26) {
						GuideHandleUI (curLevel);
				}
				if (curLevel == 2 && GuiderManager.alarmObstacle == 0) {
						// On level 2, while no ad alarm has been raised, this schedules
						// WaitToGuiderAdAlarm under that task name with a delay argument of 5.
						PlanTool.TaskManager.Instance().AddTimeTask ("WaitToGuiderAdAlarm", 5, new PlanTaskBase.TaskCallBack (this.WaitToGuiderAdAlarm), null, 1);
				}
		}
		//game end 移除定时器
		private void RemoveTimeTask (object data, int param)
		{
				// Removes by name, so it cancels whichever task holds that name, including the
				// avoid task that GuiderAvoidAd schedules under the same name.
				PlanTool.TaskManager.Instance().RemoveTask ("WaitToGuiderAdAlarm");
		}
		//到广告时间
		private void WaitToGuiderAdAlarm (object param)
		{
				// Pauses play, then picks the AdvPlane nearest the player. With no ad planes, the
				// tip target stays the player.
				Time.timeScale = 0;
				GameObject[] adObjs = GameObject.FindGameObjectsWithTag ("AdvPlane");
				GameObject player = GameObject.FindGameObjectWithTag ("Player");
				GameObject curTip = player;
				float curDistance = 0;
				for (int i = 0; i < adObjs.Length; i++) {
						float adDistance = Vector3.Distance (adObjs [i].transform.position, player.transform.position);
						// A distance of 0 means nothing has been chosen yet. For example,
						// distances 12, 5 and 8 pick the plane at 5.
						if (curDistance == 0) {
								curDistance = adDistance;	
								curTip = adObjs [i];	
						} else if (adDistance < curDistance) {
								curDistance = adDistance;	
								curTip = adObjs [i];
						}
				}
				// The 104 stored here is the value GuiderAvoidAd checks before it schedules the
				// tip-clearing task.
				GuiderManager.alarmObstacle = 104;
				EventManager.GetInstance ().dispath (EventKey.GuiderHandleObsAd, curTip.transform, 104);
		}
	
		private void GuiderAvoidAd (object data = null, int param = 0)
		{
				Time.timeScale = 1;
				if (GuiderManager.alarmObstacle == 104) {
						PlanTool.TaskManager.Instance().AddTimeTask ("WaitToGuiderAdAlarm", 1, new PlanTaskBase.TaskCallBack (this.WaitToGuiderAdAvoid), null, 1);
				}
		}
	
		private void WaitToGuiderAdAvoid (object param)
		{
				EventManager.GetInstance ().dispath (EventKey.GuiderClearTip, null, 0);
		}
	
		void GuideHandleUI (int curLevel, bool isSight = false)
		{
				// Does nothing unless GuiderManager.isErery20S is set. On levels 0 and 1, the game
				// panel is set from isSight (false by default) first, so the pause and hide
				// buttons are enabled after that panel-wide call.
				if (!GuiderManager.isErery20S) {
						return;
				}
				if (curLevel == 0 || curLevel == 1) {
						transform.Find ("GamePanel/Center/gameTime").gameObject.SetActive (false);
						UI_Tools.enableUI (GamePanel, isSight);
						UI_Tools.enableUI (transform.Find ("GamePanel/TopLeft/Pause").gameObject, true);
						UI_Tools.enableUI (transform.Find ("GamePanel/ButtomRight/Hide").gameObject, true);
						if (curLevel == 1) {
								// Level 1 also enables btnShoulei, Repick, Shoot, Right and Left.
								// Repick and Shoot are found scene-wide by name.
								GameObject repick = GameObject.Find ("Repick");
								GameObject shoot = GameObject.Find ("Shoot");
								GameObject shoulei = transform.Find ("GamePanel/ButtomLeft/btnShoulei").gameObject;
								GameObject right = transform.Find ("GamePanel/TopRight/Right").gameObject;
								GameObject left = transform.Find ("GamePanel/TopLeft/Left").gameObject;
								UI_Tools.enableUI (shoulei, true);
								UI_Tools.enableUI (repick, true);
								UI_Tools.enableUI (shoot, true);
								UI_Tools.enableUI (right, true);
								UI_Tools.enableUI (left, true);
						}
				}
		}
	
		void GuideViewOpt ()
		{
				// Runs only when StepCheck(6, 1, 1) passes. The two lists pair by index, so Handle
				// gets (-60, 0, 0) and GuiderRole gets (-60, 100, 0).
				if (!GuiderManager.StepCheck (6, 1, 1)) {
						return;
				}
				List<string> obstaName = new List<string> ();
				obstaName.Add ("Handle");
				obstaName.Add ("GuiderRole");
				List<Vector3> scroPos = new List<Vector3> ();
				scroPos.Add (new Vector3 (-60, 0, 0));
				scroPos.Add (new Vector3 (-60, 100, 0));
				GuiderManager.CheckGuid (6, obstaName, scroPos, null);
				UICamera.disableController = false;
		}

		IEnumerator ShowSlowCamera ()
		{
				// WaitForSeconds uses scaled time, so this counts only while Time.timeScale is
				// above 0.
				yield return new WaitForSeconds (3.0f);
				gl.Kais = 1;
				NGUITools.SetActive (SlowCameraPanel, false);
		}
	
		IEnumerator ShowStory (float time)
		{
				yield return new WaitForSeconds (time);
				// gl.hasPlayStory limits this check to once. storyIsFirst holds 1 for a level
				// whose story has not been shown; it is set to 2 and saved so later runs skip it.
				if (!gl.hasPlayStory) {
						if (LevelDataManager.GetInstance ().storyIsFirst [LevelDataManager.GetInstance ().levelInfo] == 1) {
								NGUITools.SetActive (StroyPanel, true);
								LevelDataManager.GetInstance ().storyIsFirst [LevelDataManager.GetInstance ().levelInfo] = 2;
								LevelDataManager.SaveData ();
						}
						gl.hasPlayStory = true;
				}
		}
}
