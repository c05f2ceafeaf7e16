/*
 * Turns payment results and server data, both received as strings, into game state. A payment
 * result is split on '|', and a leading "0" means success. On success the game resumes, the goods
 * for the code in MM.currentPayCode are granted and the sale is reported to Umeng; on failure only
 * the time scale is restored and a toast is shown. Server data arrives as a JSON array whose
 * "type" values switch on flags in gl. All of this reads and writes shared static state in gl,
 * Charge, TuisongData and MM, so MM.currentPayCode must be set before a payment result is handled.
 */
using UnityEngine; 
using System.Collections.Generic; 
using LitJson;

public class MMSDK :  MonoBehaviour { 
	public static GameObject	sdkObject;
	
	private string	extraInfo;
	/// <summary>
	/// Defaults to "1" until smsType replaces it with the string it receives.
	/// </summary>
	public static string	smsTypeId="1"; 
	
	/// <summary>
	/// Defaults to "1002" until getAppid replaces it with the string it receives.
	/// </summary>
	public static string appId="1002";
	
	private static string	cachedInfo;
  private void Awake() {
		
		
		// Keeps this GameObject alive across scene loads, so the callbacks below still have a
		// receiver after the scene changes.
		DontDestroyOnLoad(transform.gameObject);
 
	  }
///////////////////////Callback Starts/////////////////////////////	
	
