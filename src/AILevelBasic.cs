/*
 * Tracks one enemy's health, treats a missing Rigidbody as death, and counts kills and headshot
 * kills in gl.
 */
using UnityEngine;

/// <summary>
/// 敌人（挂在根物体上）：OnHit扣血，血没了去掉刚体并记一次击杀（爆头的再记一次爆头击杀），没有刚体就是死了
/// </summary>
public class AILevelBasic : MonoBehaviour
{
	public float hp = 100f;

	public bool isDead
	{
		get { return GetComponent<Rigidbody>() == null; }
	}

	void OnHit(ShootInfo info)
	{
		if (isDead) {
			return;
		}
		hp -= info.value;
		if (hp <= 0) {
			// Clamped at zero: 300 hp hit three times by 120 ends at 0, not -60.
			hp = 0;
			Destroy(GetComponent<Rigidbody>());
			gl.KillCount++;
			if (info.isHeadShoot) {
				gl.HeadshotCount++;
			}
		}
	}
}
