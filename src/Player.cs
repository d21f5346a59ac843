/*
 * Builds, resets and tears down the player object of a partial Player class, which also holds many
 * tuning fields and runtime state for movement, weapons, HP, curves and game modes. Awake runs
 * first: it creates the HP and counter wrappers and the equipment abilities, installs the hero
 * model through SetDefaultCharacter, prepares the curved world materials, and creates the bike and
 * M60 objects hidden. Start then applies the HP bonus for the mode, sets up support fire, scales
 * the collider width, looks up the camera, pet and hit UI, and launches the CheckFrame coroutine.
 * SetDefaultCharacter swaps the model under the player and points the animation player and look-at
 * scripts at its spine bone. ResetCharacter refills weapons and clears per-run flags for another
 * play, and it uses the hit UI that Start looks up. OnDestroy frees the objects Awake created and
 * stops the coroutine by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class Player : Character
{    
    private bool m_IsLockOn;
    private bool m_IsM60Bomb;

    //=========================================================
    // variable for calculate x, y rotation
    //=========================================================
    protected float m_yaw;      // left, right 계산
           
    //CameraAxis 'Y'
    protected float m_pitch;    // up, down 계산
                                
    //CameraAxis 'X'

    //=========================================================
    // variable for fire
    //=========================================================
    List<GameObject> m_LockOnZombieList = new List<GameObject>();
    public float m_LockOnSpeed = 0.1f;

    //=========================================================
    // variable for hp, shield, dead
    //=========================================================
    public bool m_IsTestHP;
    /// <summary>
    /// Base HP from the Inspector. In UI mode SetDefaultCharacter replaces it with the hero's HP
    /// plus account-skill HP. Start then scales it by the HP bonus item before it sets max HP
    /// again.
    /// </summary>
    public float m_life;
    private int m_RevivalCount = 1;
    public float m_M60BombTime = 3f;

    /// <summary>
    /// Live HP kept in a MyVar_float wrapper. Awake creates it before anything assigns
    /// CurrentMaxHP, because that setter reads its value. OnDestroy releases it through
    /// RemoveValue.
    /// </summary>
    private MyVar_float m_CurrentLife;  
    
    public bool m_IsShieldTest;
    public float m_ShieldPercent;

    //=========================================================
    // variable for yax rotata
    //=========================================================
    private bool m_MoveToCenterFlag;
    private float m_MoveToCenterDelta;

    //=========================================================
    // variable for attack object pool
    //=========================================================
    private GameObject m_attack_hit;

    //=========================================================
    // variable for rotation y axis
    //=========================================================
    private float m_yaxYaw = 90f;
    private bool m_Rotate;

    //=========================================================
    // variable for respawn
    //=========================================================
    public float m_RespawnTimeLockTime;

    //=========================================================
    // variable for bike, armor, m60
    //=========================================================
    private GameObject m_Bike;
    private GameObject m_Armor_Helmet;
    private GameObject m_Armor_Body;
    private GameObject m_M60;

    //=========================================================
    // variable for continue play
    //=========================================================
    private bool m_IsContinuePlay;
    private bool m_AlreayCheckContinuePlay;
    private bool m_AlreayPlayContinuePlay;

    //=========================================================
    // variable for m_PrevPosZ
    //=========================================================
    private float m_PrevPosZ;
    private float m_DefenceStartPosX;

    public UnityEngine.Transform _Transform;

    protected float m_MaxUpPitch = 10f;
    protected float m_MaxDownPitch = -20f;
    public float m_DecreaseLifePerSecond = 1f;
    private float m_MoveLeftMax = -4f;
    private float m_MoveRightMax = 4f;
    public float m_Unbeatable_time = 2f;

    /// <summary>
    /// Ten flags, allocated and all cleared in Awake.
    /// </summary>
    private bool[] m_UnbeatableList;
    public bool m_Unbeatable;

    private int m_MoveDir;
    private Texture m_OldTexture;
    private Texture m_Texture;
    /// <summary>
    /// Pistol weapon set, kept apart from the ten gun slots in m_GunList. ResetCharacter refills
    /// its main and sub gun, and OnDestroy destroys both.
    /// </summary>
    private ManagerWeapon.GunSet m_Pistol = new ManagerWeapon.GunSet();
    public float m_WeaponChangeTime = 1f;
    private ActionPlayer m_ActionPlayer;
    private GameObject AttackedObj;
    private bool m_IsAttacked;
    private bool m_Stop;
    private bool m_Slow;
    private Vector3 m_MoveDelta;
    public float m_CurrentSpeed = 10f;
    public bool m_Enable;
    private GameObject CameraAxis;
    private Camera m_MainCamera;
    private Vector3 m_CurrentPosition;
    private Vector3 m_DefenceCurrentRotate;
    
    private bool m_JumpState;
    private float m_JumpStayTime;
    private float m_JumpJumpTime;
    private float m_JumpLandingTime;
    private float m_JumpLandingDist;
    private float m_JumpZoneTime;
    private float m_JumpZoneHeight;
    private float m_JumpJumpWaitTime;
    private float m_JumpLandingWaitTime;
    private Quaternion m_RotateSample;
    public float m_RedColorTime = 0.1f;
    public float m_NormalColorTime = 0.5f;
    private float m_JumpMoveSpeedRatio = 0.5f;
    private float m_Jump_BulletTime;
    private float m_Jump_MaxHeight;

    //=========================================================
    // variable for left, right, collision check time
    //=========================================================
    private bool m_CollisionRight;
    private bool m_CollisionLeft;

    //=========================================================
    // variable for change gun
    //=========================================================
    ManagerWeapon.GunSet[] m_GunList = new ManagerWeapon.GunSet[10];
    private int m_CurrentRunningGunIndex;
    private int m_UsingGunCount;

    //=========================================================
    // variable for Attack Object
    //=========================================================
    public float m_ColliderSize = 100f;
    public Vector3 m_ShadowSize = new Vector3(1f, 1f, 1f);
    public float m_AttackedAniSpeed = 1f;
    private int m_AvoidCount = 1;
    private float m_PowerUpRatio_Jump = 1f;
    private float m_PowerUpRatio_Item = 1f;
    private float m_ZombieSpeedRatio = 1f;

    //=========================================================
    // variable for Smash Mode
    //=========================================================
    private GameObject m_SmashWeapon;
    public GameObject m_ShadowBladeWeapon;
    private GameObject m_BerserkerSmashWeapon;

    //=========================================================
    // variable for Run
    //=========================================================
    private GameObject m_CurrentGun;
    private GameObject m_CurrentSubGun;
    private bool m_Die;
    public AnimName.EPCCharacterType m_PlayerCharacterType = AnimName.EPCCharacterType.Raymond;
    private GameObject m_Shadow;
    private float Test_LeftRightMove_X;

    //=========================================================
    // variable for running left right
    //=========================================================
    public int m_PrevMoveDirection;
    public int m_MoveDirection;

    //=========================================================
    // variable for unlimited gun
    //=========================================================
    private bool m_IsUnlimitedAmmo;
    private bool m_IsUnlimitedMagazine;

    //=========================================================
    // variable for 1945 Mode
    //=========================================================
    private int m_WaterCount;
    private int m_BoxCount;
    private int m_SurvivorCount;
    private bool m_ReadyToReloadComplete;

    //=========================================================
    // variable for my pet
    //=========================================================
    private Pet m_MyPet;

    //=========================================================
    // variable for Smash Mode
    //=========================================================
    private MyVar_int m_Smash_Count;
    private bool m_FirstCreate = true;
    private float m_Smash_CheckTime;
    private int m_NextCharacterHP = 100;
    private bool m_Smash_Playing;
    private float m_Smash_PlayTime;
    private float m_Smash_CoolTime;
    private bool m_IsFirstBerserkerMode = true;
    private bool m_Smash_Playing_Sub = true;

    //=========================================================
    // variable for Smash Mode
    //=========================================================
    public float m_AbsorbHPValue = 7;

    private List<GameObject> m_DieKickingPos = new List<GameObject>();

    //=========================================================
    // variable for Parachute
    //=========================================================
    private bool m_ParachuteLanding_EnableState;
    public bool m_ParachuteLanding_Playing;
    private float m_ParachuteTime;
    private float m_ParachuteFullAnimTime = 0f;
    private bool ParachuteLandingTiming;


    //=========================================================
    // variable for item Drop Ratio 
    //=========================================================
    public ItemManager.ItemDropRatioInfo ItemDropRatioTable;

    //=========================================================
    // variable for support fire
    //=========================================================
    private Zombie m_SupportingFireDieZombie;
    /// <summary>
    /// Name of the support-fire helper. Start fills it only in survival mode, and an empty name
    /// turns m_SupportingFire off.
    /// </summary>
    public string m_SupporterName = string.Empty;

    //=========================================================
    // variable for HP Time Check
    //=========================================================
    private float m_HP_Timer;

    //=========================================================
    // variable for message
    private Vector3 m_TimeOverPosition;
    private bool m_PauseHP;
    //=========================================================
    private bool m_BikeWheeliePlaying;
    private float m_BikeWheelieTime;

    public EMoveDirectionType m_MoveDirectionType;
    public bool m_SupportingFire;

    //=========================================================
    // variable for Curve
    //=========================================================
    private Vector4 CurveMaterialVector;
    /// <summary>
    /// Shared material assets that take the curve offset. Awake loads eight of them from Resources,
    /// so a change to their _QOffset or _MainColor applies to every object using those materials,
    /// not only to the player.
    /// </summary>
    private List<Material> CurvedTargetMaterialList = new List<Material>();
    private Map.ECurveType m_CurveType = Map.ECurveType.Default;
    private Map.ESlopeType m_SlopeType = Map.ESlopeType.Default;

    public float m_CurveAngle_LeftRight = 0.6f;
    public float m_CurveAngle_Up = 0.5f;
    public float m_CurveAngle_Down = 0.7f;
    public float m_CurveChangeTimeSpeed_SideUp = 0.06f;
    public float m_CurveChangeTimeSpeed_Down = 0.06f;
    public float m_CurveDistance = -3.7f;

    private float m_IncreaseMagnetItemDist;

    private bool m_HasShield;
    
    //=========================================================
    // variable for Berserker Mode
    //=========================================================
    private Vector3 m_PrevBerserkerStartPos = Vector3.zero;
    public int m_BerserkerMaxGage_Survival = 100;
    public int m_BerserkerMaxGage_Mission = 100;
    public int m_BerserkerMaxGage_1945 = 5;
    public int m_BerserkerType = 2;
    private GameObject m_BerserkerModeTestEffect;
    private GameObject m_CharacterShieldEffect;
    /// <summary>
    /// Current hero model under the player. SetDefaultCharacter replaces it, and renames the old
    /// one NotUsedCharacter before destroying it.
    /// </summary>
    public Transform m_CharacterModelTransform;
    public PlayerLookAtCrossHair m_PlayerLookAtCrossHair;
    public WeLookAtTarget m_WeLookAtTarget;

    public ConfigCamera.CameraSetting m_BerserkerModeCamera;
    public float m_BerserkerSideMovingSpeedPercent = 0f;

    //=========================================================
    // variable for Low HP Mode
    //=========================================================
    private GameObject m_LowHPEffect;

    public float m_RoundLifeBonus = 1f;
    public float m_RoundLifeMaxBonus = 1f;
    
    //=========================================================
    // variable for Accumulated Mode
    //=========================================================
    private List<Zombie> m_AccumulatedComboZombieList = new List<Zombie>();

    //=========================================================
    // variable for check frame
    //=========================================================
    private bool m_CheckFrame = true;

    //=========================================================
    // variable for Avoid Mode
    //=========================================================
    private GameObject m_SpeedRunModeEffect;
    private int m_GrenadeSize = 1;
    private int m_ShadowBladeSize = 1;
    private bool m_ShortJumpPlaying;
    private int ShotType;

    //=========================================================
    // variable for speed running ghost
    //
    //=========================================================
    public List<GameObject> m_GhostRunningCharacter = new List<GameObject>();

    //=========================================================
    // variable for Speed Running
    //
    //=========================================================
    public float m_Race_MinSpd = 10f;
    public float m_Race_DecSpd = 1f;
    public float m_Race_IncSpd = 5f;
    public float m_Race_MaxSpd = 25f;
    public float m_Race_PowerShotMaxSpd = 40f;
    public float m_Race_CurrentMaxSpd = 25f;

    private bool m_Berserker_SpeedInterpolationTime;
    private float m_Berserker_PreMoveSpeed;
    private float m_Berserker_SpeedInterpolationTotalSpeed;

    private Vector3 m_BikePos;
    private bool m_IsFixBikePos;

    private bool m_BikeJumpInPlaying;

    /// <summary>
    /// Start sets this to 3, or to 4 when the low-quality game option is on.
    /// </summary>
    public int m_IsLowFrameDevice;
    private Fps_Gui FPS_GUI;


    //=========================================================
    // variable for Mission Star Act Mode
    //
    //=========================================================
    private bool m_MissionStarAct_Playing;
    public ConfigCamera.CameraSetting m_SmashModeCamera;
    public ConfigCamera.CameraSetting m_ObjectHitCamera;
    public ConfigCamera.CameraSetting m_KaliDodgeCamera;
    public bool m_AutoMoveCenter;
    public bool m_BerserkerStartActMode;
    private GameObject m_BatFireEffect;

    public int m_RoundAmmoBonus = 0;

    //=========================================================
    // variable for UI Attack Hit
    //=========================================================
    private float m_AccumulatedComboBonus = 0f;
    private int m_AccumulatedComboCount = 0;
    public bool m_AccumulatedComboPlaying;

    public bool m_GameEnd;
    /// <summary>
    /// Backing store for CurrentMaxHP. Write through the property so that the clamps and
    /// UpdateMaxHP run.
    /// </summary>
    private float m_CurrentMaxHP;
    /// <summary>
    /// Lower bound for max HP, enforced in the CurrentMaxHP setter.
    /// </summary>
    public float m_LifeMin = 0f;
    private bool m_IsTestShotComplete;

    private GameObject m_BerserkerSmashWeaponEffect;
    public int m_BulletNum;
    public bool m_PassLastMap;
    public bool m_IsBerserkerMode;
    private bool m_ManualWeaponChange;
    private bool m_UsedKaliDodge;
    private bool m_UsedShadowAutoDefence;

    private bool m_IsAddDieTime;
    private float m_AddDieTime;
    private bool m_UsedMissionStartActPlaying;

    public PlayerEquipmentAbility m_EquipmentAbility;

    public bool m_Test_UseDefensive;
    public float m_Test_DefensiveValue;
    public bool m_OnIngamePauseWindow;
    public int m_LastSmashType;

    //=========================================================
    // internal variables
    private float m_PrevFirstToDist;
    public float m_RaceTotalDistance;

    /// <summary>
    /// Max HP, with two floors applied on every write: first m_LifeMin, then the current live HP.
    /// With m_LifeMin 50, live HP 120 and a new value of 100, the value passes the first check and
    /// is raised to 120 by the second.
    /// </summary>
    private float CurrentMaxHP
    {
        get
        {
            return m_CurrentMaxHP;
        }
        set
        {
            m_CurrentMaxHP = value;

            //최소 생명력 체크.
            if (m_LifeMin > m_CurrentMaxHP)
            {
                m_CurrentMaxHP = m_LifeMin;
            }

            // Max HP never stays below the live HP, so lowering max HP cannot leave the player
            // holding more HP than the maximum.
            if (m_CurrentMaxHP < m_CurrentLife.MyVar)
            {
                m_CurrentMaxHP = m_CurrentLife.MyVar;
            }

            // UpdateMaxHP is called with 0 after both clamps, so it always sees the final clamped
            // value, even when the value did not change.
            UpdateMaxHP(0.0f);
        }
    }

    /// <summary>
    /// PVP 
    /// </summary>
    private GameObject m_PVP_ItemSlot_1;
    private GameObject m_PVP_ItemSlot_2;
    private float m_PVP_PlayerSpeed = 14f;
    public float m_PVP_MaxNitro = 30f;
    public float m_PVP_MaxNitroSpeed = 50f;
    public float m_PVP_AddNitroSpeed = 30f;
    public float m_PVP_ObjectHitDecSpeed = 3f;
    public float m_PVP_NitroDurationTime = 4f;
    public float m_PVP_AllClearBonus = 1.5f;
    public float m_PVP_InstantNitroBonus = 15f;
    public float m_PVP_InstantNitroBonusTime = 1f;
    public float m_PVP_InstantNitroMaxSpeed = 40f;
    /// <summary>
    /// Starts at 0. Start sends it with m_PVP_MaxNitro to the in-game nitro UI.
    /// </summary>
    private float m_PVP_Currentnitro = 0f;
    public bool m_IsNitroState;
    /// <summary>
    /// Crosshair spread limit. SetGunCrossHair recomputes it from the gun's accuracy, and it keeps
    /// the default of 10 until then.
    /// </summary>
    private float m_CrossHair_MaxDist = 10f;
    public float m_CrossHair_IncreaseSpeed = 1f;
    public float m_CrossHair_DecreaseSpeed = 3f;
    public float m_CrossHair_SizeDecreaseSpeed = 15f;
    public float m_InfinityHitDecLife;

    public float m_FieldOfView;
    public bool m_ContinuousShot;
    /// <summary>
    /// Cached in Awake before SetDefaultCharacter runs, because that method assigns the new model
    /// to this component's animator fields.
    /// </summary>
    private CP_AnimationPlayer AnimPlayer;
    public List<AnimMationInfo> m_AnimationQueue = new List<AnimMationInfo>();

    /// <summary>
    /// Order matters here. The wrappers, the equipment abilities and AnimPlayer must exist before
    /// SetDefaultCharacter, which may assign CurrentMaxHP and rewires AnimPlayer. The model must
    /// exist before its PC01 texture and renderers are read.
    /// </summary>
    public void Awake()
    {
        base.Awake();

        _Transform = base.transform;
        AnimPlayer = base.gameObject.GetComponent<CP_AnimationPlayer>();

        // Adds the grenade ability component and hands it this player right away, before HP or the
        // model are set up in the rest of Awake.
        this.gameObject.AddComponent<PlayerAbility_Grenade>();
        this.gameObject.GetComponent<PlayerAbility_Grenade>().Init(this);


        m_IsTestShotComplete = false;

		// Clears the main and sub gun reference of each slot that differs from the default GunSet,
		// so no slot carries a gun into the run.
		for (int i = 0; i < m_GunList.Length; ++i) 
		{
			if( m_GunList[i] != default(ManagerWeapon.GunSet) ) 
			{
				m_GunList[i].m_MainGun = null;
				m_GunList[i].m_SubGun = null;
			}
		}

		

        // Both wrappers must exist before SetDefaultCharacter below, because its UI-mode path
        // assigns CurrentMaxHP and that setter reads m_CurrentLife.MyVar.
        m_Smash_Count = new MyVar_int();
        m_CurrentLife = new MyVar_float();
        m_ActionPlayer = new ActionPlayer(base.gameObject);

        // Abilities are reset against this player and given the account defence value only in UI
        // mode. They are then applied by SetEquipmentAbility.
        m_EquipmentAbility = new PlayerEquipmentAbility();
        m_EquipmentAbility.ResetAbility(this);

        if (GameObject.Find("Game").GetComponent<Game2>().m_UIMode == true)
        {
            m_EquipmentAbility.SetAccountDefenceValue(ObjectManagerScript.AccountTableScript.GetTotalAccountSkillDefenceValue(DataManager.Instance().m_MyUserInfo.GetAccountSkillInfo01(), DataManager.Instance().m_MyUserInfo.GetAccountSkillInfo02()));
        }

        m_EquipmentAbility.SetEquipmentAbility();


        SetDefaultCharacter();


        m_Shadow = transform.FindChild("FX_CircleShadow").gameObject;

        // Live HP is set before max HP because the setter raises max HP to at least the live HP.
        // Here both start from m_life.
        m_CurrentLife.MyVar = m_life;
        CurrentMaxHP = m_life;

        // The side-move limits come from the input config and replace the field defaults of -4 and
        // 4.
        m_MoveLeftMax = ObjectManagerScript.ConfigInputScript.m_MoveLeftMax;
        m_MoveRightMax = ObjectManagerScript.ConfigInputScript.m_MoveRightMax;

		
		// Remembers the PC01 mesh's current texture beside the white texture loaded below. When
		// the model has no PC01 child, m_OldTexture keeps its previous value.
		Transform targetText = m_CharacterModelTransform.FindChild("PC01");
        if (targetText) m_OldTexture = targetText.gameObject.renderer.sharedMaterial.mainTexture;

        m_Texture = (Texture)Resources.Load("PCWhite");
		
		
		//material set.
        Material ZB_01 = (Material)Resources.Load("Materials/City", typeof(Material));
        Material FX_Light = (Material)Resources.Load("Materials/FX_Light", typeof(Material));
        Material Object = (Material)Resources.Load("Materials/Object", typeof(Material));
        Material BG03 = (Material)Resources.Load("Materials/BG03", typeof(Material));

        Material Hell_Object = (Material)Resources.Load("Materials/Hell_Object", typeof(Material));
        Material Hell_ZB_01 = (Material)Resources.Load("Materials/Hell_City", typeof(Material));
        Material Hell_BG03 = (Material)Resources.Load("Materials/Hell_BG03", typeof(Material));

        Material Track = (Material)Resources.Load("Materials/TRACK", typeof(Material));

        // Collects the city, light, object and background materials, their Hell variants and the
        // track material for the curve effect.
        CurvedTargetMaterialList.Add(ZB_01);
        CurvedTargetMaterialList.Add(FX_Light);
        CurvedTargetMaterialList.Add(Object);
        CurvedTargetMaterialList.Add(BG03);

        CurvedTargetMaterialList.Add(Hell_Object);
        CurvedTargetMaterialList.Add(Hell_ZB_01);
        CurvedTargetMaterialList.Add(Hell_BG03);

        CurvedTargetMaterialList.Add(Track);

        // Zeroes the _QOffset vector on each curved material, so each play starts with no curve
        // offset on these shared assets.
        CurveMaterialVector = Vector4.zero;

        for (int i = 0; i < CurvedTargetMaterialList.Count; ++i)
        {
            CurvedTargetMaterialList[i].SetVector("_QOffset", CurveMaterialVector);
        }

        // Each renderer under the player, the hero model included, gets the zombie default main
        // color and a black additional color on its shared material.
        Renderer[] renderers = base.gameObject.GetComponentsInChildren<Renderer>();
        foreach (Renderer renderer in renderers)
        {
            if (renderer != null)
            {
                renderer.sharedMaterial.SetColor("_MainColor", ObjectManagerScript.ConfigGameScript.m_DefaultMainColor_Zombie);
                renderer.sharedMaterial.SetColor("_AddtionalColor", Color.black);
            }
        }
        // The curved world materials then take the city default main color.
        for (int i = 0; i < CurvedTargetMaterialList.Count; ++i)
        {
            CurvedTargetMaterialList[i].SetColor("_MainColor", ObjectManagerScript.ConfigGameScript.m_DefaultMainColor_City);
        }

        // The zombie, survivor and player materials also get the zombie default main color.
        Material ZB_01_Color = (Material)Resources.Load("Materials/ZB01", typeof(Material));
        Material Survivor_Color = (Material)Resources.Load("Materials/Survivor01", typeof(Material));
        Material PC_All_Color = (Material)Resources.Load("Materials/PC_All", typeof(Material));

        ZB_01_Color.SetColor("_MainColor", ObjectManagerScript.ConfigGameScript.m_DefaultMainColor_Zombie);
        Survivor_Color.SetColor("_MainColor", ObjectManagerScript.ConfigGameScript.m_DefaultMainColor_Zombie);
        PC_All_Color.SetColor("_MainColor", ObjectManagerScript.ConfigGameScript.m_DefaultMainColor_Zombie);

        m_UnbeatableList = new bool[10];

        for (int i = 0; i < 10; ++i)
        {
            m_UnbeatableList[i] = false;
        }

        // The bike is created hidden and is parented to the player further down, so it moves with
        // it. The M60 is created hidden with its local position and rotation zeroed, and it is not
        // parented here.
        m_Bike = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/ETC/Bike")) as GameObject;
        m_Bike.SetActive(false);

        //armor-model
        SetArmorObject();

        m_M60 = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/ETC/Jump_M60")) as GameObject;
        m_M60.SetActive(false);

        m_M60.transform.localPosition = Vector3.zero;
        m_M60.transform.localRotation = Quaternion.identity;

        m_Bike.transform.parent = transform;

        // The continue-play flags and the one-use dodge and shadow-defence flags start cleared.
        m_IsContinuePlay = false;
        m_AlreayCheckContinuePlay = false;

        m_UsedKaliDodge = false;
        m_UsedShadowAutoDefence = false;

    }

    /// <summary>
    /// Installs the hero model as the child named PlayerCharacter. With Reset true and an unchanged
    /// hero, the old model is kept; otherwise it is discarded and a new one is instantiated. The
    /// animation and look-at references are then pointed at the model's spine bone, and the grenade
    /// or shadow-blade UI is enabled for the heroes that use them.
    /// </summary>
    public void SetDefaultCharacter(bool Reset = false)
    {
        // The old model is disabled and renamed so that the GameObject.Find for PlayerCharacter
        // below cannot pick it up again.
        if (m_CharacterModelTransform != null)
        {
            m_CharacterModelTransform.gameObject.SetActive(false);
            m_CharacterModelTransform.name = "NotUsedCharacter";

            // A new GameObject has no parent, so the current guns are moved to the scene root.
            // This keeps them alive when the throwaway object and the old model under it are
            // destroyed.
            GameObject NotUsedCharacter = new GameObject();
            if (m_CurrentGun)
            {
                m_CurrentGun.transform.parent = NotUsedCharacter.transform.parent;
            }

            if (m_CurrentSubGun)
            {
                m_CurrentSubGun.transform.parent = NotUsedCharacter.transform.parent;
            }

            m_CharacterModelTransform.parent = NotUsedCharacter.transform;
            // Destroy is deferred to the end of the frame, so the same-hero reset path below can
            // still take the model back under the player before it would be removed.
            Destroy(NotUsedCharacter);
        }

        // A model is loaded only when no PlayerCharacter object exists. A PlayerCharacter object
        // already in the scene is just reparented and reused.
        GameObject SearchCharacter = GameObject.Find("PlayerCharacter");
        if (SearchCharacter == null)
        {
                // In UI mode the selected hero sets HP and type. Outside UI mode, m_life and the
                // Inspector's m_PlayerCharacterType are kept.
                if (GameObject.Find("Game").GetComponent<Game2>().m_UIMode)
                {
                    MyCharacterList.CharacterInfo CharaterInfo = GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyCharacterList.GetCurrentCharacterInfo();
                    if (CharaterInfo != null)
                    {
                        // HP is set in this order: hero HP, then the test-HP override, then the
                        // 1945 mode override of 10, and account-skill HP is added last, so it
                        // stacks on both overrides. For example, skill HP 30 gives 530 for a hero
                        // with HP 500, and 40 in 1945 mode.
                        m_life = CharaterInfo.HP2.MyVar;
                        if (  GameObject.Find("Game").GetComponent<Game2>().m_UIMode == true
                            && GameObject.Find("Game").GetComponent<Game2>().m_PlayerTestHP_Mode == true)
                        {
                            m_life = 10000000;
                        }

                        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_1945_METALZOMBIE)
                        {
                            m_life = 10;
                        }

                        m_life += ObjectManagerScript.AccountTableScript.GetTotalAccountSkillHPValue(DataManager.Instance().m_MyUserInfo.GetAccountSkillInfo01(), DataManager.Instance().m_MyUserInfo.GetAccountSkillInfo02());

                        CurrentMaxHP = m_life;

                        // Stored character types are one below the enum values, so stored type 0
                        // becomes enum value 1.
                        AnimName.EPCCharacterType setCharacterType = (AnimName.EPCCharacterType)(CharaterInfo.CharacterType + 1);
                        // On a reset with the same hero, the method returns here, after HP and max
                        // HP are refreshed. The old model is taken back from the throwaway object
                        // and is not rebuilt.
                        if (Reset == true && setCharacterType == m_PlayerCharacterType)
                        {
                            m_CharacterModelTransform.parent = transform;
                            m_CharacterModelTransform.name = "PlayerCharacter";
                            m_CharacterModelTransform.localPosition = Vector3.zero;
                            m_CharacterModelTransform.gameObject.SetActive(true);
                            return;
                        }
                        m_PlayerCharacterType = setCharacterType;
                    }
                }

                // Instantiates the prefab for m_PlayerCharacterType and names it PlayerCharacter,
                // so that later lookups find it.
                GameObject CharacterPrefab = ObjectManagerScript.CharacterManagerScript.GetCharacterObject(m_PlayerCharacterType);
                SearchCharacter = UnityEngine.Object.Instantiate(CharacterPrefab) as GameObject;
                if (SearchCharacter)
                {
                    SearchCharacter.transform.parent = transform;
                    SearchCharacter.name = "PlayerCharacter";
                }
        }
        else
        {
            SearchCharacter.transform.parent = transform;
        }

        // The animation player, the look-at scripts and the base Animator fields all point at the
        // same model and its Bip001 spine bone, so every hero prefab needs that bone path.
        AnimPlayer.m_Animator = SearchCharacter;
        AnimPlayer.m_AnimMixing = SearchCharacter.transform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine").gameObject;

        m_CharacterModelTransform = SearchCharacter.transform;
        m_PlayerLookAtCrossHair = m_CharacterModelTransform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine").GetComponent<PlayerLookAtCrossHair>();
        m_WeLookAtTarget = m_CharacterModelTransform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine").GetComponent<WeLookAtTarget>();
        m_Animator = m_CharacterModelTransform;
        m_AnimMixing = m_Animator.Find("Bip001/Bip001 Pelvis/Bip001 Spine");

        SearchCharacter.name = "PlayerCharacter";

        // Resets the local position so the model sits at the player's origin.
        SearchCharacter.transform.localPosition = Vector3.zero;

        // The grenade UI for Dohee and the shadow-blade UI for Shadow are only switched on here
        // and are never switched off.
        if (m_PlayerCharacterType == AnimName.EPCCharacterType.Dohee)
        {
            ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_Grenade.SetActive(true);
        }
        if (m_PlayerCharacterType == AnimName.EPCCharacterType.Shadow)
        {
            ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_ShadowBlade.SetActive(true);
        }
    }

    /// <summary>
    /// Copies the given gun's crosshair speeds and uses 15 when its size-decrease speed is zero. It
    /// derives the maximum spread from accuracy as 0.25 minus 0.001875 per point above 20. Accuracy
    /// 20 gives 0.25, accuracy 100 gives 0.25 - 80 * 0.001875 = 0.1, and accuracy above about 153
    /// gives a value below zero. The parameter shadows the m_CurrentGun field, so the gun passed in
    /// is used.
    /// </summary>
    public void SetGunCrossHair(GameObject m_CurrentGun)
    {
        m_CrossHair_IncreaseSpeed = m_CurrentGun.GetComponent<Gun>().m_CrossHair_IncreaseSpeed;
        m_CrossHair_DecreaseSpeed = m_CurrentGun.GetComponent<Gun>().m_CrossHair_DecreaseSpeed;
        m_CrossHair_SizeDecreaseSpeed = m_CurrentGun.GetComponent<Gun>().m_CrossHair_SizeDecreaseSpeed;

        if (m_CrossHair_SizeDecreaseSpeed == 0.0f)
        {
            m_CrossHair_SizeDecreaseSpeed = 15f;
        }

        m_CrossHair_MaxDist = 0.25f - ( m_CurrentGun.GetComponent<Gun>().GetAccurate() - 20) * ( 30f / 16000f );
    }

    public float GetCrossHair_MaxDist()
    {
        return m_CrossHair_MaxDist;
    }

    /// <summary>
    /// Prepares the player for another run without rebuilding it. It refills each slot's main and
    /// sub gun and the pistol, drops unlimited ammo and magazine, reloads the hero's animations and
    /// selects slot 0. It also clears armor, shield, continue and hit flags and item invincibility,
    /// stops the hit flash UI and resets the berserker gauge. It reads m_attack_hit, so it must run
    /// after Start.
    /// </summary>
    public void ResetCharacter()
    {
        Transform targetText = m_CharacterModelTransform.FindChild("PC01");
        if (targetText) m_OldTexture = targetText.gameObject.renderer.sharedMaterial.mainTexture;

        for (int i = 0; i < m_GunList.Length; ++i)
        {
            if (m_GunList[i] != default(ManagerWeapon.GunSet))
            {
                if (m_GunList[i].m_MainGun)
                {
                    m_GunList[i].m_MainGun.GetComponent<Gun>().ReLoadAllReFill();
                }

                if (m_GunList[i].m_SubGun)
                {
                    m_GunList[i].m_SubGun.GetComponent<Gun>().ReLoadAllReFill();
                }
            }
        }

        if (m_Pistol.m_MainGun)
        {
            m_Pistol.m_MainGun.GetComponent<Gun>().ReLoadAllReFill();
        }

        if (m_Pistol.m_SubGun)
        {
            m_Pistol.m_SubGun.GetComponent<Gun>().ReLoadAllReFill();
        }

        SetUnlimitedMagazine(false);
        SetUnlimitedAmmo(false);

        SetArmorObject();

        LoadAnim(m_PlayerCharacterType);

        // Slot 0 is selected only after all guns are refilled and the animations for the current
        // hero are loaded.
        ChangeIndexGun(0);


        m_IsContinuePlay = false;
        m_IsAttacked = false;

        SetArmor(false);
        SetShield(false);

        // m_attack_hit is found in Start, so this line depends on Start having run.
        UI_Attack_Hit hit = m_attack_hit.GetComponent<UI_Attack_Hit>();
        hit.Stop();

        SetItemUnbeatable(false);

        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetBerserkerDefaultGage();
    }

    private void SetArmorObject()
    {
    }

    /// <summary>
    /// Frees the objects this player created or holds: the bike, armor, M60, pistol guns, ghost
    /// runners, the value wrappers, the bat fire effect pool and the shadow blade.
    /// </summary>
    void OnDestroy()
    {
        // Stopping by name matches the string-based StartCoroutine call in Start.
        StopCoroutine("CheckFrame");

        Destroy(m_Bike);
        Destroy(m_Armor_Helmet);
        Destroy(m_Armor_Body);
        Destroy(m_M60);

        Destroy(m_Pistol.m_MainGun);
        Destroy(m_Pistol.m_SubGun);

        // When the ghost runner list has any entries, the first two of them are destroyed.
        if (m_GhostRunningCharacter.Count != 0)
        {
            for (int i = 0; i < 2; ++i)
            {
                if (m_GhostRunningCharacter[i] != null)
                {
                    Destroy(m_GhostRunningCharacter[i]);
                }
            }
        }

        // Each wrapper is released through RemoveValue and its field is set to null, so a later
        // pass through here skips it.
        if (m_CurrentLife != null)
        {
            m_CurrentLife.RemoveValue();
            m_CurrentLife = null;
        }

        if (m_Smash_Count != null)
        {
            m_Smash_Count.RemoveValue();
            m_Smash_Count = null;
        }


        if (m_BatFireEffect)
        {
            // The bat fire effect is torn down through its pool's DestroyForce rather than by a
            // plain Destroy.
            m_BatFireEffect.GetComponent<PlaneEffectPool>().DestroyForce();
            m_BatFireEffect = null;
        }

        if (m_ShadowBladeWeapon)
        {
            Destroy(m_ShadowBladeWeapon);
        }
    }

    // Use this for initialization
    public override void Start()
    {
        base.Start();

        // Initialises the nitro UI with the starting nitro of 0 and the configured maximum.
        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetPVP_Nitro(m_PVP_Currentnitro, m_PVP_MaxNitro);

        m_ActionPlayer.Start();

        FPS_GUI = GameScript.GetComponent<Fps_Gui>();


        // The HP bonus item adds a percentage of m_life in every mode except defence, where the
        // ratio stays 0. For example, m_life 200 with a 10 percent bonus gives 220.
        float HpIncreaseRatio = 0f;
        if (GameScript.GetDataManager().m_MyGameInfo.IsItem_HPBonus())
        {
            if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
            {
                //기자단 고정
            }
            else
            {
                HpIncreaseRatio = ObjectManagerScript.ConfigGameScript.m_IncreaseHP_Percent;
            }
        }

        m_life = m_life + (m_life * HpIncreaseRatio / 100);
        // Only max HP is raised here. The live HP set in Awake is left as it is.
        CurrentMaxHP = m_life;

        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL)
        {
            m_SupporterName = GameScript.GetDataManager().m_MyGameInfo.m_HelpFirerID; 
        }
        else
        {
            m_SupporterName = string.Empty;
        }

        // Support fire is on exactly when a supporter name exists, and only survival mode supplies
        // one.
        if (m_SupporterName == string.Empty)
        {
            m_SupportingFire = false;
        }
        else
        {
            m_SupportingFire = true;
        }

        // The hit flash UI is found under the 2D effect root. ResetCharacter depends on this
        // reference.
        m_attack_hit = ObjectManagerScript._2DEffect.transform.FindChild("UI_Attacked_Hit").gameObject;

        m_CurrentPosition = transform.position;

        m_DefenceCurrentRotate = transform.rotation.eulerAngles;

        // Scales only the x size of the box collider on the Colliider child by m_ColliderSize
        // percent: 100 keeps it, and 150 makes it 1.5 times wider. The scaling applies to the
        // collider's current size on each call.
        BoxCollider c = gameObject.transform.FindChild("Colliider").gameObject.GetComponent<BoxCollider>();
        Vector3 colliderSize = c.size;
        colliderSize.x *= (m_ColliderSize / 100);
        c.size = colliderSize;

        // The pet is optional. m_MyPet stays null when no Dog_ShitDog object is in the scene.
        GameObject dog = GameObject.Find("Dog_ShitDog");
        if (dog)
        {
            m_MyPet = GameObject.Find("Dog_ShitDog").GetComponent<Pet>();
        }

        m_MainCamera = ObjectManagerScript.CameraMain.GetComponent<Camera>();
        // Keeps the camera's starting field of view in m_FieldOfView.
        m_FieldOfView = m_MainCamera.fieldOfView;
        CameraAxis = transform.FindChild("CameraAxis").gameObject;

        // With the power-shot item, its effect is started on the player and the item power-up
        // ratio is set to 2.
        if (ObjectManagerScript.WeaponManagerScript.m_ItemAbility_PowerShot == true)
        {
            ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Player_PowerShot, ObjectManagerScript.Player.transform, true);
            ObjectManagerScript.PlayerScript.SetPowerUpRatio_Item(2.0f);
        }

        // The berserker collider starts disabled.
        transform.Find("BerserkerCollider").gameObject.SetActive(false);

        // The coroutine is started by name so that OnDestroy can stop it by the same name.
        StartCoroutine("CheckFrame");
        m_IsLowFrameDevice = 3;
        if (DataManager.Instance().m_MyGameOption.m_GameOption.m_IsLowQuality == true)
        {
            m_IsLowFrameDevice = 4;
        }

        // m_CheckFrame is cleared right after the coroutine starts.
        m_CheckFrame = false;

        // In PVP mode, SetNewSurvivalRunningCharacter is called at the end of Start, after the
        // camera, collider and pet setup.
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
        {
            SetNewSurvivalRunningCharacter();
        }
    }

    /// <summary>
    /// Waits five seconds after being started. Then, in mission, defence and dungeon modes only, it
    /// writes the current mission difficulty to the game result log. It measures no frame rate
    /// itself.
    /// </summary>
    private IEnumerator CheckFrame()
    {
        yield return new WaitForSeconds(5.0f);

        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION ||
                   DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE ||
                   DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON)
        {
            GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyGameResultManager.SetMissionDifficultLog
            (DataManager.Instance().m_MyGameInfo.m_MissionDifficulty);
        }
    }
}
