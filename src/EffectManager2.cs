/*
 * Keeps pools of effect and projectile objects and places them in the world on request. Start
 * reads the main camera and builds one pool per prefab in each inspector-configured effect entry,
 * plus six fixed-size pools for projectile prefabs. The StartEffect overloads find the entry for a
 * requested effect type and check its in-use cap. They take one object from every pool of that
 * entry, nudge it toward the camera and wake its PlaneEffectPool component. Each successful start
 * raises a per-entry counter that only RemoveEffectUseSize lowers again. OnDestroy clears every
 * pool, and the weapon getters hand out activated projectiles that are registered with
 * ObjectManagerScript.
 */
using UnityEngine;

/// <summary>
/// Unity calls Start before the first frame and OnDestroy on teardown. Callers of StartEffect or
/// the weapon getters therefore depend on Start having run, because the pools and the cached camera
/// are only set there.
/// </summary>
public class EffectManager2 : BaseBehaviour
{

    /// <summary>
    /// One inspector-editable effect slot. It pairs an effect type with one or more prefabs that
    /// are all spawned together each time that type is started.
    /// </summary>
    [System.Serializable]
    public class EffectInfo
    {     
        public string Key;
        public eEffectType EffectType;
        /// <summary>
        /// Prefabs spawned together for this effect. A null element is allowed and is skipped both
        /// when pools are built and when effects start, but a null first element makes every start
        /// of this effect return null.
        /// </summary>
        public GameObject[] ObjList;
        /// <summary>
        /// Built in Start with the same length as ObjList, so PoolList[o] is the pool for
        /// ObjList[o]. Slots whose prefab is null stay null.
        /// </summary>
        public ObjectPool[] PoolList;

        /// <summary>
        /// Zero means the pool size comes from GetEffectMaxSize and starts are not capped. A
        /// positive value is used both as each pool's size and as the limit on CurrentUseSize
        /// checked by StartEffect.
        /// </summary>
        public int MaxSize;
        /// <summary>
        /// Count of starts of this effect not yet released through RemoveEffectUseSize. It is reset
        /// to zero in Start, and its value from the inspector is ignored.
        /// </summary>
        public int CurrentUseSize;
    }


    /// <summary>
    /// Keys for TotalEffectList entries and for the two switch tables. Unity stores serialized enum
    /// fields as their integer value, so inserting or reordering members shifts the types already
    /// assigned in the inspector. Members made only of underscores have no case in either switch
    /// and take the default branches.
    /// </summary>
    public enum eEffectType
    {
        Zombie_Hit_Blood, Zombie_Critical_Hit_Blood, Zombie_Final_Hit_Blood, _____________,
        BG_Bullet_Hit, Bomb_Car, Bomb_Oil, Get_Item, _______________,
        SupportingFire_Shot, SupportingFire_HelperJump, ___________________,
        Smash_Left, Smash_Right, Smashed_Zombie, Smashed_Zombie_LongDistFinish,
        ______________________, Threat_Zombie, ________________________,
        Player_PowerShot, _________________________,
        Hitted_PowerShot , __________________________,
        Laser_Charge, Laser_Throw, Laser_Hit, ___________________________,
        WorkMan_ThrowBrick, WorkMan_FlyBrick, WorkMan_HitBrick, WorkMan_DestroyBrick, 
        ____________________________,
        Shooter_Charge, Shooter_Throw, Shooter_Hit, Shooter_Ball, __________,
        Shooter2_Charge, Shooter2_Throw, Shooter2_Hit, Shooter2_Ball,

        _____________________________,
        NOUSE_GunAbility_LegShot, GunAbility_AdvancedFirstBullet, NOUSE_GunAbility_DestroyObstacle, GunAbility_Penetration, GunAbility_BodyShot,
        GunAbility_AdvancedRemainBullet, GunAbility_AdvancedBulletShell, GunAbility_HeadShot, GunAbility_FireShot, GunAbility_LightningShot, NOUSE_GunAbility_KnockBack, GunAbility_Critical,
        ______________________________,BerserkerMode_Character, PowerShot_DieZombie, Berserker_DieZombie, JumpCharacter, Bike,
        Item_Magnet_Character,       
        Low_HP_Breathe, Zombie_Hit_Blood2,
        Drunken_Bottle, Drunken_Bottle_Break, Drunken_Bottle_Hitted,
        UnbeatableZombie_Shield, UnbeatableZombie_Hit, UnbeatableShield_Shield, UnbeatableFootballZombie_Hit,

