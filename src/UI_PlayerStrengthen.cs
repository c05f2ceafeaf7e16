/*
 * Shows the player's stats in the level-up popup and handles its continue button. Update rewrites
 * the stat labels every frame. CheckGuider, called from UI_PlayerInfo after the level-up tween,
 * points the guide at the continue button. Close fires the next guide event before hiding the
 * popup.
 */
using UnityEngine;

public class UI_PlayerStrengthen : MonoBehaviour 
{
	private UILabel goldDr;//基础BING刮率当前值
	private UILabel goldDe;//基础防御当前值
	private UILabel goldHp;//基础血量
	private UILabel goldLv;//强化等级
	private GameObject continueBtnTab;
	void Awake()
	{
		goldDr = transform.Find("bg/widget/binggo").GetComponent<UILabel>();//基础BING刮率当前值
		goldDe = transform.Find("bg/widget/def").GetComponent<UILabel>();//基础防御当前值
		goldHp = transform.Find("bg/widget/hp").GetComponent<UILabel>();//基础血量当前值
		goldLv = transform.Find("bg/widget/level").GetComponent<UILabel>();//强化等级当前值
		continueBtnTab = transform.Find("bg/widget/goon").gameObject;
		UIEventListener.Get(continueBtnTab).onClick = Close;
	}
	
	/// <summary>
	/// Each stat is the hero level's base value plus the current strengthen bonus, cut to an int.
	/// </summary>
	void Update()
	{
		goldDr.text = string.Empty + (int)(PlayerDataManager.GetData(PlayerState.heroLevel).binggo + PlayerStrengthenManager.curData.binggo);
		goldDe.text = string.Empty + (int)(PlayerDataManager.GetData(PlayerState.heroLevel).def + PlayerStrengthenManager.curData.def);
		goldHp.text = string.Empty + (int)(PlayerDataManager.GetData(PlayerState.heroLevel).hp + PlayerStrengthenManager.curData.hp);
		goldLv.text = string.Empty + Charge.strengthenLevel;
	}
	/// <summary>
	/// The guide event is dispatched before this object is deactivated.
	/// </summary>
	private void Close(GameObject go)
	{
		GuiderLevelThree();
		this.gameObject.SetActive(false);
	}
	
	public void CheckGuider()
	{
		if(GuiderManager.StepCheck(52, 1, 1))
		{
			UICamera.touchEnabled = true;
			GuiderBehavior.offset = new Vector3(0f, 0f, -120f);
			GuiderManager.CheckGuidClone(52 , continueBtnTab , true , Close,false);
		}
	}
	
	public void GuiderLevelThree()
	{
		if(GuiderManager.StepCheck(53, 1, 1))
		{
			EventManager.GetInstance().dispath(EventKey.GuiderLevelThree,null,0);
		}
	}
}
