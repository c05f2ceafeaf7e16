/*
 * Sniper weapon built on BasicPlayerGun: InitGunStates loads damage, cooldown and ammo from
 * _mData, Shoot checks cooldown and magazine, fires one ray from the camera and shakes the view,
 * and createRay turns what the ray hits, chosen by collider tag, into damage messages, effects and
 * bullet holes. Magazine state lives in GunMagLast and BulletNumbers; emptying the magazine starts
 * a reload through automaticProfire, and repick refills when gl.HasPendingRepick is set. Update
 * mirrors the aim flag and both ammo counts into gl every frame so other scripts can read them.
 */
using System;
using UnityEngine;
using PathologicalGames;
using PlanTool;

//狙击枪类
public class sniperGun : BasicPlayerGun
{
	public bool UseAlternateSound = false;
	public float[] NoiseLevels;
	public int zoomCount;//变焦次数
	private int zoomIndex = 0;//1和2为扩展准星大小
	public Shake ShakeController;

	private BarrierInfo mBarInfo;
	private bool hideShootEffect = false;//隐藏狙击枪枪口特效
	private float defaultFov = 60f;
	private float resetPosDelay = 0.5f;


	public void Awake(){
		// m_shootInfo and mBarInfo are created before InitGunStates because it writes into
		// m_shootInfo.
		base.Awake ();
		m_shootInfo = new ShootInfo();//射击信息结构体
		mBarInfo = new BarrierInfo ();
		InitGunStates ();
	}

	//初始化枪的属性 开始的时候调用
	public override void InitGunStates(){
		if (Application.loadedLevel == 6 || Application.loadedLevel == 11 || Application.loadedLevel == 16 || Application.loadedLevel == 19) {
			ShakeController.OnceshakeRange=0.2f;
		}
		gl.IsAimEnabled = false;
		// Starting the wait at the current time makes the first shot wait a full ShootColdTime.
		ShootWait = Time.time;
		ShootColdTime = _mData.shootSpeedtime;
		
		//引用射击子弹数量
		ShootWait = Time.time;
		ShootDamage = _mData.shootDamage;

		m_shootInfo.shooter = shooter;
		m_shootInfo.value = _mData.shootDamage;
		
		
		//子弹数量初始化
		if(gl.IsDevMode==true){
			GunMagLast = 100000;//每个弹夹子弹
			BulletTotalNumber = 100000;//子弹总数
			BulletNumbers = 100000;//剩余子弹
		}else{
			// A non-zero BulletTotalNumber already set is kept; only 0 falls back to
			// bulletCapacity. With capacity 5 and 0 set, all three counts become 5.
			if(BulletTotalNumber==0)
			BulletTotalNumber = _mData.bulletCapacity;//每个弹夹子弹
			GunMagLast = BulletTotalNumber;//子弹总数
			BulletNumbers = _mData.bulletCapacity;//剩余子弹
		}
	
		//隐藏枪口火焰
		ProfireSript.SetActive(false);
		//获取摄像机只执行一遍
		MainCamera = Camera.main;
		//fireTransform引用
		if (fireTransform == null) {
			fireTransform = transform;

		} 

		hideShootEffect = false;
	}
	//停止枪支状态
	public override void stopGunStates(){
	}
	
	public override void IsHide(bool isShow){
		//设置枪是否显示
		base.IsHide (isShow);
	}

	//创建子弹孔
	private void createBulletHole(RaycastHit hit){
		// Spawn can come back null, in which case no hole is made.
		Transform bulletTransform = PoolManager.Pools ["EeffectPool"].Spawn ("bulletHoleOne");
		if (bulletTransform == null) {
			return;
		}
		// The hole is placed at hit.point, then pushed 0.5 units along the struck object's forward.
		bulletTransform.position = hit.point;
		bulletTransform.rotation = hit.transform.rotation;
		bulletTransform.transform.position += bulletTransform.transform.forward * 0.5f;
	}
	public override void repick(){
		//装弹 和待机动作
		if(gl.HasPendingRepick)
		{
			if(AudioManger.instance != null) {
				AudioManger.instance.PlayGeneAudio(this.gameObject,AudioCfg.Gun.RELOAD,false,false,1f);
			}
			// Refills the magazine from BulletNumbers and clears the flag, so each request refills
			// once; nothing happens while the flag is false.
			GunMagLast = BulletNumbers;
			gl.HasPendingRepick = false;
		}
	}

	private void RepickCallBack(){
		//开始装弹
		automaticProfire.startrepick();
	}

