/*
 * Drives one zombie enemy through its frame loop: Awake caches the transform, animator bones, the
 * shadow object and the renderers, Start clamps the grade and samples the spawn pose, and
 * Initialize resets per-spawn state before the zombie acts. Each frame, Update advances the action
 * controller and then runs a set of timers: effect cooldowns, frost slow, last sky combo, item
 * lifetime, survivor UI reveal, runner sound and the distance cull. In defence mode it also checks
 * the next action, target wall and obstacles before handing off to Character.Update. A forward
 * raycast sets IsAvoid, and DefAvoidMove and DefAvoidMove2 then steer around building avoid
 * points. LateUpdate runs the action's late step and any pending timed rotation.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class Zombie : Character{

	public Zombie()
	{
	}

	/// <summary>
	/// Reflection binding flags that cover public and non-public, instance and static members, for
	/// field get and set lookups.
	/// </summary>
	const System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | 
		System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static |
		System.Reflection.BindingFlags.GetField | System.Reflection.BindingFlags.SetField;
		

	public ZombieAttribute m_ZombieAttribute;
	/// <summary>
	/// Component on the same GameObject, fetched in Awake.
	/// </summary>
	ZombieType m_ZombieType;

	ZombiePropertyMAttack 		m_MAttackProperty;
	ZombiePropertyMAttack 		m_MAttackProperty1;
	ZombiePropertyMAttack 		m_MAttackProperty2;
	ZombiePropertyRAttack 		m_RAttackProperty;
	ZombiePropertyWayPoint 		m_WayPointProperty;
	
	public int 	m_MAttackPropertyIndex1;
	public int	m_MAttackPropertyIndex2;
	public int m_RAttackPropertyIndex;
	public int m_WayPointPropertyIndex;
	
	//Zombie_MoveAttack1
	public int m_MAttackFomationIndex1;
	public int m_MAttackFomationIndex2;
	public int m_MAttackFomationDir;
	public int m_MAttackFomationCross;
	public int m_MAttackFomationCross1;
	public int m_MAttackFomationCross2;
	//Zombie_RemoteAttack
	public int m_RAttackFomationIndex;
	public int m_RAttackFomationDir;
	public int m_RAttackFomationCross;
	public float m_RAttack_Trigger;
	public float m_Trigger_Dist;
	public float m_Trigger_Time;
	public float m_Trigger_VerticalDist;
	public int m_Trigger_ZombieNum;
	public bool m_MAttack2Change;
	public bool m_RAttackRun;

	/// <summary>
	/// Any 1-based or "Index" values below are integers set from outside this class; this class
	/// stores them but does not read them in the code shown here.
	/// </summary>
	bool m_IsDieByHeadShot = false;
	
	bool m_IsWeaponCategory = false;
	
	public bool m_IsBossZombie;
	private bool m_IsHostZombie;
	private float m_HostZombieHP = 0.0f;
	
	protected EZombieKind m_Kind;
	protected bool m_Enable;

	private int m_TypeIndex;
	private string m_TypeString;
	
	protected float m_Original_HP;
	protected float m_Final_HP;
	protected float m_CurrentHP;

	protected float m_OriginalSpeed = 0.0f;
	protected float m_speed = 0.0f;
	
	protected bool m_Stop;
	protected bool m_Die;
	public bool m_ZombieOnBuilding = false;
	
	bool m_DefFirstTargetDestroy;
	public bool m_AnimFlag;

	public bool m_CreateSuvivor = false;
	public float m_RegenzombieRange= 0.0f;
	public bool m_CreateSucess = false;
	
	public bool m_ResetSearch = false;

	protected ActionZombie m_ActionZombie = null;
	public ActionZombie	m_ActionZombie2 = null;

	
	/// <summary>
	/// Pending movement vectors used by other parts of the partial class.
	/// </summary>
	private Vector3 m_NextMovePos = Vector3.zero;
	private Vector3 m_ForceMoveDelta = Vector3.zero;
	
	//UseMechanism
	public bool m_StopRattack			= false;
	public Zone m_spawnZone				= null;
	public Zone m_PrevZone				= null;
	public Zone m_currentZone			= null;
	public Zone m_jumpZone				= null;
	
	public bool m_escapeZoneMove		= false;
	/// <summary>
	/// Unlike the avoid points, most flags from here down are public so other scripts can set them
	/// directly.
	/// </summary>
	private float m_LastMoveX			= 0.0f;
	
	public bool m_SkyMove				= false;
	public	bool	m_SkyZombie = false;
	public int	m_SkyJumpDir = 0;
	
	public float m_RAttackRangeMin		= 0.0f;
	public float m_RAttackRangeMax		= 0.0f;
	public int m_RAttackRangeIndex		= 0;
	public int	m_RAttackRangeDir		= 0;
	public	int	m_ZombieGrade			= 1;
	public	int	m_IsStalkerSpawn		= 1;

	public	int m_CreateZoneDir			= 0;
	public bool m_OnMoveZoneMode		= false;
	public bool m_OnEscapeZoneMove		= false;
	public bool m_FlyUp					= false;
	public bool m_AttachPC				= false;
	
	public bool m_LookAtPlayerIng		= false;
	
	public bool m_IsUpMove				= false;
	
	protected GameObject m_weapon;
	protected List<GameObject> m_weaponList;
	private	GameObject m_Shadow;
	
	public float m_ZoneEnterAddSpeed	= 0.0f;
	
	private int m_WaveNum					= 0;
	private int m_WaveCountIndex			= 0;
	protected int m_MapSetIndex				= 0;
	public float m_RAttack_Wait_Time		= 0.0f;
	public float m_Movingshot_Wait_Time		= 0.0f;
	
	protected bool m_IsDefRegenZombie		= false;
	protected float m_DefRegenTime			= 0.0f;
	protected StageManager_Defence.DefenceWaveInfo m_MyDefneceWaveInfo;
	protected float m_DefenceSpeed;
	protected int m_DefenceCreateAnimaitionZombie = 0;
	public bool m_IsDefFistCreateIndicatorChecker = false;
	public bool m_IsDefenceSearchingZombie = false;
	
	private Vector3 m_CurrentPosition;
	private Vector3 m_CurrentPosition2;
	public float m_SearchCycle				= 1.0f;
	
	private bool m_IsLockOnTargetDie		= false;
	
	public ActionZombie.EZombieActionType m_actionType;
	public bool m_rigidbodyMove				= false;
	
	private bool m_RotateApply			= false;
	private Vector3 m_StartRotate;
	private Vector3 m_EndRotate;
	/// <summary>
	/// Timed rotation state read by LateUpdate. The zombie turns from m_StartRotate to m_EndRotate
	/// over m_RotateTime seconds while m_RotateApply is true.
	/// </summary>
	private	float m_RotateCurrentTime	= 0.0f;
	private	float m_RotateTime			= 0.0f;
	
	private bool m_FinalPointStart		= false;
	private int m_CurrentSlugIndex		= 0;
	
	private	GameObject	m_Bip01;
	private	Vector3	m_DistanceFromBip01;
	
	ZombieFomation m_MAttackFomation = null;
	ZombieFomation m_MAttackFomation1 = null;
	ZombieFomation m_MAttackFomation2 = null;
	ZombieFomation m_RAttackFomation = null;
	
	private int m_CreateType				= 0;
	private float m_CreateValue				= 0.0f;
	private float m_CreateRealWaitTimeDistance = 0;
	/// <summary>
	/// Defence-mode spawn state. These fields are only reset where the partial class sets them.
	/// </summary>
	private	bool	m_DefLastZombie			= false;
	
	protected bool m_Created				= false;
	public bool m_IsRescueFailZombie		= false;
	//References
	private Transform _Transform			= null;
	
	private GameObject m_TargetSurvivorObj	= null;
	
	private bool m_MoveToEnterZoneState		= false;
	private	float	m_RandomPosOffsetX		= 0.0f;
	private CommonStruct.ProximityPassType  m_InProximityPassState		= CommonStruct.ProximityPassType.None;
	
	protected Renderer[] m_RenList		= null;
	public LineRenderer DebugLineRenderer;

	public float m_StalkerSpawnDist		= 0.0f;
	public float m_DelayEffectCheckTime_Lightning	= 0.0f;
	public float m_DelayEffectCheckTime_Fire		= 0.0f;
	
	public Vector3 m_ShadowSize 			= new Vector3(1.0f, 1.0f, 1.0f);
	protected GameObject m_UI_Survivor_Profile			= null;
	protected GameObject m_UI_Survivor_Text				= null;
	private GameObject m_TargetBoard		= null;
	
	private float m_HitBloodDelayCheckTime	= 0.0f;
	private float m_HitBloodDelayTime		= 0.0f;
	private bool m_HitBloodEffectEnable		= true;

	private Color m_DamageLabelColor		= Color.green;
	
	public float m_VMoveDistance			= 0.0f;
	public int	m_StageLevelNum				= 0;

	private float m_CreateElpasedTime		= 0.0f;
	private float m_CreatePos_X				= 0.0f;

	private	bool	m_IsItemLifeTime		= false;
	/// <summary>
	/// Item lifetime thresholds, in seconds measured by m_ItemLife_ElapsedTime. Once flicker fires,
	/// the flicker value is pushed to 10000 so it does not trigger again.
	/// </summary>
	private float m_ItemLife_Flicker		= 0.0f;
	private float m_ItemLife_Destroy		= 0.0f;
	private float m_ItemLife_ElapsedTime	= 0.0f;
	private int[] ItemInfo					= new int[4];

	private List<GameObject> m_DefSurvivorList = new List<GameObject>();
	private	Vector3	SZ_Zombie_Target		= new Vector3();

	private	int	m_HunterSurvivorSN			= 0;
	private int	m_SkyComboCount				= 0;
	private	bool m_IsSkyZombieBomb			= false;

	public GameObject	m_ShieldEffect			= null;

	GameObject	m_HPBar						= null;
	GameObject	m_SkyComboArrow				= null;
	bool		m_LastSkyCombo				= false;
	float 		m_LastSkyComboElapsedTime	= 0.0f;
	public bool		m_IsSkyComboDie				= false;

	public bool		m_IsSpawnTimeZombie			= false;

	bool		m_RunnerSoundWait			= false;
	
	int m_LastHittedBulletNum				= 0;

	bool m_ShadowBladeSmashed				= false;
	bool m_ShadowAutoDefenceSmashed			= false;
	public bool m_IsKilledDist				= false;

	public bool m_DefenceActionLock = false;


	List<StageManager_Defence.DefenceActionSet> m_DefenceActionSetList 			= new List<StageManager_Defence.DefenceActionSet>();
	public bool m_DefencePosOnBuilding										= false;
	public EDefenceMoveType m_DefenceOnBuildingType;
	public Vector3 m_Defence_FallingPos;
	private float m_DistCheck_ElapsedTime									= 0.0f;
	/// <summary>
	/// Interval between distance-cull checks in Update. The field starts at 1 second, but Awake
	/// overwrites it with 4.
	/// </summary>
	private float m_DistCheck_MaxTime										= 1.0f;

	private bool m_ReturnZombie										= false;

	private GameObject m_BodyEffect;

	protected bool m_AnimLoadComplete = false;
	public int m_MySuvivorIndex;
	protected int m_Def_Born_TileNum = 0;
	
	public int m_MyZombieIndex;
	bool	m_IsCheckTarget				= false;
	
	RaycastHit DefHit;
	GameObject TargetDefenceObj			= null;
	public bool IsAvoid					= false;
	public bool Avoiding				= false;
	GameObject AvoidObj1				= null;
	GameObject AvoidObj2				= null;
	/// <summary>
	/// Starts true. DefAvoidMove sets it false when some other avoid point lies closer to the final
	/// target than the nearest one. When it stays true, reaching the first point ends the
	/// avoidance.
	/// </summary>
	bool BestNearPoint					= true;

	Transform DamageLabelSet;
	public bool m_IsVisibleDamage = false;

	public bool m_IsShotGunHit;
	public float m_ShotGunDamage;
	public int m_ShotGunHitCount;

	private GameObject m_DefenceTargetWall;
	public Vector3 m_ReturnSearchStartPos	= new Vector3();
	public Vector3 m_SearchStartPos			= new Vector3();
	
	public bool m_Searching					= false;
	public bool m_Tracking					= false;
	public bool m_Attacking					= false;
	public bool m_AttackWaiting				= false;
	public bool m_AttackWaitFlag			= false;
	public bool m_Return					= false;
	
	private Vector3	m_SearchingRangeStandard = new Vector3();
	
	public int m_DefMyTargetSurvivor		= -1;
	public int m_Def_TargetTileNum			= -1;

	protected bool m_IsEscSurvivor		= false;

	private GameObject m_CurrentTrackingTargetSurvivor = null;

	public bool m_Def_FirstMAttack = true;
	public List<Zone> m_enterZoneList = new List<Zone>();
	public Zone m_escapeZone = new Zone();
	public float m_SpeedRatio = 1.0f;
	
	E_DEF_ATTACKTARGET m_DefAttackTaget;
	
	public void Awake()
	{
		m_LastHittedBulletNum = 0;
		// The transform is cached before base.Awake so any base logic that reaches this class's
		// _Transform already finds it set.
		_Transform	= transform;
		
		base.Awake();
		// The animator root is this object's own transform. Bone lookups below are relative to it,
		// and the spine bone becomes the animation mixing point.
		m_Animator = transform;
		m_AnimMixing = m_Animator.Find("Bip001/Bip001 Pelvis/Bip001 Spine");
		
		
		
		// Damage labels are parented under the in-game UI set, so the UI manager chain must exist
		// before any zombie wakes.
		DamageLabelSet = ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_DamageLabelSet.transform;
		
		m_ZombieType = GetComponent<ZombieType>();

		// Item kinds get no shadow, so m_Shadow stays null and every later shadow access checks
		// for null.
		if(m_Kind != EZombieKind.eZombieKind_Item)
		{
			
			// A walker that carries a ZombieKart uses a cube shadow that stays visible. Every
			// other kind uses a circle shadow that starts hidden and is only shown by Initialize.
			if(m_Kind == EZombieKind.eZombieKind_Walker && this.gameObject.GetComponent<ZombieKart>() != null)
			{
				m_Shadow = Instantiate(Resources.Load("Prefabs/FX/FX_CubeShadow")) as GameObject;
				m_Shadow.transform.parent = this.gameObject.transform;
				// The position is copied and then all three axes are overwritten, so the local
				// position always ends up (0, 0.03, 0), slightly above the ground plane.
				Vector3 temp = this.gameObject.transform.position;
				temp.x = 0;
				temp.y = 0.03f;
				temp.z = 0;
				m_Shadow.transform.localPosition = temp;			
			}
			else
			{
				m_Shadow = Instantiate(Resources.Load("Prefabs/FX/FX_CircleShadow")) as GameObject;
				m_Shadow.transform.parent = this.gameObject.transform;
				Vector3 temp = this.gameObject.transform.position;
				temp.x = 0;
				temp.y = 0.03f;
				temp.z = 0;
				m_Shadow.transform.localPosition = temp;
				m_Shadow.SetActive(false);
			}
		}
		
		

		m_weapon = GetZombieType().m_RAttack_Weapon;
		m_weaponList = new System.Collections.Generic.List<GameObject>();
		
		if(m_Animator != null && m_Animator.Find("Bip001") != null) {
			m_Bip01 = m_Animator.Find("Bip001").gameObject;
			// Stores the world offset from the Bip001 root bone to the object origin, measured in
			// the wake-up pose.
			m_DistanceFromBip01 = _Transform.position - m_Bip01.transform.position;
		}
		
		m_RenList = this.gameObject.GetComponentsInChildren<Renderer>();
		// Sets the distance-cull check to run every 4 seconds instead of the field default.
		m_DistCheck_MaxTime = 4.0f;

	}
	public override void Start()
	{
		m_HitBloodDelayCheckTime = 0.0f;
		m_HitBloodDelayTime = ObjectManagerScript.WeaponManagerScript.m_HitBloodDelayTime;
		
		// Clamps the grade into 1..10. For example, 0 becomes 1 and 12 becomes 10.
		if(m_ZombieGrade <= 0) m_ZombieGrade = 1;
		if(m_ZombieGrade >= 10) m_ZombieGrade = 10;
		
		
		// base.Start runs after the grade is clamped, so base logic never sees a value outside
		// 1..10.
		base.Start();
		
		m_CurrentPosition = transform.position;
		
		//To sample the animation position at the spawn position
		if(GetComponent<Animation>() != null && m_Animator.GetComponent<Animation>() != null)
		{
			// Sampling applies the current clip's pose at once, so the first rendered frame is not
			// the bind pose.
			m_Animator.GetComponent<Animation>().Sample();    
		}
	}
//*************Initialize
	public	virtual void Initialize()
	{
		// Clears per-spawn state. The same object can run Initialize again, so every flag a
		// previous life could leave set is reset here.
		m_DefenceActionLock = false;
		m_ShadowAutoDefenceSmashed = m_ShadowBladeSmashed = false;
		m_speed = 0;
		m_DefenceSpeed = 1;
		m_RunnerSoundWait = false;
		m_LastSkyCombo = false;
		m_LastSkyComboElapsedTime = 0.0f;
		m_HPBar = null;
		m_ShieldEffect = null;
		m_HunterSurvivorSN = 0;
		m_HitBloodEffectEnable = true;
		m_SkyComboCount = 0;

		// Uses the legacy animation component on this object, if there is one.
		if(this.animation)
		{
			this.animation.enabled = true;
		}
		
		if(this.gameObject.GetComponent<CP_ColorFlickerShaderTexture>() != null)
		{
			this.gameObject.GetComponent<CP_ColorFlickerShaderTexture>().StopFlicker();
		}
		
		if(this.gameObject.GetComponent<CP_BRARIVEL_FlickerTexture>() != null)
		{
			this.gameObject.GetComponent<CP_BRARIVEL_FlickerTexture>().Init();
		}
			
	
		m_TargetSurvivorObj					= null;
		
		m_MoveToEnterZoneState				= false;
		m_InProximityPassState				= CommonStruct.ProximityPassType.None;
		
		if(DataManager.Instance().m_MyGameInfo.m_GameMode != CommonDefine.EGameMode.GAME_MODE_DEFENCE)
		{
			// Outside defence mode, zombies face world back (negative z), toward where the player
			// comes from.
			transform.LookAt(Vector3.back);
		}
		
	
		// m_ActionZombie must already be assigned by a derived class. Init runs before
		// ResetAnimation and the Stand action change that depend on it. The second field then
		// refers to the same controller.
		m_ActionZombie.Init();
		m_ActionZombie2 = m_ActionZombie;
		
		ResetAnimation();
		
		if(m_Animator != null && m_Animator.GetComponent<Animation>() != null)
		{
			m_Animator.GetComponent<Animation>().Stop();
		}
		
		
		// Base HP is read fresh for each spawn, and speed is then set from the current map type.
		m_Original_HP 		= GetHPPropery();
		SetCurrentSpeed(ObjectManagerScript.StageManagerScript.GetCurrentMapType());
		
		
		m_AnimEndCount = 0;
		
		if(m_Shadow != null)
			m_Shadow.SetActive(true);
		
		// Every spawn starts in the Stand action. The current position is recorded after the
		// change.
		ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_Stand);
		
		m_CurrentPosition = _Transform.position;
		
		
		SetJumpMode(ObjectManagerScript.ManagerEnemyScript.IsJumpMode());
		
		
		m_FinalPointStart = false;
		m_CurrentSlugIndex 	= 0;
		
		
		m_Stop										= false;
		m_ZoneEnterAddSpeed							= 0.0f;
		
		m_weaponList.Clear();
		
		
		m_MAttackFomation							= null;
		m_MAttackFomation1							= null;
		m_MAttackFomation2							= null;
		m_RAttackFomation							= null;
		m_MAttack2Change							= false;
		m_RAttackRun								= false;
		m_AttachPC									= false;
		m_OnEscapeZoneMove							= false;
		m_FlyUp										= false;
		m_Die										= false;
		m_OnMoveZoneMode							= false;
		
		// Frost timers are cleared here. While m_IsFrostState is true, Update and LateUpdate
		// return at once.
		m_IsFrostState								= false;
		m_IsFrostSlowState							= false;
		m_ForstSlowElpasedTime						= 0.0f;
		m_ForstElpasedTime							= 0.0f;
		m_FrostPillarComponent						= null;
		
		if(m_TargetBoard != null)
		{
			m_TargetBoard.SetActive(false);
		}
		
		// The debug line renderer is collapsed to zero width on non-handheld devices.
		if(SystemInfo.deviceType != DeviceType.Handheld)
		{
			if(DebugLineRenderer != null)
			{
				DebugLineRenderer.SetWidth(0.0f, 0.0f);
			}
		}
		
		if(gameObject.GetComponent<CP_BRARIVEL_FlickerTexture>() != null)
		{
			gameObject.GetComponent<CP_BRARIVEL_FlickerTexture>().Init();
		}
		
		m_ActionZombie.Destoy_AttackSurvivorZombieArrow();
		
		m_IsSkyComboDie = false;
		
		// Eye lights turn on for mist, night, hospital and the five defence time types, and turn
		// off for every other time type.
		if(ObjectManagerScript.MapTimeConfigScript.GetCurrentTimeType() == ETimeType.eMist || ObjectManagerScript.MapTimeConfigScript.GetCurrentTimeType() == ETimeType.eNight || ObjectManagerScript.MapTimeConfigScript.GetCurrentTimeType() == ETimeType.eHospital ||
			ObjectManagerScript.MapTimeConfigScript.GetCurrentTimeType() == ETimeType.eDefence_1 ||  ObjectManagerScript.MapTimeConfigScript.GetCurrentTimeType() == ETimeType.eDefence_2 ||  ObjectManagerScript.MapTimeConfigScript.GetCurrentTimeType() == ETimeType.eDefence_3 ||  ObjectManagerScript.MapTimeConfigScript.GetCurrentTimeType() == ETimeType.eDefence_4 ||  ObjectManagerScript.MapTimeConfigScript.GetCurrentTimeType() == ETimeType.eDefence_5)
		{
			SetEyeLight(true);
		}
		else
		{
			SetEyeLight(false);
		}
		
		// Random.Range(0,100) yields 0..99. The test `<= 10` passes for 11 of those values, so
		// about 11% of spawns use the special pose.
		int iRandom = Random.Range(0,100);
		
		m_ActionZombie.m_IsSpecialPoseZombie = false;
		
		if(iRandom <= 10)
		{
			m_ActionZombie.m_IsSpecialPoseZombie = true;
		}
	}
	
	private void OnDestroy()
	{
		// The target board lives outside this object's hierarchy and is destroyed along with the
		// zombie.
		Destroy(m_TargetBoard);
	}
	
	public	override void Update()
	{
		// A frozen zombie skips the whole frame, including its action update and every timer
		// below.
		if(m_IsFrostState == true)
		{
			return;
		}
		
		// The action controller advances even when the zombie is disabled. Only the logic below
		// depends on m_Enable.
		if(m_ActionZombie != null)
			m_ActionZombie.Update();
		
		
		if(!m_Enable)
		{
			return;
		}
		
		// Counts time since spawn until m_Created is set elsewhere.
		if(m_Created == false)
		{
			m_CreateElpasedTime += Time.deltaTime;
		}
		
		
		// Effect cooldown timers stop counting once they pass 1 second. Other code compares them
		// against that range.
		if(m_DelayEffectCheckTime_Lightning <= 1.0f)
		{
			m_DelayEffectCheckTime_Lightning += Time.deltaTime;
		}
		
		if(this.m_DelayEffectCheckTime_Fire <= 1.0f)
		{
			this.m_DelayEffectCheckTime_Fire += Time.deltaTime;
		}
		
		// Above 0.1 units (jumping or on a building) the shadow is scaled to zero. On the ground
		// it uses m_ShadowSize.
		if(_Transform.position.y > 0.1f)
		{
			if(m_Shadow != null)
				m_Shadow.transform.localScale = Vector3.zero;
		}
		else
		{
			Vector3 tempScale = m_ShadowSize;
			if(m_Shadow != null)
				m_Shadow.transform.localScale = tempScale;
		}
		
		
		//Hit Blood Effect====START
		if(m_HitBloodDelayCheckTime <= 3.0f)
		{
			m_HitBloodDelayCheckTime += Time.deltaTime;
		}
		
		// Once the counter reaches the weapon manager's blood delay, the counter resets and a
		// hit-blood effect is allowed again. The counter stops growing a frame after passing 3
		// seconds.
		if(m_HitBloodDelayCheckTime >= m_HitBloodDelayTime)
		{
			m_HitBloodDelayCheckTime = 0.0f;
			m_HitBloodEffectEnable = true;
		}
		//Hit Blood Effect====END
		
		if(m_IsFrostSlowState == true)
		{
			m_ForstSlowElpasedTime += Time.deltaTime;
			
			// After the frost pillar's slow time, speed goes back to the value stored in
			// m_OriginalSpeed.
			if(m_ForstSlowElpasedTime >= m_FrostPillarComponent.m_SlowTime.MyVar)
			{
				m_IsFrostSlowState = false;
				m_ForstSlowElpasedTime = 0.0f;
				m_speed = m_OriginalSpeed;
			}
		}
		
		if(m_IsFrostState == true)
		{
			m_ForstElpasedTime += Time.deltaTime;
			
			if(m_ForstElpasedTime >= m_FrostPillarComponent.m_FrostTime.MyVar)
			{
				m_IsFrostState = false;
			}
		}
		
		if(m_LastSkyCombo == true)
		{
			m_LastSkyComboElapsedTime += Time.deltaTime;
			
			// The last zombie in a sky combo dies 3 seconds after the flag is set. Both values are
			// then cleared so this runs once.
			if(m_LastSkyComboElapsedTime >= 3.0f)
			{
				Die();
				m_LastSkyCombo = false;
				m_LastSkyComboElapsedTime = 0.0f;
			}
		}
		
		if(m_IsItemLifeTime == true)
		{
			m_ItemLife_ElapsedTime += Time.deltaTime;
			
			if(m_ItemLife_Flicker <= m_ItemLife_ElapsedTime)
			{
				// Assumes an "Obj/Item" child with the flicker shader component. Flicker turns on
				// once the first threshold is reached.
				_Transform.FindChild("Obj/Item").GetComponent<CP_ItemFlickerShaderTexture>().m_Enable = true;
				m_ItemLife_Flicker = 10000.0f;
			}
			
			// When the destroy threshold is reached, the item's lifetime ends through Die.
			if(m_ItemLife_Destroy <= m_ItemLife_ElapsedTime)
			{
				m_IsItemLifeTime = false;
				Die();
			}
		}
		
		
		if(m_UI_Survivor_Profile != null && m_UI_Survivor_Profile.active == false)
		{
			// Shows a hidden survivor UI once the player's z passes the zombie's z minus the
			// respawn distance, but only if the UI is linked. For example, with a distance of 50
			// and the zombie at z=120, it appears once the player passes z=70.
			if(ObjectManagerScript.PlayerScript.GetPosition().z > (GetPosition().z - CommonDefine.MAX_OBJECT_RESPAWN_DISTANCE))
			{
				if(m_UI_Survivor_Profile.GetComponent<SurvivorUpperUI>().m_IsLinked == true)
				{
					m_UI_Survivor_Profile.SetActive(true);
				}
				
			}
		}
		
		if(m_UI_Survivor_Text != null && m_UI_Survivor_Text.active == false)
		{
			if(ObjectManagerScript.PlayerScript.GetPosition().z > (GetPosition().z - CommonDefine.MAX_OBJECT_RESPAWN_DISTANCE))
			{
				if(m_UI_Survivor_Text.GetComponent<SurvivorUI>().m_IsLinked == true)
				{
					
					m_UI_Survivor_Text.SetActive(true);
				}
			}
		}
		
		// When berserker mode starts, both survivor UIs are torn down and their references dropped
		// so they are not shown again.
		if(m_UI_Survivor_Profile != null && m_UI_Survivor_Profile.active == true && ObjectManagerScript.PlayerScript.m_BerserkerStartActMode == true)
		{
			m_UI_Survivor_Profile.GetComponent<SurvivorUpperUI>().DestroyProcess();
			m_UI_Survivor_Profile = null;
		}
		
		if(m_UI_Survivor_Text != null && m_UI_Survivor_Text.active == true && ObjectManagerScript.PlayerScript.m_BerserkerStartActMode == true)
		{
			m_UI_Survivor_Text.GetComponent<SurvivorUI>().DestroyProcess();
			m_UI_Survivor_Text = null;
		}
		
		
		if(m_RunnerSoundWait == true)
		{
			// The runner charge sound plays once, when the player comes within 22 units behind the
			// zombie in z.
			if(ObjectManagerScript.PlayerScript.GetPosition().z > (GetPosition().z - 22.0f))
			{
				ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_zombie_runner_charge);
				m_RunnerSoundWait = false;
			}
		}
		
		
		
		//to check RescueFail == HPbar
		if(m_IsRescueFailZombie == true && m_Created == false)
		{
			// A rescue-fail zombie that is not yet created and has no HP left removes its survivor
			// profile UI.
			if(m_UI_Survivor_Profile != null && m_CurrentHP <= 0.0f)
			{
				if(m_UI_Survivor_Profile != null)
				{
					m_UI_Survivor_Profile.GetComponent<SurvivorUpperUI>().DestroyProcess();
					m_UI_Survivor_Profile = null;
				}
			}
		}
		
		{
			// Distance cull. Every m_DistCheck_MaxTime seconds, a non-item zombie at positive z
			// and more than 90 units ahead of the player dies. For example, with the player at
			// z=10 and the zombie at z=105, the gap of 95 triggers Die.
			m_DistCheck_ElapsedTime += Time.deltaTime;
			
				if(m_DistCheck_ElapsedTime > m_DistCheck_MaxTime)
				{
					m_DistCheck_ElapsedTime = 0.0f;
					
					if(m_Kind != EZombieKind.eZombieKind_Item)
					{
						
						if(ObjectManagerScript.PlayerScript._Transform.position.z < _Transform.position.z)
						{
							
							if(_Transform.position.z > 0.0f)
							{
								float temp = _Transform.position.z - (ObjectManagerScript.PlayerScript._Transform).transform.position.z;
								if(temp > 90.0f)
								{
									Die();
								}
							}
						}
					}
				}
		}
		
		if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
		{
			// Once a defence game is cleared or over, the frame ends here and base.Update is
			// skipped.
			if(ObjectManagerScript.StageManagerScript_Defence.GetGameClear() == true || ObjectManagerScript.StageManagerScript_Defence.GetGameOver() == true)
			{
				return;
				
			}
			
			// The defence steps run in order: next action, then next target wall, then the
			// obstacle raycast that may start avoidance.
			CheckNextDefenceAction ();
			
		
			CheckNextTargetWall();
			DefCheckObj();

		}
		
		
		base.Update();
	}
	
	public void DefCheckObj()
	{
		// Casts 1 unit forward from the local position. A hit on a "Defence_Building" flags
		// avoidance and records that building for DefAvoidMove2.
		if(Physics.Raycast(_Transform.localPosition, _Transform.forward, out DefHit, 1)) {
			if(DefHit.collider.gameObject.tag == "Defence_Building")
			{
				if(IsAvoid == false) {
					IsAvoid = true;
				}
				TargetDefenceObj = DefHit.collider.gameObject;
			}
		}
	}
	
	/// <summary>
	/// Steers around a building in two legs. First it goes to the avoid point nearest the zombie.
	/// Then, unless that point is already the one nearest the final target, DefAvoidMove2 picks a
	/// second point.
	/// </summary>
	private void DefAvoidMove(GameObject TargetObj, Vector3 LastTargetPos)
	{
		float LastDis = 99999.9f;
		if(AvoidObj1 == null) { // 1AvoidPoint
			// Uses `>=`, so on equal distances the later avoid point wins.
			for(int i = 0 ; i < TargetObj.GetComponent<Def_Building>().AvoidPointTr.Length ; i++) {
				if(LastDis >= Vector3.Distance(this.transform.position , TargetObj.GetComponent<Def_Building>().AvoidPointTr[i].transform.position)) {
					LastDis = Vector3.Distance(this.transform.position , TargetObj.GetComponent<Def_Building>().AvoidPointTr[i].transform.position);
					AvoidObj1 = TargetObj.GetComponent<Def_Building>().AvoidPointTr[i].gameObject;
				}
			}
			// If any avoid point is closer to the final target than the chosen one, the second leg
			// is needed.
			LastDis = Vector3.Distance(AvoidObj1.transform.position , LastTargetPos);
			for(int i = 0 ; i < TargetObj.GetComponent<Def_Building>().AvoidPointTr.Length ; i++) {
				if(LastDis > Vector3.Distance(TargetObj.GetComponent<Def_Building>().AvoidPointTr[i].transform.position , LastTargetPos))
					BestNearPoint = false;
			}
		}
		
		// Within 0.1 units of the first point, or once the second leg has begun, the zombie either
		// ends avoidance or hands over to DefAvoidMove2 every frame after that.
		if(0.1f >= Vector3.Distance(this.transform.position , AvoidObj1.transform.position) || Avoiding) {
			if(BestNearPoint == true) {
				BestNearPoint = false;
				IsAvoid = false;
				Avoiding = false;
				AvoidObj1 = null;
				AvoidObj2 = null;
			}
			else {
				DefAvoidMove2(AvoidObj1.GetComponent<AvoidPoint>().AvoidNum , LastTargetPos);		
				Avoiding = true;
			}
			
		}
		else {
			// The avoid point itself is moved to the zombie's height, so LookAt stays level and
			// Translate moves the zombie flat toward it at its current speed.
			Vector3 TempPos = AvoidObj1.transform.position;
			TempPos.y = this.transform.position.y;
			AvoidObj1.transform.position = TempPos;
			_Transform.LookAt(AvoidObj1.transform.position);
			_Transform.Translate(Vector3.forward * Time.deltaTime * GetSpeed());
		}
	}
	//
	private void DefAvoidMove2(int num , Vector3 LastTargetPos)
	{
		float LastDis = 99999.9f;
		if(AvoidObj2 == null) { // 1AvoidPoint
			for(int i = 0 ; i < TargetDefenceObj.GetComponent<Def_Building>().AvoidPointTr.Length ; i++) {
				if(i == num -1)
					continue;
				
				if(num+2 == i+1 || num-2 == i+1)
					continue;
				
				if(AvoidObj2 == null) {
					AvoidObj2 = TargetDefenceObj.GetComponent<Def_Building>().AvoidPointTr[i].gameObject;
				}
				
				// Picks the point with the smallest total path length, first from the zombie to
				// the point and then on to the final target. On equal totals the later point wins.
				if(LastDis >= Vector3.Distance(LastTargetPos , TargetDefenceObj.GetComponent<Def_Building>().AvoidPointTr[i].transform.position) + Vector3.Distance(TargetDefenceObj.GetComponent<Def_Building>().AvoidPointTr[i].transform.position , this.transform.position)) {
					LastDis = Vector3.Distance(LastTargetPos , TargetDefenceObj.GetComponent<Def_Building>().AvoidPointTr[i].transform.position) + Vector3.Distance(TargetDefenceObj.GetComponent<Def_Building>().AvoidPointTr[i].transform.position , this.transform.position);
					AvoidObj2 = TargetDefenceObj.GetComponent<Def_Building>().AvoidPointTr[i].gameObject;
				
				}
			}
		}
		
		// Reaching the second point within 0.1 units clears all avoidance state, so the next
		// raycast hit starts over.
		if(0.1f >= Vector3.Distance(this.transform.position , AvoidObj2.transform.position)) {
			
			IsAvoid = false;
			Avoiding = false;
			AvoidObj1 = null;
			AvoidObj2 = null;
		}
		else {
			Vector3 TempPos = AvoidObj2.transform.position;
			TempPos.y = this.transform.position.y;
			AvoidObj2.transform.position = TempPos;
			_Transform.LookAt(AvoidObj2.transform.position);
			_Transform.Translate(Vector3.forward * Time.deltaTime * GetSpeed());
		}
	}
	
	public	override void LateUpdate()
	{
		if(m_IsFrostState == true)
		{
			return;
		}
		
		if(!m_Enable)
		{
			return;
		}
		
		if(m_ActionZombie != null)
			m_ActionZombie.LateUpdate();
		
		if(m_RotateApply)
		{
			// Slerp clamps t into 0..1. For example, with a rotate time of 0.5 seconds, the turn
			// is halfway after 0.25 seconds and ends exactly at the end rotation.
			m_RotateCurrentTime += Time.deltaTime;		
			_Transform.localRotation = Quaternion.Slerp(Quaternion.Euler(m_StartRotate), Quaternion.Euler(m_EndRotate), m_RotateCurrentTime/ m_RotateTime);
			
			if(m_RotateCurrentTime >= m_RotateTime)
			{
				m_RotateApply = false;			
			}
		}
	}
}
