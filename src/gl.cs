/*
 * Holds the game's shared state as static fields that any script reads and writes directly, with
 * no instance ever needed. Values last for the whole run of the app and outlast scene loads, since
 * nothing here resets them; glFuncion.Init puts most per-level fields back to their start values.
 * The properties at the end back their fields with PlayerPrefs keys so settings, scores and
 * purchase state survive restarts; some reread storage on every get, others only while the field
 * still holds its starting value.
 */
using UnityEngine;

//全局变量
public class gl{

    //类型枚举
	public enum GunType
	{
		/// <summary>
		/// Numbering starts at 1, so default(GunType), which is 0, names no member.
		/// </summary>
		Assault = 1,
		sniper=2,
		laser=3,
		Crossbow=4
	}
	public enum TouchLevel
	{
		/// <summary>
		/// Starts at 0, so an unset TouchLevel reads as Low; TouchSensitivity below starts at
		/// Normal instead.
		/// </summary>
		Low= 0,
		Normal = 1,
		Hight = 2,
	}

	/// <summary>
	/// Fields in this first group have no initializer, so they start at false, 0 or Vector3.zero.
	/// </summary>
	public static bool IsAiMoving;
	public static bool IsAimingLocked;
	public static bool IsGameLoaded;
	public static bool IsGunNearby;
	public static int ActiveLevelIndex;
	public static bool IsEndQte;
	public static bool IsReloading;
	public static bool IsPlayerReady;
	public static Vector3 AimPosition;
	public static bool IsBossFight;
	public static bool IsPaused;
	public static bool HasShotFired;
	public static bool IsEnemyAlerted;
	public static bool IsCoverNeeded;
	public static bool HasPendingRepick;
	public static int MissionLevel;
	public static bool IsHealing;
	public static int EnemyCount;
	public static int RoundCount;
	public static int ShotStreak;
	public static int ScoreCount;
	public static int ComboCount;
	public static int KillCount;
	public static bool IsCheatEnabled;
	public static bool IsTimerPaused;
	public static bool IsSceneLocked;

