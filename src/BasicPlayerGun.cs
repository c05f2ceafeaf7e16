/*
 * Base class for player guns. It holds shot numbers, ammo counts and effect prefabs, and leaves
 * shooting, reloading and state setup to subclasses. Awake defaults the shooter to this object and
 * makes sure an AutomaticProfire sits beside it, which later calls back into repick. The static
 * helpers scale damage by the global bonus and by the sniper and one-kill effects.
 */
using UnityEngine;

/// <summary>
/// 玩家枪的基类：射击参数、子弹、特效预制体和换弹组件
/// </summary>
public abstract class BasicPlayerGun : MonoBehaviour
{
	public ShootInfo m_shootInfo;
	public WeaponData _mData = new WeaponData();
	public float ShootWait;
	public float ShootColdTime;
	public float ShootDamage;
	public GameObject shooter;
	//弹夹里的子弹
	public int GunMagLast;
	public int BulletTotalNumber;
	public int BulletNumbers;
	//枪口火焰
	public GameObject ProfireSript;
	public Camera MainCamera;
	public Transform fireTransform;
	public GameObject hitPrefab;
	public GameObject hitwallPrefab;
	public GameObject hitGroundPrefab;
	public GameObject hitBloodPrefab;
	public AutomaticProfire automaticProfire;

	public void Awake()
	{
		if (shooter == null) {
			shooter = gameObject;
		}
		// An existing component is reused, so Awake does not add a second one.
		automaticProfire = GetComponent<AutomaticProfire>();
		if (automaticProfire == null) {
			automaticProfire = gameObject.AddComponent<AutomaticProfire>();
		}
	}

	public abstract void InitGunStates();
	public abstract void stopGunStates();
	public abstract void repick();
	public abstract void Shoot();
	public abstract void startLongshoot();
	public abstract void stopLongshoot();

	public virtual void IsHide(bool isShow)
	{
		glFuncion.Hide(gameObject, isShow);
	}

	//伤害加成：ShootDamageAdd是百分比
	public static float AdjustGunHurt(float value)
	{
		// ShootDamageAdd is a percent of the base: 200 damage at 150 gives 300, and at 0 it gives
		// 0.
		return value * gl.ShootDamageAdd / 100f;
	}

	//狙击道具的伤害倍数，一击必杀时至少打掉敌人全部血量
	public static float AddGunDamageBuf(float value, AILevelBasic ai, ShootInfo info)
	{
		// The sniper multiplier is applied first, then one-kill raises the result to the enemy's
		// hp. For example, 80 damage with multiplier 2 against 300 hp gives 300.
		if (gl.IsSniperOn) {
			value *= gl.SniperHurtPercent;
		}
		// With no enemy passed, the one-kill raise is skipped.
		if (ai != null && gl.IsOneKillOpen) {
			value = Mathf.Max(value, ai.hp);
		}
		return value;
	}
}
