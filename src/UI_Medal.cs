/*
 * Runs the medal-exchange widget of the main menu. It has a button with an animated icon and the
 * current time, and a panel that trades medals (gl.Medal) for energy (Charge.energyNum) through
 * one or two offers. gl.chooseTime is a tier from 1 to 4 that indexes the paired cost and reward
 * tables. The first offer uses that tier and the second offer uses the next tier up, capped at 4.
 * Every frame, Update rebuilds the icon, visibility, labels and offer layout from shared state.
 * Opening and closing the panel play a TweenScale and set the isOpenMedal flag that the visibility
 * check reads.
 */
using UnityEngine;

public class UI_Medal : MonoBehaviour {
	
	private UISprite medalIcon;
	private UILabel  medalTime;        //初始化勋章图标
	private UI_MainAnim mainAnim;
	
	//勋章按钮
	private GameObject medalBt;
	//勋章面板
	private GameObject medalPanel;
	//关闭面板
	private GameObject exitBt;
	//获取战地勋章
	private GameObject eneryBt;
	//当前拥有勋章
	private UILabel nowMedal;
	private UILabel nowTime;
	//一组兑换
	private GameObject oneGroup;
	//一组兑换按钮
	private GameObject oneMedalBt;
	//一组的能量数量
	private UILabel oneEneryNum;
	//一组的战地勋章数量
	private UILabel oneMedalNum;
	//两组面板
	private GameObject twoGroup;
	//两组兑换按钮
	private GameObject twoMedalBt;
	//两组的能量数量
	private UILabel twoEneryNum;
	//两组的战地勋章数量
	private UILabel twoMedalNum;
	//勋章图标动画的帧数
	private int iconCount = -1;
	//主菜单时间对应的能量
	private int[] needMedalNum = {1200,2000,3000,6000};
	//对应获得的能量
	private int[] getEneryNum = {10000,20000,30000,60000};
	
	/// <summary>
	/// Set on opening and cleared only when the closing tween ends, so the panel stays visible
	/// while it shrinks. ShowPanel reads this flag every frame.
	/// </summary>
	private bool isOpenMedal = false;
	
	/// <summary>
	/// When only one offer shows, it sits at inTimeMedal. When two show, the first moves to
	/// notInTimeMedal and the second to haveOneMedalGroup.
	/// </summary>
	private Vector3 inTimeMedal = new Vector3(0,-15,0);
	
	private Vector3 notInTimeMedal = new Vector3(0,30,0);
	
	private Vector3 haveOneMedalGroup = new Vector3(0,-55,0);

	private GameObject energyPanel;

	private GameObject moneyPanelView;
	
	void Awake()
	{       
		// The scene must contain an object named 3DCamera carrying UI_MainAnim. Its preState
		// decides whether the medal button is shown.
		mainAnim = GameObject.Find("3DCamera").GetComponent<UI_MainAnim>();
		medalIcon = transform.Find("medalBt/medalUI").GetComponent<UISprite>();
		medalTime = transform.Find("medalBt/medalTime").GetComponent<UILabel>();
		medalBt = transform.Find ("medalBt").gameObject;
		medalPanel =  transform.Find("medalPanel").gameObject;
		exitBt =  transform.Find ("medalPanel/exit").gameObject;
		eneryBt = transform.Find("medalPanel/getMedal").gameObject;
		nowMedal = transform.Find("medalPanel/nowMedal").GetComponent<UILabel>();
		nowTime = transform.Find("medalPanel/nowTime").GetComponent<UILabel>();
		oneGroup = transform.Find ("medalPanel/oneGroup").gameObject;
		oneMedalBt = transform.Find ("medalPanel/oneGroup/exchangeBt").gameObject;
		oneEneryNum = transform.Find ("medalPanel/oneGroup/energyNum").GetComponent<UILabel>();
		oneMedalNum = transform.Find ("medalPanel/oneGroup/medalNum").GetComponent<UILabel>();
		twoGroup = transform.Find ("medalPanel/twoGroup").gameObject;
		twoMedalBt = transform.Find ("medalPanel/twoGroup/exchangeBt").gameObject;
		twoEneryNum = transform.Find ("medalPanel/twoGroup/energyNum").GetComponent<UILabel>();
		twoMedalNum = transform.Find ("medalPanel/twoGroup/medalNum").GetComponent<UILabel>();
		energyPanel = transform.root.Find("EnergyPanel").gameObject;
		moneyPanelView = transform.root.Find("EnergyPanel/MoneyPanelview").gameObject;
		
		UIEventListener.Get(oneMedalBt).onClick = OneExchange;
		UIEventListener.Get(twoMedalBt).onClick = TwoExchange;
		UIEventListener.Get (medalBt).onClick = OpenMedalPanel;
		UIEventListener.Get (exitBt).onClick = ClosePanel;
		UIEventListener.Get (eneryBt).onClick = OpenEnergyPanel;
	}
	void Update()
	{
		ShowIcon ();
		ShowPanel ();
		ShowUI ();
		ShowPropNum ();
	}
	
