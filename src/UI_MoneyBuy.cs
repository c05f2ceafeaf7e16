/*
 * Drives the coin purchase panel. Start wires four buy buttons and a close button under
 * MoneyPanelview. Each buy button builds a PropData for item 10201 with the quantity from its slot
 * in ComDialogWin.changeNumber, sets the price to 1 and passes it to ComDialog.ShowProp. Closing
 * plays the panel's scale tween backward. When the tween ends, ShowMain hides this object and
 * dispatches MONEY_BOT with tag 1 and STORE_CLEAR with true.
 */
using UnityEngine;

public class UI_MoneyBuy : UnityEngine.MonoBehaviour
{
	private GameObject buyMoney0;
	private GameObject buyMoney1;
	private GameObject buyMoney2;
	private GameObject buyMoney3;
	private GameObject closeMoneyPanel;
	private GameObject moneyPanel;
		
	void Start ()
	{
		buyMoney0 = transform.Find("MoneyPanelview/Money/Grid/moneyBuy0").gameObject;
		buyMoney1 = transform.Find("MoneyPanelview/Money/Grid/moneyBuy1").gameObject;
		buyMoney2 = transform.Find("MoneyPanelview/Money/Grid/moneyBuy2").gameObject;
		buyMoney3 = transform.Find("MoneyPanelview/Money/Grid/moneyBuy3").gameObject;
		closeMoneyPanel = transform.Find("MoneyPanelview/closeMoneyPanel").gameObject;
		moneyPanel = transform.Find("MoneyPanelview").gameObject;
		UIEventListener.Get(buyMoney0).onClick = BuyMoney0;
		UIEventListener.Get(buyMoney1).onClick = BuyMoney1;
		UIEventListener.Get(buyMoney2).onClick = BuyMoney2;
		UIEventListener.Get(buyMoney3).onClick = BuyMoney3;
		UIEventListener.Get(closeMoneyPanel).onClick = ExitMoney;
	}
	
	void Update ()
	{
	}
	
	public void ExitMoney(GameObject obj)
	{
		moneyPanel.GetComponent<TweenScale> ().PlayReverse ();
		// Old callbacks are cleared first, so each close dispatches the events once.
		moneyPanel.GetComponent<TweenScale> ().onFinished.Clear ();
		// The callback is bound by method name, so ShowMain must keep its name or it will not be
		// called.
		moneyPanel.GetComponent<TweenScale> ().onFinished.Add (new EventDelegate(this,"ShowMain"));
	}
	
	public void ShowMain()
	{
		NGUITools.SetActive (gameObject, false);
		EventManager.GetInstance().dispath(EventKey.MONEY_BOT,null,1);
		EventManager.GetInstance().dispath(EventKey.STORE_CLEAR,true);
	}
	
	public void BuyMoney0(GameObject obj)
	{
		// The four buy handlers differ only in the changeNumber index, from 0 to 3, which sets the
		// quantity shown in the dialog.
		PropData propD = new PropData (10201,ComDialogWin.changeNumber[0]);
		propD.price = 1;
		ComDialog.GetInstance ().ShowProp (propD);
	}
	
	public void BuyMoney1(GameObject obj)
	{
		PropData propD = new PropData (10201,ComDialogWin.changeNumber[1]);
		propD.price = 1;
		ComDialog.GetInstance ().ShowProp (propD);
	}
	
	public void BuyMoney2(GameObject obj)
	{
		PropData propD = new PropData (10201,ComDialogWin.changeNumber[2]);
		propD.price = 1;
		ComDialog.GetInstance ().ShowProp (propD);
	}
	
	public void BuyMoney3(GameObject obj)
	{
		PropData propD = new PropData (10201,ComDialogWin.changeNumber[3]);
		propD.price = 1;
		ComDialog.GetInstance ().ShowProp (propD);
	}
}
