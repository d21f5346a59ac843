/*
 * Applies damage to a Zombie, handles its death, and exposes its speed, position and attack
 * properties. Hit turns away Footballer and survivor-type characters, counts shotgun hits, then
 * starts the Hit_Cont coroutine by name. After the hit's penetration delay, Hit_Cont lowers
 * m_CurrentHP, rolls the current gun's abilities, plays effects and shows damage labels. On a kill
 * it also awards score, switches the death action and calls ZombieKill or SurvivorDie. Shotgun
 * hits share one label: each adds to m_ShotGunDamage, and ShotGunHitWiat shows the total 0.2
 * seconds later. Most of Die's cleanup sits behind the m_Die flag, so repeat calls skip it.
 */
using UnityEngine;
using static CommonDefine;
using System.Collections;
using System.Collections.Generic;

public partial class Zombie : Character
{

	/// <summary>
	/// Runs as a coroutine so that each hit can wait out its own penetration delay. Several of
	/// these can be in flight at once for the same zombie.
	/// </summary>
	private IEnumerator Hit_Cont (HitInfo info) 
	{
		yield return new WaitForSeconds(info.PenentrationDelay);
		// Another Hit_Cont may have killed the zombie during the wait, so a late hit does nothing
		// at all.
		if(m_CurrentHP <= 0)
			yield break;

		// Damage starts as HP before the hit, and the subtraction after the switch turns it into
		// the HP actually lost. Example: HP 100, info.damage 20, m_Hit_head 2.0 leaves HP at 60,
		// so Damage is 40.
		float Damage = m_CurrentHP;

		// m_ShotGunHitCount is only raised by Hit when the current gun has a ShotGun component.
		// Both branches apply the same multipliers; the shotgun branch also waits 0.01 s before
		// continuing.
		if(m_ShotGunHitCount <= 0)
		{
			switch (info.hitType)
			{
			case EHitType.eHitType_Head:
				// A Walker with a ZombieHelmet gets the scaled head damage checked against the
				// helmet first. If CheckHasHelmet returns true, the coroutine ends with no HP
				// loss, effects, label or score.
				if( GetZombieKind() == EZombieKind.eZombieKind_Walker )
				{
					if(gameObject.GetComponent<ZombieHelmet>())
					{
						bool HasHelmet = gameObject.GetComponent<ZombieHelmet>().CheckHasHelmet( info.damage * GetZombieType().m_Hit_head );
						if( HasHelmet )	yield break;
					}
				}
				
				m_CurrentHP -= info.damage * GetZombieType().m_Hit_head;
				break;
				
			case EHitType.eHitType_Body:
				m_CurrentHP -= info.damage * GetZombieType().m_Hit_body;
				break;
				
			case EHitType.eHitType_Leg:
				m_CurrentHP -= info.damage * GetZombieType().m_Hit_leg;
				
				// Each leg hit slows the zombie but never below the type minimum. Example: speed
				// 3.0, reduction 1.0 and minimum 2.5 gives 2.0, which is clamped up to 2.5.
				if( m_speed > GetZombieType().m_Speed_Reduce_Min )
				{
					m_speed -= GetZombieType().m_Speed_Reduce_Hit_leg;
					if( m_speed < GetZombieType().m_Speed_Reduce_Min )
					{
						m_speed = GetZombieType().m_Speed_Reduce_Min;
					}
				}
				break;
			}
			
			Damage -= m_CurrentHP;
		}
		else
		{
			switch (info.hitType)
			{
			case EHitType.eHitType_Head:
				if( GetZombieKind() == EZombieKind.eZombieKind_Walker )
				{
					if(gameObject.GetComponent<ZombieHelmet>())
					{
						bool HasHelmet = gameObject.GetComponent<ZombieHelmet>().CheckHasHelmet( info.damage * GetZombieType().m_Hit_head );
						if( HasHelmet )	yield break;
					}
				}
				
				m_CurrentHP -= info.damage * GetZombieType().m_Hit_head;
				break;
				
			case EHitType.eHitType_Body:
				m_CurrentHP -= info.damage * GetZombieType().m_Hit_body;
				break;
				
			case EHitType.eHitType_Leg:
				m_CurrentHP -= info.damage * GetZombieType().m_Hit_leg;
				
				if( m_speed > GetZombieType().m_Speed_Reduce_Min )
				{
					m_speed -= GetZombieType().m_Speed_Reduce_Hit_leg;
					if( m_speed < GetZombieType().m_Speed_Reduce_Min )
					{
						m_speed = GetZombieType().m_Speed_Reduce_Min;
					}
				}
				break;
			}
			
			Damage -= m_CurrentHP;
			// The shotgun branch pauses after applying damage, so later code for this pellet runs
			// a moment later.
			yield return new WaitForSeconds(0.01f);
		}

		// The gun's arcane attribute only changes the reported Damage used for the PVP tally and
		// the damage label. m_CurrentHP has already been lowered above.
		Damage = ReturnAttributeDamage(ObjectManagerScript.PlayerScript.GetCurrentGun().GetComponent<Gun>().GetGunArcane(), Damage);

		GunAbility[] GunAbilityList = ObjectManagerScript.PlayerScript.GetCurrentGun().GetComponent<Gun>().m_GunAbilityList;
		// Abilities of the gun held at this moment are rolled, which may not be the gun that fired
		// if the player has switched guns.
		for( int i=0;i<GunAbilityList.Length;i++ )
		{
			if( GunAbilityList[i].GetAbilityType() == EWeaponAbility.E_FrostPillar && GetZombieKind() != EZombieKind.eZombieKind_Footballer )
			{
				// A single roll feeds both the slow test and the freeze test, so a low roll can
				// trigger both.
				float RandNum = Random.Range( 0.0f, 100.0f );
				// Random.Range can return exactly 0, so without the != 0 test a slow percent of 0
				// could still pass the <= comparison.
				if( RandNum <= ((GunAbility_FrostPillar)GunAbilityList[i]).m_SlowReduceSpeedPercent.MyVar && (((GunAbility_FrostPillar)GunAbilityList[i]).m_SlowReduceSpeedPercent.MyVar != 0 ) && m_speed > GetZombieType().m_Speed_Reduce_Min )
				{
					m_FrostPillarComponent = (GunAbility_FrostPillar)GunAbilityList[i];
					// The slow halves the original speed rather than the current one. Example:
					// original 4.0 gives 2.0, which is raised to the type minimum if that is
					// higher.
					m_speed = m_OriginalSpeed * 0.5f;
					m_IsFrostSlowState = true;
					m_Animator.animation[ m_AnimName ].speed = 0.5f;
				
					if( m_speed < GetZombieType().m_Speed_Reduce_Min )
					{
						m_speed = GetZombieType().m_Speed_Reduce_Min;
					}
					gameObject.GetComponent<CP_BRARIVEL_FlickerTexture>().StartFlicker_GunAbility_FrostSlowHit( m_FrostPillarComponent.m_SlowTime.MyVar );
				}

				// Freezing disables the legacy animation component. The kill path turns it back
				// on.
				if( RandNum < ((GunAbility_FrostPillar)GunAbilityList[i]).m_FrostPercent.MyVar && (((GunAbility_FrostPillar)GunAbilityList[i]).m_FrostPercent.MyVar != 0 ) )
				{
					m_IsFrostState = true;
					animation.enabled = false;
					gameObject.GetComponent<CP_BRARIVEL_FlickerTexture>().StartFlicker_GunAbility_FrostPillar();
				}
			}
			if( GunAbilityList[i].GetAbilityType() == EWeaponAbility.E_CorpseExplosion )
			{
				float RandNum = Random.Range( 0.0f, 100.0f );
				if( RandNum < ((GunAbility_CorpseExplosion)GunAbilityList[i]).m_ExplosionPercent.MyVar && (((GunAbility_CorpseExplosion)GunAbilityList[i]).m_ExplosionPercent.MyVar != 0 ))
				{
					// Explosion damage is a percent of this zombie's original HP. Example: 200 HP
					// with 30 percent gives 60 damage to each zombie returned for radius 5 around
					// this position.
					float ExplosionDamage = (m_Original_HP * (((GunAbility_CorpseExplosion)GunAbilityList[i]).m_ExplosionDamagePercent.MyVar* 0.01f));
					List<Zombie> m_ClosedZombieList = ObjectManagerScript.ManagerEnemyScript.GetZombieList(5.0f, transform.position );
					ObjectManagerScript.EffectManagerScript.StartEffect( EffectManager2.eEffectType.GunAbility_FireShot,transform.position , 0 );

					for( int j=0;j<m_ClosedZombieList.Count;j++ )
					{
						m_ClosedZombieList[j].Hit_Bomb( ExplosionDamage, transform.position, false );
					}
				}
			}
		}

		// PVP mode tallies the attribute-adjusted damage rather than the raw HP lost.
		if(DataManager.Instance().m_MyGameInfo.m_GameMode == EGameMode.GAME_MODE_PVP)
		{
			ObjectManagerScript.StageManagerScript_PVP.AddZombieDamage(Damage);
		}

		ShowHPBar(false);
		if( m_CurrentHP <= 0 )
		{
			if(info.hitType == EHitType.eHitType_Head)
			{
				// The integer overload of Random.Range excludes its upper bound, so this picks 0
				// or 1 and plays one of two head-death sounds.
				switch (Random.Range(0,2))
				{
				case 0:ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_hit_diehead_01);
					break;
				case 1:ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_hit_diehead_02);
					break;
				}

				// HeadShotKill and GetKillZombieByWeaponCategory are called again further down.
				// Their own flags make the quest records count only once.
				HeadShotKill();
			}
			else
			{
				ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_hit_diebody);
			}

			m_IsFrostState = false;
			animation.enabled = true;
			if( ObjectManagerScript.PlayerScript.GetIsPowerUpRatio_Item() )
			{
				ObjectManagerScript.EffectManagerScript.StartEffect( EffectManager2.eEffectType.PowerShot_DieZombie, transform.position , 0 );
			}
			else
			{
				ObjectManagerScript.EffectManagerScript.StartEffect( EffectManager2.eEffectType.Zombie_Final_Hit_Blood, transform, true, 0 );
			}
			GetKillZombieByWeaponCategory();
		}
		else
		{
			if( ObjectManagerScript.PlayerScript.GetIsPowerUpRatio_Item() )
			{
				ObjectManagerScript.EffectManagerScript.StartEffect( EffectManager2.eEffectType.Hitted_PowerShot, transform.position , 0 );
			}
			else
			{
				// Only the first non-power-shot hit spawns this blood effect, because the flag is
				// cleared here.
				if( m_HitBloodEffectEnable )
				{
					ObjectManagerScript.EffectManagerScript.StartEffect( EffectManager2.eEffectType.Zombie_Hit_Blood, info.HitPoint , 0  );
					m_HitBloodEffectEnable = false;
				}

				if(gameObject.GetComponent<CP_BRARIVEL_FlickerTexture>())
				{
					gameObject.GetComponent<CP_BRARIVEL_FlickerTexture>().StartFlicker_Hit();
				}

				ObjectManagerScript.EffectManagerScript.StartEffect( EffectManager2.eEffectType.Zombie_Hit_Blood2, info.HitPoint , 0 );
			}
		}

		// m_IsVisibleDamage stops a second label from being shown while one is already linked to
		// this zombie.
		if(ObjectManagerScript.WeaponManagerScript.m_DamageVisible && Damage != 0 && !m_IsVisibleDamage)
		{
			if( m_ShotGunHitCount <= 0 )
			{
				GameObject DamageUI = null;
				// DamageLabelSet works as a pool: the first inactive child is taken, and if every
				// child is active no label is shown for this hit.
				for (int i = 0; i < DamageLabelSet.GetChildCount (); i++) {
					if (!DamageLabelSet.GetChild (i).gameObject.active) {
						DamageUI = DamageLabelSet.GetChild (i).gameObject;
						break;
					}
				}

				if (DamageUI != null) {
					// The label is moved under the "2DEffect" object and then tracks this zombie
					// through SetTargetObject.
					DamageUI.transform.parent = GameObject.Find ("2DEffect").transform;
					DamageUI.transform.localPosition = Vector3.zero;
					DamageUI.GetComponent<DamageUI> ().SetTargetObject (gameObject);
					DamageUI.GetComponent<DamageUI> ().SetEnable (true, info.HitPoint, Damage, m_DamageLabelColor);
					m_IsVisibleDamage = true;
				}	
			}
			else
			{
				// Shotgun hits only accumulate damage here. The first one starts ShotGunHitWiat,
				// and m_IsShotGunHit keeps later pellets from restarting it.
				m_ShotGunDamage += Damage;
				if(!m_IsShotGunHit)
				{
					StopCoroutine("ShotGunHitWiat");
					StartCoroutine("ShotGunHitWiat", info);
					m_IsShotGunHit = true;
				}
			}
		}

		if( m_CurrentHP <= 0 )
		{
			// Kill score is the type's base scaled by the level's percent plus the loop percent.
			// Example: base 100 with 120 and 10 percent gives (int)(100 × 130 × 0.01) = 130.
			int Score = (int)(GetZombieType().m_KillScore * (( (float)(ObjectManagerScript.StageManagerScript_Normal.GetLevelInfoValue(m_StageLevelNum, 0).ZombieScorePercent + (float)ObjectManagerScript.StageManagerScript_Normal.GetLoopZombieScorePercent()) ) * 0.01f ));

			if( DataManager.Instance().m_MyGameInfo.m_GameMode == EGameMode.GAME_MODE_DEFENCE )
			{
				// Defence mode multiplies by ZombieScorePercent directly, with no 0.01 factor.
				Score = (int)( (float)GetZombieType().m_KillScore*ObjectManagerScript.StageManagerScript_Defence.GetLevelInfoValue().ZombieScorePercent);
			}

			// A kill while the player is jumping counts as a sky combo. The score goes to the
			// accumulated combo, not to headshot bonus or extra score.
			if( ObjectManagerScript.PlayerScript.IsJumpState() )
			{
				ObjectManagerScript.ScoreManagerScript.Kill( (int)GetZombieKind(), Score );

				m_SkyComboCount = 0;
				StopCoroutine("CheckDrop2");

				ChangeAction( ActionZombie.EZombieActionType.eActionType_Zombie_SkyComboDie );
				ObjectManagerScript.PlayerScript.AddAcculatedComboCount( Score );
				DataManager.Instance().m_MyQuestList.UpdateQuestNewEventRecord( MyQuestList.EventType.EJumpCombo, 1);

				ObjectManagerScript.InGameRewardScript.ItemDrop(this.gameObject);

				if(m_Shadow)
				{
					m_Shadow.SetActive(false);
				}
			}
			else
			{
				if( info.hitType == EHitType.eHitType_Head )
				{
					// The bonus is taken from the score before extra score is added, rounded away
					// from zero. Example: 131 × 0.5 = 65.5, which becomes 66.
					int BonusScore = (int)(System.Math.Round( (double)(Score * GameObject.Find( "_GD_ConfigManager" ).GetComponent<ConfigScore>().m_HeadShotBonus ), 0, System.MidpointRounding.AwayFromZero ));

					if(ObjectManagerScript.PlayerScript.m_EquipmentAbility.m_IsUse_ExtraScore)
					{
						Score += (int)ObjectManagerScript.PlayerScript.m_EquipmentAbility.GetEquipmentAbilityValue(EEquipmentAbility.E_eExtraScore);
					}
					ObjectManagerScript.ScoreManagerScript.Kill( (int)GetZombieKind(), Score );

					ObjectManagerScript.ScoreManagerScript.Add_HeadShortScore( BonusScore );

					Vector3 HeadPos = info.hitCollier.transform.position;

					if(DataManager.Instance().m_MyGameInfo.m_GameMode == EGameMode.GAME_MODE_PVP)
					{
						// In PVP the headshot popup shows the type's race kill energy instead of
						// the score bonus.
						ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetHeadShot( true, HeadPos, (int)m_ZombieType.m_Race_BonusKillEnergy );
					}
					else
					{
						ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetHeadShot( true, HeadPos, BonusScore );
					}

					ChangeAction( ActionZombie.EZombieActionType.eActionType_Zombie_HeadDie );
					HeadShotKill();

					ObjectManagerScript.InGameRewardScript.ItemDrop(this.gameObject);

					if (m_Shadow)
					{
						m_Shadow.SetActive(false);
					}
				}
				else
				{
					if(ObjectManagerScript.PlayerScript.m_EquipmentAbility.m_IsUse_ExtraScore)
					{
						Score += (int)ObjectManagerScript.PlayerScript.m_EquipmentAbility.GetEquipmentAbilityValue(EEquipmentAbility.E_eExtraScore);
					}
					ObjectManagerScript.ScoreManagerScript.Kill( (int)GetZombieKind(), Score );

					ChangeAction( ActionZombie.EZombieActionType.eActionType_Zombie_Die );

					if (m_Shadow)
					{
						m_Shadow.SetActive(false);
					}

					ObjectManagerScript.InGameRewardScript.ItemDrop(this.gameObject);
				}
			}

			// DieBefore runs before the zombie is removed from its attack formations, so a bomb
			// carrier detonates first.
			DieBefore();
			GetKillZombieByWeaponCategory();

			if (m_MAttackFomation != null)
				m_MAttackFomation.RemoveZombie( this );
			if (m_RAttackFomation != null)
				m_RAttackFomation.RemoveZombie( this );
		}
		else
		{
			m_ActionZombie.Hit( info.hitType );
		}

		// Runs after the death action change, so ZombieKill or SurvivorDie sees the zombie already
		// in its dying action.
		if( m_CurrentHP <= 0 )
		{
			if( m_Kind == EZombieKind.eZombieKind_Survivor )
			{
                if (gameObject.GetComponent<Survivor>())
                    gameObject.GetComponent<Survivor>().SurvivorDie();
                else if (gameObject.GetComponent<Hunter>())
                    gameObject.GetComponent<Hunter>().SurvivorDie();
			}
			else
			{
				bool IsHeadShotKill = false;
				if(info.hitType == EHitType.eHitType_Head)
				{
					IsHeadShotKill = true;
				}
				ZombieKill(IsHeadShotKill);
			}
			
			// A zombie attacking a survivor unregisters from that survivor's list of attackers.
			if(m_TargetSurvivorObj != null)
			{
				m_TargetSurvivorObj.GetComponent<Zombie>().RemoveAttackZombie( this.gameObject );
			}
		}

		PlaySound("hitted");
	}

	/// <summary>
	/// Guards the headshot quest record so repeated calls during one death count only once.
	/// </summary>
	public void HeadShotKill()
	{
		if(m_IsDieByHeadShot) return;
		DataManager.Instance().m_MyQuestList.UpdateQuestNewEventRecord( MyQuestList.EventType.EZombieHeadShotKill, 1);
		m_IsDieByHeadShot = true;
	}

	/// <summary>
	/// Maps the current gun's category to a quest counter: 0 SMG, 1 AR, 2 SG, 3 SR. Other values
	/// record nothing. m_IsWeaponCategory limits this to one record.
	/// </summary>
	public void GetKillZombieByWeaponCategory()
	{
        if(m_IsWeaponCategory) return;

		int Category = ObjectManagerScript.PlayerScript.GetCurrentGun().GetComponent<Gun>().GetCategory();

		switch(Category)
		{
		case 0:
			DataManager.Instance().m_MyQuestList.UpdateQuestNewEventRecord( MyQuestList.EventType.EZombieSMGKill, 1);
			break;
		case 1:
			DataManager.Instance().m_MyQuestList.UpdateQuestNewEventRecord( MyQuestList.EventType.EZombieARKill, 1);
			break;
		case 2:
			DataManager.Instance().m_MyQuestList.UpdateQuestNewEventRecord( MyQuestList.EventType.EZombieSGKill, 1);
			break;
		case 3:
			DataManager.Instance().m_MyQuestList.UpdateQuestNewEventRecord( MyQuestList.EventType.EZombieSRKill, 1);
			break;
		}

        m_IsWeaponCategory = true;
	}

	/// <summary>
	/// Drops repeat hits from the same bullet number, such as one range bullet touching several
	/// colliders. Only the last number is kept, so bullets A, B, A would give three hits.
	/// </summary>
	public void Hit_RangeDamage( int BulletNum, HitInfo info )
	{
		if( m_LastHittedBulletNum != BulletNum )
		{
			m_LastHittedBulletNum = BulletNum;
			Hit( info );
		}
		else
		{
		}
	}

	/// <summary>
	/// Disabled zombies ignore hits. Footballers and survivor-type characters return before
	/// Hit_Cont is started, so they never lose HP here.
	/// </summary>
	public void Hit (HitInfo info) 
	{
		if(!m_Enable)
			return;

		// Footballer kind is treated as unbeatable: it only gets a metal-hit effect, sound and HP
		// bar display.
		if( GetZombieKind() == EZombieKind.eZombieKind_Footballer )
		{
			ObjectManagerScript.EffectManagerScript.StartEffect( EffectManager2.eEffectType.UnbeatableZombie_Hit, info.HitPoint , 0 );
			ShowHPBar(true);
			ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_hit_iron);
			return;
		}

		// A survivor or hunter plays the shot animation only on its first hit, then is flagged so
		// later hits skip it.
		if( GetZombieKind() == EZombieKind.eZombieKind_Survivor )
		{
			if( gameObject.GetComponent<Survivor>() )
			{
				if(!gameObject.GetComponent<Survivor>().m_Shotted)
				{
					PlayAnimation(8,WrapMode.Once,true);
				}
			}
			else if(gameObject.GetComponent<Hunter>())
			{
				if(!gameObject.GetComponent<Hunter>().m_Shotted)
				{
					PlayAnimation(8,WrapMode.Once,true);
				}
			}
			// Whichever of Survivor or Hunter was found above is marked as shot.
			if( gameObject.GetComponent<Survivor>() )
				gameObject.GetComponent<Survivor>().m_Shotted = true;
			else if( gameObject.GetComponent<Hunter>() )
				gameObject.GetComponent<Hunter>().m_Shotted = true;
			return;
		}

        // The counter switches Hit_Cont to its shotgun branch. It is raised only when the current
        // gun exists and has a ShotGun component.
        if (ObjectManagerScript.PlayerScript.GetCurrentGun() != null)
            if (ObjectManagerScript.PlayerScript.GetCurrentGun().GetComponent<ShotGun>())
                m_ShotGunHitCount++;

		// Started by name so it runs as a separate coroutine for every hit.
		StartCoroutine("Hit_Cont", info);

	}

	/// <summary>
	/// Shows a single damage label carrying the sum of shotgun pellet damage collected during the
	/// 0.2 second wait. It uses the same pool search as Hit_Cont.
	/// </summary>
	private IEnumerator ShotGunHitWiat(HitInfo info) 
	{
		yield return new WaitForSeconds(0.2f);

		GameObject DamageUI = null;
		for (int i = 0; i < DamageLabelSet.GetChildCount (); i++) {
			if (!DamageLabelSet.GetChild (i).gameObject.active) {
				DamageUI = DamageLabelSet.GetChild (i).gameObject;
				break;
			}
		}
		
		if (DamageUI != null) {
			DamageUI.transform.parent = GameObject.Find ("2DEffect").transform;
			DamageUI.transform.localPosition = Vector3.zero;
			DamageUI.GetComponent<DamageUI> ().SetTargetObject (gameObject);
			DamageUI.GetComponent<DamageUI> ().SetEnable (true, info.HitPoint, m_ShotGunDamage, m_DamageLabelColor);
			m_IsVisibleDamage = true;
		}	
	}
	
	/// <summary>
	/// The shield-hit animation is skipped while the zombie is in its Threat action.
	/// </summary>
	public void ZombieShieldHit()
	{
		if( m_ActionZombie.GetActionZombieType() != ActionZombie.EZombieActionType.eActionType_Zombie_Threat )
		{
			PlayAnimation(31,WrapMode.Once,true);
		}
	}

	/// <summary>
	/// A zombie carrying a BombObject detonates it by force on death with damage 10000.
	/// </summary>
	public virtual void DieBefore()
	{
		if( gameObject.GetComponent<BombObject>() )
		{
			gameObject.GetComponent<BombObject>().ForceBomb( 10000.0f, true );
		}
	}

	/// <summary>
	/// Defence bookkeeping, arrow and target-board cleanup run on every call. The m_Die guard only
	/// protects the steps after it.
	/// </summary>
	public virtual void Die () 
	{
		if(DataManager.Instance().m_MyGameInfo.m_GameMode == EGameMode.GAME_MODE_DEFENCE && GetZombieKind()!= EZombieKind.eZombieKind_Survivor )
		{
			ObjectManagerScript.StageManagerScript_Defence.DeleteZombie(gameObject);
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetDef_ZombieIndicator(false, transform.position, m_MyZombieIndex, false);

			if( ObjectManagerScript.StageManagerScript_Defence.CheckGameClear() )
			{
				ObjectManagerScript.StageManagerScript_Defence.SetGameClear();
			}
		}

		m_SkyComboCount = 0;
		m_IsSkyComboDie = false;

		m_ActionZombie.Destoy_AttackSurvivorZombieArrow();

		if(ObjectManagerScript.TutorialManagerScript.m_IsTutorialPlaying)
		{
			ObjectManagerScript.TutorialManagerScript.ZombieAvoidCount ++;
		}

		DestroySkyComboArrow();

		if( m_Kind == EZombieKind.eZombieKind_Item )
		{
			transform.FindChild("Obj/Item").GetComponent<CP_ItemFlickerShaderTexture>().m_Enable = false;
		}

		// The target board goes back through the pool and is cleared so that a second call skips
		// it.
		if( m_TargetBoard )
		{
			ObjectManagerScript.RemoveInGamePoolObject( m_TargetBoard );
			m_TargetBoard.GetComponent<PoolObject>().DestroyForce();
			m_TargetBoard.SetActive(false);
			m_TargetBoard = null;
		}

		if( m_BodyEffect != null )
		{
			m_BodyEffect.GetComponent<PlaneEffectPool>().DestroyForce();
			m_BodyEffect = null;
		}

		if( m_Die )
		{
			return;
		}

		if( m_UI_Survivor_Profile )
		{
			m_UI_Survivor_Profile.GetComponent<SurvivorUpperUI>().UnlinkObject_Fast();
			m_UI_Survivor_Profile = null;
		}

		if( m_UI_Survivor_Text )
		{
			m_UI_Survivor_Text.GetComponent<SurvivorUI>().UnlinkObject();
			m_UI_Survivor_Text = null;
		}

		m_Die = true;
		m_Enable = false;

		m_IsLockOnTargetDie = false;


		// A survivor is only killed here if it has not been rescued. The Survivor case also
		// requires m_IsLive.
		if( m_Kind == EZombieKind.eZombieKind_Survivor )
		{
            if (gameObject.GetComponent<Survivor>())
            {
                if (!gameObject.GetComponent<Survivor>().IsRescueSuccess() && gameObject.GetComponent<Survivor>().m_IsLive)
                    gameObject.GetComponent<Survivor>().SurvivorDie();
            }
            else if (gameObject.GetComponent<Hunter>())
            {
                if (!gameObject.GetComponent<Hunter>().IsRescueSuccess())
                    gameObject.GetComponent<Hunter>().SurvivorDie();
            }
		}

		// A zombie that dies while inside the proximity-pass bound, still moving or threatening,
		// pays its kill score as a proximity reward if the player is in normal state.
		if (m_InProximityPassState == CommonStruct.ProximityPassType.InProximityPassBound)
		{
			if( m_ActionZombie.GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_MoveTarget ||
				m_ActionZombie.GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_Walking      ||
				m_ActionZombie.GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_Threat	   )
			{
				if ( ObjectManagerScript.PlayerScript.IsPlayerNormalState() )
				{
					int Reward = GetZombieType().m_KillScore;
					ObjectManagerScript.PlayerScript.IncreaseProximityPass_M_Zombie( Reward, null );
				}
			}
		}

		ObjectManagerScript.StageManagerScript.ZombieDestroyed( GetMapSetIndex(), GetWaveNum() );

		// m_IsKilledDist marks deaths that should not add to the stage's killing count.
		if( m_IsKilledDist == false )
			ObjectManagerScript.StageManagerScript.m_ZombieKillingCount++;

		m_InProximityPassState = CommonStruct.ProximityPassType.None;

		// The child collider is reset to layer 15, tag "Zombie" and unit scale, and m_IsSmashed is
		// cleared.
		if (transform.FindChild("Colliider"))
		{
			m_ActionZombie.m_IsSmashed = false;
			transform.FindChild("Colliider").gameObject.layer = 15;
			transform.FindChild("Colliider").gameObject.tag = "Zombie";
			Vector3 OriginalScale;
			OriginalScale.x = 1.0f;
			OriginalScale.y = 1.0f;
			OriginalScale.z = 1.0f;
			transform.FindChild("Colliider").localScale = OriginalScale;
		}

		ObjectManagerScript.ManagerEnemyScript.ZombieDestroy( gameObject );
		ObjectManagerScript.StageManagerScript.ZombieDie();


		SetVisibleTargetBoard( false );

        // Item zombies skip this. Every other kind plays its die animation once from the start at
        // normal speed on layer 0.
        if (m_Kind != EZombieKind.eZombieKind_Item)
        {
            string AnimName = GetAnimation(EZOMBIE_ANIMATION.E_DIE);
            m_Animator.animation[AnimName].time = 0.0f;
            m_Animator.animation[AnimName].speed = 1.0f;
            m_Animator.animation[AnimName].wrapMode = WrapMode.Once;
            m_Animator.animation[AnimName].layer = 0;
            m_Animator.animation[AnimName].enabled = true;
            m_Animator.animation.Play(AnimName);
        }


		// A defence regen zombie schedules its respawn only when its wave's regen time is
		// positive. Destroy runs in every branch.
		if( m_IsDefRegenZombie )
		{
			if( m_MyDefneceWaveInfo.ZombieRegenTime > 0 )
			{
				ObjectManagerScript.StageManagerScript_Defence.SetRegen( m_MyDefneceWaveInfo );
				Destroy();
			}
			else
			{
				Destroy();
			}
		}
		else
		{
			Destroy();
		}
	}

	/// <summary>
	/// Counts the kill as a non-headshot, detaches from any targeted survivor, then runs the full
	/// Die cleanup.
	/// </summary>
	public void Die_ForStartBerserkerMode()
	{
		if(m_TargetSurvivorObj != null)
		{
			m_TargetSurvivorObj.GetComponent<Zombie>().RemoveAttackZombie( this.gameObject );
		}

		ZombieKill(false);

		Die();
	}


	public bool GetIsDefRegenZombie()					{	return m_IsDefRegenZombie;	}

	/// <summary>
	/// Copies the wave's speed and creation animation out of the wave info. The info itself is kept
	/// for the regen check in Die.
	/// </summary>
	public void SetDefWaveInfo( StageManager_Defence.DefenceWaveInfo Info )
	{
		m_MyDefneceWaveInfo			= Info;
		m_DefenceSpeed				= Info.ZombieSpeed;
		m_DefenceCreateAnimaitionZombie = Info.ZombieCreateAnimaition;
	}

	public void SetIsDefRegenZombie(bool b)				{	m_IsDefRegenZombie = b; }

	public bool GetZomibeIsDie()						{	return m_Die;	}

	public void Attack()
	{
	}

	/// <summary>
	/// Defence mode ignores m_speed and uses the type's melee speed times the wave speed. Otherwise
	/// the result is (speed + zone bonus) × ratio, and outside zone entry it is also scaled by the
	/// player's zombie speed ratio. Example: (2.0 + 0.5) × 1.2 × 0.5 = 1.5.
	/// </summary>
	public float GetSpeed()
	{
		if ( DataManager.Instance().m_MyGameInfo.m_GameMode == EGameMode.GAME_MODE_DEFENCE )
		{
			return (m_ZombieType.m_Speed_MAttack * m_DefenceSpeed );
		}

		if( m_MoveToEnterZoneState )
			return ( m_speed + m_ZoneEnterAddSpeed ) * m_SpeedRatio;

		return (m_speed + m_ZoneEnterAddSpeed) * m_SpeedRatio * ObjectManagerScript.PlayerScript.GetZombieSpeedRatio();
	}

	public float GetSpeed_Default()
	{
		return m_ZombieType.m_Speed_MAttack;
	}

	/// <summary>
	/// Returns the same value as GetSpeed_Default whatever mapType is passed.
	/// </summary>
	public float GetSpeed( Map.MAPType mapType )
	{
		return m_ZombieType.m_Speed_MAttack;
	}

	public float GetHP()
	{
		return m_CurrentHP;
	}

	public virtual float GetHPPropery()
	{
		return m_ZombieType.m_HP;
	}

	public virtual float GetDamagePropery()
	{
		return m_ZombieType.m_MAttack_Damage;
	}

	public Zombie.EZombieKind GetZombieKind()
	{
		return m_Kind;
	}

	public ZombieType GetZombieType()
	{
		return m_ZombieType;
	}

	public virtual float GetRangeAttackAniSpeed()
	{
		return GetZombieType().m_RAttack_Ani_Speed;
	}
	
	public virtual float GetMeleeAttackAniSpeed()
	{
		return GetZombieType().m_MAttack_Ani_Speed;
	}

	public ZombiePropertyMAttack GetMAttackProperty()
	{
		return m_MAttackProperty;
	}

	public ZombiePropertyMAttack GetMAttackProperty2()
	{
		return m_MAttackProperty2;
	}
		
	public ZombiePropertyRAttack GetRAttackProperty()
	{
		return m_RAttackProperty;
	}

	public ZombiePropertyWayPoint GetWayPointProperty()
	{
		return m_WayPointProperty;
	}

	/// <summary>
	/// Setting the first melee property also makes it the active one returned by
	/// GetMAttackProperty. The second is only stored.
	/// </summary>
	public void SetMAttackProperty1( ZombiePropertyMAttack MAttackProperty )
	{
		m_MAttackProperty1 = MAttackProperty;
		m_MAttackProperty = m_MAttackProperty1;
	}

	public void SetMAttackProperty2( ZombiePropertyMAttack MAttackProperty )
	{
		m_MAttackProperty2 = MAttackProperty;
	}

	public void SetRAttackProperty( ZombiePropertyRAttack RAttackProperty)
	{
		m_RAttackProperty = RAttackProperty;
	}
	
	public void SetWayPointProperty( ZombiePropertyWayPoint WayPointProperty)
	{
		m_WayPointProperty = WayPointProperty;
	}	

	public void SetStop(bool Stop) { m_Stop = Stop; }

	public virtual void PlaySound(string name)
	{
		if(name.CompareTo("hitted") == 0)
		{
			AudioSource[] audioSources = gameObject.GetComponents<AudioSource>();
		}

		if(name.CompareTo("die") == 0)
		{
			AudioSource[] audioSources = gameObject.GetComponents<AudioSource>();
		}
	}

	/// <summary>
	/// During head, bomb or combo deaths the animated bone's position is returned instead of the
	/// root. With rigidbody movement the cached m_CurrentPosition is used.
	/// </summary>
	public Vector3 GetPosition()
	{
		if (m_ActionZombie.GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_HeadDie ||
			m_ActionZombie.GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_BombDie ||
			m_ActionZombie.GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_DieCombo )
		{
			return m_Bip01.transform.position;
		}
		
		if( m_rigidbodyMove )
		{
			return m_CurrentPosition;	
		}
		
		return _Transform.position;		
	}

	/// <summary>
	/// Writes to the cached position when rigidbody movement is on, matching what GetPosition
	/// reads.
	/// </summary>
	public void SetPosition(Vector3 position)
	{
		if( m_rigidbodyMove )
		{
			m_CurrentPosition = position;
		}
		else
		{
			_Transform.position = position;
		}
	}

	public float GetFrontDegree()
	{
		float Degree = _Transform.rotation.eulerAngles.y;
		Degree %= 360.0f;
		return _Transform.rotation.eulerAngles.y;
	}

	/// <summary>
	/// Angle toward the current move target. A single +360 moves negative results into range.
	/// Example: -90 becomes 270.
	/// </summary>
	public float GetMoveDegree()
	{
		Vector3 Dir = m_ActionZombie.GetMoveTarget().GetPosition() - transform.position;
		float Degree = ObjectManagerScript.Util.GetDegree( Dir );

		if( Degree < 0.0f )
		{
			Degree += 360.0f;
		}

		return Degree;
	}

}
