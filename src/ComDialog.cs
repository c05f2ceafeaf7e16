/*
 * Shows a purchase dialog through the child named win. Awake stores this component as the static
 * instance. ShowProp activates win and hands the prop, the lack flag and both callbacks to its
 * ComDialogWin.
 */
using UnityEngine;

/// <summary>
/// 购买对话框，窗口在子物体win上
/// </summary>
public class ComDialog : MonoBehaviour
{
	private static ComDialog instance;

	void Awake()
	{
		instance = this;
	}

	public static ComDialog GetInstance()
	{
		return instance;
	}

	/// <summary>
	/// isLack：因为材料不足打开；onConfirm和onCancel在按下对应按钮、窗口关闭后调用
	/// </summary>
	public void ShowProp(PropData prop, bool isLack = false, EventDelegate.Callback onConfirm = null, EventDelegate.Callback onCancel = null)
	{
		GameObject win = transform.Find("win").gameObject;
		// Activated before Show so that an inactive window's Awake runs first and wires its
		// buttons.
		win.SetActive(true);
		win.GetComponent<ComDialogWin>().Show(prop, isLack, onConfirm, onCancel);
	}
}
