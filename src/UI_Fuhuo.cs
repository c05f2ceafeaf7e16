/*
 * The count lives in the static timeNum, which this class decrements but never resets.
 */
using UnityEngine;

/// <summary>
/// 复活面板：游戏暂停时按真实时间每秒倒数一次，到0关掉复活面板，打开UIManage的失败面板
/// </summary>
public class UI_Fuhuo : MonoBehaviour
{
	//复活倒计时（秒）
	public static int timeNum = 6;
	private float lastTime;

	void OnEnable()
	{
		lastTime = Time.realtimeSinceStartup;
	}

	void Update()
	{
		if (Time.realtimeSinceStartup - lastTime < 1f) {
			return;
		}
		// Adding one second, rather than taking the current time, keeps ticks on whole seconds
		// after a slow frame.
		lastTime += 1f;
		timeNum--;
		if (timeNum <= 0) {
			NGUITools.SetActive(gameObject, false);
			NGUITools.SetActive(transform.parent.GetComponent<UIManage>().FailPanel, true);
		}
	}
}
