using UnityEngine;

/// <summary>
/// 复活面板
/// </summary>
public class UI_Fuhuo : MonoBehaviour
{
	//复活倒计时（秒）
	public static int timeNum = 6;
}
