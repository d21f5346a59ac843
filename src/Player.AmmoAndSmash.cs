/*
 * Handles the player's landing from a jump, proximity-pass ("avoid") scoring, ammo and power-up
 * flags mirrored to the in-game UI, and the grenade, smash and shadow-blade special attacks.
 * StartLand ramps the global Time.timeScale back to 1 and resets jump-only buffs. It then collects
 * nearby zombies still flagged m_IsSkyComboDie, and Check_EndCleanTime polls that list each frame
 * until it empties before ending clean time in the UI. The proximity methods scale a zombie's or
 * object's score by a multiplier from the config object, but only while IsPlayerNormalState holds.
 * The three special attacks share the m_Smash_Playing, m_Smash_PlayTime and m_Smash_CoolTime
 * fields and the m_UnbeatableList guard slots, and each starts a coroutine that briefly slows time
 * and enables the weapon collider.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class Player : Character
{
    /// <summary>
    /// Coroutine run when a jump ends. It sets jump invulnerability first and clears it only after
    /// the time ramp and combo bookkeeping below have finished, so the player stays protected
    /// through the whole landing.
    /// </summary>
    private IEnumerator StartLand()
    {
        SetJumpUnbeatable(true);
        m_ActionPlayer.ChangePlayerState(ActionPlayer.EPlayerState.eState_LANDING);
        // The current whole-body clip length sets how long the slow-motion ramp back to normal
        // speed takes.
        float waitTime = AnimPlayer.GetCurrentAnimTime(CP_AnimationPlayer.eAnimBodyLayer.Whole_Boby_Layer);        

		// These reset the jump-only buffs. Turning off the unlimited magazine also refreshes the
		// UI bullet icon through UICheckBulletType.
		SetUnlimitedMagazine(false);
        SetPowerUpRatio_Jump(1);        
		SetZombieSpeedRatio(1);
        
        ObjectManagerScript.CrossHairManagerScript.SetMoveEnable(true, 0.1f);
        
        // Clearing m_JumpState makes IsJumpState report false from here on. The enemy manager is
        // told that jump mode is over at the same moment.
        m_JumpState = false;
        ObjectManagerScript.ManagerEnemyScript.ChangeJumpMode(false);
        
        GameObject CameraAxis = transform.FindChild("CameraAxis").gameObject;
        if (CameraAxis)
        {
            CameraAxis.GetComponent<MainCameraRotate>().EndJump();
            // The item-pickup box collider is set to 0.5 on every axis for normal running.
            Vector3 itemColliderScale = Vector3.zero;
            itemColliderScale.x = 0.5f;
            itemColliderScale.y = 0.5f;
            itemColliderScale.z = 0.5f;
            transform.FindChild("Colliider_Item").gameObject.GetComponent<BoxCollider>().size = itemColliderScale;

            // Each frame raises timeScale by deltaTime / waitTime. Because deltaTime is itself
            // scaled, the ramp speeds up as it goes. Example: at timeScale 0.5 with waitTime 1 and
            // a 0.01 s frame, it becomes 0.51. Once it reaches 1 or more it is clamped to exactly
            // 1 and the loop exits.
            while (true)
            {
                bool CompleteTime = false;
                Time.timeScale += Time.deltaTime / waitTime;
                if (Time.timeScale >= 1.0f)
                {
                    Time.timeScale = 1.0f;
                    CompleteTime = true;
                }

                if (CompleteTime)
                    break;
                yield return null;
            }
            
            // Started by name, so it can also be stopped by name. The false argument is passed to
            // ChangeJumpGun.
            StartCoroutine("ChangeJumpGun", false);
			
            // Every zombie within 400 units of the player has its target board hidden once the
            // jump is over.
            List<Zombie> m_ZombieList = ObjectManagerScript.ManagerEnemyScript.GetZombieList(400, transform.position);
            for (int i = 0; i < m_ZombieList.Count; ++i)
            {
                m_ZombieList[i].SetVisibleTargetBoard(false);                
            }
            m_ActionPlayer.ChangePlayerState(ActionPlayer.EPlayerState.eState_RUN);

            if (m_BerserkerModeTestEffect)
            {
                m_BerserkerModeTestEffect.GetComponent<PlaneEffectPool>().DestroyForce();
                m_BerserkerModeTestEffect = null;
            }

			// The combo list is rebuilt from scratch. Only zombies within 100 units of the
			// animated body's world position that are still marked m_IsSkyComboDie are kept.
			m_AccumulatedComboZombieList.Clear();
			
			List<Zombie> ZombieList = ObjectManagerScript.ManagerEnemyScript.GetZombieList( 100.0f, AnimPlayer.GetCurrentAnimWorldPosition() );
			for (int i = 0; i < ZombieList.Count; ++i)
            {
                if (ZombieList[i].m_IsSkyComboDie)
                    m_AccumulatedComboZombieList.Add(ZombieList[i]);
            }

            // With no combo zombies left, clean time ends at once. Otherwise Check_EndCleanTime
            // waits for them to clear, and both paths end the same way.
            if (m_AccumulatedComboZombieList.Count == 0)
            {
                ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.EndCleanTime();
                m_AccumulatedComboPlaying = false;
            }
            else
            {
                StartCoroutine("Check_EndCleanTime");
            }

            SetJumpUnbeatable(false);
        }
    }


	/// <summary>
	/// Polls once per frame until m_AccumulatedComboZombieList is empty, then ends clean time and
	/// clears m_AccumulatedComboPlaying. Entries are only ever removed from the front. Example:
	/// with [A cleared, B flagged, C cleared], A is dropped, but C stays until B's flag clears.
	/// </summary>
	private IEnumerator Check_EndCleanTime()
	{
		while (true)
		{
			if (m_AccumulatedComboZombieList.Count == 0)
			{
				break;
			}
			
			int len = m_AccumulatedComboZombieList.Count;
            // len is fixed before the loop, so the Count check below stops RemoveAt from running
            // on a list emptied earlier in the same pass.
            for (int i = 0; i < len; ++i)
            {
	            if (m_AccumulatedComboZombieList.Count != 0 && m_AccumulatedComboZombieList[0].m_IsSkyComboDie == false)
	            {
		            m_AccumulatedComboZombieList.RemoveAt(0);
	            }
            }

			
			yield return null;
		}
		
		// Matches the empty-list branch of StartLand, so the UI and m_AccumulatedComboPlaying end
		// up in the same state either way.
		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.EndCleanTime();
		m_AccumulatedComboPlaying = false;
	}


    public void PlayDefaultAnim() 
    {
        m_ActionPlayer.ChangePlayerState(ActionPlayer.EPlayerState.eState_RUN);        
    }
    
    /// <summary>
    /// -1 is stored in m_MoveDirection for left and 1 for right.
    /// </summary>
    public void PlayRunAnim_Left()
    {
        m_MoveDirection = -1;
    }

    public void PlayRunAnim_Right()
    {
        m_MoveDirection = 1;
    }

    public float GetJumpTime()
    {
        return m_JumpJumpTime;
    }
    
    public bool IsJumpState()
    {
        return m_JumpState;
    }
    
    /// <summary>
    /// While dying, only the forward (z) drift of the "Bip001" bone since
    /// m_CharacterAnimStartPosition is added to the animator's position. Example: a bone offset of
    /// (1, 0.5, 3) adds (0, 0, 3). In every other state the plain transform position is returned.
    /// </summary>
    public Vector3 GetAnimCharacterPosition()
    {
        if( m_ActionPlayer.m_CurrentPlayerState == ActionPlayer.EPlayerState.eState_DIE )
        {
            Vector3 DifferencePosition = m_CharacterModelTransform.FindChild( "Bip001" ).transform.position - m_CharacterAnimStartPosition;
            DifferencePosition.x = 0.0f;
            DifferencePosition.y = 0.0f;
            
            Vector3 AnimStopPosition = m_Animator.transform.position;
            AnimStopPosition += DifferencePosition;
            
            return AnimStopPosition;
        }
        return transform.position;
    }
    
    /// <summary>
    /// True in the die state, or while either of the two attack-die actions is playing, even if the
    /// state has not switched to die yet.
    /// </summary>
    public bool IsPlayerCharacterDie()
    {
        if( m_ActionPlayer.m_CurrentPlayerState == ActionPlayer.EPlayerState.eState_DIE
           || m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_M_ATTACK_DIE
           || m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_R_ATTACK_DIE )
            return true;
        return false;
    }
    
    /// <summary>
    /// Only the zombie component on the collider's root object counts. A pass scores for five
    /// passive action types, or for a walker in MoveTarget that carries a ZombieKart component. Any
    /// other zombie gives nothing.
    /// </summary>
    public void SetProximityPass_Zombie(Collider other)
    {
        Zombie zombieScript = other.transform.root.GetComponent<Zombie>();
        if (zombieScript)
        {
            if (zombieScript.GetActionZombie().GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_Wandering
                || zombieScript.GetActionZombie().GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_Threat
                || zombieScript.GetActionZombie().GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_Pushed
                || zombieScript.GetActionZombie().GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_Idle
                || zombieScript.GetActionZombie().GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_Away)
            {
                IncreaseProximityPass_M_Zombie(zombieScript.GetZombieType().m_KillScore, zombieScript);
            }
            else if (zombieScript.GetActionZombie().GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_MoveTarget
                    && zombieScript != null
                    && zombieScript.GetZombieKind() == Zombie.EZombieKind.eZombieKind_Walker
                    && zombieScript.gameObject.GetComponent<ZombieKart>())
            {
                IncreaseProximityPass_M_Zombie(zombieScript.GetZombieType().m_KillScore, zombieScript);
            }
        }
    }

    /// <summary>
    /// Scores only while the player is in a normal action. KillScore times m_MAvoidBonus is rounded
    /// half away from zero. Example: 15 × 0.5 = 7.5 gives 8. The value goes to the score manager
    /// and the UI, and m_AvoidCount goes up by one.
    /// </summary>
    public void IncreaseProximityPass_M_Zombie(int KillScore, Zombie zombie = null)
    {
        if (IsPlayerNormalState())
        {
            // GameObject.Find searches the scene by name on every call, so an object named
            // "_GD_ConfigManager" carrying ConfigScore must exist.
            float writeScore = GameObject.Find("_GD_ConfigManager").GetComponent<ConfigScore>().m_MAvoidBonus;
            int writeValue = (int)System.Math.Round((double)(KillScore * writeScore), 0, System.MidpointRounding.AwayFromZero);

            ObjectManagerScript.ScoreManagerScript.Add_AvoidScore(writeValue);
            ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetAvoid(writeValue);

            // The racer sound plays only for kart walkers. It is only reachable when a zombie is
            // passed in, since the parameter defaults to null.
            if (zombie != null
                && zombie.GetZombieKind() == Zombie.EZombieKind.eZombieKind_Walker
                && zombie.gameObject.GetComponent<ZombieKart>() )
            {
                ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.Se_Zombie_PVPRacer);
            }                

            m_AvoidCount++;
        }
    }

    /// <summary>
    /// The StageObject check looks at the collider's own object and skips Redcone objects. The
    /// score itself is read from the StageObject on the root.
    /// </summary>
    public void SetProximityPass_Object(Collider other)
    {
        if (other.gameObject.GetComponent<StageObject>() && other.gameObject.GetComponent<StageObject>().m_ObjectType != StageObject.ObjectType.Redcone  )
        {
            int DestroyScore = other.transform.root.GetComponent<StageObject>().m_DestroyScore;
            IncreaseProximityPass_M_Object(DestroyScore);
        }
    }

    /// <summary>
    /// Same rounding and bookkeeping as the zombie pass, but it uses m_OAvoidBonus and plays no
    /// sound.
    /// </summary>
    public void IncreaseProximityPass_M_Object(int DestroyScore )
    {
        if (IsPlayerNormalState())
        {
            float writeScore = GameObject.Find("_GD_ConfigManager").GetComponent<ConfigScore>().m_OAvoidBonus;
            int writeValue = (int)System.Math.Round((double)(DestroyScore * writeScore), 0, System.MidpointRounding.AwayFromZero);

            ObjectManagerScript.ScoreManagerScript.Add_AvoidScore(writeValue);
            ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetAvoid(writeValue);
            m_AvoidCount++;
        }
    }

    /// <summary>
    /// A thrown weapon is scored by the kill score of the zombie that threw it, then scaled by
    /// m_RAvoidBonus in IncreaseProximityPass_Throwing.
    /// </summary>
    public void SetProximityPass_Throwing(Collider other)
    {        
        IncreaseProximityPass_Throwing( other.transform.GetComponent<ThrowWeapon>().GetParentZombie().GetZombieType().m_KillScore );
    }

    public void IncreaseProximityPass_Throwing(int AvoidScore)
    {
        if (IsPlayerNormalState())
        {
            float writeScore = GameObject.Find("_GD_ConfigManager").GetComponent<ConfigScore>().m_RAvoidBonus;
            int writeValue = (int)System.Math.Round((double)(AvoidScore * writeScore), 0, System.MidpointRounding.AwayFromZero);

            ObjectManagerScript.ScoreManagerScript.Add_AvoidScore(writeValue);
            ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetAvoid(writeValue);
            m_AvoidCount++;
        }
    }

    /// <summary>
    /// The five allowed actions are none, fire, sub-fire, reload and weapon change.
    /// GetEnableWeaponChange checks the same set.
    /// </summary>
    public bool IsPlayerNormalState()
    {
        if (m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_NONE
            || m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_FIRE
            || m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_FIRE_SUB
            || m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_RELOAD
            || m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_WEAPON_CHANGE
            )
        {
            return true;
        }
        return false;
    }

    public void SetJumpMoveSpeedRatio( float JumpMoveSpeedRatio )
    {
        m_JumpMoveSpeedRatio = JumpMoveSpeedRatio;
    }


    /// <summary>
    /// Rebuilds m_DieKickingPos from the six KickingPos children in random order. Unity's integer
    /// Random.Range excludes its maximum, so child i goes to an index from 0 to i-2 (0 when i is 1
    /// or 2). As a result every later child lands before KickingPos1, which always ends up last.
    /// </summary>
    public void GenerateKickingPosition()
    {
        m_DieKickingPos.Clear();

        for (int i = 1; i <= 6; ++i)
        {
            m_DieKickingPos.Insert(Random.Range(0, i - 1), transform.FindChild("DieKickingPosition/KickingPos" + i).gameObject);
        }
    }

    /// <summary>
    /// Pops points from the front, one per call. After all six are used it returns Vector3.zero
    /// until GenerateKickingPosition runs again.
    /// </summary>
    public Vector3 GetKickingPosition()
    {
        if (m_DieKickingPos.Count == 0)
            return Vector3.zero;

        Vector3 pos = m_DieKickingPos[0].transform.position;
        m_DieKickingPos.RemoveAt(0);

        return pos;
    }
		
	public GameObject GetCurrentGun()
	{
		return m_CurrentGun;
	}
	
	
	
    public GameObject GetFirstGun()
    {
        return m_GunList[0].m_MainGun;
    }

    /// <summary>
    /// Each setter stores its flag and then refreshes the UI bullet icon.
    /// </summary>
    public void SetUnlimitedMagazine(bool v)
    {
        m_IsUnlimitedMagazine = v;
        UICheckBulletType();
    }


    public void SetUnlimitedAmmo(bool v)
    {
        m_IsUnlimitedAmmo = v;
        UICheckBulletType();
    }

    /// <summary>
    /// Bullet icon mapping: neither flag gives 0; ammo only gives 2; magazine only gives 1, but
    /// only when the item power-up ratio is exactly 1.0, otherwise the icon is left unchanged. With
    /// both flags set, the last check overrides the result with 3.
    /// </summary>
    public void UICheckBulletType()
    {
        if (m_IsUnlimitedAmmo == false && m_IsUnlimitedMagazine == false)
            ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetCurrentBulletType(0);
        else
        {
            if (m_IsUnlimitedMagazine)
            {
                if (ObjectManagerScript.PlayerScript.GetPowerUpRatio_Item() == 1.0f)
                    ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetCurrentBulletType(1);
            }
            else if(m_IsUnlimitedAmmo)
                ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetCurrentBulletType(2);
        }
        if(m_IsUnlimitedMagazine == true && m_IsUnlimitedAmmo == true)
            ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetCurrentBulletType(3);
    }


    public bool GetUnlimitedAmmo()
    {
        return m_IsUnlimitedAmmo;
    }


    public bool GetUnlimitedMagazine()
    {
        return m_IsUnlimitedMagazine;
    }


    /// <summary>
    /// The jump ratio is multiplied with the item ratio in GetPowerUpRatio. Example: 2 × 1.5 = 3.
    /// </summary>
    public void SetPowerUpRatio_Jump(float v)
    {
        m_PowerUpRatio_Jump = v;
    }


    /// <summary>
    /// The new ratio is pushed straight to the current gun's Gun component. The power-shot text
    /// shows only for ratios above 1.
    /// </summary>
    public void SetPowerUpRatio_Item(float v)
    {
        m_PowerUpRatio_Item = v;
        
        m_CurrentGun.GetComponent<Gun>().SetPowerUp_Item( m_PowerUpRatio_Item );

        if (v > 1.0f)
            ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetPowerShotText(true);
        else
            ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetPowerShotText(false);
    }


    public float GetPowerUpRatio_Item()
    {
        return m_PowerUpRatio_Item;
    }


    /// <summary>
    /// Combined multiplier. Either factor left at 1 leaves the other unchanged.
    /// </summary>
    public float GetPowerUpRatio()
    {
        return m_PowerUpRatio_Jump * m_PowerUpRatio_Item;
    }
    
    public void SetZombieSpeedRatio(float v)
    {
        m_ZombieSpeedRatio = v;
    }


    public float GetZombieSpeedRatio()
    {
        return m_ZombieSpeedRatio;
    }


    public void SetReadyToReloadComplete(bool v)
    {
        m_ReadyToReloadComplete = v;
    }

    public bool GetEnableWeaponChange()
    {
        if (m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_NONE
            || m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_FIRE
            || m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_FIRE_SUB
            || m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_RELOAD
            || m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_WEAPON_CHANGE)
            return true;

        return false;
    }


    /// <summary>
    /// Each item counter increments and then sends its new total to the UI.
    /// </summary>
    public void AddWaterItemCount()
    {
        m_WaterCount++;
        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetWaterCount(m_WaterCount);
    }


    public void AddBoxItemCount()
    {
        m_BoxCount++;
        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetBoxCount(m_BoxCount);
    }


    public void AddSurvivorCount()
    {
        m_SurvivorCount++;
        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetSurvivorCount(m_SurvivorCount);
    }

    public Pet GetMyPet()
    {
        return m_MyPet;
    }
    
    public ActionPlayer GetActionPlayer()
    {
        return m_ActionPlayer;
    }

    /// <summary>
    /// Adds one smash charge through the wrapped m_Smash_Count.MyVar. The passed cooldown replaces
    /// any earlier value, and the bat image is updated with the new count.
    /// </summary>
    public void IncreaseSmashCount(float CoolTime)
    {
        m_Smash_Count.MyVar++;
        m_Smash_CoolTime = CoolTime;
        
        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetSmashBatImage(m_Smash_Count.MyVar);        
    }

    /// <summary>
    /// The main and sub gun objects are each null-checked, so a missing sub gun is simply skipped.
    /// </summary>
    public void CurrentGunVisible(bool IsVisible)
    {
        if(m_CurrentGun)
        {
            m_CurrentGun.SetActive(IsVisible);
        }

        if (m_CurrentSubGun)
        {
            m_CurrentSubGun.SetActive(IsVisible);
        }
    }


    /// <summary>
    /// Grenade throw for the Dohee character only. It needs the PlayerAbility_Grenade component, a
    /// grenade left and no smash already playing, and unbeatable slots 0, 2, 3 and 4 must all be
    /// clear. Because the grenade component is present, the smash-count check further down is
    /// skipped, so grenades do not use smash charges.
    /// </summary>
    public void PlayGrenade()
    {
        if (m_Enable == false)
            return;
        if (m_GameEnd == true)
            return;
        if (m_Stop)
            return;
        if( m_UnbeatableList[2] || m_UnbeatableList[3] || m_UnbeatableList[0] )
            return;

        if (m_UnbeatableList[4])
            return;
        
        if (ObjectManagerScript.StageManagerScript.m_IsBerserkerStageManager)
            return;       
        
        if (ObjectManagerScript.TutorialManagerScript.m_IsTutorialPlaying)
            return;
        
        if (m_PlayerCharacterType != AnimName.EPCCharacterType.Dohee)
            return;
        
        if (gameObject.GetComponent<PlayerAbility_Grenade>() == null)
            return;
        
        
        if (m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_OBJECT_ATTACKED)
            return;

        if (m_GrenadeSize <= 0)
            return;

        if (ObjectManagerScript.StageManagerScript.m_IsBerserkerStageManager == false)
        {
            if( m_Smash_Playing == true )
                return;

            if( gameObject.GetComponent<PlayerAbility_Grenade>() )
            {
                
            }
            else if (m_Smash_Count.MyVar <= 0)
                return;
                

            // Only starts from none, fire, sub-fire or reload. A reload in progress is completed
            // first so the throw does not interrupt it halfway.
            if (m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_NONE
                || m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_FIRE
                || m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_FIRE_SUB
                || m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_RELOAD)
            {
                if( m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_RELOAD )
                    ReLoadComplete();

                SetItemUnbeatable(true);


                if (gameObject.GetComponent<PlayerAbility_Grenade>())
                {
                    CurrentGunVisible(false);
                    m_Smash_CheckTime = 0;
                    m_Smash_Playing = true;
                    // The smash play time comes from the THROW_GRENADE clip length, and the
                    // cooldown comes from the item manager. Both use the shared smash fields, so
                    // no smash can start while the throw is running.
                    m_Smash_PlayTime = m_Animator.animation[AnimName.EPCAnimOrderIndex.THROW_GRENADE.ToString()].length;
                    m_Smash_CoolTime = ObjectManagerScript.ItemManagerScript.GetSmashCoolTime();
                    // change animation
                    gameObject.GetComponent<PlayerAbility_Grenade>().ShotTheGrenade();
					m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_THROW_GRENADE);
                    // The integer Range(0, 2) returns 0 or 1, which picks one of the two throw
                    // voice lines with equal odds.
                    int nRand = UnityEngine.Random.Range(0, 2);

                    if (nRand == 0)
                        ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.ve_dohee_throw_1);
                    else
                        ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.ve_dohee_throw_2);
                    
                    m_GrenadeSize--;

                    ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetGrenadeSize(0);
                }
                
                
           }
        
        }
        
    }
    
    /// <summary>
    /// Smash is unavailable in PVP, infinity and defence modes. Unlike the grenade, it does not
    /// check unbeatable slot 0, and it spends one charge from m_Smash_Count.
    /// </summary>
    public void PlaySmash(ActionPlayer.EPlayerAction Type)
    {
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
            return;

        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_INFINITY)
            return;

        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
            return;

        if (m_Enable == false)
            return;
        if (m_GameEnd == true)
            return;
        if (m_Stop)
            return;
        if( m_UnbeatableList[2] || m_UnbeatableList[3]  )
            return;
        
        if (m_UnbeatableList[4])
            return;
        
        if (ObjectManagerScript.StageManagerScript.m_IsBerserkerStageManager)
            return;       
        
        if (ObjectManagerScript.TutorialManagerScript.m_IsTutorialPlaying)
            return;

        if (ObjectManagerScript.StageManagerScript.m_IsBerserkerStageManager == false)
        {
            if( m_Smash_Playing == true )
                return;

            if (m_Smash_Count.MyVar <= 0)
                return;

            if (m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_NONE
                || m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_FIRE
                || m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_FIRE_SUB
                || m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_RELOAD)
            {
                if( m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_RELOAD )
                    ReLoadComplete();

                // m_LastSmashType is 0 for the bat smash and 1 for the shadow blade.
                m_LastSmashType = 0;
                SetItemUnbeatable(true);                
                ChangeSmashWeapon(true);

                m_Smash_CheckTime = 0;
                m_Smash_Playing = true;
                // The play time always comes from the Smash_Left clip, whatever Type was passed
                // in.
                m_Smash_PlayTime = m_Animator.animation[AnimName.EPCAnimOrderIndex.Smash_Left.ToString()].length;
                m_Smash_CoolTime = ObjectManagerScript.ItemManagerScript.GetSmashCoolTime();

                // Type becomes the new action only from none. When firing or reloading, the
                // current action is kept while the smash runs.
                if (m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_NONE)
                    m_ActionPlayer.ChangePlayerAction( Type );
                StartCoroutine("PlaySmash_Cont");

                // The charge is spent only after the smash has started. The result manager then
                // records one bat use.
                m_Smash_Count.MyVar--;
                GameScript.GetDataManager().m_MyGameResultManager.AddBatUseCount();
                ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetSmashBatImage(m_Smash_Count.MyVar);                
            }
        }
    }
    /// <summary>
    /// Shadow-blade attack for the Shadow character. It spends m_ShadowBladeSize instead of smash
    /// charges. Its three coroutines each take the current whole-body clip time: one for the hit
    /// window, one for invulnerability and one for the sword trail.
    /// </summary>
    public void PlayShadowBlade( )
    {
        if (m_Enable == false)
            return;
        if (m_GameEnd == true)
            return;
        if (m_Stop)
            return;
        if (m_UnbeatableList[2] || m_UnbeatableList[3] )
            return;
        
        if (m_UnbeatableList[4])
            return;
        
        if (ObjectManagerScript.StageManagerScript.m_IsBerserkerStageManager)
            return;       
        
        if (ObjectManagerScript.TutorialManagerScript.m_IsTutorialPlaying)
            return;

        if (m_PlayerCharacterType != AnimName.EPCCharacterType.Shadow)
            return;
        
        if (m_ShadowBladeSize <= 0)
            return;
        
        if (ObjectManagerScript.StageManagerScript.m_IsBerserkerStageManager == false)
        {
            if (m_Smash_Playing == true)
                return;

            if (m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_NONE
                || m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_FIRE
                || m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_FIRE_SUB
                || m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_RELOAD)
            {
                if (m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_RELOAD)
                    ReLoadComplete();
                m_LastSmashType = 1;
                SetItemUnbeatable(true);
                ChangeShadowBladeWeapon(true, true);

                m_Smash_CheckTime = 0;
                m_Smash_Playing = true;
                m_Smash_PlayTime = m_Animator.animation[AnimName.EPCAnimOrderIndex.SHADOW_BLADE.ToString()].length;
                m_Smash_CoolTime = ObjectManagerScript.ItemManagerScript.GetSmashCoolTime();

                if (m_ActionPlayer.m_CurrentPlayerAction == ActionPlayer.EPlayerAction.eAction_NONE)
                    m_ActionPlayer.ChangePlayerAction(ActionPlayer.EPlayerAction.eAction_SHADOW_BLADE);
                // Cont2 turns the collider off again as soon as it starts, because a coroutine
                // runs up to its first yield inside StartCoroutine. The collider is actually
                // re-enabled 0.1 s later.
                m_ShadowBladeWeapon.collider.enabled = true;
                StartCoroutine(PlayShadowBlade_Cont2( AnimPlayer.GetCurrentAnimTime(CP_AnimationPlayer.eAnimBodyLayer.Whole_Boby_Layer)));
                StartCoroutine(PlayShadowBlade_TimeCounter(AnimPlayer.GetCurrentAnimTime(CP_AnimationPlayer.eAnimBodyLayer.Whole_Boby_Layer)  ));
                StartCoroutine(PlayShadowBlade_TrailCounter(AnimPlayer.GetCurrentAnimTime(CP_AnimationPlayer.eAnimBodyLayer.Whole_Boby_Layer), 1));

                ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.Ve_Shadow_sworddancing);

                m_ShadowBladeSize--;

                ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetShadowBladeSize(0);

            }
        }
    }

    /// <summary>
    /// After the clip time has passed, unbeatable slot 9 is cleared and CheckUnbeatable is called.
    /// </summary>
    private IEnumerator PlayShadowBlade_TimeCounter(float AnimTime)
    {
        yield return new WaitForSeconds(AnimTime);

        m_UnbeatableList[9] = false;
        CheckUnbeatable();
    }

    /// <summary>
    /// The trail stays on for a percentage of AnimTime. Example: a 2 s clip with 40 percent keeps
    /// it on for 0.8 s. Type 1 uses the blade-dance percent, and any other value uses the
    /// auto-defence percent.
    /// </summary>
    private IEnumerator PlayShadowBlade_TrailCounter(float AnimTime, int Type)
    {
        m_ShadowBladeWeapon.GetComponent<BasicSword>().m_TrailRenderer.enabled = true;
        if (Type == 1)
        {
            float PlayTime = m_ShadowBladeWeapon.GetComponent<BasicSword>().m_TrailPercent_BladeDance;
            float WaitTime = AnimTime / 100 * PlayTime;
            yield return new WaitForSeconds(WaitTime);

        }
        else
        {
            float PlayTime = m_ShadowBladeWeapon.GetComponent<BasicSword>().m_TrailPercent_AutoDefence;
            float WaitTime = AnimTime / 100 * PlayTime;
            yield return new WaitForSeconds(WaitTime);

        }
        m_ShadowBladeWeapon.GetComponent<BasicSword>().m_TrailRenderer.enabled = false;
    }

    /// <summary>
    /// Runs the same camera and sound sequence as Cont2, but never slows time. It only sets
    /// timeScale to 1, and the collider stays disabled at both ends.
    /// </summary>
    private IEnumerator PlayShadowBlade_Cont(float AnimTime)
    {
        ObjectManagerScript.CameraMain.GetComponent<MainCamera>().StartJump(m_SmashModeCamera);
        ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ChangeJumpModeCamera(true, 0.05f);
        m_ShadowBladeWeapon.collider.enabled = false;

        yield return new WaitForSeconds(0.1f);

        Time.timeScale = 1;


        ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.Se_sword_smash);


        yield return new WaitForSeconds(0.15f);      
        ObjectManagerScript.CameraMain.GetComponent<MainCamera>().transform.parent.animation.Play("ObjectBomb");
        ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ChangeJumpModeCamera(false, 0.1f);

        yield return new WaitForSeconds(0.1f);
        m_ShadowBladeWeapon.collider.enabled = false;
    }

    
    /// <summary>
    /// Timeline: time is slowed to 0.4 and the collider turned off. WaitForSeconds counts scaled
    /// time, so the first 0.1 s takes 0.25 s of real time. Then time returns to 1 and the collider
    /// opens for about 0.25 s, with the camera's "ObjectBomb" animation and the end of jump-camera
    /// mode in between.
    /// </summary>
    private IEnumerator PlayShadowBlade_Cont2(float AnimTime)
    {
        Time.timeScale = 0.4f;
        ObjectManagerScript.CameraMain.GetComponent<MainCamera>().StartJump(m_SmashModeCamera);
        ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ChangeJumpModeCamera(true, 0.05f);
        m_ShadowBladeWeapon.collider.enabled = false;

        yield return new WaitForSeconds(0.1f);

        Time.timeScale = 1;
        m_ShadowBladeWeapon.collider.enabled = true;


        ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.Se_sword_smash);


        yield return new WaitForSeconds(0.15f);      
        ObjectManagerScript.CameraMain.GetComponent<MainCamera>().transform.parent.animation.Play("ObjectBomb");
        ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ChangeJumpModeCamera(false, 0.1f);

        yield return new WaitForSeconds(0.1f);
        m_ShadowBladeWeapon.collider.enabled = false;
    }
    
    /// <summary>
    /// Same slow-motion and collider timing as the shadow blade, using m_SmashWeapon and the item
    /// smash sound. It finishes by clearing unbeatable slot 8 and calling CheckUnbeatable.
    /// </summary>
    private IEnumerator PlaySmash_Cont()
    {
        // Time.timeScale is global, so the whole game slows here, not just the player.
        Time.timeScale = 0.4f;
        ObjectManagerScript.CameraMain.GetComponent<MainCamera>().StartJump(m_SmashModeCamera);
        ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ChangeJumpModeCamera(true, 0.05f);
        m_SmashWeapon.collider.enabled = false;

        yield return new WaitForSeconds(0.1f);

        Time.timeScale = 1;
        m_SmashWeapon.collider.enabled = true;


        ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_item_smash);


        yield return new WaitForSeconds(0.15f);      
        ObjectManagerScript.CameraMain.GetComponent<MainCamera>().transform.parent.animation.Play("ObjectBomb");
        ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ChangeJumpModeCamera(false, 0.1f);

        yield return new WaitForSeconds(0.1f);
        m_UnbeatableList[8] = false;
        CheckUnbeatable();
    }
}
