/*
 * Fills a purchase window from a PropData and closes it on confirm or cancel. Awake binds the
 * confirm and cancel children to handlers. Show writes the icon, count, price and lack marker and
 * keeps both callbacks. Either button hides the window and then runs its own callback.
 */
using UnityEngine;

/// <summary>
/// 购买窗口：道具图标、数量、价格
/// </summary>
public class ComDialogWin : MonoBehaviour
{
	//金币购买的数量档位
	public static int[] changeNumber = {10000, 30000, 60000, 120000};

	private EventDelegate.Callback confirm;
	private EventDelegate.Callback cancel;

	void Awake()
	{
		UIEventListener.Get(transform.Find("confirm").gameObject).onClick = Confirm;
		UIEventListener.Get(transform.Find("cancel").gameObject).onClick = Cancel;
	}

	public void Show(PropData prop, bool isLack, EventDelegate.Callback onConfirm, EventDelegate.Callback onCancel)
	{
		// The prop id doubles as the sprite name, so id 10201 selects sprite "10201".
		transform.Find("icon").GetComponent<UISprite>().spriteName = string.Empty + prop.id;
		transform.Find("num").GetComponent<UILabel>().text = string.Empty + prop.num;
		transform.Find("price").GetComponent<UILabel>().text = string.Empty + prop.price;
		transform.Find("lack").gameObject.SetActive(isLack);
		// Each Show replaces both callbacks, so only the latest pair runs.
		confirm = onConfirm;
		cancel = onCancel;
	}

	void Confirm(GameObject go)
	{
		Close(confirm);
	}

	void Cancel(GameObject go)
	{
		Close(cancel);
	}

	private void Close(EventDelegate.Callback callBack)
	{
		// Hidden before the callback runs, so a callback that reopens the window leaves it shown.
		gameObject.SetActive(false);
		if (callBack != null) {
			callBack();
		}
	}
}
