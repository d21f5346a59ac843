/*
 * Runs the player's reactions to obstacle and zombie hits, the revive sequence with a helper
 * character, invulnerability bookkeeping, death reporting and jump start-up. Invulnerability is
 * held as boolean slots in m_UnbeatableList: each setter writes one slot and then calls
 * CheckUnbeatable, which derives m_Unbeatable and the model flicker from all slots. The hit
 * coroutines share m_RespawnTimeLockTime, m_IsAttacked and slot 0 as a lock. They set these before
 * waiting out the hit animation and clear them afterwards, so a hit that arrives during that
 * window is ignored. A hit that would empty life goes to TimeOverDamage, which waits out
 * invulnerability before opening the continue window. Jumps turn distances into times by dividing
 * by the current speed, and StartJump2 then runs the takeoff in slow motion through
 * Time.timeScale.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class Player : Character
{
	/// <summary>
	/// Spawns the helper prefab chosen by m_HelpFirerCharacterType (0, 1 or 2; any other value uses
	/// the same prefab as 0) on top of the player and plays its animation with a profile UI
	/// attached. After the clip length it plays an effect at a bone, destroys the helper and the
	/// UI, and records a successful support fire. StartSupportingFire starts it by name, so it
	/// keeps its own timing apart from the camera sequence.
	/// </summary>
	IEnumerator StartSupportingFire_Hunter(Vector3 Pos)
	{
		GameObject Hunter = null;

		if(GameScript.GetDataManager().m_MyGameInfo.m_HelpFirerCharacterType == 0)
			Hunter = Instantiate(Resources.Load("GD/Supporter/Supporter03")) as GameObject;
		else if(GameScript.GetDataManager().m_MyGameInfo.m_HelpFirerCharacterType == 1)
			Hunter = Instantiate(Resources.Load("GD/Supporter/Supporter04")) as GameObject;
		else if(GameScript.GetDataManager().m_MyGameInfo.m_HelpFirerCharacterType == 2)
			Hunter = Instantiate(Resources.Load("GD/Supporter/Supporter05")) as GameObject;
		else
			Hunter = Instantiate(Resources.Load("GD/Supporter/Supporter03")) as GameObject;

		Hunter.transform.position = transform.position;

		// PlayETCAnimation returns the clip length, which is how long the helper stays before
		// cleanup.
		float AnimTime = ObjectManagerScript.PCAnimManagerScirpt.PlayETCAnimation(
			Hunter.animation, AnimName.EETCAnimType.couple_attacked_die_support_hunter);

		GameObject SurvivorUpperUI = ObjectManagerScript.GetSurvivorProfile();
		SurvivorUpperUI.GetComponent<SurvivorUpperUI>().Initialize();
		SurvivorUpperUI.GetComponent<SurvivorUpperUI>().SetEnable(
			GameScript.GetDataManager().m_MyGameInfo.m_HelpFirerID, true, Hunter.transform, true, false, Survivor.eSurvivorType.Survivor01);
		SurvivorUpperUI.GetComponent<SurvivorUpperUI>().SetFailAndSuccess(0, 0, false);

		yield return new WaitForSeconds(AnimTime);

		// The effect is spawned before Destroy, while the bone transform can still be read.
		ObjectManagerScript.EffectManagerScript.StartEffect(
			EffectManager2.eEffectType.SupportingFire_HelperJump,
			Hunter.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine").transform.position, 0);

		Hunter.animation.Stop(AnimName.EETCAnimType.couple_attacked_die_support_hunter.ToString());
		Destroy(Hunter);
		// The profile UI came from ObjectManagerScript.GetSurvivorProfile, so it is released
		// through its PoolObject component rather than with Destroy.
		SurvivorUpperUI.GetComponent<PoolObject>().DestroyForce();
		
		DataManager.Instance().m_MyGameResultManager.SuccessSupportFire();
	}

	/// <summary>
	/// Revives the player. It records the animated root position, starts the helper sequence and
	/// waits the full camera clip. It then moves the player along z by as far as the animation
	/// carried the body, restores run state, camera, full HP and the live flags, and advances the
	/// stage run and move zone by the same distance.
	/// </summary>
	IEnumerator StartSupportingFire(Zombie AttackZombie)
	{
		// Sampled before the camera clip so that DeltaDist measures only the movement made during
		// it.
		Vector3 FirstPos = AnimPlayer.GetCurrentAnimWorldPosition();

		StartCoroutine("StartSupportingFire_Hunter", transform.position);

		ObjectManagerScript.CameraMain.animation.Play("GameOver_MAttackDie 1");
		yield return new WaitForSeconds(ObjectManagerScript.CameraMain.animation["GameOver_MAttackDie 1"].length);
		ObjectManagerScript.CameraMain.animation.Stop("GameOver_MAttackDie 1");

		// Waits one more frame before sampling the animated position again.
		yield return null;

		Vector3 Pos = AnimPlayer.GetCurrentAnimWorldPosition();
		Vector3 CurrentPos = transform.position;
		// Only z is carried over; x and y stay as they are. Example: the animated position moves
		// from z 10 to z 16, so DeltaDist is 6, and the transform, the stage run and the move zone
		// each advance 6 and stay in step.
		float DeltaDist = Pos.z - FirstPos.z;
		CurrentPos.z += DeltaDist;
		transform.position = CurrentPos;
		
		m_ActionPlayer.ChangePlayerState(ActionPlayer.EPlayerState.eState_RUN);
		ObjectManagerScript.CameraMain.GetComponent<MainCamera>().Reset_Immediately();
		ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ChangeIndexCamera(
			ObjectManagerScript.StageManagerScript.GetCurrentCameraType(), 1.0f, true);
		yield return null;

		// Clears the item slot (1). HP is set to its maximum, CurrentMaxHP is made to match, and
		// the HP bar is forced to the new value.
		SetItemUnbeatable(false);
		m_CurrentLife.MyVar = GetMaxHP();
		CurrentMaxHP = m_CurrentLife.MyVar;
		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.HPBarManage_Force(m_CurrentLife.MyVar);

		// Die returns early while m_Die is true, so clearing it here lets a later death be handled
		// again.
		m_Stop = false;
		m_Die = false;
		m_Enable = true;
		
		ObjectManagerScript.StageManagerScript.ResumeStageRun(DeltaDist);
		Vector3 DeltaMoveZone = Vector3.zero;
		DeltaMoveZone.z = DeltaDist;
		ObjectManagerScript.StageManagerScript.MoveMoveZone(DeltaMoveZone);	
	}
	/// <summary>
	/// A hit that costs no life. It acts only while m_RespawnTimeLockTime is zero or less. It locks
	/// for m_AniEndWaitTime seconds with slot 0 and m_IsAttacked set, then unlocks and returns to
	/// the default animation. A call made during the lock does nothing.
	/// </summary>
	public IEnumerator ObjectHit()
	{
		if(m_RespawnTimeLockTime <= 0)
		{
			ObjectManagerScript.CrossHairManagerScript.SetEnable(false);
			m_PlayerLookAtCrossHair.SetEnable(false);
			
			m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_OBJECT_ATTACKED);
			m_UnbeatableList[0] = true;
			CheckUnbeatable();
			m_IsAttacked = true;
			// The lock is set before the yield so that overlapping calls see it at once.
			m_RespawnTimeLockTime = m_AniEndWaitTime;
			
			yield return new WaitForSeconds(m_AniEndWaitTime);
			
			ObjectManagerScript.CrossHairManagerScript.SetEnable(true);
			m_PlayerLookAtCrossHair.SetEnable(true);

			m_UnbeatableList[0] = false;
			CheckUnbeatable();
			m_IsAttacked = false;
			m_RespawnTimeLockTime = 0;
			PlayDefaultAnim();
		}
	}

	public bool CheckBerserkerUnbeatable()
	{
		return m_UnbeatableList[4];
	}

	/// <summary>
	/// Switches the model's last-fever flicker, and does nothing on a berserker stage. While the
	/// player is stopped or disabled it is always stopped. Otherwise it runs only when life is in
	/// (0, 50] and the current gun has m_HasLastFeverEffect. Example: life 50 turns it on, while
	/// life 50.1 or 0 turns it off. Every branch allows a null model transform or a missing PC01
	/// child.
	/// </summary>
	public void CheckLastFeverEffect()
	{
		if(ObjectManagerScript.StageManagerScript.m_IsBerserkerStageManager)
			return;

		if(m_Stop || m_Enable == false)
		{
			if(m_CharacterModelTransform != null)
			{
				Transform Model = m_CharacterModelTransform.FindChild("PC01");
				if (Model)
					Model.GetComponent<CP_ColorFlickerShaderTexture>().StopLastFeverFlicker();
			}
		}
		else
		{
			if(m_CurrentLife.MyVar <= 50.0f && m_CurrentLife.MyVar > 0.0f && m_CurrentGun != null &&
				m_CurrentGun.GetComponent<Gun>() && m_CurrentGun.GetComponent<Gun>().m_HasLastFeverEffect)
			{
				if(m_CharacterModelTransform != null)
				{
					Transform Model = m_CharacterModelTransform.FindChild("PC01");
					if (Model)
						Model.GetComponent<CP_ColorFlickerShaderTexture>().StartLastFeverFlicker();
				}
			}
			else
			{
				if(m_CharacterModelTransform != null)
				{
					Transform Model = m_CharacterModelTransform.FindChild("PC01");
					if (Model)
						Model.GetComponent<CP_ColorFlickerShaderTexture>().StopLastFeverFlicker();
				}
			}
		}
	}

	/// <summary>
	/// m_Unbeatable ends up true when any slot is set. The local IsUnbeatable is true only when no
	/// slot is set, and that case stops the flicker and clears m_Unbeatable.
	/// </summary>
	public void CheckUnbeatable()
	{
		bool IsUnbeatable = true;
		for(int i = 0; i < m_UnbeatableList.Length; ++i)
		{
			if(m_UnbeatableList[i])
			{
				IsUnbeatable = false;
				break;
			}
		}
		
		if(IsUnbeatable)
		{
			Transform Model = m_CharacterModelTransform.FindChild("PC01");
			Model.GetComponent<CP_ColorFlickerShaderTexture>().StopFlicker();
			m_Unbeatable = false;
		}
		else
		{
			// Slot 7 keeps the player invulnerable without flicker. Example: with only slot 7 set,
			// m_Unbeatable is true and StartFlicker is not called.
			if(m_UnbeatableList[7] == false)
			{
				Transform Model = m_CharacterModelTransform.FindChild("PC01");
				Model.GetComponent<CP_ColorFlickerShaderTexture>().StartFlicker();
			}
			
			m_Unbeatable = true;
		}
	}

	/// <summary>
	/// Drives a separate power-shot flicker component, apart from the invulnerability flicker
	/// handled in CheckUnbeatable.
	/// </summary>
	public void PowerShotFlicker(bool IsStart)
	{
		if (IsStart)
		{
			Transform Model = m_CharacterModelTransform.FindChild("PC01");
			Model.GetComponent<CP_ColorFlickerShaderTexture_PowerShot>().StartFlicker();
		}
		else
		{
			Transform Model = m_CharacterModelTransform.FindChild("PC01");
			Model.GetComponent<CP_ColorFlickerShaderTexture_PowerShot>().StopFlicker();
		}
	}

	/// <summary>
	/// Stopping by name first keeps at most one TimeOverDamage_Routine running; a repeat call
	/// restarts it with the new IsObject.
	/// </summary>
	void TimeOverDamage(bool IsObject = false)
	{
		StopCoroutine("TimeOverDamage_Routine");
		StartCoroutine("TimeOverDamage_Routine", IsObject);
	}
	/// <summary>
	/// Waits frame by frame while m_Unbeatable is true. If no hit lock is active afterwards, it
	/// disables the crosshair, drops the smash and shadow blade weapons and opens the continue
	/// window: code 1 for obstacle hits, 2 otherwise. If a lock is still active, it ends without
	/// opening the window.
	/// </summary>
	public IEnumerator TimeOverDamage_Routine(bool IsObject)
	{
		if(m_Unbeatable == true)
		{
			while(true)
			{
				if(m_Unbeatable == false)
					break;
				yield return null;
			}
		}

		if(m_RespawnTimeLockTime <= 0 && m_Unbeatable == false)
		{
			ObjectManagerScript.CrossHairManagerScript.SetEnable(false);
			m_PlayerLookAtCrossHair.SetEnable(false);
			ChangeSmashWeapon(false);
			
			ChangeShadowBladeWeapon(false, true);
			
			m_Smash_Playing = false;

			if (IsObject)
				StartCoroutine(CheckWindow_ContinuePlay(1));
			else
				StartCoroutine(CheckWindow_ContinuePlay(2));
		}
	}

	/// <summary>
	/// Runs the same helper sequence as StartSupportingFire_Hunter, with a different clip and no
	/// position argument.
	/// </summary>
	public IEnumerator StartSupportingFire_Hunter_HP_Die()
	{
		GameObject Hunter = null;

		if(GameScript.GetDataManager().m_MyGameInfo.m_HelpFirerCharacterType == 0)
			Hunter = Instantiate(Resources.Load("GD/Supporter/Supporter03")) as GameObject;
		else if(GameScript.GetDataManager().m_MyGameInfo.m_HelpFirerCharacterType == 1)
			Hunter = Instantiate(Resources.Load("GD/Supporter/Supporter04")) as GameObject;
		else if(GameScript.GetDataManager().m_MyGameInfo.m_HelpFirerCharacterType == 2)
			Hunter = Instantiate(Resources.Load("GD/Supporter/Supporter05")) as GameObject;
		else
			Hunter = Instantiate(Resources.Load("GD/Supporter/Supporter03")) as GameObject;

		Hunter.transform.position = transform.position;

		float AnimLength = ObjectManagerScript.PCAnimManagerScirpt.PlayETCAnimation(
			Hunter.animation, AnimName.EETCAnimType.RESCUE_DIE_HP_FRIEND);

		GameObject SurvivorUpperUI = ObjectManagerScript.GetSurvivorProfile();
		SurvivorUpperUI.GetComponent<SurvivorUpperUI>().Initialize();
		SurvivorUpperUI.GetComponent<SurvivorUpperUI>().SetEnable(
			GameScript.GetDataManager().m_MyGameInfo.m_HelpFirerID, true, Hunter.transform, true, false, Survivor.eSurvivorType.Survivor01);
		SurvivorUpperUI.GetComponent<SurvivorUpperUI>().SetFailAndSuccess(0, 0, false);

		yield return new WaitForSeconds(AnimLength);

		ObjectManagerScript.EffectManagerScript.StartEffect(
			EffectManager2.eEffectType.SupportingFire_HelperJump,
			Hunter.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine").transform.position, 0);

		Hunter.animation.Stop(AnimName.EETCAnimType.RESCUE_DIE_HP_FRIEND.ToString());
		Destroy(Hunter);
		SurvivorUpperUI.GetComponent<PoolObject>().DestroyForce();
		
		DataManager.Instance().m_MyGameResultManager.SuccessSupportFire();
	}
	/// <summary>
	/// Handles damage from a zombie. It checks the collision shield first, then the dodge, then
	/// shadow auto defence, which also kills a non-null attacker, then a held shield, which is used
	/// up. Any of these absorbs the whole hit. Only after these does it compute damage and apply
	/// the hit lock.
	/// </summary>
	public IEnumerator ObjectHitDamage_ByZombie(float HitDamagePercent, float MAttackPower, Zombie TargetZombie)
	{
		if (ShieldAtCollision())
			yield break;

		// 케일 구르기
		if (KailDodgeShot())
			yield break;

		if (ShadowAutoDefence())
		{
			if (TargetZombie != null && TargetZombie.GetComponent<Zombie>())
			{
				TargetZombie.GetActionZombie().ShadowAutoDefenceSmashedKill();
			}
			yield break;
		}

		if (m_HasShield)
		{
			SetShield(false);
			yield break;
		}

		// A percent of zero means full damage. Example: m_ObjectHitDamage 20 and percent 50 gives
		// 10 before defence, while percent 0 gives 20.
		if (HitDamagePercent == 0.0f)
			HitDamagePercent = 100.0f;

		// A player with no life left takes no further hits.
		if (m_CurrentLife.MyVar <= 0)
			yield break;

		float HitDamage = ObjectManagerScript.ConfigGameScript.m_ObjectHitDamage * (HitDamagePercent / 100.0f);

		HitDamage = ObjectManagerScript.PlayerScript.m_EquipmentAbility.GetDefensiveFinalDamage(HitDamage);

		if (m_RespawnTimeLockTime <= 0)
		{
			// The hit lands when the player isn't invulnerable, or when CheckShortJump_HitEnable
			// allows hits during a short jump.
			if (m_Unbeatable == false || CheckShortJump_HitEnable() == true)
			{
				// A lethal hit doesn't reduce life here; it goes to TimeOverDamage instead.
				// Example: life 8 and damage 10 gives -2, so TimeOverDamage runs; life 12 leaves 2
				// and the normal hit follows.
				if (m_CurrentLife.MyVar > 0.0f &&
					m_CurrentLife.MyVar - HitDamage <= 0.0f)
				{
					TimeOverDamage();
					yield break;
				}

				ObjectManagerScript.CrossHairManagerScript.SetEnable(false);
				m_PlayerLookAtCrossHair.SetEnable(false);
				
				// The slowdown comes from the attacking zombie type's m_Race_BrarivelSpd.
				ObjectManagerScript.PlayerScript.DecreaseRaceSpeed(TargetZombie.GetZombieType().m_Race_BrarivelSpd);
				DecreaseLife(HitDamage, m_AniEndWaitTime);
				
				UpdateMaxHP(MAttackPower);

				ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_char_hitby_mattack);

				m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_IDLE_ZOMBIE_HITTED);
				m_UnbeatableList[0] = true;
				CheckUnbeatable();
				m_IsAttacked = true;

				// Read after ChangePlayerAction, so the lock lasts as long as the whole-body
				// animation now playing.
				float CurrentAnimTime = AnimPlayer.GetCurrentAnimTime(CP_AnimationPlayer.eAnimBodyLayer.Whole_Boby_Layer);
				m_RespawnTimeLockTime = CurrentAnimTime;

				Hitted(1.0f);
				yield return new WaitForSeconds(CurrentAnimTime);

				// If life hit zero during the wait, restoring is skipped and the lock, slot 0 and
				// m_IsAttacked stay set.
				if (m_CurrentLife.MyVar > 0.0f)
				{
					ObjectManagerScript.CrossHairManagerScript.SetEnable(true);
					m_PlayerLookAtCrossHair.SetEnable(true);
					
					// The default animation is skipped while jumping or short-jumping so the jump
					// pose isn't replaced.
					if (IsJumpState() == false && IsShortJumpState() == false)
						PlayDefaultAnim();

					m_UnbeatableList[0] = false;
					CheckUnbeatable();
					m_IsAttacked = false;
					m_RespawnTimeLockTime = 0;
				}
				yield break;
			}
		}
	}

	/// <summary>
	/// Handles obstacle damage with the same flow as ObjectHitDamage_ByZombie, with these
	/// differences. Shadow defence only absorbs the hit, and there is no dead-player early exit.
	/// The slowdown uses m_PVP_ObjectHitDecSpeed, infinity mode removes the flat
	/// m_InfinityHitDecLife, and TimeOverDamage receives true.
	/// </summary>
	public IEnumerator ObjectHitDamage(float HitDamagePercent)
	{
		if (ShieldAtCollision())
			yield break;

		// 케일 구르기
		if (KailDodgeShot())
			yield break;
		
		if (ShadowAutoDefence())
		{
			yield break;
		}

		if (m_HasShield)
		{
			SetShield(false);
			yield break;
		}

		if (HitDamagePercent == 0.0f)
			HitDamagePercent = 100.0f;

		float HitDamage = ObjectManagerScript.ConfigGameScript.m_ObjectHitDamage * (HitDamagePercent / 100.0f);
		
		HitDamage = ObjectManagerScript.PlayerScript.m_EquipmentAbility.GetDefensiveFinalDamage(HitDamage);
		
		if (m_RespawnTimeLockTime <= 0)
		{
			if (m_Unbeatable == false || CheckShortJump_HitEnable() == true)
			{
				// This lethal check uses HitDamage in every mode, including infinity, where the
				// life actually removed is m_InfinityHitDecLife.
				if (m_CurrentLife.MyVar - HitDamage <= 0.0f)
				{
					TimeOverDamage(true);
					yield break;
				}

				ObjectManagerScript.CrossHairManagerScript.SetEnable(false);
				m_PlayerLookAtCrossHair.SetEnable(false);

				ObjectManagerScript.PlayerScript.DecreaseRaceSpeed(m_PVP_ObjectHitDecSpeed);
				
				if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_INFINITY)
					DecreaseLife(m_InfinityHitDecLife, m_AniEndWaitTime);
				else
					DecreaseLife(HitDamage, m_AniEndWaitTime);

				ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_char_hitby_obj);

				m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_OBJECT_ATTACKED);
				m_UnbeatableList[0] = true;
				CheckUnbeatable();
				m_IsAttacked = true;

				float CurrentAnimTime = AnimPlayer.GetCurrentAnimTime(CP_AnimationPlayer.eAnimBodyLayer.Whole_Boby_Layer);
				m_RespawnTimeLockTime = CurrentAnimTime;

				Hitted(1.0f);
				yield return new WaitForSeconds(CurrentAnimTime);

				if (m_CurrentLife.MyVar > 0.0f)
				{
					ObjectManagerScript.CrossHairManagerScript.SetEnable(true);
					m_PlayerLookAtCrossHair.SetEnable(true);
	
					PlayDefaultAnim();

					m_UnbeatableList[0] = false;
					CheckUnbeatable();
					m_IsAttacked = false;
					m_RespawnTimeLockTime = 0;
				}
				yield break;
			}
		}
	}

	/// <summary>
	/// In defence mode it returns the offset from m_DefenceStartPosX divided by half the width
	/// between the limits; MoveHalfRang holds the full width. Example: limits -4 and 4 give a width
	/// of 8 and a half of 4, so x at start + 2 gives 0.5. In other modes it returns x /
	/// m_MoveRightMax, so x 2 with a right limit of 4 gives 0.5. Positions to the left give
	/// negative values.
	/// </summary>
	public float GetCurrentMoveRatio()
	{
		if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
		{
			float MoveHalfRang = m_MoveRightMax - m_MoveLeftMax;
			return (transform.position.x - m_DefenceStartPosX) / (MoveHalfRang / 2.0f);
		}

		return transform.position.x / m_MoveRightMax;
	}

	public int GetMoveDir()
	{
		return m_MoveDir;
	}

	public float GetMoveLeftMax()
	{
		return m_MoveLeftMax;
	}

	public float GetMoveRightMax()
	{
		return m_MoveRightMax;
	}

	/// <summary>
	/// Handles a melee attack. When life is already zero and the player isn't stopped, it opens
	/// continue window 4 with the attacker. When the player is alive, it kills the attacker unless
	/// the attacker is a gargoyle or doctor shooter or the mode is defence, then plays an attacked
	/// animation for the hit side. The crosshair is switched off and m_IsAttacked set in every
	/// case, and AttackedEnd undoes both.
	/// </summary>
	public void Attacked(GameObject Obj, float aniSpeed, float AttackAng)
	{
		AttackedObj = Obj;
		
		m_AttackedAniSpeed = aniSpeed;
		m_CustomAnimSpeed = aniSpeed;
		
		if(m_CurrentLife.MyVar <= 0.0f && !m_Stop)
		{
			StartCoroutine(CheckWindow_ContinuePlay(4, Obj));
		}
		else if(m_CurrentLife.MyVar > 0.0f)
		{
			if(Obj.GetComponent<Zombie>().GetZombieKind() != Zombie.EZombieKind.eZombieKind_Gargoyle &&
				Obj.GetComponent<Zombie>().GetZombieKind() != Zombie.EZombieKind.eZombieKind_DoctorShooter &&
				DataManager.Instance().m_MyGameInfo.m_GameMode != CommonDefine.EGameMode.GAME_MODE_DEFENCE)
			{
				Obj.GetComponent<Zombie>().Die();
			}
			
			m_ActionPlayer.ChangePlayerAction (ActionPlayer.EPlayerAction.eAction_M_ATTACKED);
			
			// Angles in [0, 180) play the right animation; everything else plays the left one.
			// Example: 90 plays right, while 180 and -10 play left.
			if(AttackAng >= 0 && AttackAng < 180)
			{
				Evletra_PlayAnimation(AnimName.EPCAnimOrderIndex.Attacked_Right);
			}
			else
			{
				Evletra_PlayAnimation(AnimName.EPCAnimOrderIndex.Attacked_Left);
			}
		}

		ObjectManagerScript.CrossHairManagerScript.SetEnable (false);
		m_IsAttacked = true;

		// Only PVP and infinity modes add timed invulnerability and the hit effect.
		if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP ||
			DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_INFINITY)
		{
			StartDamagedUnbeatableTime(m_Unbeatable_time);
			Hitted(1.0f);
		}
	}

	public GameObject GetAttackedObj()
	{
		return AttackedObj;
	}

	/// <summary>
	/// Returns false if any one of being attacked, being invulnerable, jumping or being dead holds.
	/// </summary>
	public bool IsAttackPossible()
	{
		if(m_IsAttacked || 
			m_Unbeatable == true ||
			m_JumpState == true ||
			m_Die == true)
		{
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Also zeroes m_MoveDelta, so GetMoveDelta reads zero after a hit ends.
	/// </summary>
	public void AttackedEnd()
	{
		m_IsAttacked = false;
		AttackedObj = null;
		m_MoveDelta = Vector3.zero;

		ObjectManagerScript.CrossHairManagerScript.SetEnable(true);
	}

	public Vector3 GetMoveDelta()
	{
		return m_MoveDelta;
	}

	public float GetSpeed()
	{
		return m_CurrentSpeed;
	}

	/// <summary>
	/// The host-mission flag is cleared before the m_Die guard, so that step runs on repeated calls
	/// too. The rest runs once per death: survival mode shows the fail screen with true, mission
	/// and dungeon with false. New survival records distance and speed only for a new best; for
	/// example z 300 at time 60 beats a stored 250 and stores a speed of 5. The hit UI is shown in
	/// every mode.
	/// </summary>
	public void Die()
	{
		if(ObjectManagerScript.StageManagerScript_Normal.MeetHostZombie() == true)
		{
			DataManager.Instance().m_MyGameInfo.SetClearMissionHost(false);
		}
		
		if(m_Die == true)
			return;
		
		m_Die = true;
		m_Enable = false;
		
		if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL)
		{
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.ShowStageFail (true);
		}
		else if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION ||
			DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON)
		{
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.ShowStageFail (false);
		}
		else if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_NEW_SURVIVAL)
		{
			if(DataManager.Instance().m_MyGameInfo.m_NewSurvivalRunningMaxDist < transform.position.z )
			{
				float RunnigSpeed = transform.position.z / ObjectManagerScript.StageManagerScript_NewSurvival.GetCurrentTime();
				DataManager.Instance().m_MyGameInfo.m_NewSurvivalRunningMaxDist = transform.position.z;
				DataManager.Instance().m_MyGameInfo.m_NewSurvivalRunningSpeed = RunnigSpeed;
			}
		}

		UI_Attack_Hit AttackHit = m_attack_hit.GetComponent<UI_Attack_Hit>();
		AttackHit.Show();
	}

	public bool IsUnbeatable()
	{
		return m_Unbeatable;
	}

	public bool IsDamagedUnbeatable()
	{
		return m_UnbeatableList[0];
	}

	/// <summary>
	/// Slots used here: 0 hit lock, 1 item, 2 jump, 3 short jump, 4 berserker, 7 invulnerable
	/// without flicker.
	/// </summary>
	public void SetItemUnbeatable(bool v)
	{
		m_UnbeatableList[1] = v;
		CheckUnbeatable();
	}
	/// <summary>
	/// Berserker mode waits until jump invulnerability ends, and starts then only if the gauge is
	/// full.
	/// </summary>
	public void SetJumpUnbeatable(bool v)
	{
		m_UnbeatableList[2] = v;
		CheckUnbeatable();

		if (false == v)
		{
			if (ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.IsBerserkerFullGage())
			{
				StartBerserkerMode();
			}
		}
	}

	/// <summary>
	/// Ending it also clears m_ShortJumpPlaying before the same berserker check as
	/// SetJumpUnbeatable.
	/// </summary>
	public void SetShortJumpUnbeatable(bool v)
	{
		m_UnbeatableList[3] = v;
		CheckUnbeatable();

		if (false == v)
		{
			m_ShortJumpPlaying = false;

			if (ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.IsBerserkerFullGage())
			{
				StartBerserkerMode();
			}
		}
	}

	/// <summary>
	/// Differs from JumpStart in three ways: the takeoff time is fixed at 0.01 s whatever
	/// Jump_TakeoffDist is, the combo counters are left alone, and the player is lifted straight to
	/// y 3. It is ignored while already jumping.
	/// </summary>
	public void JumpStart_Berserker(float Jump_TakeoffDist, float Jump_LandingDist, float Jump_MaxHeight,
		float Jump_MaxDistance, float Jump_BulletTime,
		bool ZombieStop, float Height, float Length, bool VisibleCroosHair)
	{
		if(m_JumpState == true)
			return;

		m_JumpJumpTime = 0.01f;
		m_JumpLandingDist = Jump_LandingDist;
		m_JumpJumpWaitTime = m_JumpJumpTime;
		// Distance over speed gives time. Example: Jump_MaxDistance 30 at speed 10 gives 3 s.
		m_JumpStayTime = Jump_MaxDistance / GetSpeed();
		m_Jump_BulletTime = Jump_BulletTime;
		m_Jump_MaxHeight = Jump_MaxHeight;
		m_JumpZoneTime = Length / GetSpeed();
		m_JumpZoneHeight = Height;

		m_JumpState = true;

		ObjectManagerScript.CrossHairManagerScript.SetEnable(VisibleCroosHair);
		ObjectManagerScript.CrossHairManagerScript.SetMoveEnable(false);

		StartJump();
		StartCoroutine("ChangeJumpGun", true);

		ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ChangeJumpModeCamera(true, m_JumpJumpTime);

		if(ZombieStop == true)
		{
			ObjectManagerScript.ManagerEnemyScript.ChangeJumpMode(true);
		}
		
		// The lift is written to the transform, m_CurrentPosition and m_MoveDelta alike so that
		// all three agree.
		Vector3 Pos = m_CurrentPosition;
		float y = 3.0f;
		Pos.y = y;
		transform.position = Pos;
		m_CurrentPosition = Pos;
		m_MoveDelta.y = y;
	}

	/// <summary>
	/// Example: a takeoff distance of 5 at speed 10 gives 0.5 s, which is also used as the camera
	/// transition time. A speed of zero makes these float divisions infinite. A call made while
	/// already jumping returns without changing anything.
	/// </summary>
	public void JumpStart(float Jump_TakeoffDist, float Jump_LandingDist, float Jump_MaxHeight,
		float Jump_MaxDistance, float Jump_BulletTime,
		bool ZombieStop, float Height, float Length, bool VisibleCroosHair)
	{
		if(m_JumpState == true)
			return;
		
		m_JumpJumpTime = Jump_TakeoffDist / GetSpeed();
		m_JumpLandingDist = Jump_LandingDist;
		m_JumpJumpWaitTime = m_JumpJumpTime;
		m_JumpStayTime = Jump_MaxDistance / GetSpeed();
		m_Jump_BulletTime = Jump_BulletTime;
		m_Jump_MaxHeight = Jump_MaxHeight;
		m_JumpZoneTime = Length / GetSpeed();
		m_JumpZoneHeight = Height;
		
		m_JumpState = true;
		
		ObjectManagerScript.CrossHairManagerScript.SetEnable(VisibleCroosHair);
		ObjectManagerScript.CrossHairManagerScript.SetMoveEnable(false);
		
		// The combo accumulators start from zero on every jump.
		m_AccumulatedComboBonus = 0;
		m_AccumulatedComboCount = 0;
		m_AccumulatedComboPlaying = true;
		
		StartJump();
		StartCoroutine("ChangeJumpGun", true);
		
		ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ChangeJumpModeCamera(true, m_JumpJumpTime);
		
		if(ZombieStop == true)
		{
			ObjectManagerScript.ManagerEnemyScript.ChangeJumpMode(true);
		}
	}

	/// <summary>
	/// Started by name so that StopCoroutine("StartJump2") can halt it.
	/// </summary>
	public void StartJump()
	{
		StartCoroutine("StartJump2");
	}

	/// <summary>
	/// Sets jump invulnerability and marks nearby zombies as targets. It enters JUMP_START in slow
	/// motion and waits the takeoff time, then plays the character's shout and switches to JUMP.
	/// Finally it clears any leftover hit state, restores the model texture and resizes the item
	/// collider.
	/// </summary>
	IEnumerator StartJump2()
	{
		SetJumpUnbeatable(true);

		// The radius is passed squared, so 400 selects zombies within 20 units.
		List<Zombie> m_ZombieList = ObjectManagerScript.ManagerEnemyScript.GetZombieList(20.0f * 20.0f, transform.position);
		for(int i = 0; i < m_ZombieList.Count; ++i)
		{
			m_ZombieList[i].SetVisibleTargetBoard(true);
		}
		
		MyData temp = new MyData();
		temp.WriteData(m_JumpJumpTime);
		
		m_ActionPlayer.ChangePlayerState(ActionPlayer.EPlayerState.eState_JUMP_START);
		float waitTime = m_JumpJumpTime;
		// WaitForSeconds counts scaled time. Example: timeScale 0.2 and waitTime 0.5 make the real
		// wait 2.5 s.
		Time.timeScale = m_Jump_BulletTime;
		
		yield return new WaitForSeconds(waitTime);
		
		// 궁극기에 대한 Voice를 추가 해 준다.
		switch (m_PlayerCharacterType) 
		{
		case AnimName.EPCCharacterType.Raymond:
			ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.ve_raymond_shout);
			break;
		case AnimName.EPCCharacterType.Kali:
			ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.ve_kali_shout);
			break;
		case AnimName.EPCCharacterType.PsychoJohnny:
			ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.ve_johny_shout);
			break;
		case AnimName.EPCCharacterType.Dohee:
		{
			// The int form of Random.Range excludes its upper bound, so it picks 0, 1 or 2 with
			// equal chance.
			int RandNum = Random.Range(0, 3);
			
			if (RandNum == 0)
				ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.ve_dohee_shout_1);
            else if(RandNum == 1)
                ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.ve_dohee_shout_2);
            else
                ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.ve_dohee_shout_3);
        }
			break;
		case AnimName.EPCCharacterType.Shadow:
			ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.Ve_Shadow_Shout);
			break;
		// Common uses the same shout as Raymond.
		case AnimName.EPCCharacterType.Common:
			ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.ve_raymond_shout);
			break;
		default:
			break;
		}
		
		m_ActionPlayer.ChangePlayerState(ActionPlayer.EPlayerState.eState_JUMP);
		StopCoroutine("ChangeTexture");
		
		UI_Attack_Hit AttackHit = m_attack_hit.GetComponent<UI_Attack_Hit>();
		AttackHit.Stop();
		
		// Clears any hit still in progress, and m_RespawnTimeLockTime is reset below, so a hit
		// lock can't carry over into the jump.
		AttackedEnd();
		m_PlayerLookAtCrossHair.SetEnable(true);
		m_WeLookAtTarget.SetEnable(false);
		
		ObjectManagerScript.CrossHairManagerScript.SetEnable(true);
		
		if (m_CharacterModelTransform.FindChild("PC01"))
		{
			// sharedMaterial changes the material asset itself, so every renderer using it gets
			// m_OldTexture.
			m_CharacterModelTransform.FindChild("PC01").gameObject.renderer.sharedMaterial.SetTexture("_MainTex", m_OldTexture);
		}
		
		m_Slow = false;
		m_RespawnTimeLockTime = 0;
		
		// The child Colliider_Item gets a box of 10 x 10 x 50.
		Vector3 itemColliderScale = Vector3.zero;
		itemColliderScale.x = 10.0f;
		itemColliderScale.y = 10.0f;
		itemColliderScale.z = 50.0f;
		transform.FindChild("Colliider_Item").gameObject.GetComponent<BoxCollider>().size = itemColliderScale;
	}
}