	private void paycode(string msg)
	{
		
		// Only the first '|'-separated token is checked. A message without '|' yields one token
		// holding the whole string, which counts as success only if it is exactly "0".
		string[] ss=msg.Split('|');
		if(ss[0].Equals("0"))
		{
		
		// The timeout flag is cleared only when payState was already 0 and the elapsed time lies
		// in (0, TimeLimit]. For example, an ElapsedTime of 0, or one above TimeLimit, leaves
		// timeoutState as it was.
		if(gl.payState==0)
		{ 
			if(gl.ElapsedTime>0 && gl.ElapsedTime<=gl.TimeLimit)
			gl.timeoutState=0;	
		}
		// Pay state, timer, pause and time scale are reset before any goods are granted, so the
		// game resumes even when the code matches no case below.
		gl.payState=0;
		
		glFuncion.ResetTime();
		
		gl.IsPaused=false;
		
		glFuncion.SetTimeScale(1);
		// A code that matches no case grants nothing, but the resume steps above have already run.
		switch(MM.currentPayCode)
		{
		case "czLB":
			TuisongData.czLBBought=1;
			 
			Charge.energyNum+=5000;
			Helper.ToastShow("恭喜获得超值礼包!"); 
			 
			 // The first Pay argument is the price. Here gl.totalPaid is set to 100 times that
			 // price, 10 for 0.1, while the other cases add 100 times their price, e.g. 6 adds 600
			 // and 30 adds 3000.
			 Umeng.GA.Pay(0.1, Umeng.GA.PaySource.移动, "czLB", 1, 0);
			 
			 
			Umeng.Analytics.Event(WritePoint.czLB, WritePoint.payLabel); 
			gl.totalPaid=10;
			break;
		case "cjDJLB":
			Charge.itemCount1+=50;
			Charge.itemCount2+=50;
			Charge.itemCount3+=50;
			Helper.ToastShow("恭喜获得超级道具礼包!"); 
			 Umeng.GA.Pay(10, Umeng.GA.PaySource.移动, "cjDJLB", 1, 0);
			
			 
			Umeng.Analytics.Event(WritePoint.cjDJLB, WritePoint.payLabel);
			gl.totalPaid+=1000;
			// MM.SendCostMoney receives the price itself, not the value scaled by 100.
			MM.SendCostMoney(10);
			break; 
		case "rmb6Gold":
			Charge.moneyNum+=60000;
			Helper.ToastShow("恭喜获得60000金币！");
			Umeng.GA.Pay(6, Umeng.GA.PaySource.移动, "money", 1, 60000);
			Umeng.Analytics.Event(WritePoint.buyGold6, WritePoint.payLabel);
			gl.totalPaid+=600;
			// lastPackTier ranks the four fixed-price packs: 1 for 6, 2 for 10, 3 for 15 and 4 for
			// 30. The gold and energy lines use the same ranks.
			gl.lastPackTier=1;
			MM.SendCostMoney(6);
			break;
		case "rmb10Gold":
			Charge.moneyNum+=110000;
			Helper.ToastShow("恭喜获得110000金币！");
			Umeng.GA.Pay(10, Umeng.GA.PaySource.移动, "money", 1, 110000);
			Umeng.Analytics.Event(WritePoint.buyGold10, WritePoint.payLabel);
			gl.totalPaid+=1000;
			gl.lastPackTier=2;
			MM.SendCostMoney(10);
			break;
		case "rmb15Gold":
			Charge.moneyNum+=180000;
			Helper.ToastShow("恭喜获得180000金币！");
			Umeng.GA.Pay(15, Umeng.GA.PaySource.移动, "money", 1, 180000);
			Umeng.Analytics.Event(WritePoint.buyGold15, WritePoint.payLabel);
			gl.totalPaid+=1500;
			gl.lastPackTier=3;
			MM.SendCostMoney(15);
			break;
		case "rmb30Gold":
			Charge.moneyNum+=400000;
			Helper.ToastShow("恭喜获得400000金币！");
			Umeng.GA.Pay(30, Umeng.GA.PaySource.移动, "money", 1, 400000);
			Umeng.Analytics.Event(WritePoint.buyGold30, WritePoint.payLabel);
			gl.totalPaid+=3000;
			gl.lastPackTier=4;
			MM.SendCostMoney(30);
			break;
		case "rmb6Energy":
			Charge.energyNum+=6000;
			Helper.ToastShow("恭喜获得6000能量值！");
			Umeng.GA.Pay(6, Umeng.GA.PaySource.移动, "energy", 1, 6000);
			Umeng.Analytics.Event(WritePoint.buyEnergy6, WritePoint.payLabel);
			gl.totalPaid+=600;
			gl.lastPackTier=1;
			MM.SendCostMoney(6);
			break;
		case "rmb10Energy":
			Charge.energyNum+=11000;
			Helper.ToastShow("恭喜获得11000能量值！");
			Umeng.GA.Pay(10, Umeng.GA.PaySource.移动, "energy", 1, 11000);
			Umeng.Analytics.Event(WritePoint.buyEnergy10, WritePoint.payLabel);
			gl.totalPaid+=1000;
			gl.lastPackTier=2;
			MM.SendCostMoney(10);
			break;
		case "rmb15Energy":
			Charge.energyNum+=18000;
			Helper.ToastShow("恭喜获得18000能量值！");
			Umeng.GA.Pay(15, Umeng.GA.PaySource.移动, "energy", 1, 18000);
			Umeng.Analytics.Event(WritePoint.buyEnergy15, WritePoint.payLabel);
			gl.totalPaid+=1500;
			gl.lastPackTier=3;
			MM.SendCostMoney(15);
			break;
		case "rmb30Energy":
			Charge.energyNum+=40000;
			Helper.ToastShow("恭喜获得40000能量值！");
			Umeng.GA.Pay(30, Umeng.GA.PaySource.移动, "energy", 1, 40000);
			Umeng.Analytics.Event(WritePoint.buyEnergy30, WritePoint.payLabel);
			gl.totalPaid+=3000;
			gl.lastPackTier=4;
			MM.SendCostMoney(30);
			break;
		case "thGold":
			TuisongData.thGoldBought=1;
			// Index 0 of the id array is a weapon, bought and loaded into the main slot. Indices 1
			// to 3 are props added with the counts at the same index, so both arrays need at least
			// four entries.
			PlayerWeaponDataManager.GetInstance().BuyAndLoadWeapon(ShopBuyPackageWin.goldPackageIds[0],WeaponData.LoadPos.main);
			PropData.AddToPlayer(ShopBuyPackageWin.goldPackageIds[1],ShopBuyPackageWin.goldPackageCounts[1]);
			PropData.AddToPlayer(ShopBuyPackageWin.goldPackageIds[2],ShopBuyPackageWin.goldPackageCounts[2]);
			PropData.AddToPlayer(ShopBuyPackageWin.goldPackageIds[3],ShopBuyPackageWin.goldPackageCounts[3]);
			Charge.moneyNum+=100000;
			Helper.ToastShow("恭喜获得土豪金礼包!");
			// The weapon showcase runs only once, because clearing the flag stops later purchases
			// from showing it again.
			if(TuisongData.showGoldWeapons)
			{
			ArsenalShowWeapon.ShowGoldPackageWeapons();
			TuisongData.showGoldWeapons=false;
			}
			Umeng.GA.Pay(30, Umeng.GA.PaySource.移动, "thGold", 1, 0);
			Umeng.Analytics.Event(WritePoint.thGold, WritePoint.payLabel);
			gl.totalPaid+=3000;
			MM.SendCostMoney(30);
			break;
		case "thSilver":
			TuisongData.thSilverBought=1;
			PlayerWeaponDataManager.GetInstance().BuyAndLoadWeapon(ShopBuyPackageWin.silverPackageIds[0],WeaponData.LoadPos.main);
			PropData.AddToPlayer(ShopBuyPackageWin.silverPackageIds[1],ShopBuyPackageWin.silverPackageCounts[1]);
			PropData.AddToPlayer(ShopBuyPackageWin.silverPackageIds[2],ShopBuyPackageWin.silverPackageCounts[2]);
			PropData.AddToPlayer(ShopBuyPackageWin.silverPackageIds[3],ShopBuyPackageWin.silverPackageCounts[3]);
			Charge.moneyNum+=30000;
			Helper.ToastShow("恭喜获得土豪银礼包!");
			if(TuisongData.showSilverWeapons)
			{
			ArsenalShowWeapon.ShowYinPackageWeapons();
			TuisongData.showSilverWeapons=false;
			}
			Umeng.GA.Pay(15, Umeng.GA.PaySource.移动, "thSilver", 1, 0);
			Umeng.Analytics.Event(WritePoint.thSilver, WritePoint.payLabel);
			gl.totalPaid+=1500;
			MM.SendCostMoney(15);
			break;
		case "energyLB":
			TuisongData.energyLBBought=1;
			Charge.energyNum+=20000;
			Charge.moneyNum+=50000;
			Helper.ToastShow("恭喜获得能量值礼包!");
			Umeng.GA.Pay(15, Umeng.GA.PaySource.移动, "energyLB", 1, 0);
			Umeng.Analytics.Event(WritePoint.energyLB, WritePoint.payLabel);
			gl.totalPaid+=1500;
			MM.SendCostMoney(15);
			break;
		}
		}
		else
		{
			// On failure no goods are granted, and pay state, pause and timer are left as they
			// were; only the time scale is restored.
			glFuncion.SetTimeScale(1);
			Helper.ToastShow("支付结果："+"失败");
		}
		// Runs after both success and failure with the pending code. A null code throws inside
		// RefreshPackage on the Equals call.
		RefreshPackage(MM.currentPayCode);
	}
	
