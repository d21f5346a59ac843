/*
 * Models a player gun: attack, range, fire rate and reload live in MyVar wrappers, and rounds are
 * split into a loaded magazine (m_CurrentMagazine) and reserve ammo (m_Ammo). Fire checks the
 * cooldown and magazine, sets the next cooldown, then starts Fire2. Fire2 casts the main ray plus
 * m_BulletCount - 1 offset rays, sorts and filters the hits, scales damage by distance and
 * penetration, and routes each hit through Hit before AfterFire spends the round and plays
 * effects. SetGunAbility or SetSpecialAbility2 load stats and ability components,
 * StartCheckGunAbility folds abilities into magazine size and regeneration, and Init prepares a
 * stage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// This class is the actual pistol object. The class holds information about
/// ammo, damage, range and accuracy. Should also take care of the actual fireeing logic.
/// </summary>
public class Gun : Weapon
{
    /// <summary>
    /// Each member other than NONE is a distinct power of two, so values can be combined with
    /// bitwise OR; NONE is zero, meaning no bit is set.
    /// </summary>
    public enum GunArcane
    {
        NONE            = 0,
        MACHINE         = 1 << 0,
        SPIRIT          = 1 << 1,
        POWER           = 1 << 2,
    };
    // Equipment의 무기 타입(원거리, 근거리)을 넣는다.
    public int m_WeaponCategory;
    // Debug용 사격 거리.
    public float						m_Range_DEBUG;
    // Debug용 공격력.
    public float						m_Attack_DEBUG;
    // Debug용 연사력.
    public float						m_FireRate_DEBUG;
    // Debug용 장전 시간.
    public float						m_Reload_DEBUG;
    // 실제 사격 거리.
    public MyVar_float					m_Range;
    // 실제 공격력.
    public MyVar_float					m_Attack;
    // 실제 연사력.
    public MyVar_float					m_FireRate;
    // 실제 장전 시간
    public MyVar_float					m_Reload;
    // 명중률
    protected float						m_Accurate;
    // 최대 총알 개수.
    protected int						m_MaxAmmo;
    // 현재 남아있는 총알
    protected MyVar_int					m_Ammo;
    // 최대 탄창 사이즈
    public int							m_MaxMagazine;
    /// <summary>
    /// Magazine capacity actually used for reload, UI and the reload alarm. SetDefaultMagazine
    /// copies m_MaxMagazine into it, and ReLoadComplete raises it when the loaded count is already
    /// above it, for example after GetReloadItem doubles the magazine.
    /// </summary>
    protected int						m_UsingMaxMagazine;
    /// <summary>
    /// Sum of AdvancedBulletShell increases currently folded into m_MaxMagazine.
    /// StartCheckGunAbility subtracts it before rescanning, so running the scan twice does not
    /// stack the bonus; both SetGunAbility overloads zero it when they reload the base size.
    /// </summary>
    private int							m_AbilityMagazineBonus = 0;

    // Debug용 현재 남아있는 총알
    public int							m_DebugAmmo;
    // 관통력
    public float						m_Penetration;

    /// <summary>
    /// Chance, in percent, that the Penetration gun ability turns a shot into full penetration; set
    /// only by StartCheckGunAbility.
    /// </summary>
    protected float						m_PenetrationPercent;
    /// <summary>
    /// True when m_GunAbilityList holds a Penetration ability; while it is true Fire2 skips the
    /// separate equipment penetration roll.
    /// </summary>
    protected bool						m_IsGunAbility_Penetration;

	/// <summary>
	/// Only read back through GetPelvisZ.
	/// </summary>
	public float						m_PelvisZ;

    /// <summary>
    /// Seconds between shots, recomputed on every accepted shot from GetFireRate and the fire-rate
    /// parameters.
    /// </summary>
    protected float                     m_FireDelay;
    /// <summary>
    /// Cooldown left before the next shot. Fire and Fire_SubGun set it to m_FireDelay, Update
    /// counts it down while this is the held gun, and a shot is allowed once it is zero or below.
    /// </summary>
    protected float						m_FireElapsedTime;

    /// <summary>
    /// Reload duration computed once in Init and handed out by ReLoad.
    /// </summary>
    protected float						m_ReloadDelay;
    protected float						m_ReloadElapsedTime;

    protected MyVar_int                 m_CurrentMagazine;        // 현재 이용가능한 탄창 개수

    private Vector3						temp = new Vector3 ();
    private Vector3						temp2 = new Vector3 ();
    private Vector3						temp3 = new Vector3 ();
    private Vector3						temp4 = new Vector3 ();

    /// <summary>
    /// Hits that survive filtering for the current shot, capped at five, with at most one entry per
    /// zombie; rebuilt from AllHitObject on every call of Fire2.
    /// </summary>
    protected List<RaycastHit>			m_RayHitArray = new List<RaycastHit>();

    /// <summary>
    /// Rays per shot: the main ray plus m_BulletCount - 1 extra rays shifted by the offsets in
    /// m_Target_Point.
    /// </summary>
    public int							m_BulletCount;
    /// <summary>
    /// Loaded count remembered after each shot, reload or stage init; ResetCurrentStateData
    /// restores the magazine from it when no unlimited or power-up state applies.
    /// </summary>
    protected int						m_BulletCount_BeforeJump;
    /// <summary>
    /// Radius of the ring on which Awake places the extra ray offsets.
    /// </summary>
    public float						m_BulletRange;
    /// <summary>
    /// Starts as a prefab reference; Start replaces it with an inactive scene instance, which
    /// OnDestroy destroys.
    /// </summary>
    public GameObject					m_BulletShellObject;
    /// <summary>
    /// Layer numbers used in Start to build the ray masks and in Fire2 to classify hit colliders.
    /// </summary>
    protected int						StageLayer = 31;
    protected int						EnemyLayer = 11;
    protected int 						ObjectLayer = 13;
    protected int 						EnemyWeapon = 17;
    /// <summary>
    /// Offsets added to the ray origin for the extra rays, built once in Awake.
    /// </summary>
    protected List<Vector3>				m_Target_Point = new List<Vector3>();
    /// <summary>
    /// Raw hits of every ray of the current shot before filtering; cleared at the start and end of
    /// Fire2.
    /// </summary>
    protected List<RaycastHit>			AllHitObject = new List<RaycastHit>();

    public bool m_KnockbackGun = false;
    public float m_Knockback_TotalKnockbackTime = 0.1f;
    public float m_Knockback_DistPerSec = 24f;
    /// <summary>
    /// Ability components on this object; SetSpecialAbility2 rebuilds it with GetComponents.
    /// StartCheckGunAbility, Fire2 and Hit loop over it, so it must be assigned before any of them
    /// runs.
    /// </summary>
    public GunAbility[] m_GunAbilityList;

    /// <summary>
    /// Unlimited states stored by ResetCurrentStateData and read by SetPowerUp_Item to decide how
    /// to refill the magazine.
    /// </summary>
    private bool						m_unlimitiedAmmo = false;
    private bool						m_unlimitiedMagazine = false;
    
    /// <summary>
    /// Original main texture captured in Start; ChangeTexture alternates between it and m_Texture
    /// and ends on it.
    /// </summary>
    private Texture m_OldTexture;
    /// <summary>
    /// The "PCWhite" texture loaded from Resources in Start, shown during the flashes of
    /// ChangeTexture.
    /// </summary>
    private Texture m_Texture;

    public bool m_IsTwinGun = false;
    /// <summary>
    /// Second gun set through SetSubGun; Fire_SubGun returns false while it is null.
    /// </summary>
    private GameObject m_SubGun = null;

    private float m_RedColorTime = 0.1f;
    private float m_NormalColorTime = 0.1f;

    /// <summary>
    /// Zero means no regeneration ability; StartCheckGunAbility sets 1, and the value is also the
    /// number of rounds added per tick in Update.
    /// </summary>
    private int m_IsRegenerateMagazine = 0;
    /// <summary>
    /// Same scheme as m_IsRegenerateMagazine, but for reserve ammo in UpdateRegenerateAmmo.
    /// </summary>
    private int m_IsRegenerateAmmo = 0;

    /// <summary>
    /// Interval in seconds between regeneration ticks; the large defaults stand until
    /// StartCheckGunAbility copies the ability's time.
    /// </summary>
    private float m_RegenerateMagazineTime = 10000f;
    private float m_RegenerateAmmoTime = 10000f;
    private bool m_IsFrostGun = false;

    /// <summary>
    /// Seconds accumulated toward the next regeneration tick; reset to zero whenever a tick fires,
    /// even if the result is then capped.
    /// </summary>
    private float m_RegenerateElapsedTime_Magazine = 0f;
    private float m_RegenerateElapsedTime_Ammo = 0f;

    /// <summary>
    /// Both crosshair flags are cleared in Init.
    /// </summary>
    bool IsMaxLeftCrossHair = false;
	bool IsMaxRightCrossHair = false;

    // cashing
    private Camera m_MainCamera;
    /// <summary>
    /// World point where the muzzle effect is aimed, worked out in Fire2 from the stage hit or a
    /// plane intersection and passed to AfterFire.
    /// </summary>
    protected Vector3 EffectTarget;
    /// <summary>
    /// Result of the stage-only ray in Fire2; its collider is null when that ray hits nothing.
    /// </summary>
    protected RaycastHit hit_Stage;

    /// <summary>
    /// Bit masks built in Start: layerMask covers enemies, cards, objects and enemy weapons,
    /// layerMask_Stage only the stage layer.
    /// </summary>
    protected int layerMask_Stage;
    protected int layerMask;
    /// <summary>
    /// One-shot flag set by SetFirstCreateTestShot; Fire2 consumes it so that shot plays no fire
    /// effect in its final AfterFire and no concrete sound.
    /// </summary>
    protected bool m_FirstCreateTestShot = false;

    /// <summary>
    /// Set true after each reload and cleared by AfterFire and by the AdvancedFirstBullet branch of
    /// Hit, so that ability can trigger on the first shot after a reload even when the magazine is
    /// not full.
    /// </summary>
    protected bool m_IsFirstShotReady = false;

	/// <summary>
	/// Bullet number that last showed the penetration effect, so one bullet number shows it once.
	/// </summary>
	private int m_LastPenetrationHitEffectBulletNum = 0;
    /// <summary>
    /// Set by StartCheckGunAbility when a LastFever ability is present; the scan there does not set
    /// it back to false.
    /// </summary>
    public bool m_HasLastFeverEffect = false;
    /// <summary>
    /// Bullet number that last spawned an absorb-HP item, limiting drops to one per bullet number.
    /// </summary>
    private int m_AbsorbBulletNum = 0;

//  Zoom : 확대 줌
    public float m_ZoomValue;
    public float m_CrossHair_IncreaseSpeed = 5f;
    public float m_CrossHair_DecreaseSpeed = 30f;
    public float m_CrossHair_SizeDecreaseSpeed = 130f;
    public float m_ZoomSpeedValue = 1f;

	/// <summary>
	/// Level used by SetGunAbility to look up the stat row.
	/// </summary>
	protected int m_Lv = 1;

    /// <summary>
    /// Hit receives (PenetrationIndex - 1) times this value as its delay; with the default 0.1, the
    /// third damaged target (index 2) gets 0.1 seconds.
    /// </summary>
    public float m_PenetrationDelay = 0.1f;

    /// <summary>
    /// Distance band limits used by GetDamage, all scaled by the power-up ratio; Fire2 also uses
    /// band 3 plus 5 as the ray length, 1005 with the defaults and a ratio of 1.
    /// </summary>
    public float m_DistanceLv1 = 12f;
    public float m_DistanceLv2 = 24f;
    public float m_DistanceLv3 = 1000f;
    /// <summary>
    /// Base damage is m_RangeParameter1 * attack + m_RangeParameter2; with 1 and 1 an attack of 100
    /// gives 101.
    /// </summary>
    public float m_RangeParameter1 = 1f;
    public float m_RangeParameter2 = 1f;
    /// <summary>
    /// Middle band keeps (p1 * range + p2) percent of base damage, capped at 100; with 0.6 and 40 a
    /// range of 50 keeps 70 percent.
    /// </summary>
    public float m_AttackParameterLv2_1 = 0.6f;
    public float m_AttackParameterLv2_2 = 40f;
    /// <summary>
    /// Far band works the same way; with 0.8 and 20 a range of 50 keeps 60 percent.
    /// </summary>
    public float m_AttackParameterLv3_1 = 0.8f;
    public float m_AttackParameterLv3_2 = 20f;
    /// <summary>
    /// Fire delay is 1 / (p1 * fireRate + p2); with 0.28 and 2 a fire rate of 10 gives 1 / 4.8,
    /// about 0.21 seconds.
    /// </summary>
    public float m_FireRateParameter1 = 0.28f;
    public float m_FireRateParameter2 = 2f;
    /// <summary>
    /// Init sets the reload delay to p1 * reload + p2; with -0.02 and 3 a reload stat of 50 gives 2
    /// seconds.
    /// </summary>
    public float m_FireDelayParameter1 = -0.02f;
    public float m_FireDelayParameter2 = 3f;
    /// <summary>
    /// Transform of the scene object named DamageLabelSet, found in Awake; it stays null when no
    /// such object exists.
    /// </summary>
    private Transform DamageLabelSet;
    public GunArcane            m_GunArcane = GunArcane.NONE;
    /// <summary>
    /// Set and read only through the virtual accessors below.
    /// </summary>
    public float                m_ArcaneExtraDamagePercent;

    /// <summary>
    /// Runs before Start and before any table data arrives, so it creates every MyVar wrapper,
    /// seeds the stats from the inspector debug fields and fills the magazine, letting the gun work
    /// on those values alone.
    /// </summary>
    protected void Awake()
    {
		base.Awake ();

        GameObject fabShowDamageLabel = GameObject.Find("DamageLabelSet");

        if (fabShowDamageLabel != null)
            DamageLabelSet = fabShowDamageLabel.transform;

        // The wrappers must exist before SetDefaultMagazine below writes to them, and before
        // OnDestroy releases them.
        m_Ammo = new MyVar_int();
        m_CurrentMagazine = new MyVar_int();

        m_Range = new MyVar_float();
        m_Attack = new MyVar_float();
        m_FireRate = new MyVar_float();
        m_Reload = new MyVar_float();

        m_Range.MyVar = m_Range_DEBUG;
        m_Attack.MyVar = m_Attack_DEBUG;
        m_FireRate.MyVar = m_FireRate_DEBUG;
        m_Reload.MyVar = m_Reload_DEBUG;

        // The debug ammo doubles as the full capacity; SetDefaultMagazine then splits it between
        // magazine and reserve.
        m_MaxAmmo = m_DebugAmmo;

        SetDefaultMagazine();

        // 총알 여러 발 쏠 때 사용
        m_Target_Point.Clear ();
        // Places m_BulletCount - 1 points evenly on a circle of radius m_BulletRange. With
        // m_BulletCount 5 the step is 90 degrees, giving (0,R), (R,0), (0,-R), (-R,0). With 1 or
        // fewer the loop body never runs, so the 360 / 0 division is not reached.
        for (int i = 0 ; i < m_BulletCount - 1; ++i)
        {
            Vector3 vPos = Vector3.zero;
            // Sine feeds x and cosine feeds y, so the first point sits straight above the origin
            // at (0, R).
            vPos.x += Mathf.Sin (Mathf.Deg2Rad * (360f / (m_BulletCount - 1)) * i) * m_BulletRange;
            vPos.y += Mathf.Cos (Mathf.Deg2Rad * (360f / (m_BulletCount - 1)) * i) * m_BulletRange;

            m_Target_Point.Add (vPos);
        }
    }

    // Magazine 갯수가 0개면 시작 값이 잘 못된 상황. Max_Magazine은 Max_Ammo의 1/3
    // Ammo가 Max Magazine 보다 작으면 Ammo를 0으로 하고 Magazine을 Ammo 값으로 설정한다.
    //
    public void SetDefaultMagazine()
    {
        // Splits m_MaxAmmo into a full magazine and reserve. A zero magazine size becomes one
        // third of the ammo: 60 ammo gives 20 loaded and 40 reserve. When the ammo is smaller than
        // the magazine, everything goes into the magazine: 10 ammo with size 30 gives 10 loaded
        // and 0 reserve.
        if (m_MaxMagazine == 0)
        {
            m_MaxMagazine = m_MaxAmmo / 3;
        }

        if (m_MaxAmmo < m_MaxMagazine)
        {
            m_Ammo.MyVar = 0;
            m_CurrentMagazine.MyVar = m_MaxAmmo;
        }
        else
        {
            m_Ammo.MyVar = m_MaxAmmo - m_MaxMagazine;
            m_CurrentMagazine.MyVar = m_MaxMagazine;
        }

        // Overwrites any raise made by ReLoadComplete or GetReloadItem; ability bonuses survive
        // because StartCheckGunAbility already added them to m_MaxMagazine.
        m_UsingMaxMagazine = m_MaxMagazine;
    }

    protected override void Start ()
    {
        // Layer 12 is marked as Card here and again in Fire2, where cards hit before any zombie
        // fly to the player.
        layerMask = 1 << EnemyLayer;
        layerMask |= 1 << 12;		// Card
        // Masking with 31 keeps the shift count in 0 to 31; the values 13 and 17 pass through
        // unchanged.
        layerMask |= 1 << (ObjectLayer & 31);
        layerMask |= 1 << (EnemyWeapon & 31);
        // A separate stage mask lets the ray in Fire2 find the stage behind enemies without being
        // stopped by them.
        layerMask_Stage = 1 << StageLayer;

        // The camera is cached here from the object manager's main camera object.
        m_MainCamera = ObjectManagerScript.CameraMain.GetComponent<Camera>();

        // Expects either a renderer on this object or a MeshRenderer somewhere beneath it to read
        // the original texture from.
        if (gameObject.renderer)
            m_OldTexture = gameObject.renderer.material.mainTexture;
        else
            m_OldTexture = gameObject.GetComponentInChildren<MeshRenderer>().material.mainTexture;
        
        // Resources.Load returns null when no asset of that name exists, and the cast passes the
        // null through.
        m_Texture = (Texture)Resources.Load("PCWhite");

        if (m_BulletShellObject)
        {
            // Replacing the prefab reference with a scene instance means OnDestroy destroys the
            // instance, not the asset.
            m_BulletShellObject = (GameObject)Instantiate(m_BulletShellObject,Vector3.zero,Quaternion.identity);
            m_BulletShellObject.SetActive(false);
        }

        // The base Start runs after the masks, camera and textures are ready.
        base.Start ();
    }

    /// <summary>
    /// Rebuilds every ability-derived value from scratch: it clears regeneration and penetration,
    /// removes the old magazine bonus, scans m_GunAbilityList, then refills through
    /// SetDefaultMagazine. With a base magazine of 30 and a shell bonus of 5, every call ends at
    /// 35, never 40.
    /// </summary>
    public void StartCheckGunAbility()
    {
        m_IsRegenerateAmmo = 0;
        m_IsRegenerateMagazine = 0;
        m_IsGunAbility_Penetration = false;
        m_PenetrationPercent = 0;
        m_MaxMagazine -= m_AbilityMagazineBonus;
        m_AbilityMagazineBonus = 0;

        for (int i = 0 ; i < m_GunAbilityList.Length; ++i)
        {
            if (m_GunAbilityList[i].GetAbilityType() == EWeaponAbility.E_AdvancedBulletShell)
            {
                // The three additions use the same value; m_MaxMagazine carries it for
                // SetDefaultMagazine, m_AbilityMagazineBonus lets the next scan subtract it, and
                // m_UsingMaxMagazine is updated for the UI refresh that follows.
                m_MaxMagazine += ((GunAbility_AdvancedBulletShell)m_GunAbilityList[i]).m_IncreaseBulletSize.MyVar;
                m_AbilityMagazineBonus += ((GunAbility_AdvancedBulletShell)m_GunAbilityList[i]).m_IncreaseBulletSize.MyVar;
                m_UsingMaxMagazine += ((GunAbility_AdvancedBulletShell)m_GunAbilityList[i]).m_IncreaseBulletSize.MyVar;

                ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetCurrentBullet(m_CurrentMagazine.MyVar, m_UsingMaxMagazine);
                ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetMaxBullet(m_Ammo.MyVar);
            }

            if (m_GunAbilityList[i].GetAbilityType() == EWeaponAbility.E_Penetration)
            {
                m_IsGunAbility_Penetration = true;
                // With several Penetration abilities, the last one in the list sets the chance.
                m_PenetrationPercent = ((GunAbility_Penetration)m_GunAbilityList[i]).m_PenetrationPowerPercent.MyVar;
            }

            if (m_GunAbilityList[i].GetAbilityType() == EWeaponAbility.E_RegenerateMagazine)
            {
                m_IsRegenerateMagazine = 1;
                m_RegenerateMagazineTime = ((GunAbility_RegenerateMagazine)m_GunAbilityList[i]).m_RegenerateMagazineTime.MyVar;
            }

            if (m_GunAbilityList[i].GetAbilityType() == EWeaponAbility.E_RegenerateAmmo)
            {
                m_IsRegenerateAmmo = 1;
                m_RegenerateAmmoTime = ((GunAbility_RegenerateAmmo)m_GunAbilityList[i]).m_RegenerateAmmoTime.MyVar;
            }

            if (m_GunAbilityList[i].GetAbilityType() == EWeaponAbility.E_LastFever)
            {
                m_HasLastFeverEffect = true;
            }
        }

        // Refills the magazine and reserve to full, discarding rounds already spent, and resets
        // m_UsingMaxMagazine to the new m_MaxMagazine.
        SetDefaultMagazine();

        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetCurrentBullet(m_CurrentMagazine.MyVar, m_UsingMaxMagazine);
        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetMaxBullet(m_Ammo.MyVar);
    }

    /// <summary>
    /// Regenerates reserve ammo only while this gun is not the one in hand; it uses Time.deltaTime,
    /// so it expects a once-per-frame caller.
    /// </summary>
    public void UpdateRegenerateAmmo()
    {
        // The held gun is skipped here; Update handles magazine regeneration for the held gun
        // instead.
        if (ObjectManagerScript.PlayerScript.GetCurrentGun() == gameObject)
            return;

        if (m_IsRegenerateAmmo == 0)	// 업그레이드 해서 어빌리티를 얻었는지
            return;

        if (m_IsRegenerateAmmo != 0)
            m_RegenerateElapsedTime_Ammo += Time.deltaTime;

        // On each tick the reserve is capped so reserve plus loaded rounds stays within m_MaxAmmo.
        // With 60 max, 20 loaded and 40 reserve, a tick makes 41, which is cut back to 40 and
        // plays no animation.
        if (m_IsRegenerateAmmo != 0 && m_RegenerateElapsedTime_Ammo >= m_RegenerateAmmoTime)
        {
            m_RegenerateElapsedTime_Ammo = 0;
            m_Ammo.MyVar += m_IsRegenerateAmmo;

            if (m_Ammo.MyVar > m_MaxAmmo - m_CurrentMagazine.MyVar)
            {
                m_Ammo.MyVar = m_MaxAmmo - m_CurrentMagazine.MyVar;

                // If the loaded count exceeds m_MaxAmmo, for example after GetReloadItem, the cap
                // goes negative and the reserve is held at zero.
                if (m_Ammo.MyVar < 0)
                    m_Ammo.MyVar = 0;
            }
            else
            {
                ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.GunAbility_Regenerate_Ammo_AnimStart();
            }
        }
    }

    /// <summary>
    /// Per-frame work for the held gun only: counts down the shot cooldown and regenerates loaded
    /// rounds.
    /// </summary>
    protected override void Update()
    {
        if (ObjectManagerScript.PlayerScript.GetCurrentGun() != gameObject)
            return;
        
        // The countdown can pass below zero by one frame's time; Fire only checks for zero or
        // below.
        if (m_FireElapsedTime > 0)
            m_FireElapsedTime -= Time.deltaTime;

        if (m_IsRegenerateMagazine != 0)
        {
            m_RegenerateElapsedTime_Magazine += Time.deltaTime;

            if (m_IsRegenerateMagazine != 0 && m_RegenerateElapsedTime_Magazine >= m_RegenerateMagazineTime)
            {
                m_RegenerateElapsedTime_Magazine = 0;
                m_CurrentMagazine.MyVar += m_IsRegenerateMagazine;

                // Regenerated rounds never push the magazine past m_UsingMaxMagazine; when capped,
                // no UI refresh or animation plays.
                if (m_CurrentMagazine.MyVar > m_UsingMaxMagazine)
                {
                    m_CurrentMagazine.MyVar = m_UsingMaxMagazine;
                }
                else
                {
                    ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetCurrentBullet(m_CurrentMagazine.MyVar, m_UsingMaxMagazine);
                    ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetMaxBullet(m_Ammo.MyVar);

                    ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.GunAbility_Regenerate_Magazine_AnimStart();
                }
            }
        }
    }

    // 스테이지 시작했을때 쓰는 초기화. AddWeaponPower(지연)
    //
	public override void Init()
    {
		// Stage-start setup in order: base init, crosshair flags, reload delay, a full refill, the
		// snapshot used by ResetCurrentStateData, UI, then the GunEffect crosshair, which is
		// registered and then hidden until UseGun. Requires a GunEffect component on this object.
		base.Init ();

        IsMaxLeftCrossHair = false;
		IsMaxRightCrossHair = false;

        // This uses the m_FireDelayParameter pair; with the defaults a reload stat of 50 gives 2
        // seconds, and stats of 150 or more give zero or less.
        m_ReloadDelay = m_FireDelayParameter1 * m_Reload.MyVar + m_FireDelayParameter2;
        m_FireElapsedTime = 0f;
        m_ReloadElapsedTime = 0f;

        SetDefaultMagazine();

        m_BulletCount_BeforeJump = m_CurrentMagazine.MyVar;

        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetCurrentBullet(m_CurrentMagazine.MyVar, m_UsingMaxMagazine);
        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetMaxBullet(m_Ammo.MyVar);
        GetComponent<GunEffect>().Init();

        bool IsShotGun = false;
        // Only the M60 registers its crosshair with the shotgun flag set.
        if (m_WeaponID == EWeaponName.E_M60)
            IsShotGun = true;
        ObjectManagerScript.CrossHairManagerScript.AddCrossHair(GetComponent<GunEffect>().GetCrossHair(), IsShotGun);
        GetComponent<GunEffect>().GetCrossHair ().SetActive (false);
    }

    /// <summary>
    /// Releases each wrapper and nulls it; the null checks let a later call skip wrappers already
    /// released.
    /// </summary>
    public void OnDestroy()
    {
        if(m_Ammo != null)
        {
            m_Ammo.RemoveValue();
            m_Ammo = null;
        }

        if(m_CurrentMagazine != null)
        {
            m_CurrentMagazine.RemoveValue();
            m_CurrentMagazine = null;
        }

        if(m_Range != null)
        {
            m_Range.RemoveValue();
            m_Range = null;
        }

        if(m_Attack != null)
        {
            m_Attack.RemoveValue();
            m_Attack = null;
        }

        if(m_FireRate != null)
        {
            m_FireRate.RemoveValue();
            m_FireRate = null;
        }

        if(m_Reload != null)
        {
            m_Reload.RemoveValue();
            m_Reload = null;
        }

        // GetComponent returns the first Gun on the object; when it is disabled the method returns
        // here and the shell instance is not destroyed.
        if (gameObject.GetComponent<Gun>().enabled == false)
		    return;

        if(m_BulletShellObject != null)
            Destroy(m_BulletShellObject);
    }

    /// <summary>
    /// The arcane accessors are virtual so subclasses can replace how the arcane type and extra
    /// damage percent are stored.
    /// </summary>
    public virtual GunArcane GetGunArcane()
    {
        return m_GunArcane;
    }

    public virtual void SetGunArcane(GunArcane GunArcane)
    {
        m_GunArcane = GunArcane;
    }

    public virtual void SetGunArcaneExtraDamagePercent(float ExtraDamage)
    {
        m_ArcaneExtraDamagePercent = ExtraDamage;
    }

    public virtual float GetGunArcaneExtraDamagePercent()
    {
        return m_ArcaneExtraDamagePercent;
    }

    /// <summary>
    /// Called when this gun becomes the active one: clears both timers so it can fire at once,
    /// pushes its counts to the UI and shows its crosshair.
    /// </summary>
    public void UseGun()
    {
        m_FireElapsedTime = 0f;
        m_ReloadElapsedTime = 0f;

        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetCurrentBullet(m_CurrentMagazine.MyVar, m_UsingMaxMagazine);
        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetMaxBullet(m_Ammo.MyVar);
		GetComponent<GunEffect>().GetCrossHair().SetActive (true);

    }
    
	/// <summary>
	/// Hides this gun's crosshair; counts and timers are left as they are.
	/// </summary>
	public void UnUseGun()
    {
        GetComponent<GunEffect>().GetCrossHair().SetActive(false);
    }

    // GUN EFFECT에서 호출하는 함수
    //
    public override void FireEffect(Vector3 target, int IsLowFrameDevice)
    {
        // Test Shot은 Sound와 Shell Sound 재생 안 시키기
        bool IsSoundPlay = true;
        // The first effect played while the player's test-shot flag is still unset marks it
        // complete and stays silent; the fire light and base effect still play.
        if (ObjectManagerScript.PlayerScript.GetIsTestShotComplete() == false)
        {
            ObjectManagerScript.PlayerScript.SetTestShotComplete();
            IsSoundPlay = false;
        }

        weaponManager.PlayFireLight();

        if (IsSoundPlay)
            ObjectManagerScript.SoundManagerScript.PlayGunSound(m_WeaponID);

        // M8 탄피가 나간 소리가 안 나고 있었다. 그래서 추가했음.
        if (IsSoundPlay)
            StartCoroutine("BulletShellSound");

        // The base Weapon effect runs last, after light and sound have started.
        base.FireEffect(target, IsLowFrameDevice);
    }

    /// <summary>
    /// Waits 0.3 seconds so the shell drop follows the shot sound.
    /// </summary>
    private IEnumerator BulletShellSound()
    {
        yield return new WaitForSeconds(0.3f);

        // The integer overload of Random.Range excludes its upper bound, so this yields 0 or 1 and
        // each drop sound has an even chance.
        switch(Random.Range(0,2))
        {
            case 0:
                ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_gun_shell_drop_1);
                break;
            case 1:
                ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_gun_shell_drop_2);
                break;
        }
    }

    // 허리 탄환을 다 쓴것
    //
    public bool IsEmptyAmmo()
    {
        // Looks at reserve ammo only; loaded rounds are ignored.
        if(m_Ammo.MyVar <= 0)
            return true;
        else
            return false;
    }

    // 총이 명령을 받았으나, m16만 Empty가 없다.
    //
    public bool IsEmptyBullet()
    {
        // Going by the code, true means a round can be fired: always under an unlimited magazine,
        // otherwise only while the loaded count is above zero.
        if (ObjectManagerScript.PlayerScript.GetUnlimitedMagazine())
            return true;

        if (ObjectManagerScript.PlayerScript.GetUnlimitedAmmo())
        {
            if (m_CurrentMagazine.MyVar > 0)
                return true;
            else
                return false;
        }
        
        if (m_CurrentMagazine.MyVar <= 0)
            return false;
        else
            return true;
    }

    // XML에서 MaxMagazine의 값이 없을 경우 Gun.cs에서 스스로 계산해서 넣는다. 그러므로 함수를 만들어서
    // 외부에서 MaxMagazine 값에 접근하지 못하게 한다.
    //
    public int GetMaxiumMagazineSize()
    {
        // Fills in a missing magazine size on demand: with no ammo data the ammo becomes 60 and
        // the magazine 20. The return value is m_UsingMaxMagazine, which can include ability
        // bonuses or reload raises.
        if (m_MaxMagazine == 0)
        {
            if (m_MaxAmmo == 0)
			{
                m_MaxAmmo = 60;
			}
            m_MaxMagazine = m_MaxAmmo / 3;

            m_UsingMaxMagazine = m_MaxMagazine;
        }
        
        return m_UsingMaxMagazine;
    }

    public int GetMaxiumAmmoSize()
    {
        // A power-up ratio above 1 scales the capacity with truncation: 50 ammo at 1.25 gives 62.
        // A ratio of 1 or less returns the stored value.
        float ratio = ObjectManagerScript.PlayerScript.GetPowerUpRatio_Item();
        if (ratio > 1)
            return (int)(m_MaxAmmo * ratio);
        else
            return m_MaxAmmo;
    }

    /// <summary>
    /// Fires the sub gun's Gun with IsSubGun set, which bypasses the sub gun's own cooldown and
    /// magazine; this gun pays the cost by setting its own cooldown and spending one of its own
    /// rounds.
    /// </summary>
    public bool Fire_SubGun(Ray ray,int BulletNum)
    {
        if (m_SubGun == null)
            return false;

        // Computed before the gate so GetFireDelay reflects the current stats even when the shot
        // is refused.
        m_FireDelay = 1f / (m_FireRateParameter1 * GetFireRate() + m_FireRateParameter2);
        
        if ( m_FireElapsedTime <= 0 && m_CurrentMagazine.MyVar > 0)
        {
            m_SubGun.GetComponent<Gun>().Fire(ray,BulletNum,true);
            
            if(ObjectManagerScript.PlayerScript.m_EquipmentAbility.m_IsUse_FireRateBoost)
            {
                // Converts the delay to shots per second, adds the equipment value, and converts
                // back. A 0.2 second delay is 5 shots per second; adding 5 gives 10, so the delay
                // becomes 0.1 seconds. GetFireRate has already applied the same value once as a
                // percentage.
                float FireRate = 1f/m_FireDelay;	// DPS
                FireRate += ObjectManagerScript.PlayerScript.m_EquipmentAbility.GetEquipmentAbilityValue(EEquipmentAbility.E_eFireRateBoost);
                m_FireDelay = 1f/FireRate;
            }

            m_FireElapsedTime = m_FireDelay;
            
            m_CurrentMagazine.MyVar --;
            
            // Keeps the snapshot in step so a restart restores this count.
            m_BulletCount_BeforeJump = m_CurrentMagazine.MyVar;
            
            CheckReloadAlarm();
            
            ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetCurrentBullet(m_CurrentMagazine.MyVar, m_UsingMaxMagazine);
            
            return true;
        }
        
        return false;
    }

	// Buff 패킷이 너무 빠르게 들어와서 일단 여기에 넣음
	private IEnumerator Fire2(Ray ray, int BulletNum, bool IsSubGun)
	{
        // Consumes the test-shot flag so only the first shot after SetFirstCreateTestShot is
        // treated as a test. Fire2 holds no yield that waits, so StartCoroutine runs it to the end
        // within the Fire call.
        bool IsFirstCreateTestShot = false;
        if (m_FirstCreateTestShot)
        {
            m_FirstCreateTestShot = false;
            IsFirstCreateTestShot = true;
        }

        if (ObjectManagerScript.PlayerScript.GetUnlimitedAmmo())
        {
            // Unlimited modes refill only the M60 and weapon IDs 400 through 499; other guns keep
            // counting down here.
            if (m_WeaponID == EWeaponName.E_M60 || ((int)m_WeaponID >= 400 && (int)m_WeaponID < 500))
                m_Ammo.MyVar = m_MaxAmmo;
        }        
        if (ObjectManagerScript.PlayerScript.GetUnlimitedMagazine())
        {
            if (m_WeaponID == EWeaponName.E_M60 || ((int)m_WeaponID >= 400 && (int)m_WeaponID < 500))
                m_CurrentMagazine.MyVar = GetMaxiumMagazineSize();
        }
        if (IsSubGun)
        {
            // A sub gun always gets exactly one loaded round, which AfterFire does not spend
            // because IsSubGun is true.
            m_CurrentMagazine.MyVar = 1;
        }

        // In this game mode both magazine and reserve are refilled to full before every shot.
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_1945_METALZOMBIE)
        {
            m_Ammo.MyVar = m_MaxAmmo;
            m_CurrentMagazine.MyVar = GetMaxiumMagazineSize();
        }

        // Both hit lists are reused across shots, so the previous shot's hits are dropped first.
        m_RayHitArray.Clear();
        AllHitObject.Clear();

        ObjectManagerScript.Vibrating(5);

        // 모든 총 공통으로 발동되는 장비 효과. 첫발공격력 증가
        for (int i = 0; i < m_GunAbilityList.Length; ++i)
        {
            if (m_GunAbilityList[i].GetAbilityType() == EWeaponAbility.E_AdvancedFirstBullet)
            {
                // Only the effect is started here; the extra damage comes later in Hit. The loop
                // stops at the first AdvancedFirstBullet ability, and a power-up item suppresses
                // the effect.
                if (!ObjectManagerScript.PlayerScript.GetIsPowerUpRatio_Item() && (m_CurrentMagazine.MyVar == m_UsingMaxMagazine || m_IsFirstShotReady))
                {
                    ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.GunAbility_AdvancedFirstBullet, GetFrontTransform(), true);
                }
                break;
            }
        }
        
        EffectTarget = Vector3.zero;
        
        float DistToEnemy = 0;
        // Berserker stages use a fixed 1000-unit ray; elsewhere the ray reaches five units past
        // the far band, 1005 with defaults and a ratio of 1.
        if (ObjectManagerScript.StageManagerScript.m_IsBerserkerStageManager) 
        {
            DistToEnemy = 1000f;
        }
        else
        {
            DistToEnemy = GetDistanceLv3() + 5.0f;
        }
        
        // RaycastAll returns hits in no set order, which is why AllHitObject is sorted by z
        // further down.
        RaycastHit[]		HitObject = Physics.RaycastAll (ray.origin, ray.direction, DistToEnemy, layerMask);
        
        if (HitObject.Length != 0)
        {
            AllHitObject.AddRange (HitObject);
            EffectTarget = AllHitObject [0].point;
        }
        
        // Each offset is added to the origin in world x and y without rotating it to the ray, and
        // every ray uses the same direction and length; one collider can appear in several rays'
        // results.
        for (int i = 0; i < m_BulletCount - 1; ++i)
        {
            RaycastHit[]	HitObjects = Physics.RaycastAll (ray.origin + m_Target_Point [i], ray.direction,DistToEnemy,layerMask);
            
            if (HitObjects.Length != 0)
                AllHitObject.AddRange (HitObjects);
        }

        // A shot made while the continuous-shot flag is still set reports to the crosshair
        // manager; the flag is set again either way.
        if (ObjectManagerScript.PlayerScript.m_ContinuousShot == true)
            ObjectManagerScript.CrossHairManagerScript.AddContinuousShot();

        ObjectManagerScript.PlayerScript.m_ContinuousShot = true;

        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
        {
            bool		IsDefBuildingHit = false;
            RaycastHit	Def_Hit;
            // This ray has no mask, so it uses Unity's default raycast layers. When its first hit
            // is tagged Defence_Building, every enemy hit is dropped and the building absorbs the
            // shot.
            if (Physics.Raycast(ray.origin,ray.direction,out Def_Hit, DistToEnemy) && Def_Hit.collider.CompareTag("Defence_Building"))
            {
                IsDefBuildingHit = true;
            }
            
            if (IsDefBuildingHit)
            {
                for(int i=0;i<AllHitObject.Count;++i)
                {
                    AllHitObject.Clear();
                }
            }
        }

        // Stage ray limited to 100 units; when it misses, hit_Stage.collider is null and the plane
        // branches below pick the effect point.
        Physics.Raycast(ray,out hit_Stage,100f,layerMask_Stage);

        
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
        {
            // BG_Object에 총알이 맞았을 때 이펙트 작업. 캐릭터 몸보다 가까운 BG_Object이면 이펙트 출력, 그렇지 않으면 캐릭터에 맞는 걸로 간주
            if (hit_Stage.collider != null && (hit_Stage.collider.CompareTag ("Defence_Building") || hit_Stage.collider.CompareTag ("Defence_Ground") || hit_Stage.collider.CompareTag ("BG_Object")))
            {
                // Nothing hittable and the bullet struck scenery: show the impact at the stage
                // point, spend the round, play the concrete sound unless this is the test shot,
                // and end the shot.
                if (AllHitObject.Count == 0)
                {
                    weaponManager.StartBGImpact (hit_Stage.point);
                    AfterFire (IsSubGun, hit_Stage.point);

                    if (IsFirstCreateTestShot == false)
                        ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_hit_concrete);
                    yield break;
                }

                EffectTarget = hit_Stage.point;
            }
            else
            {
                // 총알이 정해진 높이의 평면과 만나는 지점을 이펙트 위치로 쓴다
                Vector3 Cm = ray.origin;
                // The far point 200 units along the ray gives a second point on the line. The
                // formulas below find where that line crosses height y: x = (Cm.x(Tg.y - y) +
                // Tg.x(y - Cm.y)) / (Tg.y - Cm.y). With Cm at (0,20,0) and Tg at (0,0,200), y = 10
                // gives z = 100, halfway down.
                Vector3 Tg = ray.origin + (ray.direction * 200f);
                // A level ray would make Tg.y - Cm.y zero in the divisions below; replacing Tg.y
                // with 0.1 gives a nonzero denominator whenever the origin is not also at height
                // 0.1.
                if (Tg.y - Cm.y == 0)
                    Tg.y = 0.1f;

                float y = 10f;
                // The plane sits at height 10, or at 100 when the far point is above the player,
                // so upward shots land their effect high.
                if (Tg.y > ObjectManagerScript.PlayerScript.GetPosition().y)
                    y = 100f;

                EffectTarget.x = (Cm.x * (Tg.y - y) + Tg.x * (y - Cm.y)) / (Tg.y - Cm.y);
                EffectTarget.z = (Cm.z * (Tg.y - y) + Tg.z * (y - Cm.y)) / (Tg.y - Cm.y);
                EffectTarget.y = y;

                // No targets at all: the round is still spent and the effect plays at the plane
                // point.
                if (AllHitObject.Count == 0)
                {
                    AfterFire(IsSubGun, EffectTarget);
                    yield break;
                }
            }
        }
        else
        {
            // Outside defence mode only the BG_Object tag counts as scenery for the impact effect.
            if (hit_Stage.collider != null && hit_Stage.collider.CompareTag ("BG_Object"))
            {
                if (AllHitObject.Count == 0)
                {
                    weaponManager.StartBGImpact (hit_Stage.point);
                    AfterFire (IsSubGun, hit_Stage.point);

                    if (IsFirstCreateTestShot == false)
                        ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_hit_concrete);
                    yield break;
                }

                EffectTarget = hit_Stage.point;
            }
            else
            {
                // 총알이 바닥 평면과 만나는 지점. 플레이어보다 앞이 아니면 높이 10의 평면으로 계산
                Vector3 Cm = ray.origin;
                Vector3 Tg = ray.origin + (ray.direction * 200f);
                if (Tg.y - Cm.y == 0)
                    Tg.y = 0.1f;

                // The y = 0 case of the same formula, the ground plane: with Cm at (0,20,0) and Tg
                // at (0,0,200) the point is z = 200. EffectTarget.y keeps whatever value it
                // already holds.
                EffectTarget.x = (Cm.x * Tg.y - Tg.x * Cm.y) / (Tg.y - Cm.y);
                EffectTarget.z = (Cm.z * Tg.y - Tg.z * Cm.y) / (Tg.y - Cm.y);

                // A ground point behind the player means the ray does not come down in front, so
                // the height-10 plane is used instead.
                if (EffectTarget.z < ObjectManagerScript.PlayerScript.GetPosition().z)
                {
                    float y = 10f;
                    EffectTarget.x = (Cm.x * (Tg.y - y) + Tg.x * (y - Cm.y)) / (Tg.y - Cm.y);
                    EffectTarget.z = (Cm.z * (Tg.y - y) + Tg.z * (y - Cm.y)) / (Tg.y - Cm.y);
                    EffectTarget.y = y;
                }

                if (AllHitObject.Count == 0)
                {
                    AfterFire(IsSubGun, EffectTarget);
                    yield break;
                }
            }
        }

        // Damage is the amount computed for the previous target; a die-combo hit further down
        // passes this value, which is 0 when it comes first. SortZ orders the hits nearest z
        // first.
        float Damage = 0;
        // 앞에 있는 적부터 죽어야 하니까 정렬 후 체크(SortZ에서 오름차순으로 설정했음)
        AllHitObject.Sort (SortZ);

        // Builds m_RayHitArray from the sorted hits, stopping at five entries.
        for (int i = 0; i < AllHitObject.Count; ++i)
        {
            if (AllHitObject[i].collider.gameObject.layer == EnemyLayer)
            {
                // 같은 좀비의 다른 히트박스는 한 번만 처리
                bool Find = false;
                // One zombie can own several hit colliders and be struck by several rays; a later
                // collider whose zombie is already listed is skipped.
                for (int k = 0; k < m_RayHitArray.Count; ++k)
                {
                    if (m_RayHitArray [k].collider.gameObject.layer == EnemyLayer)
                    {
                        ZombieHitCollider s01 = m_RayHitArray [k].collider.gameObject.GetComponent<ZombieHitCollider>();
                        ZombieHitCollider s02 = AllHitObject [i].collider.gameObject.GetComponent<ZombieHitCollider>();
                        
                        if (s01 != null && s02 != null && s01.GetZombie() == s02.GetZombie())
                        {
                            Find = true;
                            break;
                        }
                    }
                }
                
                if (Find)
                    continue;

                {
                    // 포격을 통해서 이펙트가 있는 총이 발사되다보니 총검이 소환되기 전 좀비에게 데미지가 들어가서 조건을 추가함 
                    ZombieHitCollider myUnibody = AllHitObject [i].collider.gameObject.GetComponent<ZombieHitCollider>();

                    // Disabled zombies are ignored. Living ones are always taken; dead ones only
                    // when they are in a sky-combo death or are one of the three airborne kinds
                    // named below.
                    if (myUnibody != null && myUnibody.GetZombieScript().Enable == true)
                    {
                        if(myUnibody.GetZombieScript().GetHP() > 0)
                            m_RayHitArray.Add(AllHitObject[i]);
                        else
                        {					
                            // 하늘에서 떨어져 죽는 경우는 최우선으로 처리
                            if(myUnibody.GetZombieScript().m_IsSkyComboDie)
                                m_RayHitArray.Add(AllHitObject[i]);
                            // 공중에 있는 좀비만 처리
                            // 히트박스 전부 처리하는 방식으로 수정 13.07.25
                            else if(myUnibody.GetZombieScript().GetZombieKind() == Zombie.EZombieKind.eZombieKind_Gargoyle || myUnibody.GetZombieScript().GetZombieKind() == Zombie.EZombieKind.eZombieKind_Shooter || myUnibody.GetZombieScript().GetZombieKind() == Zombie.EZombieKind.eZombieKind_DoctorShooter)
                                m_RayHitArray.Add(AllHitObject[i]);
                        }
                    }
                }
            }
            else
            {
                // Cards, objects, enemy weapons and other non-enemy hits go straight in.
                m_RayHitArray.Add(AllHitObject[i]);
            }
            
            if (m_RayHitArray.Count >= 5)
                break;
        }

        // Counts targets that actually took damage; it drives the penetration falloff and the
        // per-target delay passed to Hit.
        int PenetrationIndex = 0;
        
        Vector3 GunPos = this.transform.position;
        Vector3 PlayerPos = ObjectManagerScript.PlayerScript.GetPosition();

        bool AlreadyZombieHitted = false;

        ////////////////////////////////////////
        // 총기 고유능력
        ////////////////////////////////////////
        
        // 관통력
        float FinalPenetration = m_Penetration;
        // The float overload of Random.Range includes both ends, so 0 is possible and is ruled out
        // by the check below.
        float RandPenetration = Random.Range(0f,100f);
        bool IsGunAbilityPenetration = false;

        // The equipment penetration rate is added on top of the gun ability's chance when both
        // exist.
        float FinalPenetrationPer = m_PenetrationPercent;
        if (ObjectManagerScript.PlayerScript.m_EquipmentAbility.m_IsUse_PenetrationRate)
        {
            float PenentValue = ObjectManagerScript.PlayerScript.m_EquipmentAbility.GetEquipmentAbilityValue(EEquipmentAbility.E_ePenetrationRate);
            FinalPenetrationPer += PenentValue;
        }
        
        if (m_IsGunAbility_Penetration)
        {
            // A roll at or under the chance sets penetration to 100, which removes all falloff.
            // With a 30 percent chance, rolls from just above 0 to 30 succeed.
            if (RandPenetration != 0 && RandPenetration <= FinalPenetrationPer && FinalPenetrationPer != 0)
            {
                FinalPenetration = 100f;//100 이면 무한 관통 60이면 세마리
                IsGunAbilityPenetration = true;
            }
        }
        
        bool EquipmentPenetration = false;
        // The equipment roll happens only when the gun has no Penetration ability; success also
        // sets penetration to 100 and marks the effect for the first damaged target.
        if (!m_IsGunAbility_Penetration)
        {
            if (ObjectManagerScript.PlayerScript.m_EquipmentAbility.m_IsUse_PenetrationRate)
            {
                float PenentValue = ObjectManagerScript.PlayerScript.m_EquipmentAbility.GetEquipmentAbilityValue(EEquipmentAbility.E_ePenetrationRate);
                
                if (PenentValue >= Random.RandomRange(0.0f, 100.0f))
                {
                    EquipmentPenetration = true;
                    FinalPenetration = 100f;
                }
            }
        }

        // 장비 어빌리티 발동 여부는 한 발에 한 번만 정한다
        bool UseEquipLightningAttack = false;
        // Each equipment proc is rolled once per shot here and then applies to every target the
        // shot damages.
        bool UseEquipFireAttack = false;
        bool UseAbsorbHP = false;

        if(ObjectManagerScript.PlayerScript.m_EquipmentAbility.m_IsUse_LightningAttack)
        {
            float EquipLightningValue = ObjectManagerScript.PlayerScript.m_EquipmentAbility.GetEquipmentAbilityValue(EEquipmentAbility.E_eLightningAttack);
            // Chance in percent is value * (0.16 + 0.014 * (60 - fireRate)). A value of 10 with
            // fire rate 20 gives 10 * 0.72 = 7.2 percent; fire rates above about 71.4 make it
            // negative, so the roll cannot succeed.
            EquipLightningValue = ((EquipLightningValue / 100f) * (0.16f + 0.014f * (60 - GetFireRate())));
            EquipLightningValue *= 100f;
            if(EquipLightningValue >= Random.RandomRange(0.0f, 100.0f))
                UseEquipLightningAttack = true;
        }

        if(ObjectManagerScript.PlayerScript.m_EquipmentAbility.m_IsUse_FireAttack)
        {
            float EquipFireValue = ObjectManagerScript.PlayerScript.m_EquipmentAbility.GetEquipmentAbilityValue(EEquipmentAbility.E_eFireAttack);
            EquipFireValue = ((EquipFireValue / 100f) * (0.16f + 0.014f * (60 - GetFireRate())));
            EquipFireValue *= 100f;
            if(EquipFireValue >= Random.RandomRange(0.0f, 100.0f))
                UseEquipFireAttack = true;
        }

        if(ObjectManagerScript.PlayerScript.m_EquipmentAbility.m_IsUse_AbsorbHP)
        {
            float EquipHPValue = ObjectManagerScript.PlayerScript.m_EquipmentAbility.GetEquipmentAbilityValue(EEquipmentAbility.E_eAbsorbHP);
            // Same formula as above, but the fire rate comes from the player's current gun rather
            // than this one, which can differ when this is a sub gun.
            EquipHPValue = ((EquipHPValue / 100f) * (0.16f + 0.014f * (60 - ObjectManagerScript.PlayerScript.GetCurrentGun().GetComponent<Gun>().GetFireRate())));
            EquipHPValue *= 100f;
            if(EquipHPValue >= Random.RandomRange(0.0f, 100.0f))
                UseAbsorbHP = true;
        }

        // Applies damage to the filtered hits in order, near to far.
        for (int i = 0; i < m_RayHitArray.Count && i < 5; ++i)
        {
            Collider Col = m_RayHitArray[i].collider;
            if (Col == null)
                continue;

            // Distance below is measured to the collider's transform, not to the hit point.
            Vector3 ColPos = Col.transform.position;

            // 좀비보다 먼저 맞은 아이템은 플레이어에게 날아온다
            if (!AlreadyZombieHitted && Col.gameObject.layer == 12)		// Card
            {
                // A card hit before any zombie took damage is marked as shot and flies toward the
                // player at half its distance; objects with IDs 2003, 2004 and 2030 are marked but
                // stay put. Cards do not advance PenetrationIndex.
                float Dist = (PlayerPos - ColPos).magnitude / 2f;
                DropItem DI = Col.gameObject.GetComponent<DropItem>();

                if (DI != null && !DI.GetCreated())
                {
                    DI.ShotTheItem();

                    if (DI.m_ObjectID != 2003 && DI.m_ObjectID != 2004 && DI.m_ObjectID != 2030)
                        DI.GoToPlayer(Dist);
                }
                continue;
            }

			// A shield stops the bullet: impact, hit effect and metal sound, and nothing behind it
			// is damaged.
			if (Col.CompareTag("Shield"))
			{
                weaponManager.StartBGImpact(m_RayHitArray[i].point);
                
                ObjectManagerScript.EffectManagerScript.StartEffect (EffectManager2.eEffectType.UnbeatableZombie_Hit, m_RayHitArray [i].point);
                
                ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_hit_iron);
                break;
            }
            
            if (m_RayHitArray [i].collider.gameObject.layer == EnemyLayer)
            {
                ZombieHitCollider myUnibody = Col.gameObject.GetComponent<ZombieHitCollider>();

                if (myUnibody != null)
                {
                    if (myUnibody.GetZombieScript() != null)
                    {
                        // Survivors and zombies jumping down are passed over without damage and
                        // without using up a penetration step.
                        if (myUnibody.GetZombieScript().GetZombieKind() == Zombie.EZombieKind.eZombieKind_Survivor)
                        {
                            continue;
                        }

                        if (myUnibody.GetZombieScript().GetActionZombie().IsJumpDown())
                            continue;

                        // A zombie in a die combo gets a head-hit sky combo, unless it has a
                        // ZombieHostShooter component, and the bullet stops there in both cases.
                        if (myUnibody.GetZombieScript().IsDieCombo())
                        {
                            if (!myUnibody.GetZombieScript().gameObject.GetComponent<ZombieHostShooter>())
                            {
                                Zombie.HitInfo  info;
                                info.hitType = Zombie.EHitType.eHitType_Head;
                                info.hitCollier = m_RayHitArray [i].collider;
                                info.damage = Damage;
                                info.SlugIndex = 0;
                                info.HitPoint = m_RayHitArray [i].point;
                                info.PenentrationDelay = 0;

                                myUnibody.GetZombieScript().PlaySkyCombo(info, false);
                            }

                            break;
                        }
                    }
                }
            }
            
            float Distance = (GunPos - ColPos).magnitude;
            
            // Base damage from the distance band; see GetDamage.
            Damage = GetDamage(Distance);
            
            // Each earlier damaged target removes (100 - penetration) percent. With penetration
            // 60: the first target takes full damage, the second 60 percent, the third 20 percent,
            // and the fourth would be negative, so the loop ends there. With 100 there is no
            // falloff.
            Damage -= Damage * (PenetrationIndex * (-1.0f * FinalPenetration + 100.0f) / 100.0f);

            // Zero or negative damage ends the shot, so targets beyond the penetration limit are
            // never processed.
            if (Damage > 0)
            {
                AlreadyZombieHitted = true;

                // Without the attack bonus item the multiplier stays 1, so damage still grows by 1
                // percent: 200 becomes 202.
                float IncreaseDamage_Percent = 1.0f;

                if (GameScript.GetDataManager ().m_MyGameInfo.IsItem_AttackBonus ())
                {
                    IncreaseDamage_Percent = ObjectManagerScript.ConfigGameScript.m_IncreaseDamage_Percent;
                } 

                Damage += Damage * IncreaseDamage_Percent / 100f;

                // The equipment penetration effect plays once per shot, on the first target that
                // takes damage.
                if (EquipmentPenetration)
                {
                    ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.GunAbility_PenetrationHit, m_RayHitArray[i].point, 0);
                    ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.GunAbility_Penent);
                    EquipmentPenetration = false;
                }
                
                if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
                {
                    Hit (m_RayHitArray [i], BulletNum, Damage, (PenetrationIndex - 1) * m_PenetrationDelay, PenetrationIndex, IsGunAbilityPenetration, UseEquipLightningAttack, UseEquipFireAttack, UseAbsorbHP);
                }
                else
                {
                    Hit (m_RayHitArray [i], BulletNum, Damage, (PenetrationIndex - 1) * m_PenetrationDelay, PenetrationIndex, IsGunAbilityPenetration, UseEquipLightningAttack, UseEquipFireAttack, UseAbsorbHP);
                }
            }
            else
            {
                break;
            }
            
            // Only reached by targets that were damaged, so skipped zombies and cards do not count
            // against penetration.
            PenetrationIndex++;
        }
        
        // Spends the round and plays the effect after every target has been handled; AllHitObject
        // is emptied so no stale hits remain.
        AfterFire (IsSubGun, EffectTarget, IsFirstCreateTestShot);
        AllHitObject.Clear ();
	}

	// 원래는 여기서 IEnumerator로 코루틴을 돌리고 있었음(Fire2 함수)
    //
    public override bool Fire(Ray ray, int BulletNum, bool IsSubGun = false)
    {
        // Entry point for a shot. Returns true when the shot was accepted; the round itself is
        // spent later in AfterFire, not here.
        if (gameObject.activeSelf == false)
            return false;

        // A normal shot needs the cooldown at zero or below and a loaded round; a sub-gun shot
        // skips both checks because Fire_SubGun already checked its owner.
        if ((m_FireElapsedTime <= 0 && m_CurrentMagazine.MyVar > 0) || IsSubGun)
		{
            m_FireDelay = 1f / (m_FireRateParameter1 * GetFireRate() + m_FireRateParameter2);
            
            if(ObjectManagerScript.PlayerScript.m_EquipmentAbility.m_IsUse_FireRateBoost)
            {
                float FireRate = 1f/m_FireDelay;	// DPS
                FireRate += ObjectManagerScript.PlayerScript.m_EquipmentAbility.GetEquipmentAbilityValue(EEquipmentAbility.E_eFireRateBoost);
                m_FireDelay = 1f/FireRate;
            }
            
            // The cooldown is set before Fire2 runs, so a second Fire in the same frame is
            // refused.
            m_FireElapsedTime = m_FireDelay;

            StartCoroutine(Fire2(ray, BulletNum, IsSubGun));

			return true;
        }

        return false;
    }

    /// <summary>
    /// Finishes a shot: spends a round unless it came from a sub gun, refreshes the UI, re-enables
    /// the crosshair, then plays the fire effect unless this was the test shot.
    /// </summary>
    protected void AfterFire(bool IsSubGun,Vector3 target, bool IsFirstCreateTestShot = false)
    {
        if (IsSubGun == false)
        {
            // 탄창 무한 어빌리티
            if (ObjectManagerScript.PlayerScript.GetUnlimitedMagazine())
            {
                // Under an unlimited magazine the magazine is refilled instead of reduced, so the
                // count never drops.
                m_CurrentMagazine.MyVar = m_UsingMaxMagazine;
                m_BulletCount_BeforeJump = m_CurrentMagazine.MyVar;

                if (!ObjectManagerScript.PlayerScript.GetIsPowerUpRatio_Item())
                    ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetCurrentBullet(m_CurrentMagazine.MyVar, m_UsingMaxMagazine);
            }
            else if (ObjectManagerScript.PlayerScript.GetUnlimitedAmmo())
            {
                // Under unlimited ammo the round is still spent here; Fire2 refills before the
                // next shot only for the guns it lists.
                m_CurrentMagazine.MyVar --;
                m_BulletCount_BeforeJump = m_CurrentMagazine.MyVar;
                
                CheckReloadAlarm();
                
                ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetCurrentBullet(m_CurrentMagazine.MyVar, m_UsingMaxMagazine);
            }
			else
			{
                m_CurrentMagazine.MyVar --;
                m_BulletCount_BeforeJump = m_CurrentMagazine.MyVar;
                
                CheckReloadAlarm();
                
                // While a power-up item is active, the UI count is not refreshed on this path.
                if (!ObjectManagerScript.PlayerScript.GetIsPowerUpRatio_Item())
                    ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetCurrentBullet(m_CurrentMagazine.MyVar, m_UsingMaxMagazine);
			}

            if (ObjectManagerScript.CrossHairManagerScript.GetEnable() == false)
                ObjectManagerScript.CrossHairManagerScript.SetEnable(true);
        }

        if (!IsFirstCreateTestShot)
            FireEffect(target, ObjectManagerScript.PlayerScript.m_IsLowFrameDevice);

        // Hit has already run for this shot, so clearing the flag here means the first-bullet
        // bonus covers at most one shot.
        m_IsFirstShotReady = false;
    }

    /// <summary>
    /// Ascending by hit point z for List.Sort. It never returns 0, so equal z values compare as
    /// greater and their relative order is not fixed.
    /// </summary>
    public static int SortZ(RaycastHit a, RaycastHit b)
    {
        if (a.point.z >= b.point.z)
            return 1;
        else
            return -1;
    }

    // 탄창의 양이 하나(ReloadAlarm을 켜는 기준)인 경우 Reload 알람 설정. Fire 함수에서 사용
    //
    public void CheckReloadAlarm()
    {
        // Threshold is one third of the usable magazine using integer division: 30 gives 10, so
        // the alarm is on at 10 or fewer. A magazine of 2 gives 0, so the alarm only shows when
        // empty.
        if (m_CurrentMagazine.MyVar <= (m_UsingMaxMagazine/3))
        {
            ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetReloadAlarm(true);
            ObjectManagerScript.CrossHairManagerScript.SetReloadAlarm(true);
        }
        else
        {
            ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetReloadAlarm(false);
            ObjectManagerScript.CrossHairManagerScript.SetReloadAlarm(false);
        }
    }

    // 장비 - 번개탄, 화염탄 사격시 주변 좀비에게 피해
    //
    public void ApplyEquipmentAbility_Fire(Zombie HitZombie, float Damage, int BulletNumber)
    {
        // 발동 연출
        if (HitZombie)
        {
            // Dead targets trigger nothing. The effect is placed at a child named "Bip001", which
            // this method expects on every zombie it handles.
            if (HitZombie.GetHP() <= 0)
                return;

            ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.GunAbility_FireShot, HitZombie.gameObject.transform.FindChild("Bip001").transform.position);
            ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.GunAbility_Fire);

            if (HitZombie.GetComponent<CP_BRARIVEL_FlickerTexture>())
            {
                HitZombie.GetComponent<CP_BRARIVEL_FlickerTexture>().StartFlicker_GunAbility_Fire();
            }
        }
        
        // 화염탄 발동
        if (HitZombie != null)
        {
            // Every other living zombie within 2 units takes the full Damage as body range damage.
            List<Zombie>	ZombieList = ObjectManagerScript.ManagerEnemyScript.GetNoDieZombieList(2f, HitZombie.transform.position);
            
            for (int k = 0 ; k < ZombieList.Count; ++k)
            {
                if (HitZombie == ZombieList[k])
                    continue;

                // Each zombie is hit by fire splash at most once per 0.3 seconds of its own timer,
                // which is reset to 0 when it is hit.
                if (ZombieList[k].m_DelayEffectCheckTime_Fire >= 0.3f)
                {
                    Zombie.HitInfo info;
                    info = new Zombie.HitInfo();
                    info.hitType = Zombie.EHitType.eHitType_Body;
                    info.damage = Damage;
                    info.PenentrationDelay = 0;

                    ZombieList[k].Hit_RangeDamage(BulletNumber, info);
                    ZombieList[k].m_DelayEffectCheckTime_Fire = 0f;
                    
                    // 화상 연출, 좀비별로 연출 딜레이를 줘서 왕창 타는 현상 방지
                    if (ZombieList[k].GetComponent<CP_BRARIVEL_FlickerTexture>())
                    {
                        ZombieList[k].GetComponent<CP_BRARIVEL_FlickerTexture>().StartFlicker_GunAbility_Fire();
                    }
                    
					// 불패턴한테서 폭발이펙트 나오지 않게함
					if( HitZombie.GetZombieKind() != Zombie.EZombieKind.eZombieKind_Footballer )
						// 발동 연출
						ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.GunAbility_FireShot, ZombieList[k].gameObject.transform.FindChild("Bip001").transform.position);
                }
            }
        }
    }
    
	// 장비 - 번개 발사시 주변 좀비에게 피해
    //
    public void ApplyEquipmentAbility_Lightning(Zombie HitZombie, float Damage, int BulletNumber)
    {
        // Same pattern as the fire splash, but within 3 units and with no per-zombie delay, so
        // every neighbour is hit on every proc.
        if (HitZombie != null)
        {
			if( HitZombie.GetHP() <= 0 )
					return;
			
            ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.GunAbility_Elect);

            List<Zombie>	ZombieList = ObjectManagerScript.ManagerEnemyScript.GetNoDieZombieList(3f, HitZombie.transform.position);
            
            for (int k = 0 ; k < ZombieList.Count; ++k)
            {
                if (HitZombie == ZombieList[k])
                    continue;

				{
					Zombie.HitInfo info;
					info = new Zombie.HitInfo();
					info.hitType = Zombie.EHitType.eHitType_Body;
					info.damage = Damage;
					info.PenentrationDelay = 0;

					ZombieList[k].Hit_RangeDamage(BulletNumber, info);
	                
	                if (ZombieList[k].GetComponent<CP_BRARIVEL_FlickerTexture>())
	                {
	                    ZombieList[k].GetComponent<CP_BRARIVEL_FlickerTexture>().StartFlicker_GunAbility_Lightning();
	                }

					// 불패턴한테서 폭발이펙트 나오지 않게함
					if( HitZombie.GetZombieKind() != Zombie.EZombieKind.eZombieKind_Footballer )
						// 발동 연출
						ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.GunAbility_LightningShot, ZombieList[k].gameObject.transform.FindChild("Bip001").transform.position);
				}
            }
        }
    }

    /// <summary>
    /// Adds bonus damage to one hit and hands the total to weaponManager.Hit. ExtraDamage collects:
    /// a fire proc doubles the damage, each gun ability adds what its own Hit returns, and a boss
    /// adds the equipment percentage. Lightning harms neighbours only and adds nothing here.
    /// </summary>
    public virtual void Hit(RaycastHit hit, int BulletNum, float Damage, float PenentrationDelay, int PenetrationIndex, bool IsGunAbilityPenetration, bool UseEquipLightningAttack, bool UseEquipFireAttack, bool UseAbsorbHP)
	{
        float ExtraDamage = 0f;

        if (Damage != 0)
        {
            // 장비 어빌리티
            if(ObjectManagerScript.PlayerScript.m_EquipmentAbility.m_IsUse_LightningAttack && UseEquipLightningAttack)
            {
                // The Zombie is taken from the collider's root object; when the root has none,
                // null is passed and the ability method does nothing.
                ApplyEquipmentAbility_Lightning(hit.collider.transform.root.transform.GetComponent<Zombie>(), Damage, BulletNum);
            }
            
            if(ObjectManagerScript.PlayerScript.m_EquipmentAbility.m_IsUse_FireAttack && UseEquipFireAttack)
            {
                ApplyEquipmentAbility_Fire(hit.collider.transform.root.transform.GetComponent<Zombie>(), Damage, BulletNum);
                ExtraDamage += Damage;
            }
            
            // At most one HP item per bullet number, and none from footballer or survivor kinds.
            if(ObjectManagerScript.PlayerScript.m_EquipmentAbility.m_IsUse_AbsorbHP && UseAbsorbHP && m_AbsorbBulletNum != BulletNum)
            {
                ZombieHitCollider myUnibody = hit.collider.gameObject.GetComponent<ZombieHitCollider>();

                if (myUnibody && myUnibody.GetZombieScript() && myUnibody.GetZombieScript().GetZombieKind() != Zombie.EZombieKind.eZombieKind_Footballer && myUnibody.GetZombieScript().GetZombieKind() != Zombie.EZombieKind.eZombieKind_Survivor )
                {
                    m_AbsorbBulletNum = BulletNum;
                    
                    GameObject go = ObjectManagerScript.GetItemObject(2020,false,true,true);
                    
                    if(go)
                    {
                        float HP_Value = ObjectManagerScript.PlayerScript.m_AbsorbHPValue;
                        
                        go.GetComponent<Item_IncreaseHP>().SetIncreaseHP(HP_Value, ZombieType.ESpiritType.AbsorbHP, false);
                        go.GetComponent<DropItem>().SetGettingSpeed(1f);
                        // The item starts at the zombie's Bip01 position lowered or raised to
                        // height 1.
                        go.transform.position = myUnibody.GetZombieScript().GetBip01().transform.position;
                        Vector3 pos = go.transform.position;
                        pos.y = 1;
                        go.transform.position = pos;
                    }
                }
            }
            
            // Each ability adds its bonus only under its own condition: LastFever when player HP
            // is 50 or less; CloseCritical when the hit point is within m_CloseSize of the player;
            // AdvancedFirstBullet on a full magazine or the first shot after reload;
            // AdvancedRemainBullet when few rounds remain. Any other type always adds.
            for (int i = 0 ; i < m_GunAbilityList.Length; ++i)
            {
                if (m_GunAbilityList[i].GetAbilityType() == EWeaponAbility.E_LastFever)
                {
                    if (ObjectManagerScript.PlayerScript.GetCurrentHP() <= 50)
                        ExtraDamage += m_GunAbilityList[i].Hit(hit, BulletNum, Damage);
                }
                else if (m_GunAbilityList[i].GetAbilityType() == EWeaponAbility.E_CloseCritical)
                {
                    Vector3		HitPoint = hit.point;
                    float 		DistToHitPoint = (HitPoint - ObjectManagerScript.Player.transform.position).magnitude;
                    
                    if (((GunAbility_CloseCritical)m_GunAbilityList[i]).m_CloseSize.MyVar >= DistToHitPoint)
                        ExtraDamage += m_GunAbilityList[i].Hit(hit, BulletNum, Damage);
                }
                else if (m_GunAbilityList[i].GetAbilityType() == EWeaponAbility.E_AdvancedFirstBullet)
                {
                    // Clearing the flag after the first damaged target keeps the bonus off later
                    // targets of the same shot, unless the magazine is still full.
                    if (m_CurrentMagazine.MyVar == m_UsingMaxMagazine || m_IsFirstShotReady)
                    {
                        ExtraDamage += m_GunAbilityList[i].Hit(hit, BulletNum, Damage);
                        m_IsFirstShotReady = false;
                    }
                }
                else if (m_GunAbilityList[i].GetAbilityType() == EWeaponAbility.E_AdvancedRemainBullet)
                {
                    float Ratio = ((GunAbility_AdvancedRemainBullet)m_GunAbilityList[i]).m_PowerUpRatio.MyVar;
                    // With a usable magazine of 30 and a ratio of 0.3 the limit is 9, so the bonus
                    // applies at 9 loaded rounds or fewer.
                    float Remain = m_UsingMaxMagazine * Ratio;
                    
                    if (Remain >= m_CurrentMagazine.MyVar)
                        ExtraDamage += m_GunAbilityList[i].Hit(hit, BulletNum, Damage);
                }
                else
                {
                    ExtraDamage += m_GunAbilityList[i].Hit(hit, BulletNum, Damage);
                }
                
                // The penetration effect shows only on the first damaged target, only when this
                // shot's gun-ability roll succeeded, and once per bullet number.
                if (m_GunAbilityList[i].GetAbilityType() == EWeaponAbility.E_Penetration)
                {
                    Vector3 Hitpoint = hit.point;
                    
                    if (PenetrationIndex == 0 && IsGunAbilityPenetration)
                    {
                        ZombieHitCollider HitCollider = hit.collider.gameObject.GetComponent<ZombieHitCollider>();

                        // 불패턴한테서 폭발이펙트 나오지 않게함
                        if (HitCollider && HitCollider.GetZombieScript() && HitCollider.GetZombieScript().GetZombieKind() != Zombie.EZombieKind.eZombieKind_Footballer)
                        {
                            // A dead target skips the effect and moves on to the next ability.
                            if (HitCollider.GetZombieScript().GetHP() <= 0)
                                continue;

                            // 레이저 때문에 예외처리
                            if (m_LastPenetrationHitEffectBulletNum != BulletNum)
                            {
                                ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.GunAbility_PenetrationHit, Hitpoint);
                                ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.GunAbility_Penent);

                                m_LastPenetrationHitEffectBulletNum = BulletNum;
                            }
                        }
                    }
                }
            }
        }

        if (hit.collider.transform.root.GetComponent<Zombie>() != null)
        {
            if (hit.collider.transform.root.GetComponent<Zombie>().m_IsBossZombie == true)
            {
                if (ObjectManagerScript.PlayerScript.m_EquipmentAbility.m_IsUse_AddDamageToHost)
                {
                    float AddValue = 0f;

                    // Adds a percentage of the base damage against boss zombies: 100 damage with a
                    // value of 20 adds 20.
                    AddValue = (Damage * ObjectManagerScript.PlayerScript.m_EquipmentAbility.GetEquipmentAbilityValue(EEquipmentAbility.E_eAddDamageToHost)) / 100f;
                    ExtraDamage += AddValue;
                }
            }
        }

        weaponManager.Hit (hit, Damage + ExtraDamage, PenentrationDelay);
	}

	/// <summary>
	/// Returns the delay computed in Init; it is zero before Init has run.
	/// </summary>
	public override float ReLoad()
	{
		return m_ReloadDelay;
	}

	public void ReLoadPercentReFill (float Per)
	{
		// Rounds the share of m_MaxAmmo on its first decimal digit: 60 at 0.25 is exactly 15; 50
		// at 0.33 is 16.5, whose digit 5 rounds it to 17.
		float		CurTempAmmoSize = m_MaxAmmo * Per;
		int			nTempAmmoSize = (int)((CurTempAmmoSize - (int)CurTempAmmoSize) * 10f);
		
		if (nTempAmmoSize >= 5)
			CurTempAmmoSize = CurTempAmmoSize + 1f;
		
		m_Ammo.MyVar += (int)CurTempAmmoSize;
		if (m_Ammo.MyVar > m_MaxAmmo)
		{
			m_Ammo.MyVar = m_MaxAmmo;
		}
		
		// ReLoadComplete starts by setting the reserve to m_MaxAmmo.
		ReLoadComplete ();
	}

	public void ReLoadPercentReFill2 (float Per)
	{
		float		CurTempAmmoSize = m_MaxAmmo * Per;
		int			nTempAmmoSize = (int)((CurTempAmmoSize - (int)CurTempAmmoSize) * 10f);
		
		if (nTempAmmoSize >= 5)
			CurTempAmmoSize = CurTempAmmoSize + 1f;
		
		m_Ammo.MyVar += (int)CurTempAmmoSize;
		
		if (m_Ammo.MyVar > m_MaxAmmo)
		{
			m_Ammo.MyVar = m_MaxAmmo;
		}
		
		// Unlike ReLoadPercentReFill, the reserve is also capped so it leaves room for a full
		// magazine: 60 max with a magazine of 20 caps at 40.
		if (m_MaxAmmo - m_MaxMagazine < m_Ammo.MyVar)
			m_Ammo.MyVar = m_MaxAmmo - m_MaxMagazine;
		
		ReLoadComplete ();
	}

	/// <summary>
	/// Loaded plus reserve rounds.
	/// </summary>
	public int GetTotalHasBulletSize ()
	{
		return m_Ammo.MyVar + m_CurrentMagazine.MyVar;
	}

	public void ReLoadSizeReFill(int Size)
	{
		// Empties the magazine into the reserve, adds Size, caps at m_MaxAmmo, then lets
		// ReLoadComplete reload the magazine.
		int TempSize = m_Ammo.MyVar + m_CurrentMagazine.MyVar + Size;
		m_CurrentMagazine.MyVar = 0;
		m_Ammo.MyVar = TempSize;
		
		if (m_Ammo.MyVar > m_MaxAmmo)
		{
			m_Ammo.MyVar = m_MaxAmmo;
		}
		
		ReLoadComplete ();
	}

	/// <summary>
	/// Full refill through SetDefaultMagazine, then the restart snapshot and the UI are updated to
	/// match.
	/// </summary>
	public void ReLoadAllReFill()
	{
		SetDefaultMagazine();
		
		m_BulletCount_BeforeJump = m_CurrentMagazine.MyVar;
		
		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetCurrentBullet(m_CurrentMagazine.MyVar, m_UsingMaxMagazine);
		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetMaxBullet(m_Ammo.MyVar);
	}

    public void ReLoadComplete ()
    {
        // The reserve is set to full first. A magazine above the usable size, as after
        // GetReloadItem, raises the usable size to match and stops; otherwise the gun refills
        // through SetDefaultMagazine. With 60 max and a magazine of 20 that ends at 20 loaded and
        // 40 reserve, so the transfer below moves nothing.
        m_Ammo.MyVar = m_MaxAmmo;
        
        if (m_CurrentMagazine.MyVar > m_UsingMaxMagazine)
        {
            m_UsingMaxMagazine = m_CurrentMagazine.MyVar;
            
            if (gameObject == ObjectManagerScript.PlayerScript.GetCurrentGun())
            {
                ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetCurrentBullet(m_CurrentMagazine.MyVar, m_UsingMaxMagazine);

                ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetMaxBullet(m_Ammo.MyVar);
            }
            
            ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetReloadAlarm(false);
            // Arms the first-bullet bonus for the next shot on this path too.
            m_IsFirstShotReady = true;
            
            return;
        }
        
        // Resets the usable size and both counts; the loaded count is then set to that usable
        // size.
        SetDefaultMagazine();
        m_CurrentMagazine.MyVar = m_UsingMaxMagazine;
        
        // 탄창 사이즈 - 현재 탄창 = 0, 충전해야할 탄환 수 반환
        int TotalAmmo = m_UsingMaxMagazine - m_CurrentMagazine.MyVar;
        
        // 탄창 사이즈에서 현재 사용하는 탄창을 뺀 값이 - 이면 오류, 혹시 몰라서 넣음
        if (TotalAmmo < 0)
            return;
        
        // 사용 하는 탄창(충전하는 탄환의 양) <= 남은 허리 탄환
        if (m_Ammo.MyVar >= TotalAmmo)
        {
            // Moves the difference between usable size and loaded count from reserve into the
            // magazine.
            m_Ammo.MyVar -= TotalAmmo;
            // 탄창에 총알 충전
            m_CurrentMagazine.MyVar = m_UsingMaxMagazine;
        }
        else
        {
            // When the reserve cannot cover the difference, everything left goes into the
            // magazine.
            m_CurrentMagazine.MyVar = m_Ammo.MyVar + m_CurrentMagazine.MyVar;
            m_Ammo.MyVar = 0;
        }
        
        m_BulletCount_BeforeJump = m_CurrentMagazine.MyVar;
        
        if (gameObject == ObjectManagerScript.PlayerScript.GetCurrentGun())
        {
            ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetCurrentBullet(m_CurrentMagazine.MyVar, m_UsingMaxMagazine);
            
            ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetMaxBullet(m_Ammo.MyVar);
        }
        
        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetReloadAlarm(false);
        // Every completed reload arms the first-bullet bonus for the next shot.
        m_IsFirstShotReady = true;
    }

    // Damage = (R1 * Attack + R2) * (AttackParameterLv3 / 100)
    //
    public float GetDamage(float Distance)
    {
        // Picks a band by distance, with limits scaled by the power-up ratio. With attack 100 and
        // parameters 1 and 1 the base is 101: distance 5 gives 101, distance 15 with range 50
        // gives 70 percent, 70.7, and distance 30 gives 60 percent, 60.6.
        float Damage = 0;
        
        // Distance에서 준 값이 DistanceLv1 보다 작으면(근거리)
        if (Distance < GetDistanceLv1())
        {
            Damage = m_RangeParameter1 * GetAttack() + m_RangeParameter2;
        }
        // Distance에서 준 값이 DistanceLv2 보다 작으면(중간거리)
        else if (Distance < GetDistanceLv2())
        {
            float AttackRange = m_AttackParameterLv2_1 * GetRange() + m_AttackParameterLv2_2;
            
            // A large range stat cannot raise damage above the near-band base.
            if (AttackRange > 100)
                AttackRange = 100;
            
            Damage = (m_RangeParameter1 * GetAttack() + m_RangeParameter2) * (AttackRange / 100.0f);
        }
        // 원거리
        else
        {
            float AttackRange = m_AttackParameterLv3_1 * GetRange() + m_AttackParameterLv3_2;
            
            if (AttackRange > 100)
                AttackRange = 100;
            
            Damage = (m_RangeParameter1 * GetAttack() + m_RangeParameter2) * (AttackRange / 100.0f);
        }
        
        return Damage;
    }
    public float GetAccurate () {return m_Accurate;}
    public float GetFireDelay () { return m_FireDelay; }
    public float GetReloadDelay () { return m_ReloadDelay; }
    /// <summary>
    /// Muzzle position from a direct child named MUZZLE, otherwise the gun's own position.
    /// </summary>
    public virtual Vector3 GetFrontPos () 
    {
		if(gameObject.transform.FindChild("MUZZLE"))
        	return gameObject.transform.FindChild("MUZZLE").transform.position;
		else
			return transform.position;
    }
    /// <summary>
    /// Returns null when there is no MUZZLE child; Fire2 passes this to the first-bullet effect.
    /// </summary>
    public virtual Transform GetFrontTransform ()
    {
		if(gameObject.transform.FindChild("MUZZLE"))
        	return gameObject.transform.FindChild("MUZZLE").transform;
		else
			return null;
    }

    public void SetGunLv(int Lv)
    {
        m_Lv = Lv;
    }
    
    public int GetCategory()
    {
        return m_WeaponCategory;
    }
    
    /// <summary>
    /// Loads stats for this weapon and level from the table, then applies transcend, account limit
    /// and skill bonuses to attack, and item and equipment bonuses to ammo. The table must hold an
    /// entry for m_WeaponID at this level; Awake must already have created the wrappers.
    /// </summary>
    public virtual void SetGunAbility(int Lv, bool IsFriendGun,int WeaponCategory,int TranscendLv = 0,int TranscendValue = 0)
    {
        m_Lv = Lv;
        m_WeaponCategory = WeaponCategory;
        GunAbilityTable.GunLevelInfo FindGunLevelInfo = ObjectManagerScript.GunAbilityTableScript.GetGunLevelInfo(m_WeaponID, m_Lv);
        int TranscendAttack = 0;
        
        // 무기 진화를 했으면
        if(TranscendLv > 0)
        {
            TranscendAttack = ObjectManagerScript.WeaponTranscendTableScript.GetUpgradeAbilityDefaultAbility(WeaponCategory,TranscendLv);
        }
        
        m_Range.MyVar = FindGunLevelInfo.GetRange();

		// Transcend adds a flat amount: a table attack of 100 with 20 from transcend gives 120.
		m_Attack.MyVar = FindGunLevelInfo.GetAttack() + TranscendAttack + TranscendValue;

		// The weapon entry supplies the grade for the limit lookup. Attack is multiplied by the
		// account limit percent, then raised by the skill percent: 120 at an 80 percent limit is
		// 96, and a 10 percent skill makes it 105.6.
		WeaponList.WeaponInfo WeaponItem = DataManager.Instance ().m_WeaponList.GetWeaponInfoByID (m_WeaponID);
        //"유저 등급에 따른 무기 제한값 가져오기(상대 퍼센트)"
		m_Attack.MyVar = m_Attack.MyVar * ObjectManagerScript.AccountTableScript.GetAccountWeaponLimitValue(DataManager.Instance().m_MyUserInfo.GetAccountGradeValue(),WeaponItem.Grade) * 0.01f;

        //"유저 스탯 적용하기(Total 스킬 스탯 퍼센트)"
		m_Attack.MyVar += m_Attack.MyVar * ( ObjectManagerScript.AccountTableScript.GetTotalAccountSkillAttackValue(DataManager.Instance().m_MyUserInfo.GetAccountSkillInfo01(),DataManager.Instance().m_MyUserInfo.GetAccountSkillInfo02()) * 0.01f );
        
        m_FireRate.MyVar = FindGunLevelInfo.GetFireRate();
        m_Reload.MyVar = FindGunLevelInfo.GetReload();
        // Resets the magazine to the table value without the ability bonus; StartCheckGunAbility
        // must run again to add it back.
        m_MaxMagazine = FindGunLevelInfo.GetMagazine();
        m_AbilityMagazineBonus = 0;
        m_Ammo.MyVar = FindGunLevelInfo.GetAmmo();
        m_MaxAmmo = FindGunLevelInfo.GetAmmo();
        
        m_Accurate = FindGunLevelInfo.GetAccurate();
        
        m_Penetration = FindGunLevelInfo.GetPenetration();
        
        // 장비 - 리필 보너스 일 경우
        if (GameScript.GetDataManager().m_MyGameInfo.IsItem_BulletBonus())
        {
            // Both values rise by 30 percent with truncation: 60 becomes 78.
            m_Ammo.MyVar = m_Ammo.MyVar + (int)(m_Ammo.MyVar * 0.3f);
            m_MaxAmmo = m_MaxAmmo + (int)(m_MaxAmmo * 0.3f);
        }

        // 장비 - 탄창 보너스 일 경우
        if(ObjectManagerScript.PlayerScript.m_EquipmentAbility.m_IsUse_ExtraBullet)
        {
            m_Ammo.MyVar = m_Ammo.MyVar + (int)ObjectManagerScript.PlayerScript.m_EquipmentAbility.GetEquipmentAbilityValue(EEquipmentAbility.E_eExtraBullet);
            m_MaxAmmo = m_MaxAmmo + (int)ObjectManagerScript.PlayerScript.m_EquipmentAbility.GetEquipmentAbilityValue(EEquipmentAbility.E_eExtraBullet);
        }
        
        // 친구 총에 사용하는 데이터 
        // 친구 총은 탄창과 맥스 앰묘가 다른 총들의 1/2
        if (IsFriendGun)
            {
            // A friend gun has half the capacity, truncated: 78 becomes 39.
            m_MaxAmmo = (int)(m_MaxAmmo/2f);
            m_Ammo.MyVar = m_MaxAmmo;
        }
        // SetDefaultMagazine then sets the reserve to capacity minus magazine, replacing the
        // reserve values written above.
        SetDefaultMagazine();
    }

    // AddWeaponPower(먼저), Debug 값으로 쓰기
    //
    public void SetGunAbility(float Range, float Attack, float FireRate, float Reload, int Magazine, int Ammo, float Penetration)
    {
        // Direct assignment of every stat, followed by the same magazine split as the table
        // overload.
        m_Range.MyVar = Range;
        m_Attack.MyVar = Attack;
        m_FireRate.MyVar = FireRate;
        m_Reload.MyVar = Reload;
        m_Ammo.MyVar = Ammo;
        m_MaxMagazine = Magazine;
        m_AbilityMagazineBonus = 0;
        m_MaxAmmo = Ammo;
        m_Penetration = Penetration;
        SetDefaultMagazine();
    }
    
	/// <summary>
	/// Adds the ability component by type name, sets its value from the ability list at parameter 1
	/// (FrostPillar also gets parameter 2), then rebuilds m_GunAbilityList from all GunAbility
	/// components and rescans. An unknown ability adds nothing but still triggers the rebuild and
	/// rescan.
	/// </summary>
	public void SetSpecialAbility2(EWeaponAbility Ability, int AbilityLv)
	{
		switch (Ability)
		{
		case EWeaponAbility.E_AdvancedRemainBullet:
			gameObject.AddComponent ("GunAbility_AdvancedRemainBullet");
			gameObject.GetComponent<GunAbility_AdvancedRemainBullet> ().SetAbilityValue (ObjectManagerScript.GunAbilityListScript.GetGuAbilityValue (Ability, 1, AbilityLv));
				break;
		case EWeaponAbility.E_Training:
			gameObject.AddComponent ("GunAbility_Training");
			gameObject.GetComponent<GunAbility_Training> ().SetAbilityValue (ObjectManagerScript.GunAbilityListScript.GetGuAbilityValue (Ability, 1, AbilityLv));
				break;
		case EWeaponAbility.E_LastFever:
			gameObject.AddComponent ("GunAbility_LastFever");
			gameObject.GetComponent<GunAbility_LastFever> ().SetAbilityValue (ObjectManagerScript.GunAbilityListScript.GetGuAbilityValue (Ability, 1, AbilityLv));
				break;
		case EWeaponAbility.E_CloseCritical:
			gameObject.AddComponent ("GunAbility_CloseCritical");
			gameObject.GetComponent<GunAbility_CloseCritical> ().SetAbilityValue (ObjectManagerScript.GunAbilityListScript.GetGuAbilityValue (Ability, 1, AbilityLv));
				break;
		case EWeaponAbility.E_AdvancedFirstBullet:
			gameObject.AddComponent ("GunAbility_AdvancedFirstBullet");
			gameObject.GetComponent<GunAbility_AdvancedFirstBullet> ().SetAbilityValue (ObjectManagerScript.GunAbilityListScript.GetGuAbilityValue (Ability, 1, AbilityLv));
				break;
		case EWeaponAbility.E_AdvancedBulletShell:
			gameObject.AddComponent ("GunAbility_AdvancedBulletShell");
			gameObject.GetComponent<GunAbility_AdvancedBulletShell> ().SetAbilityValue (ObjectManagerScript.GunAbilityListScript.GetGuAbilityValue (Ability, 1, AbilityLv));
				break;
		case EWeaponAbility.E_Penetration:
			gameObject.AddComponent ("GunAbility_Penetration");
			gameObject.GetComponent<GunAbility_Penetration> ().SetAbilityValue (ObjectManagerScript.GunAbilityListScript.GetGuAbilityValue (Ability, 1, AbilityLv));
				break;
		case EWeaponAbility.E_HeadShot:
			gameObject.AddComponent ("GunAbility_HeadShot");
			gameObject.GetComponent<GunAbility_HeadShot> ().SetAbilityValue (ObjectManagerScript.GunAbilityListScript.GetGuAbilityValue (Ability, 1, AbilityLv));
				break;
		case EWeaponAbility.E_Adrenaline:
			gameObject.AddComponent ("GunAbility_Adrenaline");
			gameObject.GetComponent<GunAbility_Adrenaline> ().SetAbilityValue (ObjectManagerScript.GunAbilityListScript.GetGuAbilityValue (Ability, 1, AbilityLv));
				break;
		case EWeaponAbility.E_RegenerateMagazine:
			gameObject.AddComponent ("GunAbility_RegenerateMagazine");
			gameObject.GetComponent<GunAbility_RegenerateMagazine> ().SetAbilityValue (ObjectManagerScript.GunAbilityListScript.GetGuAbilityValue (Ability, 1, AbilityLv));
				break;
		case EWeaponAbility.E_FireShot:
			gameObject.AddComponent ("GunAbility_FireShot");
			gameObject.GetComponent<GunAbility_FireShot> ().SetAbilityValue (ObjectManagerScript.GunAbilityListScript.GetGuAbilityValue (Ability, 1, AbilityLv));
				break;
		case EWeaponAbility.E_BodyShot:	// 행운
			gameObject.AddComponent ("GunAbility_BodyShot");
			gameObject.GetComponent<GunAbility_BodyShot> ().SetAbilityValue (ObjectManagerScript.GunAbilityListScript.GetGuAbilityValue (Ability, 1, AbilityLv));
				break;
		case EWeaponAbility.E_RegenerateAmmo:
			gameObject.AddComponent ("GunAbility_RegenerateAmmo");
			gameObject.GetComponent<GunAbility_RegenerateAmmo> ().SetAbilityValue (ObjectManagerScript.GunAbilityListScript.GetGuAbilityValue (Ability, 1, AbilityLv));
				break;
		case EWeaponAbility.E_FrostPillar:
			gameObject.AddComponent ("GunAbility_FrostPillar");
			gameObject.GetComponent<GunAbility_FrostPillar> ().SetAbilityValue (ObjectManagerScript.GunAbilityListScript.GetGuAbilityValue (Ability, 1, AbilityLv));
			gameObject.GetComponent<GunAbility_FrostPillar> ().SetAbilityValue2 (ObjectManagerScript.GunAbilityListScript.GetGuAbilityValue (Ability, 2, AbilityLv));
				break;
		case EWeaponAbility.E_LightningShot:
			gameObject.AddComponent ("GunAbility_LightningShot");
			gameObject.GetComponent<GunAbility_LightningShot> ().SetAbilityValue (ObjectManagerScript.GunAbilityListScript.GetGuAbilityValue (Ability, 1, AbilityLv));
				break;
		case EWeaponAbility.E_Critical:
			gameObject.AddComponent ("GunAbility_Critical");
			gameObject.GetComponent<GunAbility_Critical> ().SetAbilityValue (ObjectManagerScript.GunAbilityListScript.GetGuAbilityValue (Ability, 1, AbilityLv));
				break;
		case EWeaponAbility.E_CorpseExplosion:
			gameObject.AddComponent ("GunAbility_CorpseExplosion");
			gameObject.GetComponent<GunAbility_CorpseExplosion> ().SetAbilityValue (ObjectManagerScript.GunAbilityListScript.GetGuAbilityValue (Ability, 1, AbilityLv));
				break;
		}

		// GunAbility를 GunAbilityList에 모두 넣어준다.
		m_GunAbilityList = this.gameObject.GetComponents<GunAbility> ();
		// The rescan refills the magazine and reserve through SetDefaultMagazine.
		StartCheckGunAbility();
	}

	// 파워업 Ratio와 곱해서 값을 준다.
	//
    public float GetRange()
    {
        // Every stat getter multiplies by the player's power-up ratio, so all stats and distance
        // bands grow together during a power-up.
        return (m_Range.MyVar * ObjectManagerScript.PlayerScript.GetPowerUpRatio ());
    }
    public float GetAttack()
    {
        float Result = m_Attack.MyVar;
        
        if (ObjectManagerScript.PlayerScript.m_EquipmentAbility.m_IsUse_AttackBoost)
        {
            // Attack boost is a percentage added before the power-up ratio: 100 with a 20 percent
            // boost and a 1.5 ratio gives 180.
            Result = Result + (Result * (ObjectManagerScript.PlayerScript.m_EquipmentAbility.GetEquipmentAbilityValue(EEquipmentAbility.E_eAttackBoost) / 100.0f));
        }
        
        Result = Result * ObjectManagerScript.PlayerScript.GetPowerUpRatio ();
        
        return Result;
    }
    public float GetFireRate()
    {
        float Result = m_FireRate.MyVar;
        
        if(ObjectManagerScript.PlayerScript.m_EquipmentAbility.m_IsUse_FireRateBoost)
        {	
            // Same percentage scheme as attack; Fire and Fire_SubGun add the boost value again as
            // shots per second.
            Result = Result + (Result * (ObjectManagerScript.PlayerScript.m_EquipmentAbility.GetEquipmentAbilityValue(EEquipmentAbility.E_eFireRateBoost) / 100.0f));
        }
        
        Result = Result * ObjectManagerScript.PlayerScript.GetPowerUpRatio ();
        
        return Result;
    }
    public float GetDistanceLv1()
    {
        return (m_DistanceLv1 * ObjectManagerScript.PlayerScript.GetPowerUpRatio ());
    }
    public float GetDistanceLv2()
    {
        return (m_DistanceLv2 * ObjectManagerScript.PlayerScript.GetPowerUpRatio ());
    }
    public float GetDistanceLv3()
    {
        return (m_DistanceLv3 * ObjectManagerScript.PlayerScript.GetPowerUpRatio ());
    }

    // 스테이지 재시작시 사용(총알 무한, 탄창 무한) updateGun
    //
    // 스테이지 재시작시 탄창이 무한인데 재시작 하면 전 스테이지에서 사용한 개수로 나오는 문제 해결
    // 탄창 무한이 아니거나, 맨 처음 실행시킬 때 m_BulletCount_BeforeJump 값이 0이라서 처음에 0개로 표시된다.
    // 총알이 20개(Max)인 상태 후에 -2을 해주면 18개. 처음에 기본 값이 0이므로 -2이면 -2로 현재 개수가 표시된다.
    // 
    public void ResetCurrentStateData(bool UnlimitedAmmo, bool UnlimitedMagazine)
    {
        // Restores the magazine on stage restart. Either unlimited state or a power-up ratio above
        // 1 fills it to the usable maximum; otherwise it returns to the snapshot taken after the
        // last shot or reload.
        m_unlimitiedAmmo = UnlimitedAmmo;
        m_unlimitiedMagazine = UnlimitedMagazine;
        
        if (UnlimitedAmmo)
        {
            m_CurrentMagazine.MyVar = GetMaxiumMagazineSize();
            ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetCurrentBullet(m_CurrentMagazine.MyVar, m_UsingMaxMagazine);
            // Bullet image 0 is used for both unlimited states; the other branches pass the weapon
            // ID.
            ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.ChangeBulletImage(0);
        }
        else if (UnlimitedMagazine)
        {
            m_CurrentMagazine.MyVar = GetMaxiumMagazineSize();
            ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetCurrentBullet(m_CurrentMagazine.MyVar, m_UsingMaxMagazine);
            ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.ChangeBulletImage(0);
        }
        else
        {
            if (ObjectManagerScript.PlayerScript.GetPowerUpRatio_Item () > 1)
            {
                m_CurrentMagazine.MyVar = GetMaxiumMagazineSize();
                ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetCurrentBullet(m_CurrentMagazine.MyVar, m_UsingMaxMagazine);
                ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.ChangeBulletImage((int)m_WeaponID);
                ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetMaxBullet(m_Ammo.MyVar);
            }
            else
            {
                m_CurrentMagazine.MyVar = m_BulletCount_BeforeJump;
                ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetCurrentBullet(m_CurrentMagazine.MyVar,m_UsingMaxMagazine);
                ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.ChangeBulletImage((int)m_WeaponID);
                ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetMaxBullet(m_Ammo.MyVar);
            }
        }
    }
    
    public float GetPelvisZ()
	{
		return m_PelvisZ;
	}
    
	public virtual float GetUIAmmo(int Lv, GunAbilityTable GunAbilityTableScript)
	{
		// Returns the ammo listed for this weapon at the given level, or 0 when the table has no
		// such row.
		GunAbilityTable.GunLevelInfo Lv1Info = GunAbilityTableScript.GetGunLevelInfo(m_WeaponID, Lv);

		if (Lv1Info != null)
		{
			return Lv1Info.GetAmmo();
		}

		return 0.0f;
	}

	// GunAbilityList의 xml에서 레벨 계산
    public virtual int GetUIAbility(EWeaponAbility Ability, int Lv, GunAbilityList GunAbilityListScript, out string Param01Name, out float Param01, out int Param01Type, out string Param02Name, out float Param02, out int Param02Type)
    {
        // Interpolates an ability's display value linearly over its levels: Min + (Lv - 1) * (Max
        // - Min) / (MAX_WEAPON_ABILITY_Lv - 1). With Min 10, Max 50 and a maximum level of 5,
        // level 3 gives 30. The result comes back only through the out parameters; the return
        // value is 0 in every case.
        Param01Name	= string.Empty;
        Param01		= 0.0f;
        Param01Type = 0;
        Param02Name = string.Empty;
        Param02		= 0.0f;
        Param02Type = 1;
        
        GunAbilityList.GunAbilityData GunAbilityData = GunAbilityListScript.GetGunAbilityData(Ability);
        
        // Abilities without data keep the defaults set above, with empty names and zero values.
        if (GunAbilityData.Ability > 0)
        {
            float	MaxLevel = CommonDefine.MAX_WEAPON_ABILITY_Lv - 1;
            float	Factor = GunAbilityData.Min + ((Lv - 1) * ((GunAbilityData.Max - GunAbilityData.Min) / MaxLevel));
            
            Param01Name = LocalizationTable.GetLocalizationText(15001, (int)GunAbilityData.Ability);
            Param01		= Factor;
            Param01Type = GunAbilityData.Type;
            
            switch (Ability)
            {
                case EWeaponAbility.E_Training:
                    break;
                    
                case EWeaponAbility.E_LastFever:
                    break;
                    
                case EWeaponAbility.E_CloseCritical:
                    break;
                    
                case EWeaponAbility.E_AdvancedFirstBullet:
                    break;
                    
                case EWeaponAbility.E_AdvancedBulletShell:
                    break;
                    
                case EWeaponAbility.E_Penetration:
                    break;
                    
                case EWeaponAbility.E_HeadShot:
                    break;
                    
                case EWeaponAbility.E_Adrenaline:
                    break;
                    
                case EWeaponAbility.E_RegenerateMagazine:
                    break;
                    
                case EWeaponAbility.E_FireShot:
                    break;
                    
                case EWeaponAbility.E_BodyShot:
                    break;
                    
                case EWeaponAbility.E_RegenerateAmmo:
                    break;
                    
                case EWeaponAbility.E_FrostPillar:
                    // FrostPillar is the only ability that fills the second parameter, using its
                    // own second min and max.
                    Factor = GunAbilityData.Min2 + ((Lv - 1) * ((GunAbilityData.Max2 - GunAbilityData.Min2) / MaxLevel));

                    Param02Name = GunAbilityData.Name2;
                    Param02		= Factor;
                    Param02Type = GunAbilityData.Type2;

                    break;
                    
                case EWeaponAbility.E_LightningShot:
                    break;
                    
                case EWeaponAbility.E_Critical:
                    break;
                    
                case EWeaponAbility.E_CorpseExplosion:
                    break;
            }
        }
        
        return 0;
    }

    // PauseWindow_Capsule에서 사용. 현재 compsule 내에 있는 탄환 개수 표시
    //
    public int GetCurrentMagazineSize()
    {
        // Loaded rounds; same value as GetCurrentMagazine.
        return m_CurrentMagazine.MyVar;
    }
    
    // GetReloadItem 할 때 쓰는 함수
    //
    public void GetReloadItem()
    {
        // Loads twice the usable magazine, for example 40 on a magazine of 20; the next
        // ReLoadComplete raises m_UsingMaxMagazine to match instead of cutting the count back.
        m_CurrentMagazine.MyVar = GetMaxiumMagazineSize() * 2;
        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetCurrentBullet(m_CurrentMagazine.MyVar, m_UsingMaxMagazine);
    }

    /// <summary>
    /// The body is empty, so all three ref arguments come back unchanged.
    /// </summary>
    public void SetKnockbackData(ref bool IsKnockback, ref float TotalKnockbackTime, ref float DistPerSec)
    {
    }
    
    // 파워업 아이템 상태에 맞춰 탄창과 총알 UI를 갱신한다.
    public void SetPowerUp_Item(float PowerUpRatio)
    {		
        // Under either unlimited state the magazine is refilled to the usable maximum. Otherwise
        // the usable size is first reset to m_MaxMagazine, dropping any raise from a reload item,
        // and the magazine is refilled only when the ratio is above 1.
        if (m_unlimitiedAmmo)		// 무한 탄창 아이템 상태인가 아닌가
        {
            m_CurrentMagazine.MyVar = GetMaxiumMagazineSize();
            ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetCurrentBullet(m_CurrentMagazine.MyVar, m_UsingMaxMagazine);
            ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.ChangeBulletImage((int)m_WeaponID);
            
        }
        else if (m_unlimitiedMagazine)
        {
            m_CurrentMagazine.MyVar = GetMaxiumMagazineSize();
            ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetCurrentBullet(m_CurrentMagazine.MyVar, m_UsingMaxMagazine);
            ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.ChangeBulletImage((int)m_WeaponID);
        }
        else
        {
            if (PowerUpRatio > 1)
            {
                m_UsingMaxMagazine = m_MaxMagazine;
                m_CurrentMagazine.MyVar = GetMaxiumMagazineSize();

                ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetCurrentBullet(GetMaxiumMagazineSize(), m_UsingMaxMagazine);
                ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.ChangeBulletImage((int)m_WeaponID);
                ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetMaxBullet(m_Ammo.MyVar);
            }
            else
            {
                m_UsingMaxMagazine = m_MaxMagazine;
                
                ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetCurrentBullet(m_CurrentMagazine.MyVar, m_UsingMaxMagazine);
                ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.ChangeBulletImage((int)m_WeaponID);
                
                ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetMaxBullet(m_Ammo.MyVar);
            }
        }
    }
    
    /// <summary>
    /// Animation end events are ignored by guns.
    /// </summary>
    public override void AnimCallBack_AnimEnd(CP_AnimationPlayer.SendStruct_AnimEnd SS)
    {
    }
    
    /// <summary>
    /// Flashes the white texture and the original in turn, counting time by the configured on and
    /// off durations instead of measuring it. With time 1 and both durations 0.1, the count passes
    /// 1 after the sixth white phase and the loop ends. Requires a renderer on this object itself.
    /// </summary>
    public IEnumerator ChangeTexture( float time)
    {
        float ElpasedTime = 0.0f;
        while(true)
        {
            gameObject.renderer.material.SetTexture("_MainTex", m_Texture);
            ElpasedTime += ObjectManagerScript.ConfigGameScript.m_PowerShotCharacter_FlickerTime_On;
            yield return new WaitForSeconds(ObjectManagerScript.ConfigGameScript.m_PowerShotCharacter_FlickerTime_On);
            
            if (ElpasedTime > time)
                break;
            
            gameObject.renderer.material.SetTexture("_MainTex", m_OldTexture);
            ElpasedTime += ObjectManagerScript.ConfigGameScript.m_PowerShotCharacter_FlickerTime_Off;
            yield return new WaitForSeconds(ObjectManagerScript.ConfigGameScript.m_PowerShotCharacter_FlickerTime_Off);
            
            if(ElpasedTime > time)
                break;
        }
        
        // Whichever phase the loop ends in, the original texture is put back.
        gameObject.renderer.material.SetTexture("_MainTex", m_OldTexture);
        
        yield break;
        
    }
    
	// 탄수 0인지? 리로드해야할 부분
	//
	public bool IsCheckEmptyBulletGun()
	{
		// True only when reserve and magazine are both exactly zero.
		if (m_Ammo.MyVar == 0)
			if (m_CurrentMagazine.MyVar == 0)
				return true;

		return false;
	}
    
    public int GetCurrentMagazine()
    {
        return m_CurrentMagazine.MyVar;
    }
    
    // M60 사용 중이라면 약혈 또는 소혈조각을 사용할 수 없으니 보여주지 않도록 하기 위해
    public int GetRemainAmmo()
    {
        // Reserve rounds only; loaded rounds are not included.
        return m_Ammo.MyVar;
    }

    public void SetSubGun(GameObject GunObj)
    {
        m_SubGun = GunObj;
    }
    
    public void CheckMaxOutSide()
    {
    }
    
    /// <summary>
    /// Returns one round to the magazine with no cap against the usable size.
    /// </summary>
    public void RecoveryFirstFireShot()
    {
        m_CurrentMagazine.MyVar += 1;
        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetCurrentBullet(m_CurrentMagazine.MyVar, m_UsingMaxMagazine);
    }
    
    /// <summary>
    /// Marks the next Fire2 call as the test shot, which plays no fire effect and no concrete
    /// sound.
    /// </summary>
    public void SetFirstCreateTestShot()
    {
        m_FirstCreateTestShot = true;
    }
}