        Character_Shield, Character_Shield_Break,
        AirShot, AirShotFinish,
        HitBySmashedZombie, 

        GetItem_Shield, GetItem_PowerShot, GetItem_IncreaseHP_Big, GetItem_IncreaseHP_Small, GetItem_Reload_Big, GetItem_Reload_Small,
        Break_IncreaseHP_Bottle,
        BerserkerStartActon_1, BerserkerStartActon_2, BerserkerStartActon_3_1, BerserkerStartActon_3_2,
        BerserkerStartActon_4,
        GunAbility_PenetrationHit,Gargoyle_Charge,Gargoyle_Throw,Gargoyle_Hit,Gargoyle_Ball,
        GunAbility_FrostPillar,
        Drop_SteelFrame,
        BerserkerAction_Start,
        BerserkerAction_Start2,
        BerserkerAction_Swing1,
        BerserkerAction_Swing2,
        Bat_Effect,
        BerserkerMode_HittedZombie,
        Gargoyle_Ball2,
        GunAbility_LastFever,
        GunAbility_AdvancedFirstBullet_Hit,
        DoctorShooterBall,
        GrenadeBomb,
        ShadowBladeSmashedZombie,
        HostBall,
        PVP_SpeedEffect_Fast,
        PVP_SpeedEffect_VeryFast,
        Kart_1_Bomb,
        Kart_2_Bomb,
        Zombie_Tire,
        Zombie_Kart,
    }

    /// <summary>
    /// Projectile prefabs, each given its own pool of three objects in Start and handed out by the
    /// matching Get...Weapon method. These prefabs are not tied to an effect type.
    /// </summary>
    public GameObject m_ShooterBallObject_1;
    public GameObject m_ShooterBallObject_2;
    public GameObject m_GargoyleBallObject;
    public GameObject m_GargoyleBallObject2;
    public GameObject m_DoctorShooterBallObject;
    public GameObject m_HostBallObject;
    /// <summary>
    /// Searched linearly by EffectType. When two entries share a type, StartEffect and
    /// RemoveEffectUseSize only ever touch the first one.
    /// </summary>
    public EffectInfo[] TotalEffectList;

    /// <summary>
    /// Cached in Start and used by both StartEffect2 overloads to push effects toward the viewer.
    /// </summary>
    private Camera m_MainCamera;

    private ObjectPool m_ShooterBallObjectPool_1;
    private ObjectPool m_ShooterBallObjectPool_2;
    private ObjectPool m_GargoyleBallObjectPool;
    private ObjectPool m_GargoyleBallObject2Pool;
    private ObjectPool m_DoctorShooterBallObjectPool;
    private ObjectPool m_HostBallObjectPool;
    private GameObject[] m_NullObject = new GameObject[1];


    /// <summary>
    /// Builds every pool before any effect can be started. StartEffect indexes PoolList directly
    /// and StartEffect2 reads m_MainCamera, so both fail if this has not run.
    /// </summary>
    void Start()
    {
        m_MainCamera = ObjectManagerScript.CameraMain;
        for (int i = 0; i < TotalEffectList.Length; i++)
        {
            // Clears any count carried in from the inspector so each scene starts with no effects
            // in use.
            TotalEffectList[i].CurrentUseSize = 0;

		    // An entry with no prefabs gets no PoolList. The loops over ObjList below and in
		    // OnDestroy then never run, and StartEffect returns early for that entry.
		    if(TotalEffectList[i].ObjList.Length != 0)
		    {
                TotalEffectList[i].PoolList = new ObjectPool[TotalEffectList[i].ObjList.Length];
		    }

            for (int o = 0; o < TotalEffectList[i].ObjList.Length; o++)
            {
                if(TotalEffectList[i].ObjList[o] != null)
                {
                    ObjectPool objectpool = new ObjectPool();
                    TotalEffectList[i].PoolList[o] = objectpool;

                    // Example: a Zombie_Hit_Blood entry with MaxSize 0 and two prefabs gets two
                    // pools, each created with size 5 from GetEffectMaxSize. The same entry with
                    // MaxSize 2 gets two pools of size 2 and allows at most two starts before they
                    // are released.
                    int MaxSize = TotalEffectList[i].MaxSize;
                    if(MaxSize == 0)
                    {
                        MaxSize = GetEffectMaxSize(TotalEffectList[i].EffectType);
                    }
                    // Every prefab in an entry gets its own pool of the same size, so multi-part
                    // effects share one size.
                    objectpool.Create(TotalEffectList[i].ObjList[o], MaxSize);
                }
            }
        }

        // The projectile pools use a fixed size of 3 whatever the effect tables say, and they are
        // created even when the prefab field is left empty.
        m_ShooterBallObjectPool_1 = new ObjectPool();
        m_ShooterBallObjectPool_1.Create(m_ShooterBallObject_1, 3);

        m_ShooterBallObjectPool_2 = new ObjectPool();
        m_ShooterBallObjectPool_2.Create(m_ShooterBallObject_2, 3);

        m_GargoyleBallObjectPool = new ObjectPool();
        m_GargoyleBallObjectPool.Create(m_GargoyleBallObject, 3);

        m_GargoyleBallObject2Pool = new ObjectPool();
        m_GargoyleBallObject2Pool.Create(m_GargoyleBallObject2, 3);

        m_DoctorShooterBallObjectPool = new ObjectPool();
        m_DoctorShooterBallObjectPool.Create(m_DoctorShooterBallObject, 3);

        m_HostBallObjectPool = new ObjectPool();
        m_HostBallObjectPool.Create(m_HostBallObject, 3);
    }


