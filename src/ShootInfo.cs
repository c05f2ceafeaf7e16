/*
 * Carries one shot's data. AILevelBasic.OnHit subtracts value from hp and counts a headshot kill
 * when isHeadShoot is set.
 */
using UnityEngine;

/// <summary>
/// 一次射击的结果，随OnHit发给被打中的物体
/// </summary>
public class ShootInfo
{
	public GameObject shooter;
	public float value;
	public bool isHeadShoot;
	public int collisionLayer;
	public int hurtType;
	public bool isAttackHit;
	public Vector3 hitPos;
	public Vector3 hurtDir;
}
