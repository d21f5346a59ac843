/*
 * Fires a shotgun spread as several parallel rays. Fire checks the cooldown and magazine, sets the
 * fire delay and starts the Fire2 coroutine. Fire2 offsets each slug's ray origin inside a disc,
 * collects and filters that slug's hits, and applies damage scaled by distance and penetration
 * through the inherited Hit. SetGunAbility loads per-level stats from the ability table, including
 * slug count and spread, and recomputes the spread radius. Awake sizes the slug pool from
 * m_Shotgun_Slugs, and Start parks that many slugs far below the gun.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShotGun : Gun
{
    /// <summary>
    /// Spread stat from the level table; GetShotRange turns it into the disc radius, e.g. 50 gives
    /// 0.3 + 0.5 = 0.8.
    /// </summary>
    public float m_Shotgun_Range;

    /// <summary>
    /// Number of rays per shot and the size of the slug pool. The pool is created in Awake with the
    /// value set at that moment, while SetGunAbility can change this later.
    /// </summary>
    public int m_Shotgun_Slugs;

    /// <summary>
    /// Cached GetShotRange result, the largest origin offset for a slug's ray; refreshed in Start
    /// and in SetGunAbility.
    /// </summary>
    private float m_Shotgun_RangeCal;

    /// <summary>
    /// Origin offsets for one shot, one per slug, rebuilt at the start of each Fire2 and indexed in
    /// step with the slug loop.
    /// </summary>
    private List<Vector3> m_Shotgun_Slugs_Point;

    private ObjectPool m_ShotSlugPool;

    /// <summary>
    /// Slugs taken from the pool in Start; Fire2 does not read this list.
    /// </summary>
    private List<GameObject> m_Shotgun_SlugsList;

    private List<Vector3> m_Draw;

    private List<Vector3> m_Draw2;

    private int SlugIndex = 1;

    private void Awake()
    {
        base.Awake();
    
        this.m_Shotgun_Slugs_Point = new List<Vector3>();
        this.m_Shotgun_SlugsList = new List<GameObject>();
        this.m_ShotSlugPool = new ObjectPool();
        // The pool is sized from m_Shotgun_Slugs as it stands at Awake; nothing in this class
        // resizes it afterwards.
        this.m_ShotSlugPool.Create(Resources.Load("Prefabs/Weapon/Gun/ShotSlug") as GameObject, this.m_Shotgun_Slugs, 0);
        this.m_Draw = new List<Vector3>();
        this.m_Draw2 = new List<Vector3>();
    }

    protected override void Start()
    {
        base.Start();
        
        // Allocates one pooled slug per slug count and moves it to y = -10000 at the gun's x and
        // z.
        for (int i = 0; i < this.m_Shotgun_Slugs; i++)
        {
            Vector3 position = base.transform.position;
            position.y = -10000f;
            GameObject slug = this.m_ShotSlugPool.Alloc();
            slug.transform.position = position;
            this.m_Shotgun_SlugsList.Add(slug);
        }
        // Caches the spread radius from the current m_Shotgun_Range; SetGunAbility refreshes it
        // again after loading stats.
        this.m_Shotgun_RangeCal = this.GetShotRange();
    }

    protected override void Update()
    {
        base.Update();
        for (int i = 0; i < this.m_Draw.Count; i++)
        {
        }
    }

    public override void Init()
    {
        base.Init();
    }

    private void OnDestroy()
    {
        // The pool only exists after Awake has run, hence the null check before clearing it.
        if (this.m_ShotSlugPool != null)
        {
            this.m_ShotSlugPool.Clear();
        }
        base.OnDestroy();
    }

    public override void FireEffect(Vector3 target, int IsLowFrameDevice)
    {
        base.FireEffect(target, IsLowFrameDevice);
    }

    /// <summary>
    /// Coroutine body of one shot. It never yields before its closing yield break, so the whole
    /// shot resolves inside the StartCoroutine call in Fire.
    /// </summary>
    private IEnumerator Fire2(Ray ray, int BulletNum, bool IsSubGun)
    {
        bool IsFirstCreateTestShot = false;
        // The one-time test-shot flag is consumed here and passed on to AfterFire at the end.
        if (this.m_FirstCreateTestShot)
        {
            this.m_FirstCreateTestShot = false;
            IsFirstCreateTestShot = true;
        }
        if (ObjectManagerScript.PlayerScript.GetUnlimitedAmmo())
        {
            // Unlimited ammo and unlimited magazine refill only for E_M60 and for IDs from
            // RICKY4_1 up to, but not including, RICKY5.
            if (this.m_WeaponID == EWeaponName.E_M60 || (this.m_WeaponID >= EWeaponName.RICKY4_1 && this.m_WeaponID < EWeaponName.RICKY5))
            {
                this.m_Ammo.MyVar = this.m_MaxAmmo;
            }
        }
        if (ObjectManagerScript.PlayerScript.GetUnlimitedMagazine())
        {
            if (this.m_WeaponID == EWeaponName.E_M60 || (this.m_WeaponID >= EWeaponName.RICKY4_1 && this.m_WeaponID < EWeaponName.RICKY5))
            {
                this.m_CurrentMagazine.MyVar = this.GetMaxiumMagazineSize();
            }
        }
        // A sub-gun shot sets the magazine to exactly one round; Fire already let it through
        // without the magazine check.
        if (IsSubGun)
        {
            this.m_CurrentMagazine.MyVar = 1;
        }
        this.m_Shotgun_Slugs_Point.Clear();
        GameObject CameraAxis = ObjectManagerScript.Player.transform.FindChild("CameraAxis").gameObject;
        // Each slug gets a random angle and a radius in 0.01..m_Shotgun_RangeCal. Angle 90 with
        // radius 0.5 gives the offset (0.5, 0, 0). The offset is in world x/y and is added to the
        // ray origin, so all rays stay parallel to the aim direction.
        for (int i = 0; i < this.m_Shotgun_Slugs; i++)
        {
            Vector3 ShotPos = Vector3.zero;
            float Degree = UnityEngine.Random.Range(0f, 360f);
            float Rad = UnityEngine.Random.Range(0.01f, this.m_Shotgun_RangeCal);
            ShotPos.x += Mathf.Sin(Mathf.Deg2Rad * Degree) * Rad;
            ShotPos.y += Mathf.Cos(Mathf.Deg2Rad * Degree) * Rad;
            // Defence mode triples the spread and adds a z term from the x offset and the camera
            // axis yaw; e.g. yaw 90 adds x to z, and yaw 300, through the sign flip, adds about
            // 0.866·x.
            if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
            {
                ShotPos = Vector3.zero;
                ShotPos.x += Mathf.Sin(Mathf.Deg2Rad * Degree) * Rad * 3f;
                ShotPos.y += Mathf.Cos(Mathf.Deg2Rad * Degree) * Rad * 3f;
                if (CameraAxis.transform.eulerAngles.y >= 270f)
                {
                    ShotPos.z -= Mathf.Sin(Mathf.Deg2Rad * CameraAxis.transform.eulerAngles.y) * ShotPos.x;
                }
                else
                {
                    ShotPos.z += Mathf.Sin(Mathf.Deg2Rad * CameraAxis.transform.eulerAngles.y) * ShotPos.x;
                }
            }
            
            this.m_Shotgun_Slugs_Point.Add(ShotPos);
        }
        // Only the first E_AdvancedFirstBullet ability counts. Its effect plays when the magazine
        // is full or the first-shot flag is set, but not while the power-up ratio item is active,
        // and the flag is then cleared.
        for (int j = 0; j < this.m_GunAbilityList.Length; j++)
        {
            if (this.m_GunAbilityList[j].GetAbilityType() == EWeaponAbility.E_AdvancedFirstBullet)
            {
                if ((this.m_CurrentMagazine.MyVar == this.m_UsingMaxMagazine || this.m_IsFirstShotReady) && !ObjectManagerScript.PlayerScript.GetIsPowerUpRatio_Item())
                {
                    ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.GunAbility_AdvancedFirstBullet, base.GetFrontTransform(), true, 0);
                    this.m_IsFirstShotReady = false;
                }
                break;
            }
        }


        ObjectManagerScript.Vibrating(5);
        this.EffectTarget = Vector3.zero;
        bool UseEquipLightningAttack = false;
		bool UseEquipFireAttack = false;
		bool UseAbsorbHP = false;
		
		// Each equipment proc scales its value by the fire-rate factor 0.16 + 0.014·(60 − fire
		// rate) and compares it, as a percent, with one roll for the whole shot. E.g. value 50
		// with fire rate 40 gives 0.5·0.44 = 0.22, a 22 percent chance, applied to every slug.
		if (ObjectManagerScript.PlayerScript.m_EquipmentAbility.m_IsUse_LightningAttack == true) {
			float EquipLightningValue = ObjectManagerScript.PlayerScript.m_EquipmentAbility.GetEquipmentAbilityValue (EEquipmentAbility.E_eLightningAttack);
			EquipLightningValue = EquipLightningValue / 100.0f * (0.16f + 0.014f * (60 - GetFireRate()));
			EquipLightningValue = EquipLightningValue * 100.0f;
			if (EquipLightningValue >= UnityEngine.Random.RandomRange (0.0f, 100.0f)) {
				UseEquipLightningAttack = true;
			}
		}

		if (ObjectManagerScript.PlayerScript.m_EquipmentAbility.m_IsUse_FireAttack == true) {
			float EquipFireValue = ObjectManagerScript.PlayerScript.m_EquipmentAbility.GetEquipmentAbilityValue (EEquipmentAbility.E_eFireAttack);
			EquipFireValue = EquipFireValue / 100.0f * (0.16f + 0.014f * (60 - GetFireRate()));
			EquipFireValue = EquipFireValue * 100.0f;
			if (EquipFireValue >= UnityEngine.Random.RandomRange (0.0f, 100.0f)) {
				UseEquipFireAttack = true;
			}
		}

		if (ObjectManagerScript.PlayerScript.m_EquipmentAbility.m_IsUse_AbsorbHP == true) {
			float EquipHPValue = ObjectManagerScript.PlayerScript.m_EquipmentAbility.GetEquipmentAbilityValue (EEquipmentAbility.E_eAbsorbHP);
			// Absorb HP takes the fire rate from the Gun component on the player's current gun,
			// while the other two procs use this gun's own rate.
			EquipHPValue = EquipHPValue / 100.0f * (0.16f + 0.014f * (60 - ObjectManagerScript.PlayerScript.GetCurrentGun().GetComponent<Gun> ().GetFireRate()));
			EquipHPValue = EquipHPValue * 100.0f;
			if (EquipHPValue >= UnityEngine.Random.RandomRange (0.0f, 100.0f)) {
				UseAbsorbHP = true;
			}
		}
            
		// Each slug casts its own RaycastAll from its offset origin and resolves its hits on its
		// own; the shared hit lists are cleared for every slug.
		for(int i = 0; i < this.m_Shotgun_Slugs; i++)
        {
            this.m_RayHitArray.Clear();
            this.AllHitObject.Clear();
            float DistToEnemy = 0f;
            // Berserker stages use a fixed range of 1000; elsewhere the range is GetDistanceLv3
            // plus 5.
            if (ObjectManagerScript.StageManagerScript.m_IsBerserkerStageManager)
            {
                DistToEnemy = 1000f;
            }
            else
            {
                DistToEnemy = this.GetDistanceLv3() + 5f;
            }
            // The flag is set to true right after this check, so within one shot every slug after
            // the first adds to the crosshair's continuous-shot count.
            if (ObjectManagerScript.PlayerScript.m_ContinuousShot)
            {
                ObjectManagerScript.CrossHairManagerScript.AddContinuousShot();
            }
            ObjectManagerScript.PlayerScript.m_ContinuousShot = true;
            RaycastHit[] HitObject = Physics.RaycastAll(ray.origin + this.m_Shotgun_Slugs_Point[i], ray.direction, DistToEnemy, this.layerMask);
            bool IsHitted = false;
            if (HitObject.Length != 0)
            {
                this.AllHitObject.AddRange(HitObject);
                // EffectTarget takes the first hit as RaycastAll returned it, before sorting, and
                // each later slug that hits something overwrites it.
                this.EffectTarget = this.AllHitObject[0].point;
                IsHitted = true;
            }
            float Damage = 0f; 
            // Hits are ordered with Gun.SortZ; the penetration index below counts along this
            // order.
            this.AllHitObject.Sort(new Comparison<RaycastHit>(Gun.SortZ));
            // One penetration roll per slug, used only by the gun-ability penetration check.
            float RandPenetration = UnityEngine.Random.Range(0f, 100f);
            // Builds m_RayHitArray. Non-enemy hits are always kept. Enemy hits are kept once per
            // zombie, and only if the zombie is enabled and alive, or dead but sky-combo-dying or
            // of the Gargoyle, Shooter or DoctorShooter kind. Collection stops at five entries.
            for (int j = 0; j < this.AllHitObject.Count; j++)
            {
                if (this.AllHitObject[j].collider.gameObject.layer == this.EnemyLayer)
                {
                    bool Find = false;
                    // A second collider of an already collected zombie is skipped, so a slug
                    // damages each zombie at most once.
                    for (int w = 0; w < this.m_RayHitArray.Count; w++)
                    {
                        if (this.m_RayHitArray[w].collider.gameObject.layer == this.EnemyLayer)
                        {
                            ZombieHitCollider ZHC_1 = this.m_RayHitArray[w].collider.gameObject.GetComponent<ZombieHitCollider>();
                            ZombieHitCollider ZHC_2 = this.AllHitObject[j].collider.gameObject.GetComponent<ZombieHitCollider>();
                            if (null != ZHC_1 && null != ZHC_2 && ZHC_1.GetZombie() == ZHC_2.GetZombie())
                            {
                                Find = true;
                                break;
                            }
                        }
                    }
                    if (Find)
                    {
                        continue;
                    }
                    ZombieHitCollider ZHC = this.AllHitObject[j].collider.gameObject.GetComponent<ZombieHitCollider>();
                    // An enemy-layer collider with no ZombieHitCollider is dropped here.
                    if (ZHC != null)
                    {
                        if (ZHC.GetZombieScript().Enable)
                        {
                            if (ZHC.GetZombieScript().GetHP() > 0f)
                            {
                                this.m_RayHitArray.Add(this.AllHitObject[j]);
                            }
                            else if (ZHC.GetZombieScript().m_IsSkyComboDie || ZHC.GetZombieScript().GetZombieKind() == Zombie.EZombieKind.eZombieKind_Gargoyle || ZHC.GetZombieScript().GetZombieKind() == Zombie.EZombieKind.eZombieKind_Shooter || ZHC.GetZombieScript().GetZombieKind() == Zombie.EZombieKind.eZombieKind_DoctorShooter)
                            {
                                this.m_RayHitArray.Add(this.AllHitObject[j]);
                            }
                        }
                    }
                }
                else
                {
                    this.m_RayHitArray.Add(this.AllHitObject[j]);
                }
                if (this.m_RayHitArray.Count >= 5)
                {
                    break;
                }
            }
            
            // Counts the hits that got past the skip checks along this slug; each count costs (100
            // − FinalPenetration) percent of base damage.
            int PenetrationIndex = 0;
            Vector3 GunPos = base.transform.position;
            Vector3 PlayerPos = ObjectManagerScript.PlayerScript.GetPosition();
            bool AlreadyZombieHitted = false; 
            float FinalPenetration = this.m_Penetration;
            bool IsGunAbilityPenetration = false;
            float FinalPenetrationPer = this.m_PenetrationPercent;
			// The equipment penetration rate is added to the gun's own percent before the
			// gun-ability roll.
			if (ObjectManagerScript.PlayerScript.m_EquipmentAbility.m_IsUse_PenetrationRate) {
				float PenentValue = ObjectManagerScript.PlayerScript.m_EquipmentAbility.GetEquipmentAbilityValue (EEquipmentAbility.E_ePenetrationRate);
				FinalPenetrationPer += PenentValue;
			}
            // With the gun's penetration ability, a roll in (0, FinalPenetrationPer] makes this
            // slug lose no damage across targets; e.g. percent 30 and roll 12 set FinalPenetration
            // to 100.
            if (this.m_IsGunAbility_Penetration && RandPenetration != 0f && RandPenetration <= FinalPenetrationPer && FinalPenetrationPer != 0f)
            {
                FinalPenetration = 100f;
                IsGunAbilityPenetration = true;
            }

			bool EquipmentPenetration = false;
			// Without the gun ability, equipment alone can grant full penetration through its own
			// roll; the flag also drives a single effect and sound below.
			if (!this.m_IsGunAbility_Penetration && ObjectManagerScript.PlayerScript.m_EquipmentAbility.m_IsUse_PenetrationRate) {
				float PenentValue = ObjectManagerScript.PlayerScript.m_EquipmentAbility.GetEquipmentAbilityValue (EEquipmentAbility.E_ePenetrationRate);
				if (PenentValue >= UnityEngine.Random.RandomRange (0.0f, 100.0f)) {
					EquipmentPenetration = true;
					FinalPenetration = 100f;
				}
			}

            bool YieldCheckFlag = true;
            // At most five collected hits are processed, in sorted order.
            for (int h = 0; h < this.m_RayHitArray.Count && h < 5; h++)
            {
                Collider Col = this.m_RayHitArray[h].collider;
                if (!(Col == null))
                {
                    Vector3 ColPos = this.m_RayHitArray[h].collider.transform.position;
                    // While no zombie has yet been damaged, a hit on layer 12 shoots the DropItem
                    // instead of dealing damage. Items other than IDs 2003 and 2004 are also sent
                    // toward the player with half the player-to-item distance. After a zombie is
                    // damaged, later layer-12 hits take the damage path.
                    if (!AlreadyZombieHitted && Col.gameObject.layer == 12)
                    {
                        float Dist = (PlayerPos - ColPos).magnitude / 2f;
                        DropItem DI = Col.gameObject.GetComponent<DropItem>();
                        if (DI != null)
                        {
                            if (DI.GetCreated() == false)
                            {
                                DI.ShotTheItem();
                                if (DI.m_ObjectID != 2003 && DI.m_ObjectID != 2004)
                                    DI.GoToPlayer(Dist);
                            }

                        }
                    }
                    else
                    {
                        // A Shield tag ends this slug with a background impact, a hit effect and
                        // an iron sound, so nothing behind the shield is hit.
                        if (Col.CompareTag("Shield"))
                        {
                            Vector3 aa = Col.transform.position;
                            aa.y = 0;
                            weaponManager.StartBGImpact(m_RayHitArray[h].point);
                            ZombieHitCollider ZHC = Col.gameObject.GetComponent<ZombieHitCollider>();

                            ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.UnbeatableZombie_Hit, m_RayHitArray[h].point);
                            ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_hit_iron);
                            break;
                        }
                        if (this.m_RayHitArray[h].collider.gameObject.layer == this.EnemyLayer)
                        {
                            ZombieHitCollider ZHC = Col.gameObject.GetComponent<ZombieHitCollider>();
                            if (ZHC && ZHC.GetZombieScript())
                            {
                                // Survivors and zombies that are jumping down are skipped without
                                // using up a penetration step.
                                if (ZHC.GetZombieScript().GetZombieKind() == Zombie.EZombieKind.eZombieKind_Survivor)
                                {
                                    continue;
                                }
                                if (ZHC.GetZombieScript().GetActionZombie().IsJumpDown())
                                {
                                    continue;
                                }
                                // A zombie in a die combo gets a sky-combo head hit carrying the
                                // running Damage. That value is still 0 for the slug's first
                                // target, and the slug stops there.
                                if (ZHC.GetZombieScript().IsDieCombo())
                                {
                                    Zombie.HitInfo info;
                                    info.hitType = Zombie.EHitType.eHitType_Head;
                                    info.hitCollier = this.m_RayHitArray[h].collider;
                                    info.damage = Damage;
                                    info.SlugIndex = 0;
                                    info.HitPoint = this.m_RayHitArray[h].point;
                                    info.PenentrationDelay = 0f;
                                    ZHC.GetZombieScript().PlaySkyCombo(info, false);
                                    break;
                                }
                            }
                        }
                        // Damage falls off with the distance from the gun, not from the player.
                        float Distance = (GunPos - ColPos).magnitude;
                        Damage = this.GetDamage(Distance);
                        // E.g. penetration 60 at index 2 removes 2·40/100 = 80 percent, so 100
                        // becomes 20. At index 3 the damage turns negative and the slug stops;
                        // with FinalPenetration 100 nothing is lost.
                        Damage -= Damage * (float)(PenetrationIndex * (-1f * FinalPenetration + 100f) / 100f);
                        if (Damage > 0f)
                        {
                            AlreadyZombieHitted = true;
                            // With the attack-bonus item the raise is the configured percent;
                            // without it the raise is 1 percent, so 20 becomes 20.2.
                            float IncreaseDamage_Percent = 1f;
                            if (GameScript.GetDataManager().m_MyGameInfo.IsItem_AttackBonus())
                            {
                                IncreaseDamage_Percent = ObjectManagerScript.ConfigGameScript.m_IncreaseDamage_Percent;
                            }
                            Damage += Damage * IncreaseDamage_Percent / 100f;
							// The equipment penetration effect and sound play once, on the slug's
							// first damaging hit.
							if (EquipmentPenetration) {
								ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.GunAbility_PenetrationHit, m_RayHitArray[h].point);
								ObjectManagerScript.SoundManagerScript.PlayGameSound (SoundManager.EIngameSoundType.GunAbility_Penent);
								EquipmentPenetration = false;
							}

							// The penetration delay is (index − 1)·m_PenetrationDelay, so index 0
							// passes −m_PenetrationDelay and index 2 passes +m_PenetrationDelay.
							this.Hit(this.m_RayHitArray[h], BulletNum, Damage, (PenetrationIndex - 1) * this.m_PenetrationDelay, PenetrationIndex, IsGunAbilityPenetration,UseEquipLightningAttack ,UseEquipFireAttack, UseAbsorbHP);

                        }
                        else
                        {
                            break;
                        }
						PenetrationIndex++;
                    }
                }
            }
            this.AllHitObject.Clear();
        }
        // AfterFire receives a point 50 units along the ray without any slug offset.
        this.AfterFire(IsSubGun, ray.origin + ray.direction * 50f, IsFirstCreateTestShot);
        yield break;
    }

    public override bool Fire(Ray ray, int BulletNum, bool IsSubGun = false)
    {
        // An inactive gun object never fires.
        if (base.gameObject.activeSelf == false)
        {
            return false;
        }
        
        // Needs the cooldown to have run out and a loaded round; sub-gun shots skip both checks.
        if ((this.m_FireElapsedTime <= 0f && this.m_CurrentMagazine.MyVar > 0) || IsSubGun)
        {
            // The delay is the reciprocal of a linear shots-per-second rate. E.g. parameters 0.1
            // and 1 with fire rate 40 give 5 shots/s, a 0.2 s delay. Fire-rate-boost equipment
            // adds its value to shots per second, so +1 gives 6 shots/s, about 0.167 s.
            this.m_FireDelay = 1f / (this.m_FireRateParameter1 * this.GetFireRate() + this.m_FireRateParameter2);
			if (ObjectManagerScript.PlayerScript.m_EquipmentAbility.m_IsUse_FireRateBoost) {
				float A1 = 1 / this.m_FireDelay;
				A1 = A1 + ObjectManagerScript.PlayerScript.m_EquipmentAbility.GetEquipmentAbilityValue (EEquipmentAbility.E_eFireRateBoost);
				this.m_FireDelay = 1 / A1;
			}
            // Arms the cooldown that the check above compares with zero.
            this.m_FireElapsedTime = this.m_FireDelay;
            // Fire2 does all of its work inside this call, because it does not yield before its
            // end.
            base.StartCoroutine(this.Fire2(ray, BulletNum, IsSubGun));
            return true;
        }
        return false;
    }
    public override float ReLoad()
    {
        return base.ReLoad();
    }

    /// <summary>
    /// The radius grows by 0.01 per point of range from a floor of 0.3; e.g. range 20 gives 0.5.
    /// </summary>
    public float GetShotRange()
    {
        return 0.3f + this.m_Shotgun_Range * 0.01f;
    }

    /// <summary>
    /// Loads the stats for this weapon ID and level. Transcendence adds its default ability bonus
    /// plus TranscendValue to attack.
    /// </summary>
    public override void SetGunAbility(int Lv, bool IsFriendGun, int WeaponCategory, int TranscendLv = 0, int TranscendValue = 0)
    {
        this.m_Lv = Lv;
        GunAbilityTable.GunLevelInfo gunLevelInfo = ObjectManagerScript.GunAbilityTableScript.GetGunLevelInfo(this.m_WeaponID, this.m_Lv);
        int num = 0;
        // num stays 0 without transcendence; e.g. table attack 100 with TranscendValue 5 gives
        // 105.
        if (TranscendLv > 0)
        {
            num = ObjectManagerScript.WeaponTranscendTableScript.GetUpgradeAbilityDefaultAbility(WeaponCategory, TranscendLv);
        }
        this.m_Range.MyVar = gunLevelInfo.GetRange();
        this.m_Attack.MyVar = gunLevelInfo.GetAttack() + num + TranscendValue;
        this.m_FireRate.MyVar = gunLevelInfo.GetFireRate();
        this.m_Reload.MyVar = gunLevelInfo.GetReload();
        this.m_Ammo.MyVar = gunLevelInfo.GetAmmo();
        this.m_MaxAmmo = gunLevelInfo.GetAmmo();
        this.m_MaxMagazine = gunLevelInfo.GetMagazine();
        this.m_Penetration = gunLevelInfo.GetPenetration();
        this.m_Shotgun_Range = gunLevelInfo.GetSRange();
        this.m_Shotgun_Slugs = (int)gunLevelInfo.GetSSlug();
        // The bullet-bonus item adds 30 percent to both ammo counts, truncated; e.g. 45 becomes
        // 58.
        if (GameScript.GetDataManager().m_MyGameInfo.IsItem_BulletBonus())
        {
            this.m_Ammo.MyVar += (int)(m_Ammo.MyVar * 0.3f);
            this.m_MaxAmmo += (int)(m_MaxAmmo * 0.3f);
        }
		// Extra-bullet equipment adds its value after the item bonus, so it is not scaled by the
		// 30 percent.
		if (ObjectManagerScript.PlayerScript.m_EquipmentAbility.m_IsUse_ExtraBullet) {
			this.m_Ammo.MyVar += (int)ObjectManagerScript.PlayerScript.m_EquipmentAbility.GetEquipmentAbilityValue (EEquipmentAbility.E_eExtraBullet);
			this.m_MaxAmmo += (int)ObjectManagerScript.PlayerScript.m_EquipmentAbility.GetEquipmentAbilityValue (EEquipmentAbility.E_eExtraBullet);
		}

        // Friend guns halve max ammo after all bonuses and set current ammo to that; e.g. 58
        // becomes 29.
        if (IsFriendGun)
        {
            this.m_MaxAmmo = (int)(m_MaxAmmo / 2f);
            this.m_Ammo.MyVar = this.m_MaxAmmo;
        }
        // The spread radius is recomputed from the newly loaded m_Shotgun_Range before the default
        // magazine is set.
        this.m_Shotgun_RangeCal = this.GetShotRange();
        this.SetDefaultMagazine();
    }

}
