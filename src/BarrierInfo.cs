/*
 * Carries the ray hit, the damage and one flag for a shot that struck a barrier.
 */
using UnityEngine;

/// <summary>
/// 打到盾牌掩体的信息，随OnRayHit发出
/// </summary>
public class BarrierInfo
{
	public bool isShootShui;
	public RaycastHit barTrans;
	public float damage;
}
