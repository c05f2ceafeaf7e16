/*
 * Exit is hooked once in Awake, while UI_Tools.OpenPanel runs on every enable, so on each showing.
 */
using UnityEngine;

/// <summary>
/// 选关面板：打开时播放动画，关闭按钮exit
/// </summary>
public class UI_Level : MonoBehaviour
{
	void Awake()
	{
		UIEventListener.Get(transform.Find("exit").gameObject).onClick = Close;
	}

	void OnEnable()
	{
		UI_Tools.OpenPanel(gameObject);
	}

	void Close(GameObject go)
	{
		UI_Tools.ClosePanel(gameObject, null);
	}
}
