/*
 * Fills the about panel's version labels in Awake. Closing plays the bg scale tween in reverse,
 * and its finish callback RealClose deactivates the panel.
 */
using UnityEngine;

public class UI_About : MonoBehaviour {
	
	GameObject exitBtn;
	UILabel curVersion;
	UILabel stateVersion;

	void Awake()
	{
		exitBtn = transform.Find("bg/exit").gameObject;
		UIEventListener.Get(exitBtn).onClick = Close;
		curVersion = transform.Find("bg/version").GetComponent<UILabel>();
		stateVersion = transform.Find("bg/state").GetComponent<UILabel>();
		// Shows the APK version name, or 1.0 when none is returned.
		if(MM.getAPKVersionName() != null) {
			curVersion.text = " 版 本 号 ： " + MM.getAPKVersionName();
		}  else {
			curVersion.text = " 版 本 号 ： 1.0" ;
		}
		
		if(MM.getAppid () != null) {
			// The state label shows only when the app id, parsed as an integer, equals
			// Channel.appid. int.Parse throws on non-numeric text.
			stateVersion.enabled = int.Parse(MM.getAppid()) == Channel.appid;
			
		}
		else {
			stateVersion.enabled = false;
		}
	}

	void Close(GameObject param)
	{
		AudioManger.showRectCircelPrefab = false;
		gameObject.transform.FindChild("bg").GetComponent<TweenScale>().onFinished.Clear();
		gameObject.transform.FindChild("bg").GetComponent<TweenScale>().PlayReverse();
		gameObject.transform.FindChild("bg").GetComponent<TweenScale>().onFinished.Add(new EventDelegate(RealClose));
		if (AudioManger.instance != null) {
			AudioManger.instance.PlayGeneAudio(gameObject, AudioCfg.UISound.btn_close, false, false);
		}
	}

	void RealClose()
	{
		gameObject.SetActive(false);
	}
}