	void Update() 
    {
	}


    /// <summary>
    /// Releases every pool's objects through ObjectPool.Clear. The null checks skip pool slots left
    /// empty for null prefabs, and projectile pools in case Start never ran.
    /// </summary>
    void OnDestroy()
    {
        for (int i = 0; i < TotalEffectList.Length; i++)
        {
            for (int o = 0; o < TotalEffectList[i].ObjList.Length; o++)
            {
                // PoolList[o] is null exactly where ObjList[o] was null in Start.
                if(TotalEffectList[i].PoolList[o] != null)
                {
                    ObjectPool objectpool = TotalEffectList[i].PoolList[o];
                    objectpool.Clear();
                }
            }
        }

        if (m_ShooterBallObjectPool_1 != null)
        {
            m_ShooterBallObjectPool_1.Clear();
        }

        if (m_ShooterBallObjectPool_2 != null)
        {
            m_ShooterBallObjectPool_2.Clear();
        }

        if(m_GargoyleBallObjectPool != null)
        {
            m_GargoyleBallObjectPool.Clear();
        }


        if(m_GargoyleBallObject2Pool != null)
        {
            m_GargoyleBallObject2Pool.Clear();
        }


        if(m_DoctorShooterBallObjectPool != null)
        {
            m_DoctorShooterBallObjectPool.Clear();
        }

        if (m_HostBallObjectPool != null)
        {
            m_HostBallObjectPool.Clear();
        }
    }