	/// <summary>
	/// Fields from here on take their given values once, when the class is first used; a later
	/// change is kept until something writes them again.
	/// </summary>
	public static int ShotsFired = 0;
	public static bool IsTimeFrozen = false;
	public static float BaseDamageRange = 200f;
	/// <summary>
	/// glFuncion.Init copies BaseDamageRange into this, so any change made during a level lasts
	/// only until the next Init.
	/// </summary>
	public static float MaxDamageRange = 200f;
	public static bool IsInputEnabled = true;
	public static int Difficulty = 1;
	public static int StartStage = 0;
	/// <summary>
	/// sniperGun.Update overwrites this every frame with its BulletNumbers, and RemainingBullets
	/// with its GunMagLast.
	/// </summary>
	public static int BulletTotalNumber = 30;
	public static int RemainingBullets = 5;
	public static int GrenadeLimit = 20;
	public static bool IsMusicOn = true;
	public static bool IsVibrationOn = false;
	public static TouchLevel TouchSensitivity = TouchLevel.Normal;
	public static bool IsRecoilEnabled = false;
	public static int ReviveCount = 0;
	public static bool IsZoomedOut = false;
	public static int FrameRateTarget = 60;
	public static int WeaponSlotCount = 4;
	public static bool IsCameraLocked = false;
	public static bool IsTutorialShown = false;
	/// <summary>
	/// sniperGun clears this in InitGunStates and then copies IsPlayerReady into it each frame, so
	/// writes from elsewhere last at most a frame while that gun runs.
	/// </summary>
	public static bool IsAimEnabled = false;
	public static float RecoilFactor = 2f;
	/// <summary>
	/// Init resets this to false; Difficulty, ChapterIndex and other fields Init never touches keep
	/// their values from level to level.
	/// </summary>
	public static bool IsGameOver = false;
	public static int ChapterIndex = 0;
	public static string[] GunTips = {"","冲锋兵对掩体的破坏力很强","发射火箭时需要更换掩体避免受伤","狙击手能打穿掩体建议优先射杀","范围内治疗自己的队友需要优先击杀","丢手雷过来时需要更换掩体躲避伤害"};
	public static bool IsBombArmed = false;
	public static bool IsHostageRescued = false;
	public static bool IsTeachMode = false;
	public static bool IsLevelComplete = false;
	public static bool IsAutoFire = false;
	public static bool IsCustomMode = false;
	public static bool IsBonusRound = false;
	public static bool IsQteShaking = false;
	public static int RepeatFireCount = 10;
	public static bool IsKillMissionOn = false;
	public static bool IsLightOn = false;
	public static bool IsFlashing = false;
	public static int GunSkillIncrease = 99;
	public static int GiftPropCount = 0;
	public static float ReloadSpeed = 2f;
	public static float ShootInterval = 2f;
	public static bool IsLaserKillOn = false;
	public static bool IsFreezeActive = false;
	public static bool IsSniperOn = false;
	public static bool IsSniperQualified = false;
	public static int CoinLimit = 99;
	public static int GiftCoinCount = 0;
	public static float LaserHurtPercent = 4f;
	public static float LaserFirePercent = 2f;
	public static bool IsCrouching = false;
	public static bool IsDoubleJump = false;
	public static bool IsSilencerOn = false;
	public static bool IsHealthLow = false;
	public static int HealthLimit = 99;
	public static int GiftHealthCount = 0;
	public static float SniperHurtPercent = 3f;
	public static float BlastRadius = 2f;
	public static bool IsShieldOn = false;
	public static int ShieldCount = 0;
	public static int StoryStage = 0;
	/// <summary>
	/// Init sets this to 40 when IsDevMode is set and to 300 otherwise.
	/// </summary>
	public static float TimeLimit = 300f;
	public static bool IsStageCleared = false;
	/// <summary>
	/// ClearShootState forces this to true, and Init calls it after setting this false, so a
	/// finished Init leaves it true.
	/// </summary>
	public static bool IsAimSafe = false;
	public static bool IsDemonClicked = false;
	//灵敏度
	private static float _mlingmin = 50f;
	/// <summary>
	/// Backing field for LingminValue; 0.5 doubles as the not-yet-loaded marker the getter tests.
	/// </summary>
	private static float _mlingminValue = 0.5f;
	public static int KillStreak = 0;
	public static int RescueCount = 0;
	public static bool IsInvincible = false;
	public static bool IsHeadHit = false;
	public static int HeadshotCount = 0;
	public static int GoldEarned = 0;
	public static int SpecialItemCount = 0;
	public static int ContinueCount = 0;
	public static string[] DialogTags = {"[b]","[i]","[u]"};
	/// <summary>
	/// Init sets this and StoredAmmo to 0, so these start values last only until the first Init.
	/// </summary>
	public static float TotalPlayTime = 5321f;
	public static float StoredAmmo = 1258f;
	public static int ChallengeProgress = 0;
	public static int HitCount = 0;
	public static int MissCount = 0;
	public static int TimeBonus = 0;
	public static float ElapsedTime = 0f;
	public static int DeathCount = 0;
	public static string[] FailureReasons = {"主角死亡","人质死亡","时间结束","炸弹爆炸"};
	public static bool IsLevelFailed = false;
	public static bool IsGameOverDialog = false;
	public static bool IsWinCondition = false;
	public static string[] EnemyTypeNames = {"普通兵","机枪兵","狙击兵","炸弹兵","手雷兵","火箭筒兵","医疗兵","猎狗","人质","BOSS","小兔兔","小熊熊","小龟龟","BOSS"};
	public static int EnemyTypeIndex = 0;
	public static bool IsBossWave = false;
	public static bool IsOneKillOpen = false;
	public static bool IsTutorialSkipped = false;
	public static bool IsDoorOpen = false;
	public static bool IsSniperGunRepairing = false;
	public static bool IsAutoSave = true;
	public static int LastCheckpoint = -1;
	public static bool IsNetworkGame = false;
	public static bool IsSplitScreen = false;
	public static bool IsHintEnabled = true;
	public static bool IsFogEnabled = false;
	public static bool IsNightTime = false;
	public static bool IsJumpOver = false;
	public static bool IsShadowOn = false;
	public static bool IsSlipChecked = false;
	public static int SavedGameSlot = 0;
	public static bool AllowLeftOne = false;
	public static bool IsMapOpen = false;
	public static bool AllowLeftTwo = false;
	public static bool IsDebugMenu = false;
	public static bool IsProfilerOn = false;
	public static bool IsSkinChanged = false;
	public static bool IsShaderClosed = false;
	public static int MaxLives = 0;
	public static bool IsShopOpen = false;
	public static bool IsShootingInsurance = false;
	public static int ComboMultiplier = 0;
	public static int ShootSpeedAdd = 0;
	public static int ArmorValue = 0;
	public static int LifeMaxAdd = 0;
	public static int ShootDamageAdd = 0;
	public static int TeamSize = 0;
	/// <summary>
	/// Private backing for TotalScore; read it through the property, which reloads it from
	/// PlayerPrefs.
	/// </summary>
	static int wujinTotalScore = 0;//无尽模式历史最高分
	public static int LifeValue = 0;
	static int _wujinTodayScore = 0;//无尽今日
	public static bool IsShootingAllowed = false;
	public static int BulletCount = 0;
	public static bool IsDevMode = false;
	public static bool IsCoopMode = false;
	public static bool IsPvpMode = false;
	public static bool IsGunUpdated = false;
	public static int RescueTarget = 0;
	public static int HostageCount = 0;
	public static int WaveCounter = 0;
	public static bool IsFirstLaunch = false;
	public static bool IsRated = false;
	public static bool IsTrialMode = false;
	public static int GunCount = 6;
	public static int CheckpointIndex = 0;
	public static bool IsSoundEffectsOn = false;
	public static bool IsMusicPlaying = false;
	public static int LastAchieved = -1;
	public static bool IsTouchEnabled = true;
	public static bool IsBlinking = false;
	public static bool IsPosterShown = false;
	public static int LivesStart = 5;
	public static bool IsTimeScaled = true;
	//付费商品相关
	private static int _isPaySuccess = -1;
	/// <summary>
	/// Public and not const, so it is at once the start value of _payTime, the not-yet-loaded
	/// marker PayTime compares against, and the value glFuncion.ResetTime writes back.
	/// </summary>
	public static float PayTimeDefault = 300000f;
	private static float _payTime = 300000f;
	/**判断是否买了第二次*/
	private static int _isPayTwice = -1;
	//记录勋章数量
	private static int _medal = 0;
	public static int ContinueLimit = 1;
	public static int TodayPlayCount = 0;
	public static bool IsGoldMode = false;
	public static bool IsMissionFailed = false;
	public static bool IsSecretFound = false;
	public static float StoredTimeOffset = 0f;
	//关卡状态：-1失败 1胜利 2重来 3成功事件 0进行中 6慢镜头 4和7空闲
	public static int Kais = 0;
	public static bool isStart = false;
	public static bool isWujinStart = false;
	public static bool isWujinFinished = false;
	public static float timeCount = 0f;
	public static bool DYSTaskCheck = false;
	public static int JiFen = 0;
	public static bool isShooting = false;
	public static bool isRuning = false;
	public static int userBulletNum = 300;
	public static int AllowCurScore = 250;
	public static bool canShootObj = true;
	public static bool hasPlayStory = false;
	public static bool MainloadingOver = false;
	//活动开关
	public static int Christmas = 0;
	public static bool ChargeVersion = false;
	public static bool TaskVersion = false;
	//勋章
	public static int chooseTime = 0;
	public static float nowTime = 0f;
	public static int ispaution = 0;
	public static int isHaveOneMetalGroup = 0;
	//无尽与闯关
	public static bool isRegularStage = false;
	public static bool isGoActClick = false;
	public static bool isEndless = false;
	public static bool isFlish = false;
	public static int bestScore = 0;
	public static int stageIndex = 0;
	public static int wave = 0;
	public static int stagein = 0;
	//支付
	public static int payState = 0;
	public static int timeoutState = 0;
	public static int totalPaid = 0;
	public static int lastPackTier = 0;
	public static int rank = 0;
	public static bool serverFlag52 = false;
	public static bool serverFlag53 = false;
	public static bool serverFlag54 = false;