	void ClosePanel(GameObject obj)
	{
		// The shrink plays first and RealClose is hooked onto its end. Clearing first keeps
		// earlier finish callbacks from also firing.
		medalPanel.GetComponent<TweenScale>().PlayReverse();
		medalPanel.GetComponent<TweenScale>().onFinished.Clear();
		medalPanel.GetComponent<TweenScale>().onFinished.Add(new EventDelegate(RealClose));
	}
	
	void RealClose()
	{
		isOpenMedal = false;
		medalPanel.SetActive (false);
	}

	void OpenEnergyPanel(GameObject obj)
	{
		// Clearing first drops any finish callback left by an earlier close, so that callback does
		// not run when the panel reaches full size.
		moneyPanelView.GetComponent<TweenScale> ().onFinished.Clear ();
		moneyPanelView.GetComponent<TweenScale> ().PlayForward ();
		NGUITools.SetActive (energyPanel, true);
	}
	
	void OpenMedalPanel(GameObject obj)
	{
		isOpenMedal = true;
		medalPanel.SetActive (true);
		// This removes the RealClose left by the last close. Without it, the end of the opening
		// tween would hide the panel again.
		medalPanel.GetComponent<TweenScale>().onFinished.Clear();
		medalPanel.GetComponent<TweenScale> ().PlayForward ();
	}
	
	void OneExchange(GameObject obj)
	{
		// gl.chooseTime picks the tier, 1 to 4. Any other value does nothing and shows no toast.
		// With 4000 medals at tier 2, 2000 is spent and 20000 energy is gained.
		switch(gl.chooseTime)
		{
		case 1:
			if(gl.Medal >= needMedalNum[0])
			{
				gl.Medal -= needMedalNum[0];
				Charge.energyNum += getEneryNum[0];
				Helper.ToastShow("恭喜您兑换成功！");
			}
			else
			{
				Helper.ToastShow("战地勋章不足,无法兑换!");
			}
			break;
			
		case 2:
			if(gl.Medal >= needMedalNum[1])
			{
				gl.Medal -= needMedalNum[1];
				Charge.energyNum += getEneryNum[1];
				Helper.ToastShow("恭喜您兑换成功！");
			}
			else
			{
				Helper.ToastShow("战地勋章不足,无法兑换!");
			}
			break;
			
		case 3:
			if(gl.Medal >= needMedalNum[2])
			{
				gl.Medal -= needMedalNum[2];
				Charge.energyNum += getEneryNum[2];
				Helper.ToastShow("恭喜您兑换成功！");
			}	
			else
			{
				Helper.ToastShow("战地勋章不足,无法兑换!");
			}
			break;
			
		case 4:
			if(gl.Medal >= needMedalNum[3])
			{
				gl.Medal -= needMedalNum[3];
				Charge.energyNum += getEneryNum[3];
				Helper.ToastShow("恭喜您兑换成功！");
			}
			else
			{
				Helper.ToastShow("战地勋章不足,无法兑换!");
			}
			break;
		}
	}
	
