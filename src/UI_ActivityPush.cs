/*
 * Each Awake hides both promotion popups and may show one of them, then wires the buttons. Confirm
 * on the charge popup dispatches OpenPanleCharge and closes; confirm on the Christmas popup
 * dispatches OpenPanleChristmas; every other button closes the panel.
 */
using UnityEngine;

public class UI_ActivityPush : MonoBehaviour {

	GameObject chargeServerPush;
	GameObject chargeServer;
	GameObject chargeServerClose;

	GameObject ChristmasPush;
	GameObject cancle;
	GameObject close;
	GameObject confirm;

	/// <summary>
	/// Static, so it counts across every instance for the whole run, and Init stops choosing after
	/// 3.
	/// </summary>
	public static int ChristmasTime = 0;
	
	void Awake () {
		chargeServerPush = transform.Find("ChargeServerPush").gameObject;
		chargeServer = transform.Find("ChargeServerPush/confirm").gameObject;
		chargeServerClose = transform.Find("ChargeServerPush/exit").gameObject;
		ChristmasPush = transform.Find("ChristmasPush").gameObject;
		cancle = transform.Find("ChristmasPush/cancle").gameObject;
		close = transform.Find("ChristmasPush/exit").gameObject;
		confirm = transform.Find("ChristmasPush/confirm").gameObject;
		Init ();
		UIEventListener.Get (chargeServer).onClick = OpenChargeServer;
		UIEventListener.Get (chargeServerClose).onClick = Close;
		UIEventListener.Get (cancle).onClick = Close;
		UIEventListener.Get (close).onClick = Close;
		UIEventListener.Get (confirm).onClick = OpenChristmas;
	}
	
	// Update is called once per frame
	void Update () {
	}

	void Init()
	{
		chargeServerPush.SetActive (false);
		ChristmasPush.SetActive (false);

		// Random.Range with ints excludes 10000, so rand runs from 0 to 0.9999. Values above 0.4
		// (about 60%) choose the charge popup, and exactly 0.4 chooses Christmas.
		float rand = Random.Range (0,10000) / 10000.0f;

		if (ChristmasTime < 3 && GuiderManager.IsFinishGuide ()) {
			if(gl.Christmas == 1) {
				if(rand > 0.4f) {
					if(gl.ChargeVersion) {
						chargeServerPush.SetActive (true);
					}
				} else {
					if(gl.TaskVersion) {
						ChristmasPush.SetActive (true);
					}
				}
			} else {
				ChristmasPush.SetActive (false);
				// When gl.Christmas is not 1, the whole panel hides. When the counter or guide
				// check fails, both popups stay hidden but the panel remains active.
				gameObject.SetActive (false);
			}
		
			ChristmasTime += 1;
		}
	}

	void OpenChargeServer(GameObject obj)
	{
		EventManager.GetInstance ().dispath (EventKey.OpenPanleCharge, null, 0);
		Close (null);
	}

	void OpenChristmas(GameObject obj)
	{
		EventManager.GetInstance ().dispath (EventKey.OpenPanleChristmas, null, 0);
	}

	void Close(GameObject param)
	{
		gameObject.SetActive (false);
	}
}