    /// <summary>
    /// Default pool size per effect type, used only when an entry's MaxSize is 0. Frequent hit
    /// effects get 5, one-off pickups and explosions get 1, and the rest mostly get 2 or 3.
    /// </summary>
    private int GetEffectMaxSize(eEffectType Type)
    {        
        switch(Type)
        {
            case eEffectType.Zombie_Hit_Blood   : return 5;
            case eEffectType.Zombie_Critical_Hit_Blood   : return 5;
            case eEffectType.Zombie_Final_Hit_Blood   : return 1;
            case eEffectType.BG_Bullet_Hit   : return 1;
            case eEffectType.Bomb_Car   : return 1;
            case eEffectType.Bomb_Oil   : return 1;
            case eEffectType.Kart_1_Bomb   : return 1;
            case eEffectType.Kart_2_Bomb   : return 1;
            case eEffectType.Get_Item   : return 1;
            case eEffectType.SupportingFire_Shot   : return 5;
            case eEffectType.SupportingFire_HelperJump   : return 1;
            case eEffectType.Smash_Left   : return 1;
            case eEffectType.Smash_Right   : return 1;
            case eEffectType.Smashed_Zombie   : return 5;
            case eEffectType.Smashed_Zombie_LongDistFinish   : return 3;
            case eEffectType.Threat_Zombie   : return 3;
            case eEffectType.Player_PowerShot   : return 3;
            case eEffectType.Hitted_PowerShot   : return 5;
            case eEffectType.Laser_Charge   : return 2;
            case eEffectType.Laser_Throw   : return 2;
            case eEffectType.Laser_Hit   : return 2;
            case eEffectType.WorkMan_ThrowBrick   : return 2;
            case eEffectType.WorkMan_FlyBrick   : return 2;
            case eEffectType.WorkMan_HitBrick   : return 2;
            case eEffectType.WorkMan_DestroyBrick   : return 2;
            case eEffectType.Shooter_Charge   : return 3;
            case eEffectType.Shooter_Throw   : return 3;
            case eEffectType.Shooter_Hit   : return 3;
            case eEffectType.Shooter_Ball   : return 3;
            case eEffectType.Shooter2_Charge   : return 3;
            case eEffectType.Shooter2_Throw   : return 3;
            case eEffectType.Shooter2_Hit   : return 3;
            case eEffectType.Shooter2_Ball   : return 3;

            case eEffectType.NOUSE_GunAbility_LegShot   : return 1;
            case eEffectType.GunAbility_AdvancedFirstBullet   : return 3;
            case eEffectType.NOUSE_GunAbility_DestroyObstacle   : return 1;
            case eEffectType.GunAbility_Penetration   : return 1;
            case eEffectType.GunAbility_BodyShot   : return 3;
            case eEffectType.GunAbility_AdvancedRemainBullet   : return 3;
            case eEffectType.GunAbility_AdvancedBulletShell   : return 3;
            case eEffectType.GunAbility_HeadShot   : return 3;
            case eEffectType.GunAbility_FireShot   : return 5;
            case eEffectType.GunAbility_LightningShot   : return 5;
            case eEffectType.NOUSE_GunAbility_KnockBack   : return 1;
            case eEffectType.GunAbility_Critical   : return 5;

            case eEffectType.BerserkerMode_Character   : return 1;
            case eEffectType.PowerShot_DieZombie   : return 5;
            case eEffectType.Berserker_DieZombie   : return 5;
            case eEffectType.JumpCharacter   : return 1;
            case eEffectType.Bike   : return 1;
            case eEffectType.Item_Magnet_Character   : return 1;
            case eEffectType.Low_HP_Breathe   : return 3;
            case eEffectType.Zombie_Hit_Blood2   : return 5;
            case eEffectType.Drunken_Bottle   : return 3;
            case eEffectType.Drunken_Bottle_Break   : return 3;
            case eEffectType.Drunken_Bottle_Hitted   : return 3;
            case eEffectType.UnbeatableZombie_Shield   : return 3;
            case eEffectType.UnbeatableZombie_Hit   : return 3;
            case eEffectType.UnbeatableShield_Shield   : return 3;
            case eEffectType.UnbeatableFootballZombie_Hit   : return 3;
            case eEffectType.Character_Shield   : return 1;
            case eEffectType.Character_Shield_Break   : return 1;
            case eEffectType.AirShot   : return 3;
            case eEffectType.AirShotFinish   : return 3;
            case eEffectType.HitBySmashedZombie   : return 5;
            case eEffectType.GetItem_Shield   : return 1;
            case eEffectType.GetItem_PowerShot   : return 1;
            case eEffectType.GetItem_IncreaseHP_Big   : return 1;
            case eEffectType.GetItem_IncreaseHP_Small   : return 1;
            case eEffectType.GetItem_Reload_Big   : return 1;
            case eEffectType.GetItem_Reload_Small   : return 1;
            case eEffectType.Break_IncreaseHP_Bottle   : return 2;
            case eEffectType.BerserkerStartActon_1   : return 1;
            case eEffectType.BerserkerStartActon_2   : return 1;
            case eEffectType.BerserkerStartActon_3_1   : return 1;
            case eEffectType.BerserkerStartActon_3_2   : return 1;
            case eEffectType.BerserkerStartActon_4   : return 1;
            case eEffectType.GunAbility_PenetrationHit   : return 1;
            case eEffectType.Gargoyle_Charge   : return 3;
            case eEffectType.Gargoyle_Throw   : return 3;
            case eEffectType.Gargoyle_Hit   : return 3;
            case eEffectType.Gargoyle_Ball   : return 3;
            case eEffectType.GunAbility_FrostPillar   : return 3;
            case eEffectType.Drop_SteelFrame   : return 3;
            case eEffectType.BerserkerAction_Start   : return 1;
            case eEffectType.BerserkerAction_Start2   : return 1;
            case eEffectType.BerserkerAction_Swing1  : return 1;
            case eEffectType.BerserkerAction_Swing2  : return 1;
            case eEffectType.Bat_Effect  : return 1;
            case eEffectType.BerserkerMode_HittedZombie  : return 5;
            case eEffectType.Gargoyle_Ball2  : return 3;
            case eEffectType.GunAbility_LastFever  : return 3;
            case eEffectType.GrenadeBomb: return 1;
            case eEffectType.PVP_SpeedEffect_Fast: return 1;
            case eEffectType.PVP_SpeedEffect_VeryFast: return 1;
            case eEffectType.Zombie_Tire: return 5;
            case eEffectType.Zombie_Kart: return 5;
            // Any type without a case lands here, which includes DoctorShooterBall, HostBall,
            // GunAbility_AdvancedFirstBullet_Hit, Zombie_Hit_Blood2's neighbours in the separator
            // rows, and every underscore member. Each of these gets a pool size of 3.
            default : return 3;
        }       
    }