	//射击的条为获取射线击中碰撞结果
	private void createRay(Vector3 origin,Vector3 direction){
		RaycastHit hit;
		// The two named layers are set as bits and the mask is then inverted, so the ray of up to
		// 500 units hits every layer except those two.
		LayerMask rangerLayer = (1<<LayerMask.NameToLayer("talkRangerLayer") | (1<<LayerMask.NameToLayer("listhenLayer")));
		rangerLayer.value = ~rangerLayer.value;
		if (Physics.Raycast (origin, direction, out hit, 500f,rangerLayer.value)) {
			m_shootInfo.isHeadShoot=false;//是否爆头
			m_shootInfo.collisionLayer = 1;
			m_shootInfo.hurtType = 2;
			m_shootInfo.isAttackHit = true;

			m_shootInfo.value = ShootDamage;
			// Damage starts as ShootDamage plus whatever AdjustGunHurt adds for it.
			m_shootInfo.value += BasicPlayerGun.AdjustGunHurt (m_shootInfo.value);
			//区分是否碰到人来实例化子弹孔
			if (hit.collider.tag.CompareTo ("enemy") == 0) {
				Debuger.Log ("打中敌人+" + hit.collider.gameObject.name);
				// The integer Random.Range excludes its upper bound, so this adds -5 to 4.
				m_shootInfo.value += UnityEngine.Random.Range (-5,5);
				// Enemy colliders without a rigidbody take no damage and get no effect.
				if (hit.rigidbody != null) {
					// Any collider under the enemy tag not named ColliderBody counts as a head:
					// 1.5 times damage and 100 to 999 gold. Example: if AdjustGunHurt adds 0, 100
					// damage plus a roll of 2 becomes 153 before AddGunDamageBuf.
					if (hit.collider.name == "ColliderBody") {
						Debuger.Log ("打中身子");
					} else {
						Debuger.Log ("打中头");
						m_shootInfo.isHeadShoot= true;
						gl.GoldEarned += UnityEngine.Random.Range (100,1000);
						m_shootInfo.value *= 1.5f;
					}
					AILevelBasic ai=hit.transform.root.GetComponent<AILevelBasic>();
					m_shootInfo.value = AddGunDamageBuf(m_shootInfo.value,ai,m_shootInfo);
					m_shootInfo.hitPos= hit.point;
					m_shootInfo.hurtDir = hit.transform.forward.normalized;
					hit.transform.root.SendMessage ("OnHit", m_shootInfo,SendMessageOptions.DontRequireReceiver);
					//击中敌人特效
						Quaternion rotation = Quaternion.LookRotation (hit.transform.forward.normalized, Vector3.up);
						GameObject hitParticle = (GameObject)Instantiate (hitPrefab, hit.point, rotation);

						Destroy (hitParticle, .5f);
				} else {
					//已经死亡了
					Debuger.Log("我已经死了，不要鞭尸");
				}


			}
			
			//击中两大阵营盾牌获得伤害
			if (hit.collider.tag.CompareTo ("shuinidun") == 0) {
				
				//参数清零
				mBarInfo.isShootShui=false;
				mBarInfo.barTrans=hit;
				mBarInfo.damage = ShootDamage;
				Debuger.Log("打到一个道具,伤害为"+ShootDamage);
				mBarInfo.damage = AddGunDamageBuf(mBarInfo.damage,null,null);
				// Cover objects get mBarInfo rather than m_shootInfo, carrying the buffed damage,
				// and it is passed up the parent chain.
				hit.transform.SendMessageUpwards("OnRayHit",mBarInfo, SendMessageOptions.DontRequireReceiver);
				createBulletHole(hit);
			}

			//射击击中爆头部位也有伤害
			if (hit.collider.tag.CompareTo ("EnemyHead") == 0) {
				AILevelBasic ai=hit.transform.root.GetComponent<AILevelBasic>();
				m_shootInfo.value = AddGunDamageBuf(m_shootInfo.value,ai,m_shootInfo);
				m_shootInfo.hitPos= hit.point;
				m_shootInfo.hurtDir = hit.transform.forward.normalized;
				// RequireReceiver makes Unity log an error if no object up the chain has OnHit.
				hit.transform.SendMessageUpwards("OnHit",m_shootInfo,SendMessageOptions.RequireReceiver);
				//击中敌人特效
				Quaternion rotation = Quaternion.LookRotation (hit.transform.forward.normalized, Vector3.up);
				GameObject hitParticle = (GameObject)Instantiate (hitPrefab, hit.point, rotation);
				Destroy (hitParticle, .5f);

				// The struck head's collider is removed, not the gun, so one head takes one such hit.
				Destroy(hit.collider);
				gl.IsHeadHit = true;
			}

			//击中碰撞物体
			if (hit.collider.tag.CompareTo ("prop") == 0) {
				Debuger.Log ("打到一个道具");
				m_shootInfo.value = AddGunDamageBuf(m_shootInfo.value,null,null);
				hit.transform.SendMessageUpwards ("OnHit", m_shootInfo,SendMessageOptions.DontRequireReceiver);
				createBulletHole(hit);
			}

			if (hit.collider.tag.CompareTo ("Scene") == 0) {
				//击中场景石头墙实例化
				if (hitwallPrefab) {
					GameObject hitParticle = (GameObject)Instantiate (hitwallPrefab, hit.point, hit.transform.rotation);
					Destroy (hitParticle, .5f);
					createBulletHole(hit);
				}

			}

			if (hit.collider.tag.CompareTo ("Ground") == 0) {

				//击中地面实例化
				if (hitGroundPrefab) {
					GameObject hitParticle = (GameObject)Instantiate (hitGroundPrefab, hit.point, hit.transform.rotation);
					Destroy (hitParticle, .5f);
					createBulletHole(hit);
				}
			}
			// Contains, not an exact match, so any tag with Bird in it lands here.
			if(hit.collider.tag.Contains("Bird")){
				m_shootInfo.hitPos= hit.point;
				m_shootInfo.hurtDir = hit.transform.forward.normalized;

				AILevelBasic ai=hit.transform.root.GetComponent<AILevelBasic>();
				m_shootInfo.value = AddGunDamageBuf(m_shootInfo.value,ai,m_shootInfo);
				hit.transform.root.SendMessage ("OnHit", m_shootInfo,SendMessageOptions.DontRequireReceiver);
				//击中敌人特效
				Quaternion rotation = Quaternion.LookRotation (hit.transform.forward.normalized, Vector3.up);
				GameObject hitParticle = (GameObject)Instantiate (hitBloodPrefab, hit.point, rotation);
				if(AudioManger.instance!=null)
				{
					AudioManger.instance.PlayGeneAudio(hit.transform.gameObject,AudioCfg.Player.HIT_METAL,false,false,1f);
				}
				Destroy (hitParticle, .5f);
			}
		} 
	}


