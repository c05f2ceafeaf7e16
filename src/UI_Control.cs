/*
 * Runs the settings panel: Start finds the children, wires their clicks and copies the saved sound
 * flags and sensitivity into the widgets. The music and effect buttons flip AudioManger's static
 * flags and pass them to any live instance. The sensitivity buttons step the slider and write it
 * back to gl. Closing plays the scale tween backwards, and when it ends ShowMain hides the panel
 * and sends the show-panel and play-audio events.
 */
using UnityEngine;

public class UI_Control : MonoBehaviour 
{	
	GameObject closeControlImage;
	GameObject controlBG;
	public GameObject controlPanel;
	GameObject musicOff;
	GameObject musicOn;
	GameObject effectoff;
	GameObject effecton;
	UILabel lingminNum;
	GameObject lingminMax;
	GameObject lingminmin;
	UISprite slider;
	GameObject about;
	GameObject AboutPanel;
	bool addlingmin = true;
	bool minlingmin = true;
	public UILabel company;

	// Use this for initialization
	void Start () 
	{
		// OnFindObj must run first, because AddEvent and the lines below use the fields it fills.
		// The on/off defaults it sets are overwritten here from AudioManger.
		OnFindObj ();
		AddEvent ();
		// The slider starts from the saved sensitivity, 0 to 1, the same value the pause panel
		// moves.
		slider.GetComponent<UISlider> ().sliderValue = gl.LingminValue;
		effectoff.SetActive (!AudioManger.GeneSound);
		effecton.SetActive (AudioManger.GeneSound);
		musicOn.SetActive (AudioManger.BackMusic);
		musicOff.SetActive (!AudioManger.BackMusic);
	}
	void Update()
	{
		// Refreshes the name label every frame from MM.IsMigu.
		if (MM.IsMigu ()) {
			company.text = "游戏名称： 战地狙击HD";
		} else {
			company.text = "游戏名称： 战地狙击";
		}

	}

	public void OnFindObj()
	{
		controlBG = transform.Find ("controlBG").gameObject;			
		closeControlImage = transform.Find ("controlBG/closeControl").gameObject;
		musicOff = transform.Find ("controlBG/music/musicOff").gameObject;
		musicOn = transform.Find ("controlBG/music/musicOn").gameObject;
		effectoff = transform.Find ("controlBG/effect/effectOff").gameObject;
		effecton = transform.Find ("controlBG/effect/effectOn").gameObject;
		musicOff.SetActive (false);
		musicOn.SetActive (true);
		effectoff.SetActive (false);
		effecton.SetActive (true);

		lingminMax = transform.Find ("controlBG/Slider/lingminMax").gameObject;
		lingminmin= transform.Find ("controlBG/Slider/lingminMin").gameObject;
		lingminNum = transform.Find ("controlBG/Slider/lingminSlider/Thumb/lingminNum").GetComponent<UILabel>();
		slider = transform.Find("controlBG/Slider/lingminSlider").GetComponent<UISprite>();
		about = transform.Find ("controlBG/about").gameObject;
		AboutPanel = transform.Find ("controlBG/AboutPanel").gameObject;
	}

	public void AddEvent()
	{
		UIEventListener.Get (closeControlImage).onClick = GotoMain;
		UIEventListener.Get (musicOn).onClick = PlayMusic;
		UIEventListener.Get (musicOff).onClick = PlayMusic;
		UIEventListener.Get (effectoff).onClick = PlayEffect;
		UIEventListener.Get (effecton).onClick = PlayEffect;
		UIEventListener.Get (lingminMax).onClick = AddLingmin;
		UIEventListener.Get (lingminmin).onClick = RemoveLingmin;
		UIEventListener.Get (about).onClick = OpenAboutPanel;
	}

	public void ExitGame(GameObject o)
	{
		Application.Quit();
	}
	public void PlayMusic(GameObject param)
	{
		// Both branches set the same states, so exactly one of the on/off buttons shows. The
		// change reaches playback only when an AudioManger instance exists.
		AudioManger.BackMusic = !AudioManger.BackMusic;
		if(AudioManger.BackMusic)
		{
			musicOn.SetActive(AudioManger.BackMusic);
			musicOff.SetActive(!AudioManger.BackMusic);
		}
		else
		{
			musicOn.SetActive(AudioManger.BackMusic);
			musicOff.SetActive(!AudioManger.BackMusic);
		}
		
		if (AudioManger.instance != null) {
			AudioManger.instance.SetBackMusic(AudioManger.BackMusic);
		}
	}
	
	public void PlayEffect(GameObject param)
	{
		AudioManger.GeneSound = !AudioManger.GeneSound;
		if(AudioManger.GeneSound)
		{
			effectoff.SetActive(!AudioManger.GeneSound);
			effecton.SetActive(AudioManger.GeneSound);
		}
		else
		{
			effectoff.SetActive(!AudioManger.GeneSound);
			effecton.SetActive(AudioManger.GeneSound);
		}
		
		if (AudioManger.instance != null) {
			AudioManger.instance.SetGeneSound(AudioManger.GeneSound);
		}
	}
	
	public void GotoMain(GameObject param)
	{
		AudioManger.showRectCircelPrefab = false;
		controlBG.GetComponent<TweenScale>().PlayReverse();
		// Old callbacks are cleared first, so ShowMain runs once per close.
		controlBG.GetComponent<TweenScale>().onFinished.Clear();
		controlBG.GetComponent<TweenScale>().onFinished.Add(new EventDelegate(this,"ShowMain"));
		if (AudioManger.instance != null) {
			AudioManger.instance.PlayGeneAudio(transform.parent.gameObject,AudioCfg.UISound.btn_close,false,false);
		}
	}
	public void ShowMain ()
	{
		NGUITools.SetActive (controlPanel, false);
		EventManager.GetInstance ().dispath (EventKey.SHOW_UI_PANEL, null, 1);
		EventManager.GetInstance ().dispath (EventKey.PLAYS_AUDIO, true, 0);
	}
	
	public void AddLingmin(GameObject param)
	{
		// Each press moves the slider by 0.01, one point of the 0 to 100 setting, before GetValue
		// copies it out.
		slider.GetComponent<UISlider>().sliderValue += 0.01f;
		GetValue();
	}
	public void RemoveLingmin(GameObject param)
	{
		slider.GetComponent<UISlider>().sliderValue -= 0.01f;
		GetValue();
	}
	public void GetValue()
	{
		// Keeps two forms: LingminSetting as a rounded percent (for example, 0.374 becomes 37) and
		// LingminValue as the raw 0 to 1 value.
		gl.LingminSetting = Mathf.RoundToInt(slider.GetComponent<UISlider>().sliderValue * 100);
		gl.LingminValue = slider.GetComponent<UISlider>().sliderValue;
	}

	void OpenAboutPanel(GameObject param)
	{
		// UI_About.Close adds RealClose to this same bg tween's onFinished. Clearing it before
		// PlayForward keeps the end of the opening tween from hiding the panel again.
		NGUITools.SetActive (AboutPanel, true);
		(AboutPanel.transform.FindChild ("bg")).GetComponent<TweenScale>().onFinished.Clear();
		(AboutPanel.transform.FindChild ("bg")).GetComponent<TweenScale>().PlayForward();
	}
}