	private void RefreshPackage(string bubType)
	{
		// Only the three one-off packages, which set bought flags in TuisongData, dispatch the
		// shop refresh event; every other code dispatches nothing.
		if(bubType.Equals("thGold")||bubType.Equals("thSilver")||bubType.Equals("energyLB"))
		{
			EventManager.GetInstance().dispath(ShopPackage.refreshEvent, null, 0);
		}
	}
	
	private void smsType(string by)
	{
		Debug.Log("smstype"+by);
		// Stores the received value as it is, with no checking.
		smsTypeId=by;
	}
	
	private void getAppid(string by)
	{
		Debug.Log("appid="+by);
		appId=by;
	}
	
	public void ShowRanking (string value)
	{ 
		// Int32.Parse throws on non-numeric or out-of-range text, and gl.rank then keeps its old
		// value.
		gl.rank=System.Int32.Parse(value);
	}
	
	public void ShowJson ( string value)
	{
		// Hands the string straight to GetJson, which does all the parsing.
		GetJson (value);
	}
	
	public void GetJson( string json)
	{
		
		List < int > status = new List <int>();
		
		 // LitJson parses the whole string. Anything other than a top-level array is logged as an
		 // error and then ignored.
		 JsonData jsonData = JsonMapper.ToObject(json);
        
         if(!jsonData.IsArray){
           Debug.LogError("[MMSDK][GetJson]wrong json data!");
            return;
         }
        int             jsonDataCount = jsonData.Count;
        for(int i = 0 ; i < jsonDataCount ; i++){
            JsonData data = jsonData[i];
            // Each element needs an integer "type" field. For example, [{"type":52},{"type":7}]
            // sets serverFlag52 and ignores 7.
            int eachLine = (int)data ["type"];
			HandlServerType(eachLine);
		}
	}
	
	/// <summary>
	/// Flags are only ever set to true here, so a type that arrives twice has no further effect,
	/// and nothing in this method turns a flag off.
	/// </summary>
	private void HandlServerType(int type)
	{ 
		Debug.Log("[kai] handservertype="+type);
		switch (type)
		{
		case 52:
			gl.serverFlag52=true;
			break;
		
		case 53:
			gl.serverFlag53=true;
			break;

		case 54:
			gl.serverFlag54=true;
			break;
			
		default: break;
		}
	}
	 