    /// <summary>
    /// Per-type on/off flag. It is false for Zombie_Critical_Hit_Blood, Zombie_Final_Hit_Blood and
    /// BG_Bullet_Hit, and for every type without a case, and true for the others listed.
    /// </summary>
    private bool GetUseEffect(eEffectType Type)
    {
        switch(Type)
        {
            case eEffectType.Zombie_Hit_Blood   : return true;
            case eEffectType.Zombie_Critical_Hit_Blood   : return false;
            case eEffectType.Zombie_Final_Hit_Blood   : return false;
            case eEffectType.BG_Bullet_Hit   : return false;
            case eEffectType.Bomb_Car   : return true;
            case eEffectType.Bomb_Oil   : return true;
            case eEffectType.Kart_1_Bomb   : return true;
            case eEffectType.Kart_2_Bomb   : return true;
            case eEffectType.Get_Item   : return true;
            case eEffectType.SupportingFire_Shot   : return true;
            case eEffectType.SupportingFire_HelperJump   : return true;
            case eEffectType.Smash_Left   : return true;
            case eEffectType.Smash_Right   : return true;
            case eEffectType.Smashed_Zombie   : return true;
            case eEffectType.Smashed_Zombie_LongDistFinish   : return true;
            case eEffectType.Threat_Zombie   : return true;
            case eEffectType.Player_PowerShot   : return true;
            case eEffectType.Hitted_PowerShot   : return true;
            case eEffectType.Laser_Charge   : return true;
            case eEffectType.Laser_Throw   : return true;
            case eEffectType.Laser_Hit   : return true;
            case eEffectType.WorkMan_ThrowBrick   : return true;
            case eEffectType.WorkMan_FlyBrick   : return true;
            case eEffectType.WorkMan_HitBrick   : return true;
            case eEffectType.WorkMan_DestroyBrick   : return true;
            case eEffectType.Shooter_Charge   : return true;
            case eEffectType.Shooter_Throw   : return true;
            case eEffectType.Shooter_Hit   : return true;
            case eEffectType.Shooter_Ball   : return true;
            case eEffectType.Shooter2_Charge   : return true;
            case eEffectType.Shooter2_Throw   : return true;
            case eEffectType.Shooter2_Hit   : return true;
            case eEffectType.Shooter2_Ball   : return true;

            case eEffectType.NOUSE_GunAbility_LegShot   : return true;
            case eEffectType.GunAbility_AdvancedFirstBullet   : return true;
            case eEffectType.NOUSE_GunAbility_DestroyObstacle   : return true;
            case eEffectType.GunAbility_Penetration   : return true;
            case eEffectType.GunAbility_BodyShot   : return true;
            case eEffectType.GunAbility_AdvancedRemainBullet   : return true;
            case eEffectType.GunAbility_AdvancedBulletShell   : return true;
            case eEffectType.GunAbility_HeadShot   : return true;
            case eEffectType.GunAbility_FireShot   : return true;
            case eEffectType.GunAbility_LightningShot   : return true;
            case eEffectType.NOUSE_GunAbility_KnockBack   : return true;
            case eEffectType.GunAbility_Critical   : return true;
            case eEffectType.BerserkerMode_Character   : return true;
            case eEffectType.PowerShot_DieZombie   : return true;
            case eEffectType.Berserker_DieZombie   : return true;
            case eEffectType.JumpCharacter   : return true;
            case eEffectType.Bike   : return true;
            case eEffectType.Item_Magnet_Character   : return true;
            case eEffectType.Low_HP_Breathe   : return true;
            case eEffectType.Zombie_Hit_Blood2   : return true;
            case eEffectType.Drunken_Bottle   : return true;
            case eEffectType.Drunken_Bottle_Break   : return true;
            case eEffectType.Drunken_Bottle_Hitted   : return true;
            case eEffectType.UnbeatableZombie_Shield   : return true;
            case eEffectType.UnbeatableZombie_Hit   : return true;
            case eEffectType.UnbeatableShield_Shield   : return true;
            case eEffectType.UnbeatableFootballZombie_Hit   : return true;
            case eEffectType.Character_Shield   : return true;
            case eEffectType.Character_Shield_Break   : return true;
            case eEffectType.AirShot   : return true;
            case eEffectType.AirShotFinish   : return true;
            case eEffectType.HitBySmashedZombie   : return true;
            case eEffectType.GetItem_Shield   : return true;
            case eEffectType.GetItem_PowerShot   : return true;
            case eEffectType.GetItem_IncreaseHP_Big   : return true;
            case eEffectType.GetItem_IncreaseHP_Small   : return true;
            case eEffectType.GetItem_Reload_Big   : return true;
            case eEffectType.GetItem_Reload_Small   : return true;
            case eEffectType.Break_IncreaseHP_Bottle   : return true;
            case eEffectType.BerserkerStartActon_1   : return true;
            case eEffectType.BerserkerStartActon_2   : return true;
            case eEffectType.BerserkerStartActon_3_1   : return true;
            case eEffectType.BerserkerStartActon_3_2   : return true;
            case eEffectType.BerserkerStartActon_4   : return true;
            case eEffectType.GunAbility_PenetrationHit   : return true;
            case eEffectType.Gargoyle_Charge   : return true;
            case eEffectType.Gargoyle_Throw   : return true;
            case eEffectType.Gargoyle_Hit   : return true;
            case eEffectType.Gargoyle_Ball   : return true;
            case eEffectType.GunAbility_FrostPillar   : return true;
            case eEffectType.Drop_SteelFrame   : return true;
            case eEffectType.BerserkerAction_Start   : return true;
            case eEffectType.BerserkerAction_Start2   : return true; 
            case eEffectType.BerserkerAction_Swing1  : return true;
            case eEffectType.BerserkerAction_Swing2  : return true;
            case eEffectType.Bat_Effect  : return true;
            case eEffectType.BerserkerMode_HittedZombie  : return true;
            case eEffectType.Gargoyle_Ball2  : return true;
            case eEffectType.GunAbility_LastFever  : return true; 
            case eEffectType.GrenadeBomb: return true;
            case eEffectType.PVP_SpeedEffect_Fast: return true;
            case eEffectType.PVP_SpeedEffect_VeryFast: return true; 
            case eEffectType.Zombie_Tire: return true;
            case eEffectType.Zombie_Kart: return true;

            // Types added to the enum get false until a case is written for them here.
            default : return false;
        }
    }