	void TwoExchange(GameObject obj)
	{
		// The second offer is one tier above gl.chooseTime, and tier 4 reuses the top entry. At
		// tier 1 with 2500 medals, a click spends 2000 and adds 20000 energy. With 1500 medals, it
		// shows the shortage toast instead.
		switch(gl.chooseTime)
		{
		case 1:
			if(gl.Medal >= needMedalNum[1])
			{
				gl.Medal -= needMedalNum[1];
				Charge.energyNum += getEneryNum[1];
				Helper.ToastShow("恭喜您兑换成功！");
			}	
			else
			{
				Helper.ToastShow("战地勋章不足,无法兑换!");
			}
			break;
			
		case 2:
			if(gl.Medal >= needMedalNum[2])
			{
				gl.Medal -= needMedalNum[2];
				Charge.energyNum += getEneryNum[2];
				Helper.ToastShow("恭喜您兑换成功！");
			}	
			else
			{
				Helper.ToastShow("战地勋章不足,无法兑换!");
			}
			break;
			
		case 3:
			if(gl.Medal >= needMedalNum[3])
			{
				gl.Medal -= needMedalNum[3];
				Charge.energyNum += getEneryNum[3];
				Helper.ToastShow("恭喜您兑换成功！");
			}	
			else
			{
				Helper.ToastShow("战地勋章不足,无法兑换!");
			}
			break;
			
		case 4:
			if(gl.Medal >= needMedalNum[3])
			{
				gl.Medal -= needMedalNum[3];
				Charge.energyNum += getEneryNum[3];
				Helper.ToastShow("恭喜您兑换成功！");
			}	
			else
			{
				Helper.ToastShow("战地勋章不足,无法兑换!");
			}
			break;
		}
	}
	
	/**
	 * 设置时间图标
	 */
	void ShowIcon()
	{
		++iconCount;
		// iconCount/3 advances every third frame, and %20 makes a 20-step cycle. Steps 0 to 8 show
		// medal0 to medal8, and steps 9 to 19 hold medal0. For example, iconCount 15 gives medal5
		// and iconCount 30 gives medal0. Starting at -1 makes the first frame step 0.
		if(iconCount/3%20>8)
		{
			medalIcon.spriteName = "medal0";     
		}
		else
		{
			medalIcon.spriteName = "medal"+iconCount/3%20;  
		}
		medalTime.text = string.Empty+TimeTool.Time2Normal2((int)gl.nowTime);
	}
	
	void ShowUI()
	{
		nowMedal.text = string.Empty+gl.Medal;
		nowTime.text = string.Empty+TimeTool.Time2Normal2((int)gl.nowTime);
	}
	
	void ShowPanel()
	{
		// The button shows only while gl.ispaution is 0 and the camera animation's preState is 0,
		// and the panel also needs isOpenMedal. Because this runs every frame, it overrides any
		// other SetActive on these two objects.
		medalBt.SetActive (gl.ispaution == 0 && mainAnim.preState == 0);
		medalPanel.SetActive (gl.ispaution == 0 && isOpenMedal);
	}
	
	void ShowPropNum()
	{
		// A value of 0 shows both offers. Any other value hides the second offer and recentres the
		// first.
		if(gl.isHaveOneMetalGroup == 0)
		{
			twoGroup.SetActive(true);
			oneGroup.transform.localPosition = notInTimeMedal;
			twoGroup.transform.localPosition = haveOneMedalGroup;
		}
		else
		{
			twoGroup.SetActive(false);
			oneGroup.transform.localPosition = inTimeMedal;
		}
		// The labels follow the same tier mapping as the exchange handlers, so the shown prices
		// match what a click deducts. A chooseTime outside 1 to 4 leaves the labels unchanged.
		switch(gl.chooseTime)
		{
		case 1:
			oneMedalNum.text = string.Empty+needMedalNum[0];
			oneEneryNum.text = string.Empty+getEneryNum[0];
			twoMedalNum.text = string.Empty+needMedalNum[1];
			twoEneryNum.text = string.Empty+getEneryNum[1];
			break;	
		case 2:
			oneMedalNum.text = string.Empty+needMedalNum[1];
			oneEneryNum.text = string.Empty+getEneryNum[1];
			twoMedalNum.text = string.Empty+needMedalNum[2];
			twoEneryNum.text = string.Empty+getEneryNum[2];		
			break;
		case 3:
			oneMedalNum.text = string.Empty+needMedalNum[2];
			oneEneryNum.text = string.Empty+getEneryNum[2];
			twoMedalNum.text = string.Empty+needMedalNum[3];
			twoEneryNum.text = string.Empty+getEneryNum[3];		
			break;
		case 4:
			oneMedalNum.text = string.Empty+needMedalNum[3];
			oneEneryNum.text = string.Empty+getEneryNum[3];
			twoMedalNum.text = string.Empty+needMedalNum[3];
			twoEneryNum.text = string.Empty+getEneryNum[3];		
			break;
		}
	}
}