	/// <summary>
	/// Static counterpart of paycode that can be called without an instance. It shares the success
	/// and failure logic but never calls RefreshPackage, and its czLB case leaves gl.totalPaid
	/// unchanged.
	/// </summary>
	public static void paycodeTest(string msg)
	{
		
		string[] ss=msg.Split('|');
		if(ss[0].Equals("0"))
		{
		
		if(gl.payState==0)
		{
			if(gl.ElapsedTime>0 && gl.ElapsedTime<=gl.TimeLimit)
			gl.timeoutState=0;	
		}
		gl.payState=0;
		
		glFuncion.ResetTime();
		
		gl.IsPaused=false;
		
		glFuncion.SetTimeScale(1);
		// This is the same case table as in paycode, so any change to rewards, prices or tiers has
		// to be made in both places to keep them in step.
		switch(MM.currentPayCode)
		{
		case "czLB":
			TuisongData.czLBBought=1;
			 
			Charge.energyNum+=5000;
			Helper.ToastShow("恭喜获得超值礼包!"); 
			 
			 Umeng.GA.Pay(0.1, Umeng.GA.PaySource.移动, "czLB", 1, 0);
			 
			Umeng.Analytics.Event(WritePoint.czLB, WritePoint.payLabel); 
			break;
		case "cjDJLB":
			Charge.itemCount1+=50;
			Charge.itemCount2+=50;
			Charge.itemCount3+=50;
			Helper.ToastShow("恭喜获得超级道具礼包!"); 
			 Umeng.GA.Pay(10, Umeng.GA.PaySource.移动, "cjDJLB", 1, 0);
			
			Umeng.Analytics.Event(WritePoint.cjDJLB, WritePoint.payLabel);
			gl.totalPaid+=1000;
			MM.SendCostMoney(10);
			break; 
		case "rmb6Gold":
			Charge.moneyNum+=60000;
			Helper.ToastShow("恭喜获得60000金币！");
			Umeng.GA.Pay(6, Umeng.GA.PaySource.移动, "money", 1, 60000);
			Umeng.Analytics.Event(WritePoint.buyGold6, WritePoint.payLabel);
			gl.totalPaid+=600;
			gl.lastPackTier=1;
			MM.SendCostMoney(6);
			break;
		case "rmb10Gold":
			Charge.moneyNum+=110000;
			Helper.ToastShow("恭喜获得110000金币！");
			Umeng.GA.Pay(10, Umeng.GA.PaySource.移动, "money", 1, 110000);
			Umeng.Analytics.Event(WritePoint.buyGold10, WritePoint.payLabel);
			gl.totalPaid+=1000;
			gl.lastPackTier=2;
			MM.SendCostMoney(10);
			break;
		case "rmb15Gold":
			Charge.moneyNum+=180000;
			Helper.ToastShow("恭喜获得180000金币！");
			Umeng.GA.Pay(15, Umeng.GA.PaySource.移动, "money", 1, 180000);
			Umeng.Analytics.Event(WritePoint.buyGold15, WritePoint.payLabel);
			gl.totalPaid+=1500;
			gl.lastPackTier=3;
			MM.SendCostMoney(15);
			break;
		case "rmb30Gold":
			Charge.moneyNum+=400000;
			Helper.ToastShow("恭喜获得400000金币！");
			Umeng.GA.Pay(30, Umeng.GA.PaySource.移动, "money", 1, 400000);
			Umeng.Analytics.Event(WritePoint.buyGold30, WritePoint.payLabel);
			gl.totalPaid+=3000;
			gl.lastPackTier=4;
			MM.SendCostMoney(30);
			break;
		case "rmb6Energy":
			Charge.energyNum+=6000;
			Helper.ToastShow("恭喜获得6000能量值！");
			Umeng.GA.Pay(6, Umeng.GA.PaySource.移动, "energy", 1, 6000);
			Umeng.Analytics.Event(WritePoint.buyEnergy6, WritePoint.payLabel);
			gl.totalPaid+=600;
			gl.lastPackTier=1;
			MM.SendCostMoney(6);
			break;
		case "rmb10Energy":
			Charge.energyNum+=11000;
			Helper.ToastShow("恭喜获得11000能量值！");
			Umeng.GA.Pay(10, Umeng.GA.PaySource.移动, "energy", 1, 11000);
			Umeng.Analytics.Event(WritePoint.buyEnergy10, WritePoint.payLabel);
			gl.totalPaid+=1000;
			gl.lastPackTier=2;
			MM.SendCostMoney(10);
			break;
		case "rmb15Energy":
			Charge.energyNum+=18000;
			Helper.ToastShow("恭喜获得18000能量值！");
			Umeng.GA.Pay(15, Umeng.GA.PaySource.移动, "energy", 1, 18000);
			Umeng.Analytics.Event(WritePoint.buyEnergy15, WritePoint.payLabel);
			gl.totalPaid+=1500;
			gl.lastPackTier=3;
			MM.SendCostMoney(15);
			break;
		case "rmb30Energy":
			Charge.energyNum+=40000;
			Helper.ToastShow("恭喜获得40000能量值！");
			Umeng.GA.Pay(30, Umeng.GA.PaySource.移动, "energy", 1, 40000);
			Umeng.Analytics.Event(WritePoint.buyEnergy30, WritePoint.payLabel);
			gl.totalPaid+=3000;
			gl.lastPackTier=4;
			MM.SendCostMoney(30);
			break;
		case "thGold":
			TuisongData.thGoldBought=1;
			PlayerWeaponDataManager.GetInstance().BuyAndLoadWeapon(ShopBuyPackageWin.goldPackageIds[0],WeaponData.LoadPos.main);
			PropData.AddToPlayer(ShopBuyPackageWin.goldPackageIds[1],ShopBuyPackageWin.goldPackageCounts[1]);
			PropData.AddToPlayer(ShopBuyPackageWin.goldPackageIds[2],ShopBuyPackageWin.goldPackageCounts[2]);
			PropData.AddToPlayer(ShopBuyPackageWin.goldPackageIds[3],ShopBuyPackageWin.goldPackageCounts[3]);
			Charge.moneyNum+=100000;
			Helper.ToastShow("恭喜获得土豪金礼包!");
			if(TuisongData.showGoldWeapons)
			{
			ArsenalShowWeapon.ShowGoldPackageWeapons();
			TuisongData.showGoldWeapons=false;
			}
			
			Umeng.GA.Pay(30, Umeng.GA.PaySource.移动, "thGold", 1, 0);
			Umeng.Analytics.Event(WritePoint.thGold, WritePoint.payLabel);
			gl.totalPaid+=3000;
			MM.SendCostMoney(30);
			break;
		case "thSilver":
			TuisongData.thSilverBought=1;
			PlayerWeaponDataManager.GetInstance().BuyAndLoadWeapon(ShopBuyPackageWin.silverPackageIds[0],WeaponData.LoadPos.main);
			PropData.AddToPlayer(ShopBuyPackageWin.silverPackageIds[1],ShopBuyPackageWin.silverPackageCounts[1]);
			PropData.AddToPlayer(ShopBuyPackageWin.silverPackageIds[2],ShopBuyPackageWin.silverPackageCounts[2]);
			PropData.AddToPlayer(ShopBuyPackageWin.silverPackageIds[3],ShopBuyPackageWin.silverPackageCounts[3]);
			Charge.moneyNum+=30000;
			Helper.ToastShow("恭喜获得土豪银礼包!");
			if(TuisongData.showSilverWeapons)
			{
			ArsenalShowWeapon.ShowYinPackageWeapons();
			TuisongData.showSilverWeapons=false;
			}
			Umeng.GA.Pay(15, Umeng.GA.PaySource.移动, "thSilver", 1, 0);
			Umeng.Analytics.Event(WritePoint.thSilver, WritePoint.payLabel);
			gl.totalPaid+=1500;
			MM.SendCostMoney(15);
			break;
		case "energyLB":
			TuisongData.energyLBBought=1;
			Charge.energyNum+=20000;
			Charge.moneyNum+=50000;
			Helper.ToastShow("恭喜获得能量值礼包!");
			Umeng.GA.Pay(15, Umeng.GA.PaySource.移动, "energyLB", 1, 0);
			Umeng.Analytics.Event(WritePoint.energyLB, WritePoint.payLabel);
			gl.totalPaid+=1500;
			MM.SendCostMoney(15);
			break;
		}
		}
		else
		{
			// As in paycode, a failed result only restores the time scale and shows the failure
			// toast.
			glFuncion.SetTimeScale(1);
			Helper.ToastShow("支付结果："+"失败");
		}
	}
	
}
