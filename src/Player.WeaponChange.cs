/*
 * Handles the player's sideways movement, the reactions to animation ends and trigger hits,
 * short-jump slow motion, and switching the held weapon. AnimCallBack_AnimEnd forwards each
 * finished animation to Evletra_AnimEnd. That method resets the action state machine
 * (m_ActionPlayer), completes deferred reloads, finishes weapon swaps through WeaponChangeAnimEnd,
 * or stops the wave on death animations. OnTriggerEnter starts damage coroutines for bombs and
 * obstacles and launches jumps from jump zones; a short jump also runs ReleaseJumpUnbeatable and
 * ShortJumpEndCheck, which ramps Time.timeScale. ChangeIndexGun reads m_GunList, which SetWeapon
 * fills, so SetWeapon has to run before any gun switching.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class Player : Character
{
	/// <summary>
	/// Applies a horizontal input delta to the player inside the m_MoveLeftMax to m_MoveRightMax
	/// band. It returns early on game end, when disabled, when stopped, and in PVP or infinity mode
	/// before the stage's real start; only then is the position changed.
	/// </summary>
	public void Move(Vector3 MoveDelta)
	{
		// Game End Check
		if (m_GameEnd)
		{
			return;
		}

		// Enable Flag true false
		if (m_Enable == false)
			return;

		// In a berserker stage only x is scaled, so side speed changes while y and z stay as
		// given.
		if (ObjectManagerScript.StageManagerScript.m_IsBerserkerStageManager)
		{
			MoveDelta.x *= m_BerserkerSideMovingSpeedPercent;
		}

		// 멈춘 상태일 경우
		if (m_Stop == true)
		{
			return;
		}

		// 만약 PVP 모드라면
		if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
		{
			if (ObjectManagerScript.StageManagerScript_PVP.m_RealGameStart == false)
				return;
		}
		// 만약 무한 모드라면...
		if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_INFINITY)
		{
			if (ObjectManagerScript.StageManagerScript_Infinity.m_RealGameStart == false)
				return;
		}
		// 점프 모드
		if (m_JumpState == true)
		{
			// The crosshair is shifted by the full, unscaled x before the delta is reduced by
			// m_JumpMoveSpeedRatio, so jumping slows the body but not the aim shift.
			ObjectManagerScript.CrossHairManagerScript.AddMove(-MoveDelta.x);
			MoveDelta *= m_JumpMoveSpeedRatio;
		}

		// 이동 기본 세팅
		m_MoveDelta.x = 0.0f;

		// 실질적인 이동 처리
		Vector3 DistPosition = m_CurrentPosition + MoveDelta;
		// In defence mode with fixed side movement the player does not move: the x input times the
		// view speed's x rotates the camera axis instead, and m_MoveDelta.x stays at the zero set
		// above.
		if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE &&
		    ObjectManagerScript.StageManagerScript_Defence.IsDefenceFixedSideMove())
		{
			GameObject CameraAxis = transform.FindChild("CameraAxis").gameObject;
			if (CameraAxis)
			{
				CameraAxis.GetComponent<MainCameraRotate>().AddSideMode(MoveDelta.x * ObjectManagerScript.StageManagerScript_Defence.GetDefenceViewSpeed().x);
			}
		}
		else
		{
			// The target x must lie within both limits, and a step that would cross an edge is
			// dropped whole rather than clamped: with a right limit of 5, x at 4.8 and a delta of
			// 0.5, the target 5.3 fails and the player stays at 4.8.
			if (DistPosition.x >= m_MoveLeftMax && DistPosition.x <= m_MoveRightMax)
			{
				// m_CurrentPosition and the CharacterController are advanced by the same delta,
				// because the bounds check above uses m_CurrentPosition and not the transform.
				m_CurrentPosition += MoveDelta;
				gameObject.GetComponent<CharacterController>().Move(MoveDelta);
				m_MoveDelta.x = MoveDelta.x;
			}
		}
	}

	/// <summary>
	/// Swaps PC01's texture between m_Texture and m_OldTexture for roughly time seconds, then
	/// clears flash-related flags. Each pass adds a full m_RedColorTime plus m_NormalColorTime
	/// period before waiting. With 0.1, 0.1 and time 0.5 the checks see 0.2, 0.4 and 0.6, so the
	/// loop ends after the third m_Texture phase.
	/// </summary>
	IEnumerator ChangeTexture(float time)
	{
		float ElpasedTime = 0.0f;
		Transform PC = m_CharacterModelTransform.FindChild("PC01");

		if (PC)
		{
			while (true)
			{
				ElpasedTime += (m_RedColorTime + m_NormalColorTime);
				
				// PC is tested again after every wait, because Unity's bool test on a destroyed
				// object gives false.
				if (PC)
				{
					// sharedMaterial is changed, so every renderer using this material shows the
					// swap; the line after the loop puts m_OldTexture back.
					PC.gameObject.renderer.sharedMaterial.SetTexture("_MainTex", m_Texture);
				}
				yield return new WaitForSeconds(m_RedColorTime);
				
				if (PC)
				{
                    PC.gameObject.renderer.sharedMaterial.SetTexture("_MainTex", m_OldTexture);
				}
				if (ElpasedTime > time)
					break;
				
				yield return new WaitForSeconds(m_NormalColorTime);
			}
			PC.gameObject.renderer.sharedMaterial.SetTexture("_MainTex", m_OldTexture);
		}
		
		// Unbeatable
		m_UnbeatableList[0] = false;
		// Index 0 of m_UnbeatableList is cleared before CheckUnbeatable recomputes
		// invulnerability. This tail also runs at once, with no waits, when PC01 is missing.
		CheckUnbeatable();
		m_Slow = false;
		m_RespawnTimeLockTime = 0.0f;
		
		yield break;
	}

    /// <summary>
    /// Casts the raw animation index to the player's animation enum and lets Evletra_AnimEnd handle
    /// it.
    /// </summary>
    public override void AnimCallBack_AnimEnd(CP_AnimationPlayer.SendStruct_AnimEnd SS)
    {
        Evletra_AnimEnd((AnimName.EPCAnimOrderIndex)SS.AnimIndex);
    }



    /// <summary>
    /// 3D캐릭 IGNORE ATTACKING.....
    /// </summary>
    public void IgnoreAttacking()
    {
        // Does the same cleanup as the end of M_Attacked but leaves the action alone. The target
        // look-at goes off, the crosshair look-at comes back with 0.2 smoothing, and a reload held
        // back during the hit is completed.
        m_WeLookAtTarget.SetEnable(false);
        AttackedEnd();
        m_PlayerLookAtCrossHair.SetEnable(true);
        m_PlayerLookAtCrossHair.SetSmoothingChanging(0.2f);
        if (m_ReadyToReloadComplete)
        {
            m_ReadyToReloadComplete = false;
            ReLoadComplete();
        }
    }


	/// <summary>
	/// Chooses follow-up work by which animation ended. m_ReadyToReloadComplete marks a reload held
	/// back by a hit; each hit branch clears it before ReLoadComplete, so the reload completes only
	/// once. The death branches set the die state, call Die, stop the wave and call KickingPlayer.
	/// </summary>
	public override void Evletra_AnimEnd(AnimName.EPCAnimOrderIndex Index)
	{
		// 파이어 일 경우
		if (Index == AnimName.EPCAnimOrderIndex.Fire)
		{
			// A fire animation ending only matters in a berserker stage during a smash, where it
			// returns the action to none and ends the smash.
			if(ObjectManagerScript.StageManagerScript.m_IsBerserkerStageManager && m_Smash_Playing)
			{
				m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_NONE);
				m_Smash_Playing = false;
			}
		}
		// 만약 Reload일경우
		else if (Index == AnimName.EPCAnimOrderIndex.Reload)
		{
			// A reload that ends during a jump or short jump is ignored here, leaving the reload
			// text, reload state and action untouched.
			if (IsJumpState() || IsShortJumpState())
				return;

			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetReloadText(false);

			// 로드 컴플릿
			ReLoadComplete();

			// Indices 2 and 3 of m_UnbeatableList block the action reset, as in
			// WeaponChangeAnimEnd. When both are clear, defence mode resumes firing and other
			// modes go to no action.
			if (m_UnbeatableList[2] == false && m_UnbeatableList[3] == false)
			{
				if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
				{
					m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_FIRE);
				}
				else
				{
					m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_NONE);
				}
			}
		}
		// 만약 정면 공격이라면.
		else if (Index == AnimName.EPCAnimOrderIndex.M_Attacked)
		{
            m_WeLookAtTarget.SetEnable(false);
			// 어택 끝~
			AttackedEnd();

			m_PlayerLookAtCrossHair.SetEnable(true);
			m_PlayerLookAtCrossHair.SetSmoothingChanging(0.2f);
			// 점프 상태가 아닐 경우
			if (IsJumpState() == false && IsShortJumpState() == false)
				m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_NONE);

			// 만약 리로드중이라면..
			if (m_ReadyToReloadComplete)
			{
				m_ReadyToReloadComplete = false;
				ReLoadComplete();
			}
		}
		// 우측 공격일 경우
		else if (Index == AnimName.EPCAnimOrderIndex.R_Attacked)
		{
			// 어택 끝!
			AttackedEnd();

			// Unlike the front hit, the right-side hit resets the action even while jumping and
			// leaves both look-at components as they are.
			m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_NONE);

			// 만약 리로드중이라면
			if (m_ReadyToReloadComplete)
			{
				m_ReadyToReloadComplete = false;
				ReLoadComplete();
			}
		}
		// Ignoring Attacked!!
		else if (Index == AnimName.EPCAnimOrderIndex.Attacked_Left ||
		         Index == AnimName.EPCAnimOrderIndex.Attacked_Right)
		{
            // Side hits reset the action to none without a jump check. The front and object hits
            // skip that reset during a jump.
            m_WeLookAtTarget.SetEnable(false);
			// 어택 끝~
			AttackedEnd();
			
			m_PlayerLookAtCrossHair.SetEnable(true);
			m_PlayerLookAtCrossHair.SetSmoothingChanging(0.2f);
			m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_NONE);
			
			// 만약 리로드중이라면..
			if (m_ReadyToReloadComplete)
			{
				m_ReadyToReloadComplete = false;
				ReLoadComplete();
			}
		}
		// 오브젝트 공격일 경우
		else if (Index == AnimName.EPCAnimOrderIndex.Object_Attacked)
		{
            m_WeLookAtTarget.SetEnable(false);
			// 어택 끝!
			AttackedEnd();
			
			m_PlayerLookAtCrossHair.SetEnable(true);
			m_PlayerLookAtCrossHair.SetSmoothingChanging(0.2f);
			
			// 점프 상태가 아닐 경우
			if (IsJumpState() == false && IsShortJumpState() == false)
			{
				m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_NONE);
			}
			// 만약 리로드중이라면..
			if (m_ReadyToReloadComplete)
			{
				m_ReadyToReloadComplete = false;
				ReLoadComplete();
			}
		}
		// Die 후 다시 Wave라면
		else if (Index == AnimName.EPCAnimOrderIndex.M_Attacked_Die)
		{
			// Only this death branch also sets the eAction_M_DIE_SLAPPED action before Die;
			// otherwise it matches R_Attacked_Die.
			m_ActionPlayer.ChangePlayerState(ActionPlayer.EPlayerState.eState_DIE);
			m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_M_DIE_SLAPPED);
			Die();
			
			ObjectManagerScript.StageManagerScript.StopWave();
			
			KickingPlayer();
		}
		// die 후 다시 Wave일 경우
		else if (Index == AnimName.EPCAnimOrderIndex.R_Attacked_Die)
		{
			m_ActionPlayer.ChangePlayerState(ActionPlayer.EPlayerState.eState_DIE);
			Die();
			
			ObjectManagerScript.StageManagerScript.StopWave();
			
			KickingPlayer();
		}
		// 무기 교체일 경우
		else if (Index == AnimName.EPCAnimOrderIndex.Weapon_Change)
		{
			// ChangeGun also calls WeaponChangeAnimEnd directly when a new change interrupts one
			// still playing.
			WeaponChangeAnimEnd();
		}
		// M-Die-Slapped를 당했을 경우
		else if (Index == AnimName.EPCAnimOrderIndex.M_Die_Slapped)
		{
			
		}
		// Parachute Landing을 당했을 경우
		else if (Index == AnimName.EPCAnimOrderIndex.Parachute_Landing)
		{
			m_ActionPlayer.ChangePlayerState(ActionPlayer.EPlayerState.eState_RUN);
		}
		else if (Index == AnimName.EPCAnimOrderIndex.Die_No_More_HP)
		{
			// 노모어 HP에서 죽을 경우..
			ObjectManagerScript.StageManagerScript.StopWave();
		}
		// Short Jump 일 경우
		else if (Index == AnimName.EPCAnimOrderIndex.Short_Jump)
		{
			// Ending a short jump returns to running, drops short-jump invulnerability and eases
			// the camera out of jump mode over 0.2 seconds. The CameraAxis lookup only gates the
			// camera call.
			m_ActionPlayer.ChangePlayerState(ActionPlayer.EPlayerState.eState_RUN);

			// UnBeatable false
			SetShortJumpUnbeatable(false);
			
			GameObject CameraAxis = transform.FindChild("CameraAxis").gameObject;
			if (CameraAxis)
			{
				ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ChangeJumpModeCamera(false, 0.2f);
			}
		}
		// Bike Jump In일 경우
		else if (Index == AnimName.EPCAnimOrderIndex.BIKE_JUMP_IN)
		{
			// Bike Jump In Play false
			m_BikeJumpInPlaying = false;
			// Bike jump-in and wheelie both hand over to the BIKE_RIDE animation when they finish.
			Evletra_PlayAnimation(AnimName.EPCAnimOrderIndex.BIKE_RIDE);
		}
		// Bike End 일 경우
		else if (Index == AnimName.EPCAnimOrderIndex.BIKE_END)
		{
			// Look At Crosshair ON
			m_PlayerLookAtCrossHair.SetEnable(true);
			m_ActionPlayer.ChangePlayerState(ActionPlayer.EPlayerState.eState_RUN);
		}
		// Bike Wheelie일 경우
		else if (Index == AnimName.EPCAnimOrderIndex.BIKE_WHEELIE)
		{
			// Bike Ride
			Evletra_PlayAnimation(AnimName.EPCAnimOrderIndex.BIKE_RIDE);
		}
		// Smash 일경우
		else if (Index == AnimName.EPCAnimOrderIndex.Smash_Left ||
		         Index == AnimName.EPCAnimOrderIndex.Smash_Right)
		{
			m_WeLookAtTarget.SetEnable(false);
			// Look At Crosshair ON
			m_PlayerLookAtCrossHair.SetEnable(true);
		}
	}

	/// <summary>
	/// Finishes a weapon swap: clears the crosshair reload mark, runs ChangeGunRun, and sets no
	/// action unless unbeatable flags 2 or 3 are set. During a jump it does nothing at all.
	/// </summary>
	void WeaponChangeAnimEnd()
	{
		if (IsJumpState())
		{
			return;
		}
		
		ObjectManagerScript.CrossHairManagerScript.SetReload(false);
		ChangeGunRun();
		
		// 공격이나 데미지 상태가 아니라면..
		if (m_UnbeatableList[2] == false && m_UnbeatableList[3] == false)
			m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_NONE);
	}

	/// <summary>
	/// Bombs and obstacles start the ObjectHitDamage coroutine. The Item branch only returns early
	/// during no-more-HP actions. Jump zones first reset reload and hit state, then launch a short
	/// or normal jump.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		// 폭탄 처리일때
		if (other.CompareTag("BombObject" ))
		{
			if (m_JumpState == false)
			{				
				// Damage is the level's ZombieDamagePercent for the object's m_StageLevelNum plus
				// the loop bonus, so 10 plus 5 passes 15. Bombs skip the no-more-HP and
				// m_Unbeatable checks that obstacles make.
				float InDamage = ObjectManagerScript.StageManagerScript_Normal.GetLevelInfoValue(other.gameObject.GetComponent<StageObject>().m_StageLevelNum).ZombieDamagePercent +
					ObjectManagerScript.StageManagerScript_Normal.GetLoopZombieDamagePercent();

				// The coroutine is started by name, so the jump-zone branch can cancel it with
				// StopCoroutine using the same string.
				StartCoroutine("ObjectHitDamage", InDamage);
				other.gameObject.GetComponent<StageObject>().Play_HitPlayerBody();
			}
		}
		// 오브젝트 처리일 때
		else if (other.CompareTag("Obstacle" ))
		{
			if (m_JumpState == false)
			{
				if (m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_NO_MORE_HP||
				    m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_NO_MORE_HP_SUPPORTING_FIRE)
					return;
				
				if (m_Unbeatable == false)
				{
					bool hitFlag = false;
					
					// The trigger collider may sit on the obstacle itself or on a child, so the
					// parent is tried when the object has no StageObject. Cars and steel cabinets
					// hit through a child do not play the blow animation.
					if (other.gameObject.GetComponent<StageObject>())
					{
						if (other.gameObject.GetComponent<Obstacle>())
							other.gameObject.GetComponent<Obstacle>().StartBlowAnimation();
						hitFlag = other.gameObject.GetComponent<StageObject>().m_IsHittedObject;
						float InDamage = ObjectManagerScript.StageManagerScript_Normal.GetLevelInfoValue(other.gameObject.GetComponent<StageObject>().m_StageLevelNum).ZombieDamagePercent + ObjectManagerScript.StageManagerScript_Normal.GetLoopZombieDamagePercent();
						
						// Coroutine call
						StartCoroutine("ObjectHitDamage", InDamage);
					}
					else if (other.gameObject.transform.parent.gameObject.GetComponent<StageObject>())
					{
						if (other.gameObject.transform.parent.gameObject.GetComponent<Obstacle>() && other.gameObject.transform.parent.gameObject.GetComponent<StageObject>().m_ObjectType != StageObject.ObjectType.Car && other.gameObject.transform.parent.gameObject.GetComponent<StageObject>().m_ObjectType != StageObject.ObjectType.SteelCabinet)
							other.gameObject.transform.parent.gameObject.GetComponent<Obstacle>().StartBlowAnimation();
						
						hitFlag = other.gameObject.transform.parent.gameObject.GetComponent<StageObject>().m_IsHittedObject;
						
						float InDamage = ObjectManagerScript.StageManagerScript_Normal.GetLevelInfoValue(other.gameObject.transform.parent.gameObject.GetComponent<StageObject>().m_StageLevelNum).ZombieDamagePercent +
							ObjectManagerScript.StageManagerScript_Normal.GetLoopZombieDamagePercent();
						
						// Coroutine call
						StartCoroutine("ObjectHitDamage", InDamage);
					}
					
					// hitFlag is the StageObject's m_IsHittedObject. It stays false when neither
					// the object nor its parent has a StageObject, and then neither body-hit call
					// below matches.
					if (hitFlag)
					{
						ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetExitZombieHit(1);
					}
					else
					{
						if (other.gameObject.GetComponent<StageObject>())
							other.gameObject.GetComponent<StageObject>().Play_HitPlayerBody();
						else if (other.gameObject.transform.parent.gameObject.GetComponent<StageObject>())
							other.gameObject.transform.parent.gameObject.GetComponent<StageObject>().Play_HitPlayerBody();
					}
				}
			}
		}
		else if (other.CompareTag("Item"))
		{
			if (m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_NO_MORE_HP||
			    m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_NO_MORE_HP_SUPPORTING_FIRE)
				return;
		}
		else if (other.CompareTag("JumpZone"))
		{
			// 만약 무한모드의 광전사 타입이 있다면 해당 로직은 모드 무시
			if (m_IsBerserkerMode)
				return;

			// 리로드 리셋
			ReLoadComplete();
			// Reload and front-hit state are reset before any jump starts. Calling Evletra_AnimEnd
			// with M_Attacked reuses that branch's look-at, action and deferred-reload cleanup.
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetReloadText(false);
			
			// 차량 공격 리셋...
			Evletra_AnimEnd(AnimName.EPCAnimOrderIndex.M_Attacked);
			
			// 점프 어택 차량~
			StopCoroutine("ObjectHitDamage");
			// These are stopped by name, so a hit from just before the jump does not apply damage
			// during it, and an older release coroutine cannot end the new jump's invulnerability
			// early.
			StopCoroutine("ObjectHitDamage_ByZombie");
			StopCoroutine("ReleaseJumpUnbeatable");
			// Short Jump
			if (other.gameObject.transform.parent.gameObject.GetComponent<JumpZone>().m_JumpType == JumpZone.EJumpType.eShortJump)
			{
				// Character Collider Off
				Transform CharacterCollider = other.gameObject.transform.parent.transform.FindChild("CharacterCollider");
				// While the short jump plays, the zone's CharacterCollider child is switched off
				// and the player's controller center is moved. ReleaseJumpUnbeatable later sets
				// the center back.
				if (CharacterCollider)
				{
					CharacterCollider.gameObject.SetActive(false);
					Vector3 CenterPos = new Vector3(0.1f, 10.2f, 0.2f);
					gameObject.GetComponent<CharacterController>().center = CenterPos;
				}

				m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_SHORT_JUMP);

				// Short Jump 불렛타임 설정 후 복귀
				if (CharacterCollider)
				{
					// The animation time is read after the short-jump action is set, so the
					// release waits for that animation plus 0.1 seconds.
					float AnimTime = AnimPlayer.GetCurrentAnimTime(CP_AnimationPlayer.eAnimBodyLayer.Whole_Boby_Layer);
					StartCoroutine("ReleaseJumpUnbeatable", AnimTime);
				}

				// Short Jump UnBeatable
				SetShortJumpUnbeatable(true);
				// BulletTime starts at 0.5 and is passed by ref, so ShortJumpStart may replace it.
				// The returned Delay and BulletTime both feed ShortJumpEndCheck.
				float BulletTime = 0.5f;
				float Delay = other.gameObject.transform.parent.gameObject.GetComponent<JumpZone>().ShortJumpStart(ref BulletTime);
				
				// Look At Crosshair OFF
				m_PlayerLookAtCrossHair.SetEnable(false);
				
				// Short Jump Play
				m_ShortJumpPlaying = true;
				
				// Check Endding!
				StartCoroutine(ShortJumpEndCheck(Delay, BulletTime));
				
				// Short Jump SE
				ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_obj_jump_02);
			}
			// Normal Jump
			else
			{
				// Bat 공격이 있을 경우 꺼준다
				if (m_Smash_Playing)
				{
					// A running smash is cut off before a normal jump: its coroutine is stopped by
					// name and the smash and shadow blade weapons are put away.
					StopCoroutine("PlaySmash_Cont");

					ChangeSmashWeapon(false);

					this.ChangeShadowBladeWeapon(false, true);
				}	
			
            	ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.StartCleanTime();
				other.gameObject.transform.parent.gameObject.GetComponent<JumpZone>().CheckStart(this);
				
				// Normal Jump SE
				ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_obj_jump_01);
				// The reload sound follows weapon ID bands of 100: SMG below 100, AR below 200, SG
				// below 300, rifle below 400, and pistol otherwise. An ID of 215 plays Reload_SG.
				if ((int)ObjectManagerScript.PlayerScript.GetCurrentGun().GetComponent<Gun>().m_WeaponID < 100)
				{
					ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.Reload_SMG);
				}
				else if ((int)ObjectManagerScript.PlayerScript.GetCurrentGun().GetComponent<Gun>().m_WeaponID < 200)
				{
					ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.Reload_AR);
				}
				else if ((int)ObjectManagerScript.PlayerScript.GetCurrentGun().GetComponent<Gun>().m_WeaponID < 300)
				{
					ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.Reload_SG);
				}
				else if ((int)ObjectManagerScript.PlayerScript.GetCurrentGun().GetComponent<Gun>().m_WeaponID < 400)
				{
					ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.Reload_Rifle);
				}
				else
				{
					ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.Reload_Pistol);
				}
			}

			// The jump effect is only created while the field is null. ShortJumpEndCheck destroys
			// it and nulls the field, so a second effect is not stacked on a live one.
			if (m_BerserkerModeTestEffect == null)
			{
				m_BerserkerModeTestEffect = ObjectManagerScript.EffectManagerScript.StartEffect
					(EffectManager2.eEffectType.JumpCharacter, transform)[0];
			}
		}
	}

	/// <summary>
	/// Ends short-jump invulnerability 0.1 seconds after the given animation time and restores the
	/// controller center. WaitForSeconds counts scaled time, so the slow motion from
	/// ShortJumpEndCheck_Cont makes the real wait longer.
	/// </summary>
	IEnumerator ReleaseJumpUnbeatable(float AnimTime)
	{
		AnimTime += 0.1f;
		yield return new WaitForSeconds(AnimTime);

		// Short Jump UnBeatable
		SetShortJumpUnbeatable(false);
		
		// Character Collider On
		Vector3 CenterPos = new Vector3(0.1f, 0.84f, 0.03f);
		gameObject.GetComponent<CharacterController>().center = CenterPos;
	}
	
	/// <summary>
	/// Starts the time-scale ramp, then waits out what remains of the camera's JumpOver clip after
	/// the start delay, clamped at zero. It then leaves jump camera mode, resets the camera limits
	/// and destroys the jump effect. A 2.0 second clip with Time 0.5 waits 1.5 seconds.
	/// </summary>
	IEnumerator ShortJumpEndCheck(float Time, float BulletTime)
	{
		float EndTime = ObjectManagerScript.CameraMain.GetComponent<MainCamera>().transform.parent.animation["JumpOver"].length;
		StartCoroutine(ShortJumpEndCheck_Cont(Time, EndTime, BulletTime));
		
		// Remain
		EndTime -= Time; // Time is Short Jump Start
		if (EndTime < 0.0f)
		{
			EndTime = 0.0f;
		}
		yield return new WaitForSeconds(EndTime);
		
		ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ChangeJumpModeCamera(false, Time);

		// Camera Z Position Change!!
		ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ResetCameraMaxValue();

		if (m_BerserkerModeTestEffect)
		{
			m_BerserkerModeTestEffect.GetComponent<PlaneEffectPool>().DestroyForce();
			m_BerserkerModeTestEffect = null;
		}
	}
	
	/// <summary>
	/// Ramps Time.timeScale linearly from 1 down to BulletScale over StartTime, holds it there,
	/// then ramps back up to 1 over StartTime. A BulletScale of 1 or more means no slow motion and
	/// exits at once. Frames with timeScale 0 are skipped, so a pause neither advances nor finishes
	/// the ramp.
	/// </summary>
	IEnumerator ShortJumpEndCheck_Cont(float StartTime, float EndTime, float BulletScale)
	{
		if (BulletScale >= 1.0f)
			yield break;
		
		float ElapsedTime = 0.0f;
		float InverseScale = 1.0f - BulletScale;
		while (true)
		{
			if (Time.timeScale == 0.0f)
			{
				yield return null;
				continue;
			}
			
			ElapsedTime += Time.deltaTime;
			if (ElapsedTime <= StartTime)
			{
				// Div is the elapsed time per unit of scale drop. StartTime 0.5 and BulletScale
				// 0.5 give InverseScale 0.5 and Div 1.0, so at 0.25 s timeScale is 0.75.
				// ElapsedTime sums the already-scaled Time.deltaTime, so in real time the ramp
				// lasts longer than StartTime.
				float Div = StartTime / InverseScale;
				Time.timeScale = 1 - ElapsedTime / Div;
				yield return null;
			}
			else
			{
				Time.timeScale = BulletScale;
				break;
			}
		}
		
		// The hold lasts the clip length minus both ramp durations, so 2.0 - 0.5 - 0.5 leaves 1.0
		// second before the ramp back up.
		yield return new WaitForSeconds(EndTime - StartTime - StartTime);
		
		ElapsedTime = 0.0f;
		while (true)
		{
			if (Time.timeScale == 0.0f)
			{
				yield return null;
				continue;
			}
			
			ElapsedTime += Time.deltaTime;
			if (ElapsedTime <= StartTime)
			{
				float Div = StartTime / InverseScale;
				// Mirrors the ramp down: with the same numbers timeScale climbs from 0.5 through
				// 0.75 at 0.25 s, and is set to exactly 1 once StartTime has passed.
				Time.timeScale = BulletScale + ElapsedTime / Div;
				yield return null;
			}
			else
			{
				Time.timeScale = 1.0f;
				break;
			}
		}
	}

    /// <summary>
    /// 현재의 라이프를 가져온다.
    /// </summary>
    /// <returns>The life.</returns>
    public float GetLife()
    {
        return m_CurrentLife.MyVar;
    }
    /// <summary>
    /// 플레이어의 총이 있는 위치를 가져온다.
    /// </summary>
    /// <returns>The gun position.</returns>
    public Transform GetGunPosition()
    {
        // Find returns null when the model has no Bip001 child.
        return m_CharacterModelTransform.Find("Bip001");
    }

	public void SetMoveToCenter(bool flag)
	{
		if (flag == true && m_MoveToCenterFlag == false)
		{
		}
		m_MoveToCenterFlag = flag;
	}

	public void MoveInputEnd()
	{
		m_PrevFirstToDist = 0.0f;
	}

	/// <summary>
	/// Stores the gun sets and melee objects, calls Init on each weapon present, hides the melee
	/// weapons, and selects a starting gun. m_UsingGunCount counts non-null entries, and the gun
	/// comes from index m_UsingGunCount - 1: slots [A, B, null] give count 2 and select B.
	/// </summary>
	public void SetWeapon(ManagerWeapon.GunSet[] GunList, ManagerWeapon.GunSet Pistol, GameObject SmashObject, GameObject BerserkerSmashObject)
	{
		for (int i = 0; i < GunList.Length; ++i)
		{
			if (GunList[i] != null)
			{
				m_UsingGunCount += 1;
				m_GunList[i] = GunList[i];

				if (m_GunList[i].m_MainGun)
					m_GunList[i].m_MainGun.GetComponent<Weapon>().Init();
				if (m_GunList[i].m_SubGun)
					m_GunList[i].m_SubGun.GetComponent<Weapon>().Init();
			}
		}

		m_SmashWeapon = SmashObject;
		m_BerserkerSmashWeapon = BerserkerSmashObject;
		if (m_SmashWeapon)
			m_SmashWeapon.GetComponent<Weapon>().Init();

		if (m_ShadowBladeWeapon)
		{
			// Until here the shadow blade field holds the source object. It is replaced by a
			// spawned copy placed at (-100, -100, 0), initialised and hidden, and later code uses
			// that copy.
			m_ShadowBladeWeapon = (GameObject)Instantiate(m_ShadowBladeWeapon, new Vector3(-100.0f, -100.0f, 0.0f), Quaternion.identity);
			m_ShadowBladeWeapon.GetComponent<Weapon>().Init();
			m_ShadowBladeWeapon.SetActive(false);
		}

		if (m_BerserkerSmashWeapon)
			m_BerserkerSmashWeapon.GetComponent<Weapon>().Init();
		if (m_M60)
			m_M60.GetComponent<Weapon>().Init();

		if (m_SmashWeapon)
			m_SmashWeapon.SetActive(false);
		if (m_BerserkerSmashWeapon)
			m_BerserkerSmashWeapon.SetActive(false);

		// Gun
		m_CurrentGun = m_GunList[m_UsingGunCount - 1].m_MainGun;
		m_CurrentSubGun = m_GunList[m_UsingGunCount - 1].m_SubGun;
		if (m_CurrentGun != null)
			m_CurrentGun.GetComponent<Gun>().SetSubGun(m_CurrentSubGun);

		// ChangeIndexGun turns -2 into slot 0.
		m_CurrentRunningGunIndex = -2;
		
		LoadAnim(m_PlayerCharacterType);
		ChangeGunRun();
	}

	/// <summary>
	/// Only starts the Weapon_Change action; the weapon is actually swapped when that animation
	/// ends and WeaponChangeAnimEnd runs. Does nothing on game end or during a jump.
	/// </summary>
	public void ChangeGun(bool IsManualChange)
	{
		if (m_GameEnd)
		{
			return;
		}
		
		// 만약 점프 상태라면
		if (IsJumpState())
		{
			return;
		}
		
		if (GetEnableWeaponChange())
		{
			// 만약 안쏨 전이라면 바로 Bind
			if (m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_WEAPON_CHANGE)
			{
				// A change still playing is finished first and an active reload is completed, so
				// the new change does not start on top of half-done state.
				WeaponChangeAnimEnd();
			}
			// 만약 리로드 중일 경우 리로드 끝 처리
			if (m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_RELOAD)
			{
				ReLoadComplete();
			}
			m_ManualWeaponChange = IsManualChange;
			m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_WEAPON_CHANGE);
			
			// Sound
			ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.Switch);
			ObjectManagerScript.CrossHairManagerScript.ResetCrossHairSize();
		}
	}
	
	/// <summary>
	/// When v is true, switches to the M60 (index -1) after 0.1 seconds and plays its Wait
	/// animation once. When v is false, switches back to m_CurrentRunningGunIndex at once. This
	/// works because index -1 never overwrites that running index.
	/// </summary>
	IEnumerator ChangeJumpGun(bool v)
	{
		if (v)
		{
			yield return new WaitForSeconds(0.1f);
			ChangeIndexGun(-1);
			m_M60.GetComponent<CP_AnimationPlayer>().PlayAnimation_Object(CP_AnimationPlayer.eObjectAnimType.Wait, WrapMode.Once);
		}
		else
		{
			ChangeIndexGun(m_CurrentRunningGunIndex);
		}
	}

	public int GetCurrentRunningGunIndex()
	{
		return m_CurrentRunningGunIndex;
	}

	/// <summary>
	/// Swaps the held weapon. Index 0 and up picks a gun slot, -1 the M60, -3 the berserker smash
	/// weapon, and -2 is treated as slot 0. Outgoing weapons stay active but are shifted 10000
	/// units up in y. The incoming weapons are then set up, attached, and the gun animation
	/// updated.
	/// </summary>
	public void ChangeIndexGun(int Index)
	{
		if(Index ==-2)
		{
			Index = 0;
		}
		// Gun이 NULL이면 패스
		if (Index >= 0 &&  m_GunList[Index].m_MainGun == null)
		{
			return;
		}
		
		// Bat 공격 중일때
		if(m_CurrentGun ==m_BerserkerSmashWeapon &&Index != -3)
		{
			m_BerserkerSmashWeapon.SetActive(false);
		}
		
		// 기존의 총 개체의 Enable을 꺼준다
		if (m_CurrentGun)
		{
			if (m_CurrentGun.GetComponent<Weapon>().GetWeaponType() == EWeaponType.GUN)
				m_CurrentGun.GetComponent<Gun>().UnUseGun();
			
			Vector3 CurGunPosition = m_CurrentGun.transform.position;
			CurGunPosition.y += 10000.0f;
			m_CurrentGun.transform.position = CurGunPosition;
		}
		
		if (m_CurrentSubGun)
		{
			if (m_CurrentSubGun.GetComponent<Weapon>().GetWeaponType() == EWeaponType.GUN)
				m_CurrentSubGun.GetComponent<Gun>().UnUseGun();
			
			Vector3 pos = m_CurrentSubGun.transform.position;
			pos.y += 10000.0f;
			m_CurrentSubGun.transform.position = pos;
		}
		
		if (Index < 0)
		{
			if (Index == -1)
			{
				m_CurrentGun = m_M60;
				
				if (m_CurrentSubGun)
					m_CurrentSubGun.SetActive(false);
			}
			else if (Index == -2)
			{
				m_CurrentGun = m_Pistol.m_MainGun;
				m_CurrentSubGun = m_Pistol.m_SubGun;
			}
			else if (Index == -3)
			{
				m_CurrentGun = m_BerserkerSmashWeapon;
				m_CurrentSubGun = null;
			}
		}
		else
		{
			// The outgoing sub gun is activated again here, which undoes an earlier M60 switch
			// that deactivated it, before the slot's own pair replaces it.
			if (m_CurrentSubGun)
				m_CurrentSubGun.SetActive(true);
			m_CurrentGun = m_GunList[Index].m_MainGun;
			m_CurrentSubGun = m_GunList[Index].m_SubGun;
			
			// Only slot guns turn unlimited ammo off; the M60 and bat paths keep the current
			// setting.
			SetUnlimitedAmmo(false);
		}
		
		if (m_CurrentGun != null)
			if (m_CurrentGun.GetComponent<Weapon>().GetWeaponType() == EWeaponType.GUN)
				m_CurrentGun.GetComponent<Gun>().SetSubGun(m_CurrentSubGun);
		
		// 현재 무기에 대한 활성화
		if (m_CurrentGun)
		{
			m_CurrentGun.SetActive(true);
			
			if (m_CurrentGun.GetComponent<Weapon>().GetWeaponType() == EWeaponType.GUN)
			{
				// 해당 총에 맞는 데이터 정리 ~
				m_CurrentGun.GetComponent<Gun>().UseGun();
				m_CurrentGun.GetComponent<Gun>().ResetCurrentStateData(m_IsUnlimitedAmmo, m_IsUnlimitedMagazine);
				
				// Each gun supplies its own pelvis Z for the crosshair look-at. The running index
				// is updated for every gun except the M60, so ChangeJumpGun(false) can return to
				// the last slot.
				float PelvisZ = m_CurrentGun.GetComponent<Gun>().GetPelvisZ();
				m_PlayerLookAtCrossHair.SetPelvisZ(PelvisZ);
				
				// 현재 무기 인덱스 변경
				if (Index != -1)
					m_CurrentRunningGunIndex = Index;
				
				// Bullet UI Change
				ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.ChangeBulletImage(System.Convert.ToInt32(m_CurrentGun.GetComponent<Gun>().m_WeaponID));

				m_CurrentGun.GetComponent<Gun>().CheckReloadAlarm();
			}
		}
		
		// Sub Enable
		if (m_CurrentSubGun)
		{
			if (Index == -2)
				m_CurrentSubGun.SetActive(true);
			Vector3 pos = m_CurrentSubGun.transform.position;
			// The incoming sub gun is moved 10000 units down, the reverse of the lift given to
			// outgoing sub guns above.
			pos.y -= 10000.0f;
			m_CurrentSubGun.transform.position = pos;
		}
		
		// 배치
		if (m_CurrentGun)
		{
			if (m_CurrentGun.GetComponent<Weapon>().GetWeaponType() == EWeaponType.GUN)
			{
				AttachGun(m_CurrentGun);
				SetGunCrossHair(m_CurrentGun);
			}
			else if (m_CurrentGun.GetComponent<Weapon>().GetWeaponType() == EWeaponType.BAT)
			{
				// The bat is reset to world and local origin before it is activated and attached,
				// so it does not keep its old position.
				m_BerserkerSmashWeapon.transform.position = Vector3.zero;
				m_BerserkerSmashWeapon.transform.localPosition = Vector3.zero;
				m_BerserkerSmashWeapon.SetActive(true);
				AttachSmashWeapon(m_BerserkerSmashWeapon);
			}
		}
		
		if (m_CurrentSubGun)
		{
			AttachSubGun(m_CurrentSubGun);
		}
		
		// The gun animation is updated last, after the new weapons are attached.
		ChangeGunAnim();
	}
}
