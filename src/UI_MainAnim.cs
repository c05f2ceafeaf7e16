using UnityEngine;

/// <summary>
/// 主界面3D相机，preState是上一个状态（0为主界面）
/// </summary>
public class UI_MainAnim : MonoBehaviour
{
	public int preState = 0;
}
