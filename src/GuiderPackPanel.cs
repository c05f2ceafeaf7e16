/*
 * Open shows this object's own panel by passing it to UI_Tools.OpenPanel.
 */
using UnityEngine;

/// <summary>
/// 新手礼包面板
/// </summary>
public class GuiderPackPanel : MonoBehaviour
{
	public void Open()
	{
		UI_Tools.OpenPanel(gameObject);
	}
}
