/*
 * Sets GuiderBehavior's offset, then calls GuiderManager.CheckGuidClone with 27 and the next
 * button.
 */
using UnityEngine;

/// <summary>
/// 胜利面板
/// </summary>
public class UI_Success : MonoBehaviour
{
	//第一次胜利后引导点“下一关”
	public void UpdateGuider()
	{
		GuiderBehavior.offset = new Vector3(0f, 0f, -120f);
		GuiderManager.CheckGuidClone(27, transform.Find("next").gameObject, true, null);
	}
}