	/// <summary>
	/// Reads PlayerPrefs key mlingmin on every get, default 50, so a value written straight to
	/// PlayerPrefs shows up at once; set updates the field and the key together.
	/// </summary>
	public static float LingminSetting {
		get{
			_mlingmin = PlayerPrefs.GetFloat("mlingmin",50);
			return _mlingmin;
		}
		set{
			_mlingmin = value;
			PlayerPrefs.SetFloat("mlingmin",_mlingmin);
		}
	}

	/// <summary>
	/// Loads from PlayerPrefs only while the field still equals 0.5; for example a stored 0.8 is
	/// loaded once and then served from the field, while a stored 0.5 is reread on each get.
	/// Setting caches and stores in one step.
	/// </summary>
	public static float LingminValue {
		get{
			if(_mlingminValue == 0.5f){
				_mlingminValue = PlayerPrefs.GetFloat("mlingminValue",0.5f);
			}
			return _mlingminValue;
		}
		set{
			_mlingminValue = value;
			PlayerPrefs.SetFloat("mlingminValue",_mlingminValue);
		}
	}

	/// <summary>
	/// Always reloads from key wujinTotalScore, default 0, so the field never serves a stale value.
	/// </summary>
	public static int TotalScore{
		get{
			wujinTotalScore = PlayerPrefs.GetInt("wujinTotalScore",0);
			return wujinTotalScore;
		}
		set{
			wujinTotalScore = value;
			PlayerPrefs.SetInt("wujinTotalScore",wujinTotalScore);
		}
	}