    /// <summary>
    /// Starts an effect that follows or sits at a transform. It takes one object from each pool of
    /// the first entry matching Type. With ReturnValue 1 it returns an array parallel to ObjList.
    /// With any other value it returns null, even on success, so a null result does not by itself
    /// mean nothing was spawned.
    /// </summary>
    public GameObject[] StartEffect(eEffectType Type, Transform Trans, bool IsMoving = true, int ReturnValue = 0) 
    {
        for(int i = 0; i < TotalEffectList.Length; i++)
        {
            if(TotalEffectList[i].EffectType == Type)
            {
                // The cap is enforced only when MaxSize is positive. Example: MaxSize 3 and
                // CurrentUseSize 3 refuses the start, and CurrentUseSize 2 lets it through and
                // raises the count to 3.
                if(TotalEffectList[i].MaxSize > 0 && TotalEffectList[i].MaxSize <= TotalEffectList[i].CurrentUseSize)
                {
                    return null;
                }

                // An entry without prefabs has no PoolList, so it must return here before PoolList
                // is indexed below.
                if(TotalEffectList[i].ObjList.Length == 0) { return null; }

                // Only the first prefab is checked here. Null prefabs at later indices are skipped
                // by the pool null check in the loop.
                if(TotalEffectList[i].ObjList[0] == null) { return null; }

                GameObject[]ObjList = null;
                // The array is built only when asked for, so the common call with the default
                // ReturnValue allocates nothing.
                if(ReturnValue == 1)
                {
                    ObjList = new GameObject[TotalEffectList[i].ObjList.Length];
                }

                for (int o = 0; o < TotalEffectList[i].ObjList.Length; o++ )
                {
                    // A slot whose pool handed out no object still leaves null in the returned
                    // array, because StartEffect2 returns null in that case.
                    if(TotalEffectList[i].PoolList[o] != null)
                    {
                        GameObject Obj = StartEffect2(Type, TotalEffectList[i].PoolList[o], Trans, IsMoving);
                        if(ReturnValue == 1)
                        {
                            ObjList[o] = Obj;
                        }
                    }
                }

                // The count rises once per call, not once per spawned object, and it rises whether
                // or not any pool produced an object. Each start must be paired with one
                // RemoveEffectUseSize call or a capped effect stops spawning after MaxSize starts.
                TotalEffectList[i].CurrentUseSize++;
                
                // Effects of a type with no entry in TotalEffectList fall through the loop and
                // return null without touching any counter.
                return ObjList;
            }            
        }        
        return null;
    }