	#region 射击
	public override void Shoot(){
		if (gl.IsEndQte) {
			return;
		}

		// Fires only when the cooldown has passed and the magazine is not empty.
		if (Time.time - ShootWait > ShootColdTime && GunMagLast > 0) {
			if(AudioManger.instance!=null)
			{
				string currentSound ;
				if(UseAlternateSound){
					currentSound = AudioCfg.Gun.SNIPERSHOOT;
				}
				else{
					currentSound = AudioCfg.Gun.KNIFESHOOT;
				}
				AudioManger.instance.PlayGeneAudio(this.gameObject,currentSound,false,true,1f);
			}
			if(MainCamera==null){
				MainCamera = GameObject.Find("FPScamra").GetComponent<Camera>();
			}
			// Screen centre at depth 0 gives a point at the camera, and the ray runs along the
			// camera's forward.
			Vector3 origin = MainCamera.camera.ScreenToWorldPoint(new Vector3(Screen.width/2,Screen.height/2,0));
			Debuger.Log("发出子弹");
			createRay(origin,MainCamera.gameObject.transform.forward);
			ShakeController.cameraShake();
			ShootWait = Time.time;
			GunMagLast--;
			// The last round resets the shake and starts a reload at once; other shots schedule
			// ResetPos after resetPosDelay, 0.5 seconds by default.
			if (GunMagLast == 0) {
				Debuger.Log("换子弹");
				ShakeController.reboot();
				ShakeController.ResetPos();
				RepickCallBack();
			} else {
				//该换个时间执行恢复
				PlanTool.TaskManager.Instance().AddTimeTask("snipergunresetpos",resetPosDelay,ResetPos,null,1);
			}
		}
	}
	private void ResetPos(object _obj){
		ShakeController.ResetPos();
	}
	#endregion

	//跟随枪击方向浮动射击镜 和身体抬枪位置
	private void FixedUpdate(){
	
		// Aim noise runs only while aiming is enabled and NoiseLevels has entries.
		if (gl.IsAimEnabled && NoiseLevels.Length > 0 && hideShootEffect==false) {
			ShakeController.Noise ();
		}
	}
	
	void Update(){
		gl.IsAimEnabled = gl.IsPlayerReady;
		gl.BulletTotalNumber = BulletNumbers;
		gl.RemainingBullets = GunMagLast;
	}

	public override void startLongshoot(){
		Debuger.Log ("basic startLongshoot");
	}
	public override void stopLongshoot(){
		Debuger.Log ("basic stopLongshoot");
	}
}
