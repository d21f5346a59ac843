/*
 * Drives the player's per-frame movement and its reset at the start of each round in Unity.
 * Initialize restores flags, counters, HP, UI, coroutines and the action state, and LoadAnim
 * rebuilds the Animation component's clips for the chosen character. Update keeps the player
 * inside its lane and runs timers for parachute landing, smash cooldown, race speed and HP drain.
 * It then calls Move, which pushes the player forward along z and passes the step to the stage and
 * item managers. LateUpdate tilts the model toward the steering side, steps the three-phase jump
 * and copies m_CurrentPosition back from the Rigidbody, while MoveFromTouchCenter, AddRotate and
 * AddSideMove apply touch input.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//--------------------------------------------------------------------
// Player
//--------------------------------------------------------------------
public partial class Player : Character
{
    #region Override Methods
    //--------------------------------------------------------------------
    public void Initialize()
    {
        // Forces a full garbage collection on every reset, before any of the round state below is
        // rebuilt.
        System.GC.Collect();

        m_OnIngamePauseWindow = false;
        m_IsBerserkerMode = false;
        m_PassLastMap = false;
        m_BulletNum = 0;
        m_GameEnd = false;
        m_AutoMoveCenter = false;

        m_IsContinuePlay = false;
        m_AlreayCheckContinuePlay = false;

        m_BikeJumpInPlaying = false;
        m_IsFixBikePos = false;
        m_ShortJumpPlaying = false;
        m_PauseHP = false;

        // The Game2 component is looked up by the object name "Game" and is used near the end of
        // this method to read item data for the round.
        Game2 ThisGame2 = GameObject.Find("Game").GetComponent<Game2>();

        // Each counter is zeroed and then pushed to the in-game UI straight away, so the HUD never
        // shows the previous round's numbers.
        m_WaterCount = 0;
        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetWaterCount(m_WaterCount);

        m_AvoidCount = 1;

        // 텍스트 클리어
        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_TestLabel.GetComponent<UILabel>().text = string.Empty;

        m_BoxCount = 0;
        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetBoxCount(m_BoxCount);

        m_SurvivorCount = 0;
        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetSurvivorCount(m_SurvivorCount);

        m_yaw = 0.0f;
        m_yaxYaw = 90.0f;
        // Current HP starts full, at m_life. The tutorial branch below then overrides this: max
        // 200 and current 100, so a tutorial round starts at half health.
        m_CurrentLife.MyVar = m_life;
        CurrentMaxHP = m_life;

        if (ObjectManagerScript.TutorialManagerScript.m_IsTutorialPlaying == true)
        {
            m_life = 200.0f;
            CurrentMaxHP = m_life;
            m_CurrentLife.MyVar = 100.0f;
        }

        m_IsAttacked = false;

        // The transform and the cached m_CurrentPosition are both reset to the origin, because
        // Move and MoveFromTouchCenter step from m_CurrentPosition rather than from the transform.
        gameObject.transform.position = new Vector3(0.0f, 0.0f, 0.0f);
        m_CurrentPosition = new Vector3(0.0f, 0.0f, 0.0f);
        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.HPBarManage_Force(m_CurrentLife.MyVar);
        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.HPBarManage_Max(m_life, m_life);
        ObjectManagerScript.CrossHairManagerScript.SetEnable(true);
        m_PlayerLookAtCrossHair.SetEnable(true);

        m_attack_hit.GetComponent<UI_Attack_Hit>().Stop();

        // These coroutines are started by string name elsewhere, so they can be stopped by the
        // same names here. Stopping them keeps a landing, hit or texture change from the last
        // round from running on into this one.
        StopCoroutine("StartLand");
        StopCoroutine("ObjectHit");
        StopCoroutine("ObjectHitDamage");
        StopCoroutine("ObjectHitDamage_ByZombie");
        StopCoroutine("StartJump2");
        StopCoroutine("ChangeTexture");
        // After ChangeTexture is stopped, the PC01 child's main texture is set back to
        // m_OldTexture. The change goes through sharedMaterial, so it applies to every renderer
        // that uses that material.
        Transform TransformPC01 = m_CharacterModelTransform.FindChild("PC01");        
        if (TransformPC01)
            TransformPC01.gameObject.renderer.sharedMaterial.SetTexture("_MainTex", m_OldTexture); 

        m_Enable = true;
        m_Unbeatable = false;
        // Clears every per-slot unbeatable flag as well as the global m_Unbeatable flag.
        for (int IndexGun = 0; IndexGun < m_UnbeatableList.Length; ++IndexGun)
        {
            m_UnbeatableList[IndexGun] = false;
        }

        m_RespawnTimeLockTime = 0.0f;

        ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ResetStart();

		m_JumpState = false;
        m_JumpStayTime = 0.0f;
        m_JumpJumpTime = 0.0f;
        m_JumpLandingTime = 0.0f;
        m_JumpLandingDist = 0.0f;
        // Restores normal game speed in case the round ended while time was slowed or paused.
        Time.timeScale = 1.0f;

		// Stops every playing clip before the action state machine is restarted and put into the
		// run state.
		animation.Stop();
        ObjectManagerScript.CrossHairManagerScript.SetEnable(true);
        ObjectManagerScript.CrossHairManagerScript.SetMoveEnable(true);
        m_PlayerLookAtCrossHair.SetEnable(true);
        m_IsAttacked = false;
        m_RespawnTimeLockTime = 0.0f;
        m_WeLookAtTarget.SetEnable(false);
        m_Stop = false;
        m_Die = false;
        m_ActionPlayer.Start();
        m_ActionPlayer.ChangePlayerState(ActionPlayer.EPlayerState.eState_RUN);  

        // With parachute landing enabled, the round starts in the parachute state instead of
        // running. The clip length returned by PlayETCAnimation becomes both the countdown and its
        // full length, and Update compares the two to detect the first frame.
        if (m_ParachuteLanding_EnableState == true)
        {
            m_ParachuteLanding_Playing = true;
            m_ParachuteTime = ObjectManagerScript.PCAnimManagerScirpt.PlayETCAnimation(gameObject.animation, AnimName.EETCAnimType.PARACHUTE_LANDING);
            m_ParachuteFullAnimTime = m_ParachuteTime;
            m_ActionPlayer.ChangePlayerState(ActionPlayer.EPlayerState.eState_PARACHUTE_FLY);
        }

        m_Berserker_SpeedInterpolationTime = false;

        // Runs only on the first Initialize after creation, because m_FirstCreate is cleared near
        // the end of this method. Later resets skip the initial Fire call and the stage colour
        // change.
        if (m_FirstCreate == true)
        {
            Fire(m_FirstCreate);
            RecoveryFirstFireShot();

            if (ObjectManagerScript.StageManagerScript_Normal != null)
            {
                ObjectManagerScript.StageManagerScript_Normal.ChangeStageColor(
                    ObjectManagerScript.MapTimeConfigScript.GetCameraColor(),
                    ObjectManagerScript.MapTimeConfigScript.GetFogColor(),
                    0.1f);
            }

        }
        // The smash count comes from the item inventory and is capped by mode: 3 in survival and 1
        // in mission or dungeon, with no cap in other modes. For example, an owned count of 5
        // becomes 3 in survival.
        m_Smash_Count.MyVar = ThisGame2.GetDataManager().m_MyGameInfo.GetItem_BatCount2();
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL)
        {
            if (m_Smash_Count.MyVar > 3)
                m_Smash_Count.MyVar = 3;
        }

        else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION
            || DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON)
        {
            if (m_Smash_Count.MyVar > 1)
                m_Smash_Count.MyVar = 1;
        }

        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetSmashBatImage(m_Smash_Count.MyVar);
        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetOutGameItem(ThisGame2.GetDataManager().m_MyGameInfo.IsItem_Bless(), ThisGame2.GetDataManager().m_MyGameInfo.IsItem_HPBonus()      //인게임 Item setting.
        , ThisGame2.GetDataManager().m_MyGameInfo.IsItem_AttackBonus(), ThisGame2.GetDataManager().m_MyGameInfo.IsItem_GameContinue(), ThisGame2.GetDataManager().m_MyGameInfo.IsItem_BulletBonus());

        // Cleared only after every first-create step above has run.
        m_FirstCreate = false;

        InvisibleDeathAngle();
    }
    //--------------------------------------------------------------------
    public void LoadAnim(AnimName.EPCCharacterType PlayerCharacterType)
    {
        // The animation manager must be loaded before TotalAnimation is read. It is unloaded again
        // at the end of this method.
        if (ObjectManagerScript.PCAnimManager == null)
            ObjectManagerScript.PCAniManagerLoad();

        // Clip names are collected first and removed in a second loop, so the Animation component
        // is not changed while it is being enumerated.
        List<string> ClipList = new List<string>();
        foreach (AnimationState _State in m_Animator.animation)
        {
            ClipList.Add(_State.name);
        }

        for (int IndexClip = 0; IndexClip < ClipList.Count; ++IndexClip)
        {
            m_Animator.animation.RemoveClip(ClipList[IndexClip]);
        }

        
        PCAnimManager.Evletra_AnimationClipInfo[] TotalAnimation = ObjectManagerScript.PCAnimManagerScirpt.TotalAnimation;
        for (int IndexAnimationInfo = 0; IndexAnimationInfo < TotalAnimation.Length; ++IndexAnimationInfo)
        {
            // Matches on m_PlayerCharacterType and adds every action clip of that character. Each
            // clip is named after the EPCAnimOrderIndex value found by adding 6 to its action
            // type. The loop stops at the first matching entry.
            if (TotalAnimation[IndexAnimationInfo].CharacterType == m_PlayerCharacterType)
            {
                for (int IndexActionInfo = 0; IndexActionInfo < TotalAnimation[IndexAnimationInfo].ActionTypeInfo.Length; ++IndexActionInfo)
                {
                    AnimName.EPCAnimOrderIndex AddAnimIndex = (AnimName.EPCAnimOrderIndex)TotalAnimation[IndexAnimationInfo].ActionTypeInfo[IndexActionInfo].ActionType + 6;

                    m_Animator.animation.AddClip(TotalAnimation[IndexAnimationInfo].ActionTypeInfo[IndexActionInfo].animation, AddAnimIndex.ToString());
                }
                break;
            }
        }

        //등장 애니메이션은 항상 제갈혁
        for (int IndexAnimationInfo = 0; IndexAnimationInfo < TotalAnimation.Length; ++IndexAnimationInfo)
        {
            // A second pass over the PC_01 entry adds only the clips whose names are still
            // missing. Clips the chosen character already supplied are kept, and PC_01 fills the
            // remaining slots.
            if (TotalAnimation[IndexAnimationInfo].CharacterType == AnimName.EPCCharacterType.PC_01)
            {
                for (int IndexActionInfo = 0; IndexActionInfo < TotalAnimation[IndexAnimationInfo].ActionTypeInfo.Length; ++IndexActionInfo)
                {
                    AnimName.EPCAnimOrderIndex AddAnimIndex = (AnimName.EPCAnimOrderIndex)TotalAnimation[IndexAnimationInfo].ActionTypeInfo[IndexActionInfo].ActionType + 6;
                    var CheckClip = m_Animator.animation.GetClip(AddAnimIndex.ToString());
                    // UnityEngine.Object converts to false when the clip reference is null, so
                    // this test means that no clip has that name yet.
                    if (CheckClip == false)
                    {
                        m_Animator.animation.AddClip(TotalAnimation[IndexAnimationInfo].ActionTypeInfo[IndexActionInfo].animation, AddAnimIndex.ToString());
                    }
                }
                break;
            }
        }

        // The shared animation data is released once the clips are attached to this character's
        // Animation component.
        ObjectManagerScript.UnLoadPCCharacterAnim();
    }
    //--------------------------------------------------------------------
    #endregion Override Methods
    //--------------------------------------------------------------------


    IEnumerator UnbeatableAfterSmash()
    {
        yield return new WaitForSeconds(1.0f);
        SetItemUnbeatable(false);
    }
    //--------------------------------------------------------------------
    #region Update&Move
    //--------------------------------------------------------------------
    public override void Update()
    {
        
        // The separate collider set follows the player's position every frame. In defence mode it
        // also takes the camera axis rotation.
        if (ObjectManagerScript != null && ObjectManagerScript.PlayerColliderSet)
        {
            ObjectManagerScript.PlayerColliderSet.transform.position = transform.position;

            if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
            {
                ObjectManagerScript.PlayerColliderSet.transform.rotation = CameraAxis.transform.rotation;
            }
        }

        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
        {
            ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.PVP_Text(2, m_RaceTotalDistance);
        }

        // Adds frame time to a die-time counter for as long as m_IsAddDieTime is set.
        if(m_IsAddDieTime)
        {
            m_AddDieTime += Time.deltaTime;
        }

        if (DataManager.Instance().m_MyGameInfo.m_GameMode != CommonDefine.EGameMode.GAME_MODE_DEFENCE)
        {
            // Auto-centering slides x toward 0 at 1 unit per second and snaps to 0 if a step would
            // overshoot. For example, from x = -0.5 it takes half a second, and the flag clears on
            // the frame x reaches 0.
            if (m_AutoMoveCenter)
            {
                Vector3 _MovePosition = transform.position;
                if (_MovePosition.x < 0.0f)
                {
                    _MovePosition.x += Time.deltaTime;
                    if (_MovePosition.x > 0.0f)
                    {
                        _MovePosition.x = 0.0f;
                    }
                }
                else if (_MovePosition.x > 0.0f)
                {
                    _MovePosition.x -= Time.deltaTime;
                    if (_MovePosition.x < 0.0f)
                    {
                        _MovePosition.x = 0.0f;
                    }
                }

                if (_MovePosition.x == 0.0f)
                {
                    m_AutoMoveCenter = false;
                }
                transform.position = _MovePosition;
            }
            else
            {
                // Outside auto-centering, x is clamped to the range -2 to 2 before any other
                // movement this frame.
                Vector3 _Position = transform.position;
                // PcPlayer 움직임 패치
                if(_Position.x < -2.0f)
                {
                    _Position.x = -2.0f;
                    transform.position = _Position;
                                        
                }
                else if(_Position.x > 2.0f)
                {
                    _Position.x = 2.0f;
                    transform.position = _Position;
                }

                if (m_Enable == true && m_Stop == false)
                {
                    // Forward z is advanced here by GetSpeed() × deltaTime only when z has not
                    // changed since the value recorded last frame. The recorded value is then
                    // refreshed with the current z.
                    if (m_PrevPosZ == _Position.z)
                    {
                        _Position.z += Time.deltaTime * GetSpeed();
                        transform.position = _Position;
                    }

                    m_PrevPosZ = _Position.z;
                }
            }
        }

        CheckLastFeverEffect();

        // While the player is disabled, only the collider sync, the centering and lane clamp, and
        // the fever check run. Ammo regeneration, HP drain and Move are all skipped.
        if (m_Enable == false)
        {
            return;
        }

        if (m_ParachuteLanding_Playing == true)
        {
            // The camera landing animation starts only on the first countdown frame, while the
            // remaining time still equals the full clip length.
            if (m_ParachuteTime == m_ParachuteFullAnimTime)
                ObjectManagerScript.CameraMain.GetComponent<MainCamera>().transform.parent.animation.Play("camera_parachute_landing");

            m_ParachuteTime -= Time.deltaTime;
            // When the countdown ends, Update returns early, so Move does not run on that frame.
            // The state change to landing happens on the next frame through
            // ParachuteLandingTiming.
            if (m_ParachuteTime <= 0.0f)
            {
                m_ParachuteTime = 0.0f;                
                m_ParachuteLanding_Playing = false;
                ParachuteLandingTiming = true;
                return;
            }
        }

        // Each gun slot that has a main gun object regenerates its ammo every frame.
        for (int IndexGun = 0; IndexGun < m_GunList.Length; ++IndexGun)
        {
            if (m_GunList[IndexGun] != null && m_GunList[IndexGun].m_MainGun)
            {
                m_GunList[IndexGun].m_MainGun.GetComponent<Gun>().UpdateRegenerateAmmo();
            }
        }

        // These two values are written every frame, so the running max distance is always 1000 and
        // the running speed is always 15 whenever this line runs.
        DataManager.Instance().m_MyGameInfo.m_NewSurvivalRunningMaxDist = 1000.0f;
        DataManager.Instance().m_MyGameInfo.m_NewSurvivalRunningSpeed = 15.0f;


        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP
            && ObjectManagerScript.StageManagerScript_PVP.m_RealGameStart == true)
        {
            // Two ghost racers take their z and y from the PVP stage manager, but x is forced onto
            // fixed lanes at -3.5 and 3.5.
            for (int IndexChar = 0; IndexChar < 2; ++IndexChar)
            {
                if(m_GhostRunningCharacter[IndexChar] != null
                    && DataManager.Instance().m_MyGameInfo.m_NewSurvivalRunningMaxDist != 0.0f)
                {
                    Vector3 NowGhostPos = ObjectManagerScript.StageManagerScript_PVP.GetGhostPosition(IndexChar);
                    switch(IndexChar)
                    {
                        case 0:
                            NowGhostPos.x = -3.5f;
                            break;

                        case 1:
                            NowGhostPos.x = 3.5f;
                            break;
                    }
                    m_GhostRunningCharacter[IndexChar].transform.position = NowGhostPos;
                }
            }
        }
        

        // Smash timing runs on one clock. At m_Smash_PlayTime the weapon is put away and the
        // one-second unbeatable tail starts; at play time plus cool time the smash can be used
        // again. For example, with play 5 and cool 10, the weapon goes at 5 s and becomes
        // available at 15 s.
        if (m_Smash_Playing == true && ObjectManagerScript.StageManagerScript.m_IsBerserkerStageManager != true)
        {
            m_Smash_CheckTime += Time.deltaTime;

            if (m_Smash_Playing_Sub == true && m_Smash_CheckTime >= m_Smash_PlayTime)
            {
                m_Smash_Playing_Sub = false;
                ChangeSmashWeapon(false);
                ChangeShadowBladeWeapon(false, true);

                // Stopping the coroutine before starting it means only one unbeatable tail runs,
                // even if an earlier one is still waiting.
                StopCoroutine("UnbeatableAfterSmash");
                StartCoroutine("UnbeatableAfterSmash");

                if (m_BatFireEffect)
                {
                    m_BatFireEffect.GetComponent<PlaneEffectPool>().DestroyForce();
                    m_BatFireEffect = null;
                }
            }
            if (m_Smash_CheckTime >= m_Smash_PlayTime + m_Smash_CoolTime)
            {
                m_Smash_Playing_Sub = true;
                m_Smash_CheckTime = 0.0f;
                m_Smash_Playing = false;                
            }
        }

        // The previous direction is saved before input can clear the current one, so both values
        // are available to later code in the frame.
        m_PrevMoveDirection = m_MoveDirection;
        if (ObjectManagerScript.InputManagerScript.m_InputMoveDirectionType == ManagerInput.EInputMoveDirectionType.EInputMoveDirectionType_NONE)
        {
            m_MoveDirection = 0;
        }

        if (ParachuteLandingTiming == true)
        {
            m_ActionPlayer.ChangePlayerState(ActionPlayer.EPlayerState.eState_PARACHUTE_LANDING);
            ParachuteLandingTiming = false;
        }
        

        // Near the ground the shadow goes back to its stored base scale.
        if (transform.position.y <= 0.1f)
        {
            Vector3 NewShadowSize = m_ShadowSize;

            m_Shadow.transform.localScale = NewShadowSize;
        }

        // 레이스 스피드
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
        {
            // Race speed rises toward m_Race_CurrentMaxSpd at m_Race_IncSpd per second. It falls
            // at m_Race_DecSpd per second when above the maximum, unless nitro is active, so nitro
            // can hold the speed above the cap.
            if(ObjectManagerScript.StageManagerScript_PVP.m_MapMovingSpeed < m_Race_CurrentMaxSpd)
            {
                AddRaceSpeed(Time.deltaTime * m_Race_IncSpd);
            }
            if(m_IsNitroState == false
                && ObjectManagerScript.StageManagerScript_PVP.m_MapMovingSpeed > m_Race_CurrentMaxSpd)
            {
                DecreaseRaceSpeed(Time.deltaTime * m_Race_DecSpd);
            }
        }
        else
        {
            if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_INFINITY)
            {
                if (ObjectManagerScript.StageManagerScript_Infinity.m_MapMovingSpeed < m_Race_CurrentMaxSpd)
                {
                    AddRaceSpeed(Time.deltaTime * m_Race_IncSpd);
                }
                if (m_IsNitroState == false
                    && ObjectManagerScript.StageManagerScript_Infinity.m_MapMovingSpeed > m_Race_CurrentMaxSpd)
                {
                    DecreaseRaceSpeed(Time.deltaTime * m_Race_DecSpd);
                }
            }

            // HP drain needs all of the following: the player is moving, is not unbeatable, is not
            // in a berserker stage, is past z = 0, is not past the last map, is not paused, is
            // alive and has HP left.
            if (m_Stop == false
                && m_Unbeatable == false
                && ObjectManagerScript.StageManagerScript.m_IsBerserkerStageManager == false)
            {
                // 피 감소!
                if (transform.position.z > 0.0f
                    && m_PassLastMap == false
                    && m_PauseHP == false
                    && ObjectManagerScript.StageManagerScript.GetIsPauseWaveRun() == false
                    && IsPlayerCharacterDie() == false
                    && m_CurrentLife.MyVar > 0.0f)
                {
                    // Drain is applied once per full second of accumulated time rather than
                    // smoothly. For example, at 60 fps the HP drops by m_DecreaseLifePerSecond
                    // about every 60 frames.
                    m_HP_Timer += Time.deltaTime;
                    if(m_HP_Timer >= 1.0f)
                    {
                        // Defence and 1945 modes take no drain here; the timer is only reset and
                        // the rest of Update, including Move, still runs.
                        if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE
                            || DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_1945_METALZOMBIE)
                        {
                            m_HP_Timer = 0.0f;
                        }
                        else
                        {
                            DecreaseLife(m_DecreaseLifePerSecond, false);
                            m_HP_Timer = 0.0f;

                            // When the drain takes HP to zero or below, the time-over damage path
                            // runs.
                            if (m_CurrentLife.MyVar <= 0.0f)
                            {
                                TimeOverDamage(false);
                            }
                        }
                    }
                }
            }
        }

        // The heartbeat sound is requested every frame while HP is at or below 10% of m_life. For
        // example, with m_life at 200 it plays at 20 HP or less.
        if (m_CurrentLife.MyVar <= m_life * 0.1f)
        {
            ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_char_heartbeat);
        }

        // Move runs after all timers and speed changes, so it uses this frame's speed.
        // MoveToCenter and the base Character update come after it.
        Move();
        
        MoveToCenter();
        base.Update();
    }
    //--------------------------------------------------------------------
    public override void LateUpdate()
    {
        // During the berserker start sequence, the camera's local yaw is forced to 270 degrees
        // every frame and pitch and roll are kept.
        if (m_BerserkerStartActMode == true)
        {
            Vector3 ChangeAxisEuler = ObjectManagerScript.CameraMain.transform.localEulerAngles;
            ChangeAxisEuler.y = 270.0f;
            ObjectManagerScript.CameraMain.transform.localRotation = Quaternion.Euler(ChangeAxisEuler);
        }

        // A disabled player counts as not steering, so the model tilt below returns to level.
        if (m_Enable == false)
        {
            m_MoveDirection = 0;
        }

        // The tilt value moves at 50 per second and is capped at ±10. For example, holding a
        // direction for 0.1 s gives 5, and 0.2 s reaches the cap. With no direction it returns to
        // 0 at the same rate.
        float DistanceSpeed = 50.0f;
        float MaxAmount = 10.0f;

        if (m_MoveDirection == 0)
        {
            if (Test_LeftRightMove_X > 0.0f)
            {
                Test_LeftRightMove_X -= Time.deltaTime * DistanceSpeed;
                if (Test_LeftRightMove_X < 0.0f)
                {
                    Test_LeftRightMove_X = 0.0f;
                }
            }
            else if (Test_LeftRightMove_X < 0.0f)
            {
                Test_LeftRightMove_X += Time.deltaTime * DistanceSpeed;
                if (Test_LeftRightMove_X > 0.0f)
                {
                    Test_LeftRightMove_X = 0.0f;
                }
            }
        }
        else if (m_MoveDirection == -1)
        {
            Test_LeftRightMove_X += Time.deltaTime * DistanceSpeed;
            if (Test_LeftRightMove_X > MaxAmount)
            {
                Test_LeftRightMove_X = MaxAmount;
            }
        }
        else if (m_MoveDirection == 1)
        {
            Test_LeftRightMove_X -= Time.deltaTime * DistanceSpeed;
            if (Test_LeftRightMove_X < -1.0f * MaxAmount)
            {
                Test_LeftRightMove_X = -1.0f * MaxAmount;
            }
        }

        Vector3 Euler = Vector3.zero;

        if (DataManager.Instance().m_MyGameInfo.m_GameMode != CommonDefine.EGameMode.GAME_MODE_DEFENCE)
        {
            // The tilt is used as the model's z (roll) angle. It is doubled for the berserker
            // laser gun, and defence mode applies no tilt.
            if (ObjectManagerScript.StageManagerScript.m_IsBerserkerStageManager
                && m_BerserkerType == (int)EBerserkerType.LASER_GUN)
            {
                Euler.z = Test_LeftRightMove_X * 2.0f;
            }
            else
            {
                Euler.z = Test_LeftRightMove_X;
            }
        }

        if (DataManager.Instance().m_MyGameInfo.m_GameMode != CommonDefine.EGameMode.GAME_MODE_DEFENCE)
            m_CharacterModelTransform.rotation = Quaternion.Euler(Euler);

        if(m_Enable == false)
        {
            return;
        }

        if (m_ActionPlayer != null)
        {
            m_ActionPlayer.LateUpdate();
        }

        // The jump has three phases handled in order: rising while m_JumpJumpWaitTime is above
        // zero, hovering while m_JumpStayTime is above zero, then descending while
        // m_JumpLandingWaitTime is above zero.
        if (m_JumpState == true)
        {
            //처음 점프 뽀롱 올라가는 곳은 시간비례로, 그 다음부터는 높이비례로...

            if (m_JumpJumpWaitTime > 0.0f)
            {
                m_JumpJumpWaitTime -= Time.deltaTime;

                if (m_JumpJumpWaitTime < 0.0f)
                {
                    m_JumpJumpWaitTime = 0.0f;
                }
                Vector3 NewPosition3 = m_CurrentPosition;

                float AddDistHeight = 0.0f;
                // While rising, the first m_JumpZoneTime seconds climb at m_JumpZoneHeight /
                // m_JumpZoneTime, and the rest of the height is spread over the remaining jump
                // time. For example, zone 1 over 0.2 s climbs at 5 per second, then a max height
                // of 3 over a 1 s jump climbs the other 2 at 2.5 per second.
                if (m_JumpJumpTime - m_JumpJumpWaitTime < m_JumpZoneTime)
                {
                    AddDistHeight = m_JumpZoneHeight / m_JumpZoneTime * Time.deltaTime;
                }
                else
                {
                    float Deno = (m_JumpJumpTime - m_JumpZoneTime);
                    if (Deno > 0.0f)
                        AddDistHeight = (m_Jump_MaxHeight - m_JumpZoneHeight) / Deno * Time.deltaTime;
                }

                NewPosition3.y += AddDistHeight;

                transform.position = NewPosition3;
                m_CurrentPosition = NewPosition3;

                m_MoveDelta.y = AddDistHeight;
            }
            else if (m_JumpStayTime > 0.0f)
            {
                m_JumpStayTime -= Time.deltaTime;

                m_MoveDelta.y = 0.0f;

                // When the hover ends, the descent time is the landing distance divided by the
                // current speed, with the speed raised to 1 if it is zero or below. For example, a
                // distance of 30 at speed 15 gives a 2 s descent, and the camera is told to leave
                // jump mode over that time.
                if (m_JumpStayTime < 0.0f)
                {
                    m_JumpStayTime = 0.0f;
                    float CurrentSpeed = GetSpeed();
                    if (CurrentSpeed <= 0.0f)
                        CurrentSpeed = 1.0f;

                    m_JumpLandingTime = (m_JumpLandingDist / CurrentSpeed);
                    m_JumpLandingWaitTime = m_JumpLandingTime;

                    ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ChangeJumpModeCamera(false, m_JumpLandingTime);
                }
            }
            else if (m_JumpLandingWaitTime > 0.0f)
            {
                m_JumpLandingWaitTime -= Time.deltaTime;

                Vector3 NewPosition3 = m_CurrentPosition;

                // Descends at max height divided by the descent time. If that step would go below
                // the ground, it becomes exactly the current height, so y lands on 0 and never
                // goes negative.
                float AddDistHeight = m_Jump_MaxHeight / m_JumpLandingTime * Time.deltaTime;
                if ((NewPosition3.y - AddDistHeight) < 0.0f)
                    AddDistHeight += (NewPosition3.y - AddDistHeight);

                NewPosition3.y -= AddDistHeight;

                transform.position = NewPosition3;
                m_CurrentPosition = NewPosition3;

                m_MoveDelta.y = -AddDistHeight;

                // On landing, the camera limits are reset, y is pinned to 0 and the StartLand
                // coroutine begins.
                if (m_JumpLandingWaitTime < 0.0f)
                {
                    ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ResetCameraMaxValue();

                    m_JumpLandingWaitTime = 0.0f;
                    m_MoveDelta.y = 0.0f;
                    Vector3 CharPos = transform.position;
                    CharPos.y = 0.0f;
                    transform.position = CharPos;
                    StartCoroutine("StartLand");
                }
            }
        }

        if (DataManager.Instance().m_MyGameInfo.m_GameMode != CommonDefine.EGameMode.GAME_MODE_DEFENCE)
        {
            // Outside defence mode, the cached position is copied from the Rigidbody at the end of
            // each frame, so the next frame's steps start from where physics actually left the
            // player.
            m_CurrentPosition = gameObject.GetComponent<Rigidbody>().position;
        }
    }
    //--------------------------------------------------------------------
    private void Move()
    {
        // Forward movement stops once the game has ended or the player is stopped, and never runs
        // in defence mode.
        if(m_GameEnd == true)
        {
            return;
        }

        if (m_Stop == true)
        {
            return;
        }

        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
        {
            return;
        }

        if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
        {
            // In PVP, reaching the stage's max distance stops the player for good, because m_Stop
            // is set here.
            if(m_RaceTotalDistance >= ObjectManagerScript.StageManagerScript_PVP.m_MaxDist)
            {
                m_Stop = true;
                return;
            }
        }

        // Speed comes from the stage manager, except in new survival, which uses its own stage
        // manager's player speed.
        m_CurrentSpeed = ObjectManagerScript.StageManagerScript.GetCurrentPCSpeed();
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_NEW_SURVIVAL)
        {
            m_CurrentSpeed = ObjectManagerScript.StageManagerScript_NewSurvival.GetCurrentPlayerSpeed();
        }
        

        if (m_Berserker_SpeedInterpolationTime == true)
        {
            // During berserker speed interpolation, an accumulator grows by 2.6 × deltaTime each
            // frame and is subtracted from the speed, with m_Berserker_PreMoveSpeed as the floor.
            // For example, after 1 s the accumulator is 2.6, so a speed of 20 becomes 17.4.
            m_Berserker_SpeedInterpolationTotalSpeed += (Time.deltaTime * 1.3f + (Time.deltaTime * 1.3f));
            m_CurrentSpeed -= m_Berserker_SpeedInterpolationTotalSpeed;

			if (m_CurrentSpeed < m_Berserker_PreMoveSpeed)
			{
                m_CurrentSpeed = m_Berserker_PreMoveSpeed;
			}
        }
        
        if (m_JumpState == false)
        {
            ObjectManagerScript.CameraMain.GetComponent<MainCamera>().ChangeIndexCamera(ObjectManagerScript.StageManagerScript.GetCurrentCameraType(), 1.0f, false);
        }

        Vector3 NewPosition = m_CurrentPosition;
        float MoveDist = m_CurrentSpeed * Time.deltaTime;
        NewPosition.z += MoveDist;
        // The z step goes through the CharacterController, so collisions apply. m_CurrentPosition
        // is still set to the full unblocked target.
        gameObject.GetComponent<CharacterController>().Move(NewPosition - m_CurrentPosition);
        m_CurrentPosition = NewPosition;

        m_MoveDelta.z = MoveDist;
        m_MoveDelta.y = 0.0f;

        // The same z step moves the stage's move zone and is added to the item manager's distance.
        ObjectManagerScript.StageManagerScript.MoveMoveZone(m_MoveDelta);
        ObjectManagerScript.ItemManagerScript.AddMoveDistance(MoveDist);
    }
    //--------------------------------------------------------------------
    public Vector3 GetPosition()
    {
        // Returns the cached logical position, which can differ from the transform until
        // LateUpdate copies it back from the Rigidbody.
        return m_CurrentPosition;
    }
    //--------------------------------------------------------------------
    public void SetPosition(Vector3 position)
    {
        // Sets only the cached position. The transform is not moved.
        m_CurrentPosition = position;
    }
    //--------------------------------------------------------------------
    public void AddSideMove(float fPitchDelta)
    {
        // Passes side input to the camera axis, scaled by the x component of the defence view
        // speed.
        GameObject AxisObject = transform.FindChild("CameraAxis").gameObject;
        if (AxisObject)
        {
            AxisObject.GetComponent<MainCameraRotate>().AddSideMode(fPitchDelta * ObjectManagerScript.StageManagerScript_Defence.GetDefenceViewSpeed().x);
        }
    }
    //--------------------------------------------------------------------
    public void AddRotate(float fPitchDelta)
    {
        // Rotation input is ignored while paused, after the game ends, while disabled, while being
        // hit, and before the PVP or infinity race has really started.
        if (m_OnIngamePauseWindow == true)
        {
            return;
        }
        if (m_GameEnd == true)
        {
            return;
        }
        if (m_Enable == false)
        {
            return;
        }
        if (m_IsAttacked == true)
        {
            return;
        }
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP
            && ObjectManagerScript.StageManagerScript_PVP.m_RealGameStart == false)
        {
            return;
        }
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_INFINITY
            && ObjectManagerScript.StageManagerScript_Infinity.m_RealGameStart == false)
        {
            return;
        }

        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
        {
            // In defence mode with fixed side movement, rotation turns the camera axis, scaled by
            // the y view speed. In all other cases it moves the crosshair, which is also told
            // whether a jump is in progress.
            if (ObjectManagerScript.StageManagerScript_Defence.IsDefenceFixedSideMove())
            {
                // 사이드 조작.
                GameObject AxisObject = transform.FindChild("CameraAxis").gameObject;
                if (AxisObject)
                {
                    AxisObject.GetComponent<MainCameraRotate>().AddRotate(fPitchDelta * ObjectManagerScript.StageManagerScript_Defence.GetDefenceViewSpeed().y);
                }
            }
            else
            {
                ObjectManagerScript.CrossHairManagerScript.AddRotate(fPitchDelta, m_JumpState);
            }
        }
        else
        {
            ObjectManagerScript.CrossHairManagerScript.AddRotate(fPitchDelta, m_JumpState);
        }
    }
    #endregion
    //--------------------------------------------------------------------
    public enum EMoveDirectionType
    {
        EMoveDirectionType_NONE = 0,
        EMoveDirectionType_LEFT = 1,
        EMoveDirectionType_RIGHT = 2,
        EMoveDirectionType_MAX_LEFT = 3,
        EMoveDirectionType_MAX_RIGHT = 4,
    };
    //--------------------------------------------------------------------
    public Player.EMoveDirectionType MoveFromTouchCenter(float Distance, float FirstCharacterX)
    {
        // Every blocked case returns NONE and leaves m_MoveDelta.x unchanged. The reset of
        // m_MoveDelta.x happens only after these checks pass.
        if (m_GameEnd == true)
        {
            return EMoveDirectionType.EMoveDirectionType_NONE;
        }
        if (m_Enable == false)
        {
            return EMoveDirectionType.EMoveDirectionType_NONE;
        }
        if (m_Stop == true)
        {
            return EMoveDirectionType.EMoveDirectionType_NONE;
        }
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP
            && ObjectManagerScript.StageManagerScript_PVP.m_RealGameStart == false)
        {
            return EMoveDirectionType.EMoveDirectionType_NONE;
        }
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_INFINITY
            && ObjectManagerScript.StageManagerScript_Infinity.m_RealGameStart == false)
        {
            return EMoveDirectionType.EMoveDirectionType_NONE;
        }

        m_MoveDelta.x = 0.0f;
        float UseDistance = Distance;
        if(ObjectManagerScript.StageManagerScript.m_IsBerserkerStageManager == true)
        {
            //발버팅 함수와 동일하게 설정해 줌.
            UseDistance *= m_BerserkerSideMovingSpeedPercent;
        }
        // The target x is the character's x at touch start plus the drag distance, scaled by the
        // side-speed percent in berserker stages.
        float TargetX = FirstCharacterX + UseDistance;

        float Delta = m_CurrentPosition.x - TargetX;

        Player.EMoveDirectionType MovedDirection = Player.EMoveDirectionType.EMoveDirectionType_NONE;

        if (Mathf.Abs(Delta) > 0.0f)
        {
            Vector3 NewPosition = Vector3.zero;

            // The step size is read from the ConfigInput component on each call, with a separate
            // speed setting for defence mode.
            float CheckSpeed = GameObject.Find("_GD_ConfigManager").GetComponent<ConfigInput>().m_CharacterMoveSpeed;
            if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
            {
                CheckSpeed = GameObject.Find("_GD_ConfigManager").GetComponent<ConfigInput>().m_DefenceCharacterMoveSpeed;
            }

            float TotalSpeed = Time.deltaTime * CheckSpeed;

            // The player steps toward the target by at most deltaTime × speed and never
            // overshoots. For example, at speed 5 and 0.02 s the step is 0.1, but when only 0.05
            // remains the step is exactly 0.05.
            if (Delta < 0.0f)
            {
                NewPosition.x = TotalSpeed;
                MovedDirection = Player.EMoveDirectionType.EMoveDirectionType_RIGHT;
            }
            else if (Delta > 0.0f)
            {
                NewPosition.x = TotalSpeed * -1.0f;
                MovedDirection = Player.EMoveDirectionType.EMoveDirectionType_LEFT;
            }

            if (Mathf.Abs(Delta) < Mathf.Abs(NewPosition.x))
            {
                NewPosition.x = -1.0f * Delta;
            }

            Vector3 NewCharacterPosition = m_CurrentPosition + NewPosition;
            // In fixed-side defence the player does not move, but the direction found above is
            // still returned.
            if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE
                && ObjectManagerScript.StageManagerScript_Defence.IsDefenceFixedSideMove())
            {
                // 사이드 이동 안함.
            }
            else if (NewCharacterPosition.x > m_MoveLeftMax && NewCharacterPosition.x < m_MoveRightMax)
            {
                m_CurrentPosition = NewCharacterPosition;
                if (m_JumpState)
                {
                    // While jumping, the crosshair is shifted by the opposite of the side step.
                    ObjectManagerScript.CrossHairManagerScript.AddMove(-1.0f * NewPosition.x);
                }
                gameObject.GetComponent<CharacterController>().Move(NewPosition);
                m_MoveDelta.x = NewPosition.x;
            }
            else if (NewCharacterPosition.x <= m_MoveLeftMax)
            {
                MovedDirection = Player.EMoveDirectionType.EMoveDirectionType_MAX_LEFT;
            }
            else if (NewCharacterPosition.x >= m_MoveRightMax)
            {
                MovedDirection = Player.EMoveDirectionType.EMoveDirectionType_MAX_RIGHT;
            }
        }
        else
        {
            MovedDirection = Player.EMoveDirectionType.EMoveDirectionType_NONE;
        }

        return MovedDirection;
    }
    //--------------------------------------------------------------------
}
