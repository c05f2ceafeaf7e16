/*
 * initUI hooks the exit button to close the panel, then opens it through UI_Tools.
 */
using UnityEngine;

/// <summary>
/// 商城面板，关闭按钮exit
/// </summary>
public class ShopPanel : MonoBehaviour
{
	public void initUI()
	{
		UIEventListener.Get(transform.Find("exit").gameObject).onClick = Close;
		UI_Tools.OpenPanel(gameObject);
	}

	void Close(GameObject go)
	{
		UI_Tools.ClosePanel(gameObject, null);
	}
}