    /// <summary>
    /// World-position overload with the same cap, counting and ReturnValue rules as the transform
    /// version. Objects started here are always woken with no transform, since there is none to
    /// pass.
    /// </summary>
    public GameObject[] StartEffect(eEffectType Type, Vector3 Pos, int ReturnValue = 0) 
    {
        for(int i = 0; i < TotalEffectList.Length; i++)
        {
            if(TotalEffectList[i].EffectType == Type)
            {
                if(TotalEffectList[i].MaxSize > 0 && TotalEffectList[i].MaxSize <= TotalEffectList[i].CurrentUseSize)
                {
                    return null;
                }

                if(TotalEffectList[i].ObjList.Length == 0) { return null; }

                if(TotalEffectList[i].ObjList[0] == null) { return null; }

                GameObject[]ObjList = null;

                if(ReturnValue == 1)
                {
                    ObjList = new GameObject[TotalEffectList[i].ObjList.Length];
                }

                for (int o = 0; o < TotalEffectList[i].ObjList.Length; o++ )
                {
                    if(TotalEffectList[i].PoolList[o] != null)
                    {
                        // Calls the Vector3 overload of StartEffect2, which applies the same
                        // camera offset but never passes a transform to Wake.
                        GameObject Obj = StartEffect2(Type, TotalEffectList[i].PoolList[o], Pos);
                        if(ReturnValue == 1)
                        {
                            ObjList[o] = Obj;
                        }
                    }
                }

                TotalEffectList[i].CurrentUseSize++;
                
                return ObjList;
            }            
        }        
        return null;
    }

    /// <summary>
    /// Counterpart to StartEffect that frees one use of the first entry matching Type. Calling it
    /// for a type with no entry does nothing.
    /// </summary>
    public void RemoveEffectUseSize(eEffectType Type)
    {
        for(int i = 0; i < TotalEffectList.Length; i++)
        {
            if(TotalEffectList[i].EffectType == Type)
            {
                TotalEffectList[i].CurrentUseSize--;

                // Clamping keeps extra release calls from driving the count negative. A negative
                // count would let later starts exceed MaxSize.
                if(TotalEffectList[i].CurrentUseSize < 0)
                {
                    TotalEffectList[i].CurrentUseSize = 0;
                }
                // Stops at the first match, mirroring StartEffect, so duplicate entries for a type
                // are never decremented.
                break;
            }
        }
    }

