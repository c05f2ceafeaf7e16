/*
 * Runs the in-game pause panel in one of two layouts, chosen once in Awake by gl.isRegularStage.
 * The regular-stage layout shows score and wave, and the other shows the level name, three task
 * texts and their stars. Update refreshes the active layout every frame. The buttons resume play,
 * exit, or nudge the sensitivity slider by 0.01, which is copied into gl.LingminValue and into a 0
 * to 100 integer in gl.LingminSetting. Task records are saved on every exit.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_Pause : MonoBehaviour {

    //"到此一游"GameObject
	private GameObject exit;
	//"再来一"GameObject;
	private GameObject goto1;             
	private UILabel levelName;
	private UILabel taskDes1;
	private UILabel taskDes2;
	private UILabel taskDes3;
	public UISprite[] star;
	//灵敏度增加
	private GameObject lingminAdd;
	//灵敏度减少
	private GameObject lingminRemove;
	//灵敏度显示
	private UILabel lingminNum;
	//灵敏度slider
	private UISprite lingminSlider;
	public GameObject PausePanel;
	//无尽模式面板
	private GameObject comlete_regularstagepanel;
	//闯关面板
	private GameObject completePanel;
	//colortask的颜色
	private Color blueColor = new Color(0,223/255f,1);
	//colortask的颜色
	private Color grayColor = new Color(139/255f,139/255f,139/255f);
	//level的task
	private List<LevelTask> levelTask;
	private UILabel score2;
	private UILabel wave2;
	public GameObject WujinFinishPanel;
	
	void Awake()
	{
		exit = transform.Find("Global/Exit").gameObject;
		goto1 = transform.Find("Global/Goto").gameObject;
		lingminAdd = transform.Find("Global/lingminMax").gameObject;
		lingminRemove = transform.Find("Global/lingminMin").gameObject;
		lingminNum = GameObject.Find("lingminNum").GetComponent<UILabel>();
		lingminSlider = transform.Find("Global/lingminSlider").GetComponent<UISprite>();
		lingminSlider.GetComponent<UISlider>().sliderValue = gl.LingminValue;
		completePanel = transform.Find ("normal").gameObject;
		comlete_regularstagepanel = transform.Find ("wujinSpecial").gameObject;
		// Only the fields of the active layout are looked up. showInfo therefore has to test
		// gl.isRegularStage before touching any of them.
		completePanel.SetActive(!gl.isRegularStage);
		comlete_regularstagepanel.SetActive(gl.isRegularStage);
		if(gl.isRegularStage)
		{
			score2 = transform.Find("wujinSpecial/score").GetComponent<UILabel>();
			wave2 = transform.Find("wujinSpecial/wave").GetComponent<UILabel>();
		}
		else
		{
			levelName = transform.Find("normal/levelName").GetComponent<UILabel>();
			taskDes1 = transform.Find("normal/task/pause_task1").GetComponent<UILabel>();
			taskDes2 = GameObject.Find("normal/task/pause_task2").GetComponent<UILabel>();
			taskDes3 = GameObject.Find("normal/task/pause_task3").GetComponent<UILabel>();
			LevelTaskManager.LoadInfo();
			// The task key is levelIndex times levelCount, plus levelInfo, plus 1. For example,
			// levelIndex 1 with levelInfo 0 gives levelCount + 1.
			levelTask = LevelTaskManager.getLevelTaskData(LevelDataManager.GetInstance().levelIndex * LevelDataManager.levelCount + LevelDataManager.GetInstance().levelInfo +1);
		}
		AddEvent ();
	}
	void Update()
	{
		showInfo();
	}
	public void AddEvent()
	{	
		UIEventListener.Get(goto1).onClick = GotoGame;
		UIEventListener.Get(exit).onClick = ExitGame;
		UIEventListener.Get(lingminAdd).onClick = AddLingmin;
		UIEventListener.Get(lingminRemove).onClick = RemoveLingmin;
	}
	/**
	 * 再来一次，重新开始游戏
	 */
	public void GotoGame(GameObject obj)
	{
		// Time scale goes back to 1 so that time-driven updates resume. PAUSE_CHECK with tag 1
		// then notifies listeners.
		Time.timeScale = 1f;
		gl.isGoActClick = true;
		NGUITools.SetActive(PausePanel, false);
		EventManager.GetInstance ().dispath (EventKey.PAUSE_CHECK,null,1);
	}
	
	/**
	 * 退出
	 */
	public void ExitGame(GameObject obj)
	{
		if(AudioManger.instance != null){
			AudioManger.instance.PlayGeneAudio(UIRoot.list[0].gameObject,AudioCfg.UISound.startConfirm,false);
		}
		if(gl.isRegularStage)
		{
			PausePanel.SetActive(false);
			WujinFinishPanel.SetActive(true);
			// Endless mode also sends RESULTSAFE. This branch leaves the time scale untouched.
			if(gl.isEndless)
			{
				EventManager.GetInstance().dispath(EventKey.RESULTSAFE,null,1);
			}
		}
		else
		{
			Time.timeScale = 1f;
			gl.isGoActClick = true;
			gl.isFlish  = false;
			// The time scale is restored before the load so that the main scene does not inherit
			// the paused value.
			Loading.GetInstance().loadSceneToMain("UIMain");
		}
		TaskRecord.SaveData ();
	}
	
	public void AddLingmin(GameObject obj)
	{
		// getValue reads back whatever the slider holds after the step. For example, 0.50 becomes
		// 0.51, which gives a LingminSetting of 51.
		lingminSlider.GetComponent<UISlider> ().sliderValue += 0.01f;
		getValue();
	}
	
	public void RemoveLingmin(GameObject obj)
	{
		lingminSlider.GetComponent<UISlider> ().sliderValue -= 0.01f;
		getValue();
	}
	
	public void getValue()
	{
		// RoundToInt absorbs float drift from repeated 0.01 steps. For example, a slider value of
		// 0.37 gives 37.
		gl.LingminSetting = Mathf.RoundToInt(lingminSlider.GetComponent<UISlider>().sliderValue * 100);
		gl.LingminValue = lingminSlider.GetComponent<UISlider>().sliderValue;
	}
	/**
	 * 实时更新显示界面
	 **/
	public void showInfo()
	{
		if(gl.isRegularStage)
		{
			score2.text = gl.bestScore+"";
			if(!gl.isEndless)
			{
				// The wave shown is stageIndex plus waves times gl.stagein, and endless mode
				// counts the current wave in full. With stageIndex 1, wave 3 and stagein 5, this
				// gives 11 here and 16 in endless mode.
				wave2.text = (gl.stageIndex+(gl.wave-1)*gl.stagein)+"";
			}
			else
			{
				wave2.text = (gl.stageIndex+gl.wave*gl.stagein)+"";
			}
			return;
		}
		levelName.text = LevelDataManager.levelName[LevelDataManager.GetInstance().levelIndex,LevelDataManager.GetInstance().levelInfo];
		// levelTask must hold at least three entries for this level.
		taskDes1.text = LevelTaskManager.getTaskDes(levelTask[0]);
		taskDes2.text = LevelTaskManager.getTaskDes(levelTask[1]);
		taskDes3.text = LevelTaskManager.getTaskDes(levelTask[2]);
		UILabel[] taskDes = { taskDes1, taskDes2, taskDes3 };
		// diff offsets into the third index of levelTask, so each difficulty has its own three
		// task flags. A flag of 0 greys the task text and hides its star.
		int diff = LevelDataManager.GetDifficulty(LevelDataManager.GetInstance().levelDiff);
		for(int i = 0;i<3;i++)
		{
			if(LevelDataManager.GetInstance().levelTask[LevelDataManager.GetInstance().levelIndex,LevelDataManager.GetInstance().levelInfo,i+diff]==0)
			{
				star[i].enabled = false;
				taskDes[i].color = grayColor;
			}
			else
			{	
				star[i].enabled = true;
				taskDes[i].color = blueColor;
			}
		}
	}
}
