/*
 * Opens or closes the arsenal panel through UI_Tools, and on opening queues the caller's callback
 * to run when the scale tween ends.
 */
using UnityEngine;

/// <summary>
/// 武器库面板
/// </summary>
public class ArsenalPanel : MonoBehaviour
{
	public void OpenUI()
	{
		UI_Tools.OpenPanel(gameObject);
	}

	/// <summary>
	/// 播放打开或关闭动画，结束后回调
	/// </summary>
	public void PlayerMainAna(bool isOpen, EventDelegate.Callback callBack)
	{
		if (isOpen) {
			OpenUI();
			// Added to onFinished, so it runs after the opening tween ends and not at once.
			GetComponent<TweenScale>().onFinished.Add(new EventDelegate(callBack));
		} else {
			UI_Tools.ClosePanel(gameObject, callBack);
		}
	}
}
