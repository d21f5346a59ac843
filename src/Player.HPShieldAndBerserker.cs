/*
 * Player partial class covering weapon swaps between guns and melee weapons, support-fire kill
 * effects, incoming hit resolution with shield and HP bookkeeping, the world-bending curve shader,
 * and the berserker jump sequence. Weapon swaps toggle the weapon objects, crosshair and look-at
 * helpers together and end by resetting the player action to none. A hit passes through dodge,
 * auto-defence and shield checks in that order before damage runs as a coroutine. CheckCurve eases
 * the shared CurveMaterialVector toward the current curve and slope targets and pushes it into
 * every curved material. Berserker mode runs as chained coroutines that pause the normal stage and
 * move play to the berserker stage at the origin, and FinishBerserkerMode_JumpMode restores the
 * saved position and the normal stage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class Player : Character
{	



	/// <summary>
	/// Switches between the current guns and the shadow blade. Turning the blade on hides both
	/// guns, attaches the blade using IsFront, and turns off the crosshair and both look-at
	/// helpers. Turning it off acts only if the blade is active; it restores the guns, re-attaches
	/// the main gun, refreshes gun animations and turns the crosshair and crosshair look-at back
	/// on. In every case, even when nothing changed, the action is reset to none.
	/// </summary>
	public void ChangeShadowBladeWeapon(bool IsSmashWeapon, bool IsFront = true)
	{
		if(IsSmashWeapon)
		{
			// Sleeping the rigidbody and zeroing its world then local position clear leftover
			// motion and offset before the blade is attached.
			if(m_ShadowBladeWeapon.GetComponent<Rigidbody>()) m_ShadowBladeWeapon.rigidbody.Sleep();
			m_ShadowBladeWeapon.transform.position = Vector3.zero;
			m_ShadowBladeWeapon.transform.localPosition = Vector3.zero;
			if(m_ShadowBladeWeapon) m_ShadowBladeWeapon.SetActive(true);
			if(m_CurrentGun) m_CurrentGun.SetActive(false);
			if(m_CurrentSubGun) m_CurrentSubGun.SetActive(false);
			AttachBladeWeapon(m_ShadowBladeWeapon, IsFront);
			ObjectManagerScript.CrossHairManagerScript.SetEnable(false);
			m_WeLookAtTarget.SetEnable(false);
			m_PlayerLookAtCrossHair.SetEnable(false);
		}
		else if(m_ShadowBladeWeapon.active)
		{
			if(m_ShadowBladeWeapon) m_ShadowBladeWeapon.SetActive(false);
			if(m_CurrentGun) m_CurrentGun.SetActive(true);
			if(m_CurrentSubGun) m_CurrentSubGun.SetActive(true);
			
			AttachGun(m_CurrentGun);
			ChangeGunAnim();
			ObjectManagerScript.CrossHairManagerScript.SetEnable(true);
			m_WeLookAtTarget.SetEnable(false);
			m_PlayerLookAtCrossHair.SetEnable(true);
		}
		
		m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_NONE);
	}


	/// <summary>
	/// Same swap as ChangeShadowBladeWeapon but for the smash weapon, which also gets its own
	/// animation set through ChangeSmashWeaponAnim.
	/// </summary>
	public void ChangeSmashWeapon(bool IsSmashWeapon)
	{
		if(IsSmashWeapon)
		{
			// Stops ThrowBat_Cont by name before the weapon is reset and shown; StopCoroutine with
			// a string only stops coroutines started with that same string.
			StopCoroutine("ThrowBat_Cont");
			
			if(m_SmashWeapon.GetComponent<Rigidbody>()) m_SmashWeapon.rigidbody.Sleep();
			m_SmashWeapon.transform.position = Vector3.zero;
			m_SmashWeapon.transform.localPosition = Vector3.zero;
			if(m_SmashWeapon) m_SmashWeapon.SetActive(true);
			if(m_CurrentGun) m_CurrentGun.SetActive(false);
			if(m_CurrentSubGun) m_CurrentSubGun.SetActive(false);
			AttachSmashWeapon(m_SmashWeapon);
			ChangeSmashWeaponAnim();
			ObjectManagerScript.CrossHairManagerScript.SetEnable(false);
			m_WeLookAtTarget.SetEnable(false);
			m_PlayerLookAtCrossHair.SetEnable(false);
		}
		else if(m_SmashWeapon.active)
		{
			if(m_SmashWeapon) m_SmashWeapon.SetActive(false);
			if(m_CurrentGun) m_CurrentGun.SetActive(true);
			if(m_CurrentSubGun) m_CurrentSubGun.SetActive(true);
			
			AttachGun(m_CurrentGun);
			ChangeGunAnim();
			ObjectManagerScript.CrossHairManagerScript.SetEnable(true);
			m_WeLookAtTarget.SetEnable(false);
			m_PlayerLookAtCrossHair.SetEnable(true);
		}
		
		m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_NONE);		
	}

	public GameObject GetSmashWeapon()
	{
		return m_SmashWeapon;
	}
	
	/// <summary>
	/// True marks parachute landing as enabled; false instead re-enables the player through
	/// m_Enable and leaves the landing flag untouched.
	/// </summary>
	public void StartParachuteLanding(bool v)
	{
		if(v == true)
		{
			m_ParachuteLanding_EnableState = true;
		}	
		else 
		{
			m_Enable = true;
		}
	}	
	
	/// <summary>
	/// Remembers one zombie for StartSupportingFireDieZombieEffect; a later call replaces it.
	/// </summary>
	public void SetSupportingFireDieZombie(Zombie Zombie)
	{
		m_SupportingFireDieZombie = Zombie;
	}
	
	/// <summary>
	/// Plays the support-fire shot on the remembered zombie's head bone and draws a bullet trace to
	/// it, then clears the reference so the effect plays once per SetSupportingFireDieZombie.
	/// Nothing happens if no zombie is remembered.
	/// </summary>
	public void StartSupportingFireDieZombieEffect()
	{
		if(m_SupportingFireDieZombie)
		{
			ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.SupportingFire_Shot, m_SupportingFireDieZombie.transform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head").transform.position, 0);
			
			// 총에서부터 벌렛트레일라인
			Vector3 BulletTrace = m_MainCamera.transform.position;
			// The trace starts one unit right and one up from the camera in world axes, e.g. a
			// camera at (0,2,-5) starts it at (1,3,-5).
			BulletTrace.x++; BulletTrace.y++;
			
			// The trace is drawn through the first gun slot's main gun, whichever gun is in hand.
			if(m_GunList[0].m_MainGun)
				m_GunList[0].m_MainGun.GetComponent<GunEffect>().DrawBulletTrace(BulletTrace, m_SupportingFireDieZombie.transform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head").transform.position, false, true);
			
			m_SupportingFireDieZombie = null;
		}		
	}
	
	/// <summary>
	/// Started by name, so StopCoroutine with the same string can end it.
	/// </summary>
	public void StartAllSupportingFireDieZombieEffect()
	{
		StartCoroutine("StartAllSupportingFireDieZombieEffect_Cont");
	}
	
	/// <summary>
	/// Kills each eligible zombie within 50 units of the player's animated position, one shot per
	/// 0.01 seconds, so the traces appear in sequence rather than in one frame.
	/// </summary>
	IEnumerator StartAllSupportingFireDieZombieEffect_Cont()
	{		
		List<Zombie> m_ZombieList = ObjectManagerScript.ManagerEnemyScript.GetZombieList(50f, AnimPlayer.GetCurrentAnimWorldPosition());
		
		for(int i=0; i<m_ZombieList.Count; i++)
		{
			// Survivors, item carriers and bosses are never shot.
			if(m_ZombieList[i].GetZombieKind() == Zombie.EZombieKind.eZombieKind_Survivor || 
			   m_ZombieList[i].GetZombieKind() == Zombie.EZombieKind.eZombieKind_Item || 
			   m_ZombieList[i].m_IsBossZombie)
				continue;
			
			// The remembered zombie is skipped here; it gets its effect through
			// StartSupportingFireDieZombieEffect.
			if(m_SupportingFireDieZombie != m_ZombieList[i])
			{
				// A zombie already in the support-fire bite action keeps that action but still
				// gets the shot effect and trace.
				if(m_ZombieList[i].GetActionZombieType() != ActionZombie.EZombieActionType.eActionType_Zomble_SupportingFire_BitePlayer)
				{
		        	m_ZombieList[i].ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_HeadDie);
				}
				
	        	ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.SupportingFire_Shot, m_ZombieList[i].transform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head").transform.position, 0);
				                       // 총에서부터 벌렛트레일라인
				Vector3 ShotPos = m_MainCamera.transform.position;
				ShotPos.x++; ShotPos.y++;			
				
				if(m_GunList[0].m_MainGun)
					m_GunList[0].m_MainGun.GetComponent<GunEffect>().DrawBulletTrace(ShotPos, m_ZombieList[i].transform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head").transform.position, false, true);
				
				// The wait only follows a shot, so skipped zombies cost no time.
				yield return new WaitForSeconds(0.01f);
			}
		}		
	}
	
	/// <summary>
	/// Resolves a zombie hit in a fixed order: a dodge cancels it, then shadow auto-defence cancels
	/// it and triggers the attacker's smashed kill, then a held shield cancels it by breaking, and
	/// only otherwise does damage run as a coroutine. With a null TargetZombie the defence still
	/// absorbs the hit.
	/// </summary>
	public void OnObjectHitDamage(float HitDamagePercent, float MAttackPower, Zombie TargetZombie)
	{
		if(KailDodgeShot())
			return;

		if(ShadowAutoDefence())
		{
			if(TargetZombie != null)
			{
				if(TargetZombie.GetComponent<Zombie>())
				{
					TargetZombie.GetActionZombie().ShadowAutoDefenceSmashedKill();
				}
			}
			
			return;
		}		
		
		// The shield absorbs exactly one hit; SetShield(false) also starts 2 seconds of
		// invulnerability.
		if(m_HasShield)
		{
			SetShield(false);
			return;
		}
		
		StartCoroutine(ObjectHitDamage_ByZombie(HitDamagePercent, MAttackPower, TargetZombie));
	}

	
	/// <summary>
	/// m_life is the absolute HP ceiling that PauseHP clamps against, while CurrentMaxHP is the
	/// current cap.
	/// </summary>
	public float GetMaxHP()
	{
		return m_life;
	}
	
	public float GetCurrentMaxHP()
	{
		return CurrentMaxHP;
	}
	
	public float GetCurrentHP()
	{
		return m_CurrentLife.MyVar;
	}
	
	/// <summary>
	/// Writes HP without clamping against either maximum.
	/// </summary>
	public void SetCurrentHP(float v)
	{
		m_CurrentLife.MyVar = v;
	}	
	
	/// <summary>
	/// Moves the DieKickingPosition marker to the player's bip position and sends up to six nearby
	/// zombies within 400 units to kicking positions.
	/// </summary>
	private void KickingPlayer()
	{
		transform.Find("DieKickingPosition").transform.position = AnimPlayer.GetCurrentBipPosition();
		// 무조건 다가는 좀비 최대 6마리까지 멈추도록함
		List<Zombie> m_ZombieList = ObjectManagerScript.ManagerEnemyScript.GetZombieList(400f, AnimPlayer.GetCurrentAnimWorldPosition());
		// Decremented before the check, so counts go 5,4,...,0 for six zombies and the seventh
		// qualifying zombie makes it -1 and ends the loop.
		int CheckCount = 6;
		// Kicking positions are generated before GetKickingPosition is called inside the loop.
		GenerateKickingPosition();
		for(int i=0; i<m_ZombieList.Count; i++)
		{
			// 주인공을 물은 좀비는 정지 하지 않음
			if(m_ZombieList[i].GetActionZombie().GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zomble_BitePlayer)
				continue;
			
			// 주변보다 너무 높은 산이가 있을시에 등반 안되는애도 좀비 정지하지않음
			if(m_ZombieList[i].GetActionZombie().GetFindPath().GetObstacleAvoidListSize() != 0)
				continue;
			
			// Zombies busy with survivors or already dying keep their action.
			if( m_ZombieList[i].GetActionZombie().GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_MoveToSurvivor ||
			   m_ZombieList[i].GetActionZombie().GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_ThreatToSurvivor ||
			   m_ZombieList[i].GetActionZombie().GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_AttackToSurvivor ||
			   m_ZombieList[i].GetActionZombie().GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_Die ||
			   m_ZombieList[i].GetActionZombie().GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_HeadDie ||
			   m_ZombieList[i].GetActionZombie().GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_BombDie || 
			   m_ZombieList[i].GetActionZombie().GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_DieCombo)
				continue;
			
			// Shooter, gargoyle and doctor shooter kinds are not sent and do not use up the count.
			if( m_ZombieList[i].GetZombieKind() != Zombie.EZombieKind.eZombieKind_Shooter &&
			   m_ZombieList[i].GetZombieKind() != Zombie.EZombieKind.eZombieKind_Gargoyle &&
			   m_ZombieList[i].GetZombieKind() != Zombie.EZombieKind.eZombieKind_DoctorShooter)
			{
				CheckCount--;
				if(CheckCount < 0)
					break;
				
				Vector3 KickingPosition = GetKickingPosition();
				
				m_ZombieList[i].GetActionZombie().SetMoveTarget(KickingPosition);
				m_ZombieList[i].GetActionZombie().ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_MoveToDiePlayer);
				m_ZombieList[i].LookAt(KickingPosition);
			}		
		}		
	}

	/// <summary>
	/// 1.0 is the neutral multiplier; any other value, above or below, counts as an active
	/// power-up.
	/// </summary>
	public bool GetIsPowerUpRatio_Item()
	{
		if(m_PowerUpRatio_Item != 1.0f)
			return true;
		
		return false;
	}
	

	/// <summary>
	/// Passing false outside berserker mode settles the round: HP and max HP get their round
	/// bonuses clamped to GetMaxHP, the jump-combo quest resets, guns refill except on level 1, and
	/// grenade or blade counts reset for those characters.
	/// </summary>
	public void PauseHP(bool v, bool IsBerserkerMode = false)
	{
		m_PauseHP = v;
		if(!m_PauseHP && !IsBerserkerMode)
		{
			// 체력 결산
			float CurrentHP = m_CurrentLife.MyVar + m_RoundLifeBonus;
			// E.g. 80 HP plus a bonus of 30 with a maximum of 100 gives 110, clamped to 100.
			if(CurrentHP > GetMaxHP()) CurrentHP = GetMaxHP();
			// The bar receives the old value and the new one before the field is overwritten.
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.HPBarManage(m_CurrentLife.MyVar, CurrentHP);
			m_CurrentLife.MyVar = CurrentHP;
			
			// The current max grows by its own round bonus, capped at the same absolute maximum.
			float CurrentMaxHP = this.CurrentMaxHP + m_RoundLifeMaxBonus;
			if(CurrentMaxHP > GetMaxHP()) CurrentMaxHP = GetMaxHP();
			this.CurrentMaxHP = CurrentMaxHP;
			
			// 했던 퀘스트 리프레쉬
			ObjectManagerScript.ScoreManagerScript.ResetInGameQuest_JumpCombo();
			
			// 라운드별 재장전
			if(ObjectManagerScript.StageManagerScript_Normal.GetCurrentLevel() != 1)
			{
				// Each slot with a main gun gets a partial refill by m_RoundAmmoBonus.
				for(int i=0; i<m_GunList.Length; i++)
				{
					if(m_GunList[i] != null && m_GunList[i].m_MainGun != null)
					{
						m_GunList[i].m_MainGun.GetComponent<Gun>().ReLoadPercentReFill2(m_RoundAmmoBonus);
					}
				}
				
				// If the pistol's main gun is the current gun, ChangeGun(false) is called after
				// refilling.
				if(m_CurrentGun == m_Pistol.m_MainGun) ChangeGun(false);
			}
			
			if(m_PlayerCharacterType == AnimName.EPCCharacterType.Dohee)
			{
				// Dohee starts each round with one grenade, and the UI is updated to match.
				m_GrenadeSize = 1;
				ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetGrenadeSize(1);
			}

			if(m_PlayerCharacterType == AnimName.EPCCharacterType.Shadow)
			{
				// Shadow likewise gets one blade per round.
				m_ShadowBladeSize = 1;
				ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetShadowBladeSize(1);
			}
		}
	}
	
	/// <summary>
	/// Called repeatedly, eases CurveMaterialVector toward its targets by Time.deltaTime times a
	/// speed and writes it to every curved material as _QOffset; x follows left and right curves, y
	/// follows slopes.
	/// </summary>
	public void CheckCurve()
	{
		for(int i=0; i<CurvedTargetMaterialList.Count; i++) CurvedTargetMaterialList[i].SetFloat("_Dist", m_CurveDistance);
		
		// 커브길 Left, Right
		if(m_CurveType== Map.ECurveType.Curve_Left)
		{
			// Left curves target a negative x. E.g. angle 10, speed 5 and a 0.02 s frame move x by
			// 0.1 per frame toward -10, and the clamp below stops it from passing the target.
			float CurveAngle = -1 * m_CurveAngle_LeftRight;
			
			
			if(CurveMaterialVector.x > CurveAngle)
			{
				CurveMaterialVector.x -= Time.deltaTime * m_CurveChangeTimeSpeed_SideUp;
			}
			if(CurveMaterialVector.x < CurveAngle)
			{
				CurveMaterialVector.x = CurveAngle;
			}
			
			for(int i=0; i<CurvedTargetMaterialList.Count; i++)
				CurvedTargetMaterialList[i].SetVector("_QOffset", CurveMaterialVector);
		}
		else if(m_CurveType== Map.ECurveType.Curve_Right)
		{
			float CurveAngle = m_CurveAngle_LeftRight;
			
			if(CurveMaterialVector.x <  CurveAngle)
			{
				CurveMaterialVector.x += Time.deltaTime * m_CurveChangeTimeSpeed_SideUp;
			}
			if(CurveMaterialVector.x > CurveAngle)
			{
				CurveMaterialVector.x = CurveAngle;
			}
			
			for(int i=0; i<CurvedTargetMaterialList.Count; i++)
				CurvedTargetMaterialList[i].SetVector("_QOffset", CurveMaterialVector);
		}
		
		else if(m_CurveType == Map.ECurveType.Default)
		{
			// 좌우의 기복차 심한곳에서는 3차원 회전시 항상 0회전을 시켜야 합니다.
			if(CurveMaterialVector.x > 0)
			{
				// Default eases x back to zero from either side, clamping when it crosses; once x
				// is exactly zero the curve type becomes None so this branch stops running.
				CurveMaterialVector.x -= Time.deltaTime * m_CurveChangeTimeSpeed_SideUp;
				if(CurveMaterialVector.x<0)
				{
					CurveMaterialVector.x = 0;
				}
			}
			else if(CurveMaterialVector.x < 0)
			{
				CurveMaterialVector.x += Time.deltaTime * m_CurveChangeTimeSpeed_SideUp;
				if(CurveMaterialVector.x>0)
				{
					CurveMaterialVector.x = 0;
				}
			}
			if(CurveMaterialVector.x == 0)
			{
				m_CurveType = Map.ECurveType.None;
			}
			
			for(int i=0; i<CurvedTargetMaterialList.Count; i++)
				CurvedTargetMaterialList[i].SetVector("_QOffset", CurveMaterialVector);
		}
		
		
		// 쉐이더값
		// Top, Buttom Type
		if(m_SlopeType== Map.ESlopeType.Slope_Down)
		{
			// Only Slope_Down uses m_CurveChangeTimeSpeed_Down; Slope_Up and the return to flat
			// use m_CurveChangeTimeSpeed_SideUp.
			float CurveAngle = m_CurveAngle_Down;
			
			if(CurveMaterialVector.y  <  CurveAngle)
			{
				CurveMaterialVector.y += Time.deltaTime * m_CurveChangeTimeSpeed_Down;
			}
			if(CurveMaterialVector.y > CurveAngle)
			{
				CurveMaterialVector.y = CurveAngle;
			}
			
			for(int i=0; i<CurvedTargetMaterialList.Count; i++)
				CurvedTargetMaterialList[i].SetVector("_QOffset", CurveMaterialVector);
		}
		else if(m_SlopeType== Map.ESlopeType.Slope_Up)
		{
			// Up slopes target a negative y.
			float CurveAngle = -1 * m_CurveAngle_Up;
			
			if(CurveMaterialVector.y > CurveAngle)
			{
				CurveMaterialVector.y -= Time.deltaTime * m_CurveChangeTimeSpeed_SideUp;
			}
			if(CurveMaterialVector.y < CurveAngle)
			{
				CurveMaterialVector.y = CurveAngle;
			}
			
			for(int i=0; i<CurvedTargetMaterialList.Count; i++)
				CurvedTargetMaterialList[i].SetVector("_QOffset", CurveMaterialVector);
		}
		
		else if(m_SlopeType == Map.ESlopeType.Default || m_SlopeType == Map.ESlopeType.Charge)
		{
			// 좌우의 기복차 심한곳에서는 3차원 회전시 항상 0회전을 시켜야 합니다.
			if(CurveMaterialVector.y > 0)
			{
				// Charge is eased back to flat like Default but never becomes None, so this branch
				// keeps running and keeps the run effect alive.
				CurveMaterialVector.y -= Time.deltaTime * m_CurveChangeTimeSpeed_SideUp;
				if(CurveMaterialVector.y<0)
				{
					CurveMaterialVector.y = 0;
				}
			}
			else if(CurveMaterialVector.y < 0)
			{
				CurveMaterialVector.y += Time.deltaTime * m_CurveChangeTimeSpeed_SideUp;
				if(CurveMaterialVector.y>0)
				{
					CurveMaterialVector.y = 0;
				}
			}
			if(CurveMaterialVector.y == 0  && m_SlopeType == Map.ESlopeType.Default)
			{
				m_SlopeType = Map.ESlopeType.None;
			}
			
			for(int i=0; i<CurvedTargetMaterialList.Count; i++)
				CurvedTargetMaterialList[i].SetVector("_QOffset", CurveMaterialVector);
			
			
			// Charge 발동상태가 유지되고도 현재 효과가 없으면 생성
			if(m_SlopeType == Map.ESlopeType.Charge && m_SpeedRunModeEffect == null)
			{
				// The run effect is recreated whenever Charge holds and none exists.
				m_SpeedRunModeEffect = ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.JumpCharacter, transform, true, 1)[0];
			}
		}
		
		
		// Leaving Charge in any way destroys the run effect.
		if(m_SlopeType != Map.ESlopeType.Charge)
		{
			if(m_SpeedRunModeEffect)
			{
				m_SpeedRunModeEffect.GetComponent<PlaneEffectPool>().DestroyForce();
				m_SpeedRunModeEffect = null;
			}
		}
	}
	
	/// <summary>
	/// False resets the distance to 0 whatever Dist is.
	/// </summary>
	public void SetMagnetItem(bool v, float Dist)
	{
		if(v == true)
		{
			m_IncreaseMagnetItemDist = Dist;
		}
		else
		{
			m_IncreaseMagnetItemDist = 0;
		}
	}
	
	public float GetMagnetItemDistance()
	{
		return m_IncreaseMagnetItemDist;
	}
	
	/// <summary>
	/// Rolls for a chance to shrug off a collision; returns false at once when a shield is already
	/// held, otherwise true only if the roll succeeds.
	/// </summary>
	public bool ShieldAtCollision()
	{
		if(m_HasShield) return false;
		
		// The roll is uniform over 1 to 100, so a percent of 0 never succeeds and 100 or more
		// always does.
		float AccPercent = UnityEngine.Random.Range(1f, 100f); // 확률 수치
		
		// With m_IsShieldTest set, the existing percent is used instead of the equipment value.
		if(!m_IsShieldTest)
			m_ShieldPercent = ObjectManagerScript.PlayerScript.m_EquipmentAbility.GetEquipmentAbilityValue(EEquipmentAbility.E_eShieldAtCollision);
		
		if (AccPercent <= m_ShieldPercent)
		{
			// The shield effect is spawned and, when it comes back, broken at once with the break
			// effect, camera shake, sound and 2 seconds of invulnerability; the result is true
			// even if no effect was returned.
			m_CharacterShieldEffect = ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Character_Shield, m_CharacterModelTransform.FindChild("Bip001").transform, true, 1)[0];

			if(m_CharacterShieldEffect)
			{
				m_CharacterShieldEffect.GetComponent<PlaneEffectPool>().DestroyForce();
				m_CharacterShieldEffect = null;
				
				ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Character_Shield_Break, m_CharacterModelTransform.FindChild("Bip001").transform, true, 0);
				ObjectManagerScript.CameraMain.GetComponent<MainCamera>().transform.parent.animation.Play("attacked_test");
				
				ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_item_broken);
				
				// 충돌회피시 2초 동안 무적 상태
				StartBreakShieldUnbeatableTime(2f);
			}
			
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Handles three transitions: losing a held shield breaks it with effects and 2 seconds of
	/// invulnerability, gaining one while already shielded only awards Score, and gaining one while
	/// unshielded spawns the effect. False while unshielded changes nothing.
	/// </summary>
	public void SetShield(bool v, int Score = 0)
	{
		if(m_HasShield && !v)
		{
			// 충돌회피시 2초 동안 무적 상태
			StartBreakShieldUnbeatableTime(2f);
			
			if(m_CharacterShieldEffect)
			{
				m_CharacterShieldEffect.GetComponent<PlaneEffectPool>().DestroyForce();
				m_CharacterShieldEffect = null;

				ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Character_Shield_Break, m_CharacterModelTransform.FindChild("Bip001").transform, true, 0);
				ObjectManagerScript.CameraMain.GetComponent<MainCamera>().transform.parent.animation.Play("attacked_test");
				
				ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_item_broken);
			}
		}
		
		if(m_HasShield && v)
		{
			ObjectManagerScript.ScoreManagerScript.Add_EtcScore(Score);
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetItemAddScore(Score);
		}
		
		// 이펙트별 생성 + 효과 시간동안 유지
		if(!m_HasShield && v && m_CharacterShieldEffect == null)
		{
			// 이펙트
			m_CharacterShieldEffect = ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Character_Shield, m_CharacterModelTransform.FindChild("Bip001").transform, true, 1)[0];
		}
		
		m_HasShield = v;
	}
	
	public bool GetShield()
	{
		return m_HasShield;
	}
	
	/// <summary>
	/// Ignored while jump-death or berserker invulnerability is set; otherwise clears the action,
	/// turns on jump invulnerability and starts the timed sequence.
	/// </summary>
	public void StartBerserkerMode_Jump()
	{
		if(m_UnbeatableList[(int)EPlayerUnbeatable.JumpMode_PCDie] || m_UnbeatableList[(int)EPlayerUnbeatable.BerserkerMode]) return;

		m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_NONE);
		
		SetJumpUnbeatable(true);
		
		StartCoroutine("Post_StartBerserkerMode_Jump");
	}
	
	/// <summary>
	/// Runs the berserker intro: after 0.8 s of gauge animation it hides the shield effect, pauses
	/// the normal stage, switches managers into berserker mode, freezes the player and plays the
	/// big jump with the M60 and camera clip. Post_StartBerserkerMode_Jump2 is started before the
	/// clip wait, so the stage swap happens 2.1 s later, during the clip if it runs longer.
	/// </summary>
	IEnumerator Post_StartBerserkerMode_Jump()
	{
		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.StartBerserkerGageAnimation();
		
		yield return new WaitForSeconds(0.8f);
		
		if(m_CharacterShieldEffect != null)
		{
			m_CharacterShieldEffect.SetActive(false);
		}
		
		ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ChangeIndexCamera_Immediately();
		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetBerserkerDefaultGage();	
		
		ObjectManagerScript.StageManagerScript_Normal.PauseStageRun();
		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetBerserkerMark();
		ObjectManagerScript.StageManagerScript_Normal.ChangeBerserkerColor();
		
		// Saved so FinishBerserkerMode_JumpMode can put the player back.
		m_PrevBerserkerStartPos = transform.position;
		
		// Stores the current run speed and zeroes the accumulated interpolation total before the
		// mode starts.
		m_Berserker_PreMoveSpeed = ObjectManagerScript.StageManagerScript.GetCurrentPCSpeed();
		
		m_Berserker_SpeedInterpolationTotalSpeed = 0;
		
		// UI 삭제
		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.BerserkerModeDisplayEnable(false);
		
		ObjectManagerScript.StageManagerScript_Normal.StartBerserkerMode();
		ObjectManagerScript.ManagerEnemyScript.StartBerserkerMode();
		ObjectManagerScript.StartBerserkerMode();
		
		// The player is disabled and stopped while the intro clip plays; both are restored after
		// it.
		m_Enable = false;
		m_Stop = true;
		
		m_BerserkerStartActMode = true;
		
		m_PlayerLookAtCrossHair.SetEnable(false);
		m_WeLookAtTarget.SetEnable(false);
		ObjectManagerScript.CrossHairManagerScript.SetEnable(false);		
		
		ObjectManagerScript.CameraMain.transform.position = m_CharacterModelTransform.position;
		Evletra_PlayAnimation(AnimName.EPCAnimOrderIndex.BIG_JUMP_ACT);
		ObjectManagerScript.CameraMain.transform.parent.animation.Play("Object_Camera_JumpM60_01");
		
		if(m_CurrentGun) m_CurrentGun.SetActive(false);
		if(m_CurrentSubGun) m_CurrentSubGun.SetActive(false);
		
		m_M60.SetActive(true);
		// The M60 is parented to the player at zero offset so it moves with the player.
		m_M60.transform.parent = transform;
		m_M60.transform.localPosition = Vector3.zero;
		m_M60.GetComponent<CP_AnimationPlayer>().PlayAnimation_Object(CP_AnimationPlayer.eObjectAnimType.Jump, WrapMode.Once);
		
		// The wait length comes from the camera clip, so the intro lasts as long as that
		// animation.
		float AnimTIme = ObjectManagerScript.CameraMain.transform.parent.animation["Object_Camera_JumpM60_01"].length;
		StartCoroutine("Post_StartBerserkerMode_Jump2");
		yield return new WaitForSeconds(AnimTIme);
		AnimPlayer.StopAnimation();
		ObjectManagerScript.CameraMain.transform.parent.animation.Stop();
		
		// The camera rig gets an identity local transform and the camera's yaw is cleared before
		// the berserker jump starts.
		ObjectManagerScript.CameraMain.transform.parent.transform.localPosition = Vector3.zero;
		ObjectManagerScript.CameraMain.transform.parent.transform.localRotation = Quaternion.Euler(Vector3.zero);
		
		m_Enable = true;
		m_Stop = false;
		
		m_BerserkerStartActMode = false;
		
		Vector3 Rot = ObjectManagerScript.CameraMain.transform.localEulerAngles;
		Rot.y = 0;
		ObjectManagerScript.CameraMain.transform.localRotation = Quaternion.Euler(Rot);
		ObjectManagerScript.StageManagerScript_Berserker.StartBerserkerJump();

		// 뛰는 이펙트 추가
		if(m_BerserkerModeTestEffect == null)
			m_BerserkerModeTestEffect = ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.BerserkerMode_Character, transform, true, 1)[0];
		
		
		// UI 재생성
		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.BerserkerModeDisplayEnable(true);
	}

	/// <summary>
	/// Swaps stages: disables the normal stage, switches to the berserker camera mode with
	/// Object_Camera invulnerability, moves the player to the origin, and restarts the berserker
	/// stage at the normal stage's current level.
	/// </summary>
	IEnumerator Post_StartBerserkerMode_Jump2()
	{
		yield return new WaitForSeconds(2.1f);
		
		ObjectManagerScript.StageManagerScript_Normal.StartBerserkerMode2();
		
		// 다음 시퀀스를 실행하면서 기존 스테이지 비활성화
		ObjectManagerScript.StageManager_Normal.SetActive(false);
		
		// Object 카메라
		ObjectManagerScript.ChangeMode_BerserkerStage();
		
		m_UnbeatableList[(int)EPlayerUnbeatable.Object_Camera] = true;
		CheckUnbeatable();
		
		// Both the transform and SetPosition are set, so the berserker stage starts from the world
		// origin.
		transform.position = Vector3.zero;
		SetPosition(Vector3.zero);
		
		ObjectManagerScript.StageManager_Berserker.SetActive(true);
		
		int CurrentLevel = ObjectManagerScript.StageManagerScript_Normal.GetCurrentLevel();
		ObjectManagerScript.StageManagerScript_Berserker.SetBerserkerStartLevel(CurrentLevel);
		
		m_IsFirstBerserkerMode = false;
		ObjectManagerScript.StageManagerScript_Berserker.Restart();
		ObjectManagerScript.StageManagerScript_Berserker.StartStage();

		ObjectManagerScript.StageManagerScript_Berserker.ChangeBerserkerColor_BerserkerStage();
	}
	
	/// <summary>
	/// Undoes the berserker jump: shows the shield effect again, stops and hides the berserker
	/// stage, returns to normal camera mode without Object_Camera invulnerability, restores the
	/// saved start position, resumes the normal stage, and removes the berserker effect and hit UI.
	/// </summary>
	public void FinishBerserkerMode_JumpMode()
	{
		if(m_CharacterShieldEffect != null)
		{
			m_CharacterShieldEffect.SetActive(true);
		}
		
		m_BikeWheeliePlaying = false;
		
		ObjectManagerScript.StageManagerScript_Berserker.Stop();
		ObjectManagerScript.StageManagerScript_Berserker.FinishBerserkerMode();
		
		ObjectManagerScript.StageManager_Berserker.SetActive(false);
		
		ObjectManagerScript.FinishBerserkerMode();
		ObjectManagerScript.ChangeMode_NormalStage();
		m_UnbeatableList[(int)EPlayerUnbeatable.Object_Camera] = false;
		CheckUnbeatable();
		
		transform.position = m_PrevBerserkerStartPos;
		SetPosition(m_PrevBerserkerStartPos);
		
		ObjectManagerScript.StageManagerScript_Normal.FinishBerserkerMode();
		ObjectManagerScript.ManagerEnemyScript.FinishBerserkerMode();
		
		ObjectManagerScript.StageManager_Normal.SetActive(true);
		ObjectManagerScript.StageManagerScript_Normal.ResumeStageRun(0.0f);

		// 이펙트 제거			
		if(m_BerserkerModeTestEffect != null)
		{
			m_BerserkerModeTestEffect.GetComponent<PlaneEffectPool>().DestroyForce();
			m_BerserkerModeTestEffect = null;
		}
		
		UI_Attack_Hit attackhit = m_attack_hit.GetComponent<UI_Attack_Hit>();
		attackhit.Stop(); 
		
		ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ChangeJumpModeCamera(false, 0.1f);
		
		m_IsFixBikePos = false;
		
		ObjectManagerScript.StageManagerScript_Normal.ChangeBerserkerColor_BerserkerStageToOrigin();
	}
	
	
	public void StartBerserkerRunMode()
	{
	}

	
	/// <summary>
	/// Waits 0.1 s, resets the berserker gauge, then restarts the berserker stage.
	/// </summary>
	IEnumerator Post_StartBerserkerMode_Bat()
	{
		yield return new WaitForSeconds(0.1f);
		
		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetBerserkerDefaultGage();
		
		ObjectManagerScript.StageManagerScript_Berserker.Restart();
		ObjectManagerScript.StageManagerScript_Berserker.StartStage();
	}
	
	/// <summary>
	/// Clears Object_Camera invulnerability and removes the bat fire effect if one exists.
	/// </summary>
	public void FinishBerserkerRun()
	{
		m_UnbeatableList[(int)EPlayerUnbeatable.Object_Camera] = false;
		CheckUnbeatable();
		
		if(m_BatFireEffect)
		{
			m_BatFireEffect.GetComponent<PlaneEffectPool>().DestroyForce();
			m_BatFireEffect = null;
		}
	}
}
