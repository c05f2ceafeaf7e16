/*
 * Shows a toast only as a log line prefixed with "Toast:".
 */
using UnityEngine;

public class Helper
{
	/// <summary>
	/// 提示文字，输出到日志
	/// </summary>
	public static void ToastShow(string text)
	{
		Debug.Log("Toast: " + text);
	}
}