	/// <summary>
	/// Same pattern as TotalScore, under key WujinTodayScore.
	/// </summary>
	public static int WujinTodayScore{
		get{
			_wujinTodayScore = PlayerPrefs.GetInt("WujinTodayScore",0);
			return _wujinTodayScore;
		}
		set{
			_wujinTodayScore = value;
			PlayerPrefs.SetInt("WujinTodayScore",_wujinTodayScore);
		}
	}

	/// <summary>
	/// Loaded once from key _isPaySuccess unless the stored value is -1, in which case every get
	/// reads PlayerPrefs again.
	/// </summary>
	public static int isPaySuccess{
		get{
			if(_isPaySuccess == -1){
				_isPaySuccess = PlayerPrefs.GetInt("_isPaySuccess",-1);
			}
			return _isPaySuccess;
		}
		set{
			_isPaySuccess = value;
			PlayerPrefs.SetInt("_isPaySuccess",_isPaySuccess);
		}
	}
	
	/// <summary>
	/// Exact float comparison with PayTimeDefault decides whether to load key _payTime; once any
	/// other value is loaded, later gets return the field without touching PlayerPrefs.
	/// </summary>
	public static float PayTime{
		get{
			if(_payTime == PayTimeDefault){
				_payTime = PlayerPrefs.GetFloat("_payTime",PayTimeDefault);
			}
			return _payTime;
		}
		set{
			_payTime = value;
			PlayerPrefs.SetFloat("_payTime",_payTime);
		}
	}
	
	/// <summary>
	/// Cached like isPaySuccess, with -1 as the unloaded marker under key _isPayTwice.
	/// </summary>
	public static int isPayTwice{
		get{
			if(_isPayTwice == -1){
				_isPayTwice = PlayerPrefs.GetInt("_isPayTwice",-1);
			}
			return _isPayTwice;
		}
		set{
			_isPayTwice = value;
			PlayerPrefs.SetInt("_isPayTwice",_isPayTwice);
		}
	}
	
	/// <summary>
	/// Cached under key _medal with 0 as the unloaded marker; setting 0 writes it but leaves the
	/// next get to reread it.
	/// </summary>
	public static int Medal{
		get{
			if(_medal == 0){
				_medal = PlayerPrefs.GetInt("_medal",0);
			}
			return _medal;
		}
		set{
			_medal = value;
			PlayerPrefs.SetInt("_medal",_medal);
		}
	}
}
