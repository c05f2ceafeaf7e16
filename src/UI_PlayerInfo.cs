/*
 * Runs the player info screen. It has a right-hand panel with a basic-info tab and a strengthening
 * tab, plus a weapon-panel toggle and lottery, charge and guide-pack buttons. Awake caches child
 * objects, wires the click handlers and subscribes to global events, which OnDestroy removes.
 * Update then refreshes the labels, tab sprites, red dots, charge icon and lottery burst every
 * frame. The info and weapon panels share the playerRight slide tween, so opening one first slides
 * out or hides the other, and tween onFinished callbacks run the next step. Guide steps are
 * checked at key clicks, and some of them turn touch off until a timed task turns it back on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_PlayerInfo : MonoBehaviour 
{
	private UILabel playerFight2;
	private UILabel playerLV2;
	private UISprite playerLVSlider2;
	private UILabel binggo;
	private UILabel attackBtn;
	private UISprite attackIcon;
	private GameObject playerAttribute;
	private GameObject playerInfoBtn;
	private GameObject playerAttributeData;
	private GameObject playerInfoData;
	private GameObject exitTab;
	private GameObject infoPanel;
	public GameObject arsenalPanel;
	/// <summary>
	/// Desired state of the weapon panel. Each weapon click flips it, HiderOver acts on it and
	/// ResetWeaponBtn clears it.
	/// </summary>
	private bool isShowWeapon = false;
	public GameObject PlayerPanel;
	public GameObject playerTop;
	public GameObject playerRight;
	private GameObject closePlayerTab;
	private GameObject gunPanel;
	/// <summary>
	/// True while the right panel is meant to be open. ShowInfoCb flips it, and ClosePlayer and
	/// HidePlayerInfo clear it.
	/// </summary>
	private bool _isShowInfo = false;
	private int _heroFightNum;
	/// <summary>
	/// True shows the basic-info tab and false shows the strengthening tab. FindObj, ChooseInfo,
	/// ChooseAttribute and ShowPressUI all read it.
	/// </summary>
	private bool _isShowAttr = true;
	// 基本属性
	private UILabel goldDr;//基础BING刮率当前值
	private UILabel goldDe;//基础防御当前值
	private UILabel goldHp;//基础血量
	private UILabel goldLv;//强化等级
	private UILabel goldSp;//基础速度当前值
	private UILabel goldNextDr;//基础BING刮率下级值
	private UILabel goldNextDe;//基础防御下级值
	private UILabel goldNextHp;//基础血量下级值
	private UILabel goldNextLv;//强化等级下级值
	private UILabel goldNextSp;//基础速度下级值
	private UILabel strengthCostNum;//剩余强化次数
	private UILabel boomCostNum;//强化卷追加数量
	private UILabel moneyCostNum;//强化石数量
	private GameObject btnStrengthTab;
	private GameObject levelUp;
	private GameObject levelUpBg;
	private GameObject helpTab;
	private GameObject StrengthenTab;
	private GameObject closeStrenTab;
	private UISprite redTipBar;
	private UISprite redTipStreng;
	private GameObject lotteryTab;
	private GameObject lotteryPanel;
	private GameObject lotteryEffect;
	private UISprite lotteryNumUISprite;
	/// <summary>
	/// Set while a burst clone's two seconds run, so ShowBoomEffect does not start a second one.
	/// </summary>
	private bool fightBoomPlaying = false;
	private GameObject chargeTab;
	private GameObject chargeServerBG;
	/// <summary>
	/// Frame counter for the charge icon. Starting at -1 makes the first Update see 0.
	/// </summary>
	private int iconCount =-1;
	private GameObject guiderPanelObj;//引导包
	private GameObject guiderPanelObjConfirmBtn;//引导包的确定按钮
	/// <summary>
	/// FindObj must run before AddEvent, because AddEvent hands the cached objects to
	/// UIEventListener. Each global handler added here is removed in OnDestroy, so every new
	/// subscription needs a matching removeEvent there.
	/// </summary>
	private void Awake() 
	{
		FindObj();
		AddEvent();
		
		EventManager.GetInstance().addEvent(EventKey.ResetWeaponBtn,ResetWeaponBtn);
		EventManager.GetInstance().addEvent(EventKey.GuiderClickAttr,GuiderClickAttrBtn);
		EventManager.GetInstance().addEvent(EventKey.GuiderCoinBoom,GuiderCoinBoom);
		EventManager.GetInstance().addEvent(EventKey.OpenGoldBoom,EventOpenGoldBoom);
		EventManager.GetInstance().addEvent(EventKey.OpenGuidePanel,OpenGuidePanel);
		EventManager.GetInstance().addEvent(EventKey.CloseGuidePanel,CloseGuidePanel);
	}
	
	/// <summary>
	/// Runs after Awake has cached lotteryTab and lotteryPanel, which ShowLottery may open.
	/// </summary>
	void Start()
	{
		this.ShowLottery();
	}
	
	private void OnDestroy()
	{
		EventManager.GetInstance().removeEvent(EventKey.GuiderClickAttr,GuiderClickAttrBtn);
		EventManager.GetInstance().removeEvent(EventKey.ResetWeaponBtn,ResetWeaponBtn);
		EventManager.GetInstance().removeEvent(EventKey.GuiderCoinBoom,GuiderCoinBoom);
		EventManager.GetInstance().removeEvent(EventKey.OpenGoldBoom,EventOpenGoldBoom);
		EventManager.GetInstance().removeEvent(EventKey.OpenGuidePanel,OpenGuidePanel);
		EventManager.GetInstance().removeEvent(EventKey.CloseGuidePanel,CloseGuidePanel);
	}
	
	void Update() 
	{
		// The fight number is cached before ShowInfo, so the label shows this frame's value.
		_heroFightNum = PlayerDataManager.GetFightNum();
		ShowPressUI();
		ShowInfo();
		ShowNewItem();
		ShowOldItem();
		this.CheckRedTip();
		this.ShowBoomEffect();
		this.ShowChargeIcon();
		// The charge button is shown only while chargeState is 1. ShowChargeIcon still advances
		// its sprite while the button is hidden.
		chargeTab.SetActive(GameState.chargeState == 1);
	}
	
	/// <summary>
	/// Every path must exist. Transform.Find returns null for a missing child, and the chained
	/// gameObject or GetComponent call then throws in Awake. playerRight, arsenalPanel, playerTop
	/// and PlayerPanel are not looked up here and must be assigned on the component.
	/// </summary>
	public void FindObj()
	{//前期：引导
		levelUpBg = transform.Find("playerRight/levelUp/bg").gameObject;//升级特效img的位置移动
		
		this.guiderPanelObj = transform.Find("guidePanel").gameObject;
		this.guiderPanelObjConfirmBtn = transform.Find("guidePanel/confirm").gameObject;
		// 退出UP
		exitTab=transform.Find("playerTop/exitPlayerInfo").gameObject;
		//Player面板的东西
		playerFight2 = transform.Find("playerRight/playerInfoData/playerFight2").GetComponent<UILabel>();
		playerLV2 = transform.Find("playerRight/playerInfoData/playerLV2").GetComponent<UILabel>();
		playerLVSlider2 = transform.Find("playerRight/playerInfoData/playerLVSlider2").GetComponent<UISprite>();
		
		//4个页签
		playerAttribute = transform.Find("playerRight/playerAttribute").gameObject;//属性强化
		playerInfoBtn = transform.Find("playerRight/playerInfoBtn").gameObject;//基础信息
		playerAttributeData = transform.Find("playerRight/playerAttributeData").gameObject;//属性强化具体数值详情
		playerInfoData = transform.Find("playerRight/playerInfoData").gameObject;//基础信息具体数值详情
		//武器界面
		closePlayerTab = transform.Find("playerRight/closePlayer").gameObject;//关闭按钮
		infoPanel = transform.Find("infoPanel").gameObject;//属性按钮
		
		// The right panel starts hidden, and the tab objects start in line with _isShowAttr's
		// initial true: info shown, attribute data hidden.
		playerRight.SetActive(false);//playerRight右侧界面默认关闭
		NGUITools.SetActive(playerInfoData, _isShowAttr);//基础信息
		NGUITools.SetActive(playerAttributeData,!_isShowAttr);//属性强化
		
		gunPanel = transform.Find("gunPanel").gameObject;
		
		//基本属性
		goldDr = transform.Find("playerRight/playerAttributeData/now/binggo").GetComponent<UILabel>();//基础BING刮率当前值
		goldDe = transform.Find("playerRight/playerAttributeData/now/def").GetComponent<UILabel>();//基础防御当前值
		goldHp = transform.Find("playerRight/playerAttributeData/now/hp").GetComponent<UILabel>();//基础血量当前值
		goldLv = transform.Find("playerRight/playerAttributeData/now/level").GetComponent<UILabel>();//强化等级当前值
		goldSp = transform.Find("playerRight/playerAttributeData/now/speed").GetComponent<UILabel>();//基础速度当前值
		
		goldNextDr = transform.Find("playerRight/playerAttributeData/next/binggo").GetComponent<UILabel>();//基础BING刮率下级值
		goldNextDe = transform.Find("playerRight/playerAttributeData/next/def").GetComponent<UILabel>();//基础防御下级值
		goldNextHp = transform.Find("playerRight/playerAttributeData/next/hp").GetComponent<UILabel>();//基础血量下级值
		goldNextLv = transform.Find("playerRight/playerAttributeData/next/level").GetComponent<UILabel>();//强化等级下级值
		goldNextSp= transform.Find("playerRight/playerAttributeData/next/speed").GetComponent<UILabel>();//基础速度下级值
		//剩余强化次数与消耗
		strengthCostNum = transform.Find("playerRight/playerAttributeData/strenNum").GetComponent<UILabel>();
		boomCostNum = transform.Find("playerRight/playerAttributeData/energyNum").GetComponent<UILabel>();
		moneyCostNum = transform.Find("playerRight/playerAttributeData/moneyNum").GetComponent<UILabel>();
		
		//强化	
		btnStrengthTab = transform.Find("playerRight/playerAttributeData/strength").gameObject;//强化按钮
		levelUp = transform.Find("playerRight/levelUp").gameObject;//升级特效
		
		helpTab = transform.Find("playerRight/playerAttributeData/help").gameObject;//提示按钮
		StrengthenTab = transform.Find("playerRight/playerAttributeData/StrengthenPanel").gameObject;//强化具体计算值
		closeStrenTab = transform.Find("playerRight/playerAttributeData/StrengthenPanel/bg/exit").gameObject;
		
		UIEventListener.Get(helpTab).onClick = OpenStrengthenPanel;
		UIEventListener.Get(closeStrenTab).onClick = CloseStrengthenPanel;
		StrengthenTab.SetActive(false);
		
		//红点
		redTipBar = transform.Find("infoPanel/redTip1").GetComponent<UISprite>();
		redTipStreng = transform.Find("playerRight/playerAttribute/redTip2").GetComponent<UISprite>();
		
		//抽奖
		lotteryTab = transform.Find("lottery").gameObject;
		// This is looked up from the scene root, not under this object, so LotteryPanel must be a
		// direct child of the root.
		lotteryPanel = transform.root.Find("LotteryPanel").gameObject;
		lotteryEffect = transform.Find("lottery/lotteryEffect").gameObject;
		// The template effect stays hidden, and PlayBoomEffect shows clones of it instead.
		this.lotteryEffect.SetActive(false);
		this.lotteryNumUISprite = transform.Find("lottery/lotteryNum").GetComponent<UISprite>();
		
		chargeTab = transform.Find("chargeBt").gameObject;
		chargeServerBG = transform.Find("chargeServerBG/close").gameObject;
	}
	
	public void AddEvent()
	{
		UIEventListener.Get(playerAttribute).onClick = ChooseAttribute;
		UIEventListener.Get(playerInfoBtn).onClick = ChooseInfo;
		UIEventListener.Get(closePlayerTab).onClick = ClosePlayer;
		UIEventListener.Get(infoPanel).onClick = ShowInfo;
		UIEventListener.Get(gunPanel).onClick = ClickShowWeaponPanel;
		UIEventListener.Get(btnStrengthTab).onClick = StrengSuc;
		UIEventListener.Get(this.lotteryTab).onClick =OpenLotteryPanel;
		UIEventListener.Get(this.chargeTab).onClick = OpenChargePanel;
		UIEventListener.Get(this.chargeServerBG).onClick = CloseChargePanel;
		UIEventListener.Get(this.guiderPanelObjConfirmBtn).onClick = CloseGuide;
		UIEventListener.Get(exitTab).onClick = ExitPlayerInfo;
	}
	
	//关闭引导包
	public void CloseGuide(GameObject obj)
	{
		EventManager.GetInstance().dispath(EventKey.CloseGuidePanel,null,0);
	}
	
	//打开引导包
	public void OpenGuidePanel(object o, int i)
	{
		this.guiderPanelObj.SetActive(true);
		GuiderPackPanel box = this.guiderPanelObj.GetComponent<GuiderPackPanel>();
		if(box == null)
		{
			box = this.guiderPanelObj.AddComponent<GuiderPackPanel>();
		}
		box.Open();
		
		PropManager.GetInstance().AddProp(10405,15);
		
		PropManager.GetInstance().AddProp(10305,2);
		PropManager.GetInstance().AddProp(10401,8);
		PropManager.GetInstance().AddProp(10302,2);
		PropManager.GetInstance().AddProp(10402,8);
		PropManager.GetInstance().AddProp(10303,2);
		PropManager.GetInstance().AddProp(10403,8);
		PropManager.GetInstance().AddProp(10304,2);
		PropManager.GetInstance().AddProp(10404,12);
		PropManager.GetInstance().AddProp(10306,2);
		PropManager.GetInstance().AddProp(10406,20);
		PropManager.GetInstance().AddProp(10307,2);
		PropManager.GetInstance().AddProp(10407,20);
		PropManager.GetInstance().AddProp(10308,2);
		PropManager.GetInstance().AddProp(10408,15);
	}
	
	//关闭引导包
	public void CloseGuidePanel(object o, int i)
	{
		this.guiderPanelObj.SetActive(false);
	}
	
	/// <summary>
	/// Called once per frame. iconCount/5 advances one step every five frames, and %15 makes a
	/// 75-frame cycle. Steps 0 to 4 show Christmas0 to Christmas4 for five frames each, and steps 5
	/// to 14 hold Christmas0. For example, iconCount 13 gives step 2 and Christmas2, while
	/// iconCount 37 gives step 7, which is over 4, so Christmas0.
	/// </summary>
	private void ShowChargeIcon()
	{
		this.iconCount ++;
		if((this.iconCount/5)%15 > 4)
		{
			this.chargeTab.GetComponent<UISprite>().spriteName = "Christmas0";
		}
		else
		{
			this.chargeTab.GetComponent<UISprite>().spriteName = "Christmas" + (this.iconCount/5)%15;
		}
	}
	//打开充值界面
	private void OpenChargePanel(GameObject obj)
	{
		EventManager.GetInstance().dispath(EventKey.OpenChargePanel,null,0);
	}
	
	//关闭充值界面
	private void CloseChargePanel(GameObject obj)
	{
		EventManager.GetInstance().dispath(EventKey.CloseChargePanel,null,0);
	}
	
	/// <summary>
	/// Opens the panel and clears the pending flag only when the guide is finished, a lottery is
	/// pending and the 30 percent roll succeeds. On a failed roll the flag stays set, so a later
	/// Start can try again.
	/// </summary>
	private void ShowLottery()
	{
		if(GuiderManager.IsFinishGuide() && GameState.lotteryPending && Random.value < 0.3f)
		{
			this.OpenLotteryPanel(null);
			GameState.lotteryPending = false;
		}
	}
	
	//炸弹特效
	private void ShowBoomEffect()
	{
		if(this.lotteryNumUISprite.spriteName == "baopo8" && !this.fightBoomPlaying)
		{
			this.StartCoroutine(this.PlayBoomEffect());
		}
	}
	
	/// <summary>
	/// Clones the hidden template effect at its position and under its parent, shows the clone, and
	/// clears the flag two seconds later.
	/// </summary>
	private IEnumerator PlayBoomEffect()
	{
		this.fightBoomPlaying = true;
		GameObject obj = (GameObject)GameObject.Instantiate(this.lotteryEffect);
		obj.SetActive(true);
		obj.transform.position = this.lotteryEffect.transform.position;
		obj.transform.parent = this.lotteryEffect.transform.parent;
		yield return new WaitForSeconds(2f);
		this.fightBoomPlaying = false;

	}
	
	/// <summary>
	/// Event-handler form of OpenLotteryPanel. The null argument is not used there.
	/// </summary>
	private void EventOpenGoldBoom(object o, int i)
	{
		this.OpenLotteryPanel(null);
	}
	
    //打开奖池界面
	private void OpenLotteryPanel(GameObject obj)
	{
		NGUITools.SetActive(this.lotteryPanel,true);
		TweenRotation tw = this.lotteryPanel.transform.Find("energyBG").GetComponent<TweenRotation>();
		TweenRotation tw2 = this.lotteryPanel.transform.Find("moneyBG").GetComponent<TweenRotation>();
		tw.onFinished.Clear();
		tw2.onFinished.Clear();
		tw.PlayForward();
		tw2.PlayForward();
		if(GuiderManager.StepCheck(59 , 1 , 1))
		{
			PlanTool.TaskManager.Instance().AddTimeTask("GuiderClickBoom",tw.duration,GuiderClickBoom,null,  1);
			UICamera.touchEnabled = false;
		}
	}
	
	/// <summary>
	/// Clearing onFinished first drops a RealClose still pending from a close, which would
	/// otherwise hide the panel that was just reopened.
	/// </summary>
	private void OpenStrengthenPanel(GameObject go)
	{
		this.StrengthenTab.SetActive(true);
		this.StrengthenTab.transform.Find("bg").GetComponent<TweenScale>().onFinished.Clear();
		this.StrengthenTab.transform.Find("bg").GetComponent<TweenScale>().PlayForward();
	}
	
	//关闭强化具体数值界面
	private void CloseStrengthenPanel(GameObject go)
	{
		this.StrengthenTab.transform.Find("bg").GetComponent<TweenScale>().onFinished.Clear();
		this.StrengthenTab.transform.Find("bg").GetComponent<TweenScale>().PlayReverse();
		this.StrengthenTab.transform.Find("bg").GetComponent<TweenScale>().onFinished.Add(new EventDelegate(RealClose));
		
	}
	
	private void RealClose()
	{
		this.StrengthenTab.SetActive(false);
	}
	
	/// <summary>
	/// Checks energy, then money, then remaining times, then the level cap of 49. The first check
	/// that fails shows a prompt and stops. A shortfall prompt carries the missing amount: a cost
	/// of 10 with 4 energy offers a prop count of 6.
	/// </summary>
	private void StrengSuc(GameObject go)
	{
		if(Charge.energyNum < PlayerStrengthenManager.curData.energyCost) 
		{
			PropData pd = new PropData(10202,PlayerStrengthenManager.curData.energyCost - Charge.energyNum);
			ComDialog.GetInstance().ShowProp(pd,true,null,null);
			return;
		}
		else if (Charge.moneyNum < PlayerStrengthenManager.curData.moneyCost)
		{
			PropData pd = new PropData(10201,PlayerStrengthenManager.curData.moneyCost - Charge.moneyNum);
			ComDialog.GetInstance().ShowProp(pd,true,null,null);
			return;
		}
		else if(Charge.strengthenTimes <= 0)
		{
			Helper.ToastShow("剩余强化次数不足");
			return;
		}
		else if(Charge.strengthenLevel >= 49) 
		{
			Helper.ToastShow("您已强化到最高等级");
			return;
		}

		// On success, both costs and one strengthen time are spent and the level goes up. The
		// level-up popup is shown and its tween restarts from the beginning. When the tween's
		// duration has passed, GuiderCloseEnforce asks the popup to check its guide step, and at
		// guide step 51 touch stays off until then.
		if(Charge.moneyNum >= PlayerStrengthenManager.curData.moneyCost && Charge.energyNum >= PlayerStrengthenManager.curData.energyCost && Charge.strengthenTimes >0)
		{
			Charge.moneyNum -= PlayerStrengthenManager.curData.moneyCost;
			Charge.energyNum -= PlayerStrengthenManager.curData.energyCost;
			Charge.strengthenTimes --;
			Charge.strengthenLevel ++;
			levelUp.SetActive(true);
			levelUpBg.GetComponent<TweenPosition>().ResetToBeginning();
			levelUpBg.GetComponent<TweenPosition>().PlayForward();
			if(GuiderManager.StepCheck(51, 1, 1))
			{
				UICamera.touchEnabled = false;
				GuiderManager.curStep = 51;
			}
			PlanTool.TaskManager.Instance().AddTimeTask("guiderchecktimetool",levelUpBg.GetComponent<TweenPosition>().duration,GuiderCloseEnforce,null,1);
		}
		
		
	}
	
	/// <summary>
	/// Timed-task callback. levelUp holds the UI_PlayerStrengthen whose CheckGuider may turn touch
	/// back on at guide step 52.
	/// </summary>
	private void GuiderCloseEnforce(object o)
	{
		UI_PlayerStrengthen strengthen = this.levelUp.GetComponent<UI_PlayerStrengthen>();
		if(strengthen != null)
		{
			strengthen.CheckGuider();
		}
	}
	
    /// <summary>
    /// Returns both tab buttons to their unchecked look. Close calls this when the right panel
    /// hides.
    /// </summary>
    public void RestButState()
    {
		SetButState(infoPanel,false);
        SetButState(gunPanel,false);
    }
	
	/// <summary>
	/// Event handler that shows the weapon button unchecked and clears isShowWeapon, so the next
	/// weapon click opens the panel again.
	/// </summary>
	private void ResetWeaponBtn(object o, int i = 0)
	{
		this.SetButState(this.gunPanel,false);
		this.isShowWeapon = false;
	}

    /// <summary>
    /// btn must have children named Check and NoCheck, and exactly one of them is shown. A missing
    /// child makes Find return null, and the gameObject access then throws.
    /// </summary>
    public void SetButState(GameObject btn,bool state)
    {
        GameObject isCheckButton = btn.transform.Find("Check").gameObject;
        isCheckButton.SetActive(state);

        GameObject notCheckButton = btn.transform.Find("NoCheck").gameObject;
        notCheckButton.SetActive(!state);
    }
	
	// 显示个人信息界面
	public void ShowInfo(GameObject obj)
	{
		GuiderClickEnforeTab();
		// 关闭武器界面
		if(this.arsenalPanel.activeSelf)
		{
			ArsenalPanel ap = this.arsenalPanel.GetComponent<ArsenalPanel>();
			if(ap != null)
			{
				ap.PlayerMainAna(false,this.ShowInfoCb);
				this.isShowWeapon = false;
			}
		}
		else
		{
			ShowInfoCb();
		}
	}
			
	private void ShowInfoCb()
	{
		if(AudioManger.instance != null)
		{
			AudioManger.instance.PlayGeneAudio(this.gameObject , AudioCfg.UISound.OpenPanel);
		}
		// This flag flips the right panel open or shut; isShowWeapon is the weapon panel's flag.
		this._isShowInfo = !this._isShowInfo;

		if(this._isShowInfo)
		{
			// Opening clears onFinished first, which drops a pending Close or HiderOver from a
			// slide-out that has not finished, then slides the panel in and hides the weapon
			// panel.
			playerRight.GetComponent<TweenPosition>().onFinished.Clear();
			playerRight.GetComponent<TweenPosition>().PlayForward();
			
			NGUITools.SetActive(playerRight.gameObject,_isShowInfo);	
			this.arsenalPanel.SetActive(false);
			
			this.SetButState(this.infoPanel , true);
			this.SetButState(this.gunPanel , false);
		}
		else
		{
			playerRight.GetComponent<TweenPosition>().onFinished.Clear();
			playerRight.GetComponent<TweenPosition>().PlayReverse();
			// Close is bound by its name as a string, so renaming that method breaks this
			// callback.
			playerRight.GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(this,"Close"));

			this.SetButState(this.infoPanel , false);
		}
	}
	
    //显示武器界面
	public void ClickShowWeaponPanel(GameObject go)
	{
		if(AudioManger.instance != null)
		{
			AudioManger.instance.PlayGeneAudio(this.gameObject , AudioCfg.UISound.OpenPanel);
		}
		this.isShowWeapon = !this.isShowWeapon;
		if(this.playerRight.activeSelf)
		{
			this.HidePlayerInfo();
		}
		else
		{
		    this.HiderOver();
		}
	}
	
	private void HidePlayerInfo()
	{
		this._isShowInfo = false;
		playerRight.GetComponent<TweenPosition>().onFinished.Clear();
		playerRight.GetComponent<TweenPosition>().PlayReverse();
		// HiderOver is bound by its name as a string, like Close in ShowInfoCb.
		playerRight.GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(this,"HiderOver"));
	}

	/// <summary>
	/// Hides the right panel and resets both buttons through Close, then adds an ArsenalPanel if
	/// the object lacks one. It either plays the weapon panel's hide animation and deactivates the
	/// panel at the end, or activates and opens the panel with the weapon button checked.
	/// </summary>
	private void HiderOver()
	{
		if(this.arsenalPanel == null)
		{
			return;
		}
		this.Close();
		ArsenalPanel ap = this.arsenalPanel.GetComponent<ArsenalPanel>();
		if(ap == null)
		{
			ap = this.arsenalPanel.AddComponent<ArsenalPanel>();
		}
		if(!this.isShowWeapon)
		{
			ap.PlayerMainAna(false,HideWeaponWin);
			this.SetButState(this.gunPanel , false);
		}
		else
		{
			this.arsenalPanel.SetActive(true);
			ap.OpenUI();
		    this.SetButState(this.infoPanel , false);
			this.SetButState(this.gunPanel , true);
		}
	}
	
	private void HideWeaponWin()
	{
		this.arsenalPanel.SetActive(false);
	}
	
	//隐藏界面
	public void Close()
	{
		RestButState();
		NGUITools.SetActive(playerRight.gameObject,false);
	}
	
    //关闭界面
	public void ClosePlayer(GameObject go)
	{
		AudioManger.playerInfoOpen = false;
		this._isShowInfo = false;
		playerRight.GetComponent<TweenPosition>().onFinished.Clear();
		playerRight.GetComponent<TweenPosition>().PlayReverse();
		playerRight.GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(this,"Close"));
		if(AudioManger.instance != null)
		{
			AudioManger.instance.PlayGeneAudio(this.gameObject , AudioCfg.UISound.ClosePanel);
		}
	}

    //选择基础信息打开界面
	public void ChooseInfo(GameObject go)
	{
		if(!_isShowAttr)
		{
			_isShowAttr = true;
			NGUITools.SetActive(playerInfoData, _isShowAttr);
			NGUITools.SetActive(playerAttributeData, !_isShowAttr);
		}
	}
	
    //选择属性打开界面
	public void ChooseAttribute(GameObject go)
	{
		if(_isShowAttr)
		{
			_isShowAttr = false;
			NGUITools.SetActive(playerInfoData, _isShowAttr);
			NGUITools.SetActive(playerAttributeData, !_isShowAttr);
		}
		GuiderClickEnforeBtn();
	}
	
	//切换属性显示信息
	public void ShowPressUI()
	{
		if(_isShowAttr)
		{
			playerInfoBtn.GetComponent<UISprite>().spriteName = "基础信息-down";
			playerAttribute.GetComponent<UISprite>().spriteName = "属性强化-down";
		}
		else
		{
			playerInfoBtn.GetComponent<UISprite>().spriteName = "基础信息-up";
			playerAttribute.GetComponent<UISprite>().spriteName = "属性强化-up";
		}
	}
	
	/// <summary>
	/// Slides both bars out. ShowMainPanel, bound by name to playerTop's tween, hides the whole
	/// PlayerPanel and then clears that callback so it does not pile up on the next exit.
	/// </summary>
	public void ExitPlayerInfo(GameObject go)
	{
		playerRight.GetComponent<TweenPosition>().PlayReverse();
		playerTop.GetComponent<TweenPosition>().PlayReverse();
		playerTop.GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(this,"ShowMainPanel"));
	}
	
	
	public void ShowMainPanel()
	{
		NGUITools.SetActive(PlayerPanel, false);
		playerTop.GetComponent<TweenPosition>().onFinished.Clear();
	}
	
    //显示基础属性详情
	public void ShowInfo()
	{
		playerFight2.text = string.Empty + _heroFightNum;
		playerLV2.text = string.Empty + PlayerDataManager.curData.level;
		playerLVSlider2.fillAmount = PlayerState.heroExp / PlayerDataManager.curData.nextExp;
		
		strengthCostNum.text =  Charge.strengthenTimes  + string.Empty;
		moneyCostNum.text = PlayerStrengthenManager.curData.moneyCost + string.Empty;
		boomCostNum.text = PlayerStrengthenManager.curData.energyCost + string.Empty;
	}

	//显示当前基础属性
	public void ShowOldItem()
	{
		goldDr.text = string.Empty + (int)(PlayerDataManager.GetData(PlayerState.heroLevel).binggo + PlayerStrengthenManager.GetData(Charge.strengthenLevel).binggo);
		goldDe.text = string.Empty + (int)(PlayerDataManager.GetData(PlayerState.heroLevel).def + PlayerStrengthenManager.GetData(Charge.strengthenLevel).def);
		goldHp.text = string.Empty + (int)(PlayerDataManager.GetData(PlayerState.heroLevel).hp + PlayerStrengthenManager.GetData(Charge.strengthenLevel).hp);
		goldSp.text = string.Empty + (int)(PlayerDataManager.GetData(PlayerState.heroLevel).speed + PlayerStrengthenManager.GetData(Charge.strengthenLevel).speed);
		goldLv.text = string.Empty + Charge.strengthenLevel;
	}
	
	//显示下级属性
	public void ShowNewItem()
	{
		goldNextDr.text = string.Empty + (int)(PlayerDataManager.GetData(PlayerState.heroLevel).binggo + PlayerStrengthenManager.GetData(Charge.strengthenLevel + 1).binggo);
		goldNextDe.text = string.Empty + (int)(PlayerDataManager.GetData(PlayerState.heroLevel).def + PlayerStrengthenManager.GetData(Charge.strengthenLevel + 1).def);
		goldNextHp.text = string.Empty + (int)(PlayerDataManager.GetData(PlayerState.heroLevel).hp + PlayerStrengthenManager.GetData(Charge.strengthenLevel + 1).hp);
		goldNextSp.text = string.Empty + (int)(PlayerDataManager.GetData(PlayerState.heroLevel).speed + PlayerStrengthenManager.GetData(Charge.strengthenLevel + 1).speed);
		goldNextLv.text = string.Empty + (Charge.strengthenLevel + 1);
	}
	
    //显示红点
	private void CheckRedTip()
	{
		if(Charge.moneyNum >= PlayerStrengthenManager.curData.moneyCost && Charge.energyNum >= PlayerStrengthenManager.curData.energyCost && Charge.strengthenTimes > 0)
		{
			redTipBar.enabled = true;
			redTipStreng.enabled = true;
		}
		else
		{
			redTipBar.enabled = false;
			redTipStreng.enabled = false;
		}
	}
	
	//引导点击属性按钮
	private void GuiderClickAttrBtn(object o, int i = 0)
	{
		GuiderBehavior.offset = new Vector3(0f, 0f, -120f);
		GuiderManager.CheckGuidClone(48 , infoPanel , true , ShowInfo);
	}
	
	//引导点击切换页签
	private void GuiderClickEnforeTab()
	{
		if(!GuiderManager.StepCheck(49 , 1 , 1))
			return;
		GuiderBehavior.offset = new Vector3(0f, 0f, -120f);
		GuiderManager.CheckGuidClone(49 , playerAttribute , true , ChooseAttribute);
	}
	
	//引导点击升级按钮
	private void GuiderClickEnforeBtn()
	{
		if(!GuiderManager.StepCheck(50 , 1 , 1))
			return;
		GuiderBehavior.offset = new Vector3(0f, 0f, -120f);
		GuiderManager.CheckGuidClone(50 , btnStrengthTab , true , StrengSuc);
	}
	
	//引导点击币动画
	private void GuiderCoinBoom(object o, int i)
	{
		GuiderBehavior.offset = new Vector3(0f, 0f, -120f);
		GuiderManager.CheckGuidClone(58 , this.lotteryTab , true , null);
	}
	
	//引导点击宝箱动画
	private void GuiderClickBoom(object o)
	{
		GuiderManager.curStep = 59;
		UICamera.touchEnabled = true;
		EventManager.GetInstance().dispath(EventKey.GuiderClickBoom,null,0);
	}
}