    /// <summary>
    /// Takes one object from a pool and puts it at the transform's position, moved 0.1 units
    /// horizontally toward the camera. It then hands the object's PlaneEffectPool the transform, or
    /// null when IsMoving is false, and tags the object with its effect type.
    /// </summary>
    private GameObject StartEffect2(eEffectType Type, ObjectPool OP, Transform Trans, bool IsMoving)
    {
        Vector3 Pos = Trans.position;

        // Example: effect at (0,0,0) and camera at (0,5,-10). Dropping y gives (0,0,-10), which
        // normalizes to (0,0,-1), so the object is placed at (0,0,-0.1). With the camera straight
        // above, the flattened vector is zero, Unity's Normalize leaves it zero, and no offset is
        // applied.
        Vector3 ToCamera = m_MainCamera.transform.position - Pos;
        ToCamera.y = 0.0f;
        ToCamera.Normalize();
        Pos += ToCamera * 0.1f;

        // Alloc may yield nothing, for example when the pool has no object to give. The caller
        // then gets null and the effect is simply not shown for this pool.
        GameObject Obj = OP.Alloc();
        if (Obj)
        {
            Obj.transform.position = Pos;
            Obj.SetActive(true);

            // The position is set from the transform in either case. IsMoving only decides whether
            // PlaneEffectPool receives the transform itself or null.
            if(IsMoving)
            {
                if(Obj.GetComponent<PlaneEffectPool>())
                {
                    Obj.GetComponent<PlaneEffectPool>().Wake(Trans);
                }
            }
            else
            {
                if(Obj.GetComponent<PlaneEffectPool>())
                {
                    Obj.GetComponent<PlaneEffectPool>().Wake(null);
                }
            }

            // The effect type is stored on the component after Wake, so the component receives it
            // for every pooled effect it carries, moving or not.
            if(Obj.GetComponent<PlaneEffectPool>())
            {
                Obj.GetComponent<PlaneEffectPool>().SetEffectType(Type);
            }

            return Obj;
        }
        return null;
    }
    /// <summary>
    /// Same placement and camera offset as the transform overload but for a fixed point. Wake
    /// always receives null because there is no transform to follow.
    /// </summary>
    private GameObject StartEffect2(eEffectType Type, ObjectPool OP, Vector3 Pos)
    {
        Vector3 ToCamera = m_MainCamera.transform.position - Pos;
        ToCamera.y = 0.0f;
        ToCamera.Normalize();
        Pos += ToCamera * 0.1f;

        GameObject Obj = OP.Alloc();
        if (Obj)
        {
            Obj.transform.position = Pos;
            Obj.SetActive(true);
          

                // Only objects carrying a PlaneEffectPool component are woken and tagged. Other
                // objects are just positioned and activated.
                if(Obj.GetComponent<PlaneEffectPool>())
                {
                    Obj.GetComponent<PlaneEffectPool>().Wake(null);
                }


            if(Obj.GetComponent<PlaneEffectPool>())
            {
                Obj.GetComponent<PlaneEffectPool>().SetEffectType(Type);
            }

            return Obj;
        }
        return null;
    }


    /// <summary>
    /// Hands out the next object from the second shooter projectile pool, activated and registered
    /// through ObjectManagerScript.AddInGamePoolObject. The caller must set its position, because
    /// this method does not. It returns null when the pool yields nothing.
    /// </summary>
    public GameObject GetShooterWeapon2()
    {
        GameObject Obj = m_ShooterBallObjectPool_2.Alloc();
        if (Obj)
        {
            Obj.SetActive(true);
            // The object is registered with ObjectManagerScript only when Alloc produced one,
            // right after it is activated.
            ObjectManagerScript.AddInGamePoolObject(Obj);
            return Obj;
        }
        return null;
    }

    /// <summary>
    /// Same steps as GetShooterWeapon2, drawing from the doctor shooter pool of three.
    /// </summary>
    public GameObject GetDoctorShooterWeapon()
    {
        GameObject Obj = m_DoctorShooterBallObjectPool.Alloc();
        if (Obj)
        {

            Obj.SetActive(true);
            ObjectManagerScript.AddInGamePoolObject(Obj);
            return Obj;
        }
        return null;
    }

    /// <summary>
    /// Same steps as GetShooterWeapon2, drawing from the host projectile pool of three.
    /// </summary>
    public GameObject GetHostWeapon()
    {
        GameObject Obj = m_HostBallObjectPool.Alloc();
        if (Obj)
        {
            
            Obj.SetActive(true);
            ObjectManagerScript.AddInGamePoolObject(Obj);
            return Obj;
        }
        return null;
    }
   

    /// <summary>
    /// Same steps as GetShooterWeapon2, drawing from the first shooter pool of three.
    /// </summary>
    public GameObject GetShooterWeapon()
    {
        GameObject Obj = m_ShooterBallObjectPool_1.Alloc();
        if (Obj)
        {
            Obj.SetActive(true);
            ObjectManagerScript.AddInGamePoolObject(Obj);
            return Obj;
        }
        return null;
    }

    /// <summary>
    /// Same steps as GetShooterWeapon2, drawing from the first gargoyle pool of three.
    /// </summary>
    public GameObject GetGargoyleWeapon()
    {
        GameObject Obj = m_GargoyleBallObjectPool.Alloc();
        if (Obj)
        {
            Obj.SetActive(true);
            ObjectManagerScript.AddInGamePoolObject(Obj);
            return Obj;
        }
        return null;
    }

    /// <summary>
    /// Same steps as GetShooterWeapon2, drawing from the second gargoyle pool of three.
    /// </summary>
    public GameObject GetGargoyle2Weapon()
    {
        GameObject Obj = m_GargoyleBallObject2Pool.Alloc();
        if (Obj)
        {
            Obj.SetActive(true);
            ObjectManagerScript.AddInGamePoolObject(Obj);
            return Obj;
        }
        return null;
    }
}
