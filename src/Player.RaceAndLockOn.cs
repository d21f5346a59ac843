/*
 * Runs the race modes (PVP and infinity) and zombie lock-on for the player. It spawns two armed
 * rival ghost runners and plays their ready, go, attacked and goal-in animations. It raises and
 * lowers the map moving speed kept by the stage manager, between m_Race_MinSpd and
 * m_Race_CurrentMaxSpd. A nitro gauge and a two-slot item queue start nitro boosts; each boost
 * sets m_IsNitroState and raises m_Race_CurrentMaxSpd, which AddRaceSpeed then clamps to.
 * SetNewSurvivalRunningCharacter must run before the PVP animation methods, since they index
 * m_GhostRunningCharacter[0] and [1], and SetLockOnState(true) must come before StartLockOn or its
 * loop ends at once.
 */
using UnityEngine;
using System;

using System.Collections;
using System.Collections.Generic;

public partial class Player : Character 
{
	/// <summary>
	/// With values starting at 0 and rising by one, MAX_SIZE equals the number of members before
	/// it, which is 10.
	/// </summary>
	public enum EUnbeatType
	{
		eDamaged = 0,
		eItem,
		eJump,
		eShortJump,
		eBerserker,
		eTest,
		eBreakShield,
		eStageClearTime,
		eKaliDodge,
		eShadowAutoDefence,
		MAX_SIZE,
	};

    /// <summary>
    /// Builds both rivals in a loop: index 0 reads m_PVPRivalInfo01 and stands at x = -2, index 1
    /// reads m_PVPRivalInfo02 and stands at x = 2. The animation methods below treat index 0 as
    /// LettRival and index 1 as RightRival.
    /// </summary>
    public void SetNewSurvivalRunningCharacter()
    {
        // Clearing first keeps the new rivals at indices 0 and 1 when this is called again.
        m_GhostRunningCharacter.Clear();//경쟁자 캐릭터
        for (int i = 0; i < 2; ++i)
        {
            var ghoStAnimationPlayerObject = string.Empty;

            if (i == 0)
            {
                // The prefab suffix comes from CharacterType + 1: 1 gives 04, 2 gives 06, 3 gives
                // 05, 4 gives 07 and 5 gives 08. For example, CharacterType 2 gives 3, which
                // selects NewSurvivalRunner_05. At most one test matches; any other type leaves
                // the name empty.
                if (DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01.CharacterType + 1 == 4)
                {
                    ghoStAnimationPlayerObject = "NewSurvivalRunner_07";
                }
                if (DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01.CharacterType + 1 == 3)
                {
                    ghoStAnimationPlayerObject = "NewSurvivalRunner_05";
                }
                if (DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01.CharacterType + 1 == 2)
                {
                    ghoStAnimationPlayerObject = "NewSurvivalRunner_06";
                }
                if (DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01.CharacterType + 1 == 1)
                {
                    ghoStAnimationPlayerObject = "NewSurvivalRunner_04";
                }
                if (DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01.CharacterType + 1 == 5)
                {
                    ghoStAnimationPlayerObject = "NewSurvivalRunner_08";
                }
            }
            else
            {
                if (DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02.CharacterType + 1 == 4)
                {
                    ghoStAnimationPlayerObject = "NewSurvivalRunner_07";
                }
                if (DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02.CharacterType + 1 == 3)
                {
                    ghoStAnimationPlayerObject = "NewSurvivalRunner_05";
                }
                if (DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02.CharacterType + 1 == 2)
                {
                    ghoStAnimationPlayerObject = "NewSurvivalRunner_06";
                }
                if (DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02.CharacterType + 1 == 1)
                {
                    ghoStAnimationPlayerObject = "NewSurvivalRunner_04";
                }
                if (DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02.CharacterType + 1 == 5)
                {
                    ghoStAnimationPlayerObject = "NewSurvivalRunner_08";
                }
            }
            //경쟁자 캐릭터 생성
            GameObject ghostRunningcharacter = Instantiate(Resources.Load("GD/Supporter/" + ghoStAnimationPlayerObject)) as GameObject;
            // Added in loop order, so list index equals i.
            m_GhostRunningCharacter.Add(ghostRunningcharacter);
            
            Vector3 GhostrunningCharacterPos = Vector3.zero;
            GameObject GunPrefab = null;

            if (i == 0)
            {
                // The rival's Weapon01 value is cast to EWeaponName to find the gun prefab; when
                // GetGun returns null the rival runs without a gun.
                GunPrefab = ObjectManagerScript.GunListScript.GetGun((EWeaponName)DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01.Weapon01);
            }
            else
            {
                GunPrefab = ObjectManagerScript.GunListScript.GetGun((EWeaponName)DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02.Weapon01);
            }

            if (GunPrefab != null)
            {
                GunPrefab = (GameObject)Instantiate(GunPrefab, Vector3.zero, Quaternion.identity);

                if (GunPrefab != null)
                {
                    // The gun is parented to the Dummy001 node under the right hand bone, so this
                    // path must match the rig hierarchy exactly. Zero local position and rotation
                    // snap the gun onto that node.
                    Transform Hand = ghostRunningcharacter.transform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Dummy001");
                    GunPrefab.transform.parent = Hand;
                    GunPrefab.transform.localPosition = Vector3.zero;
                    GunPrefab.transform.localRotation = Quaternion.identity;
                }
            }
            // Only x is set, so both rivals stay at y = 0 and z = 0.
            if (i == 0)
            {
                GhostrunningCharacterPos.x = -2f;
            }
            else
            {
                GhostrunningCharacterPos.x = 2f;
            }
            ghostRunningcharacter.transform.position = GhostrunningCharacterPos;
        }

    }
    /* 속도  */
    public void StartInstantNitro()
    {
        // The bonus is cut so that current speed plus bonus does not pass
        // m_PVP_InstantNitroMaxSpeed. For example, speed 18, bonus 5 and max 20 give a bonus of 2;
        // a speed already above the max gives a negative bonus.
        float instantSpeedBonusValue = m_PVP_InstantNitroBonus;
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
        {
            if (((ObjectManagerScript.StageManagerScript_PVP.m_MapMovingSpeed + m_PVP_InstantNitroBonus) > m_PVP_InstantNitroMaxSpeed))
            {
                instantSpeedBonusValue = m_PVP_InstantNitroMaxSpeed - ObjectManagerScript.StageManagerScript_PVP.m_MapMovingSpeed;
            }
        }

        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_INFINITY)
        {
            if (((ObjectManagerScript.StageManagerScript_Infinity.m_MapMovingSpeed + m_PVP_InstantNitroBonus) > m_PVP_InstantNitroMaxSpeed))
            {
                instantSpeedBonusValue = m_PVP_InstantNitroMaxSpeed - ObjectManagerScript.StageManagerScript_Infinity.m_MapMovingSpeed;
            }
        }

        m_IsNitroState = true;
        // Raising the cap here lets AddRaceSpeed push speed above the normal limit while the nitro
        // runs.
        m_Race_CurrentMaxSpd = m_PVP_MaxNitroSpeed;

        // The PVP nitro manager is used in infinity mode as well.
        ObjectManagerScript.NitroManagerScript_PVP.StartNitro(NitroManager_PVP.ENitroType.eNitroType_InstantNitro, m_PVP_InstantNitroBonusTime, instantSpeedBonusValue);
    }
	
	public void AddNitroGage(float AddValue)
	{
		// When the gauge reaches the max it resets to 0 and the overflow is dropped. For example,
		// 90 + 15 with a max of 100 gives 0, not 5. Item object 2014 is then stored as a nitro
		// item through SavePvpItem.
		m_PVP_Currentnitro += AddValue;
		if(m_PVP_Currentnitro >= m_PVP_MaxNitro)
		{
			m_PVP_Currentnitro = 0;
			GameObject ItemObj = ObjectManagerScript.GetItemObject(2014, false, false, true);
			SavePvpItem(ItemObj, DropItem.eITEM_TYPE.Nitro);
		}
		// Runs after any reset, so a gauge that just filled is shown as empty.
		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetPVP_Nitro(m_PVP_Currentnitro, m_PVP_MaxNitro);
	}

	public void AddRaceSpeed(float AddSpeed)
	{
		// Adds to the stage manager's speed and clamps it to m_Race_CurrentMaxSpd. A speed already
		// above the cap is pulled down to it, even when AddSpeed is positive. In any other game
		// mode nothing changes.
		if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
		{
			ObjectManagerScript.StageManagerScript_PVP.m_MapMovingSpeed += AddSpeed;
			
			if(ObjectManagerScript.StageManagerScript_PVP.m_MapMovingSpeed > m_Race_CurrentMaxSpd)
			{
				ObjectManagerScript.StageManagerScript_PVP.m_MapMovingSpeed  = m_Race_CurrentMaxSpd;
			}
		}
		
		if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_INFINITY)
		{
			ObjectManagerScript.StageManagerScript_Infinity.m_MapMovingSpeed += AddSpeed;
			
			if(ObjectManagerScript.StageManagerScript_Infinity.m_MapMovingSpeed > m_Race_CurrentMaxSpd)
			{
				ObjectManagerScript.StageManagerScript_Infinity.m_MapMovingSpeed  = m_Race_CurrentMaxSpd;
			}
		}
	}
	
	public void DecreaseRaceSpeed(float DecreaseSpeed) {
		// Subtracts speed with m_Race_MinSpd as the floor.
		if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
		{
			ObjectManagerScript.StageManagerScript_PVP.m_MapMovingSpeed -= DecreaseSpeed;
			
			if(ObjectManagerScript.StageManagerScript_PVP.m_MapMovingSpeed < m_Race_MinSpd)
			{
				ObjectManagerScript.StageManagerScript_PVP.m_MapMovingSpeed  = m_Race_MinSpd;
			}
			
			// In PVP the same amount is also passed to the ghosts, without the clamp applied
			// above; infinity mode has no ghost call.
			ObjectManagerScript.StageManagerScript_PVP.DecreaseRaceSpeed_Ghost(DecreaseSpeed);
		}
		
		if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_INFINITY)
		{
			ObjectManagerScript.StageManagerScript_Infinity.m_MapMovingSpeed -= DecreaseSpeed;
			
			if(ObjectManagerScript.StageManagerScript_Infinity.m_MapMovingSpeed < m_Race_MinSpd)
			{
				ObjectManagerScript.StageManagerScript_Infinity.m_MapMovingSpeed  = m_Race_MinSpd;
			}
		}
	}
	
	/* 아이템  */
	public bool SavePvpItem(GameObject ItemObj, DropItem.eITEM_TYPE ItemType)
	{
		// Fills slot 1 when it is empty, otherwise writes to slot 2, replacing anything already
		// there. The method always returns true. A null ItemObj is stored but shows nothing in the
		// UI, and in slot 1 it leaves the slot reading as empty.
		if(m_PVP_ItemSlot_1 == null)
		{
			m_PVP_ItemSlot_1 = ItemObj;
			
			if(ItemObj)
			{
				ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetPVP_Item(1, ItemType);
			}
			return true;
		}
		
		m_PVP_ItemSlot_2 = ItemObj;
			
		if(ItemObj)
		{
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetPVP_Item(2, ItemType);
		}
		return true;
	}
	
	public void UsePvpItem()
	{
		// Does nothing after the player has reached the goal or before the race has really
		// started. Uses the PVP stage manager whatever the game mode.
		if(ObjectManagerScript.StageManagerScript_PVP.GetIsPlayerGoalIn() || (!ObjectManagerScript.StageManagerScript_PVP.m_RealGameStart))
		{
			return;
		}
			
		// Only slot 1 is used. Because of the shift below, slot 2 holds an item only while slot 1
		// does, so an empty slot 1 means there is nothing to use.
		if(m_PVP_ItemSlot_1 != null)
		{
			m_PVP_ItemSlot_1.GetComponent<DropItem>().Destroy2();
			m_PVP_ItemSlot_1 = null;
			
			// 아이템 발동
			m_Race_CurrentMaxSpd = m_PVP_MaxNitroSpeed;
			m_IsNitroState = true;
			
			// The UI is told 1 when a second item stays queued and 0 when this was the last one,
			// before the slots shift.
			int decreaseValue = 1;
			if(m_PVP_ItemSlot_2 == null)
			{
				decreaseValue = 0;
			}
			
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UsePVP_Item(decreaseValue);
			
			ObjectManagerScript.NitroManagerScript_PVP.StartNitro(NitroManager_PVP.ENitroType.eNitroType_NitroGage, m_PVP_NitroDurationTime, m_PVP_AddNitroSpeed);
			
			// Moves the queued item forward so the next press uses it.
			m_PVP_ItemSlot_1 = m_PVP_ItemSlot_2;
			
			m_PVP_ItemSlot_2 = null;
		}
		// 슬롯 1, 2 모두 비어있을때 누르지 않는다.
	}

	public float GetPVP_PlayerSpeed() {
		return m_PVP_PlayerSpeed;
	}
	
	public float GetPVP_AddSpeed()
	{
		// While nitro is on, returns how far map speed is above m_Race_MaxSpd, or 0 if it is not
		// above. For example, max 15 and speed 19 give 4. Returns 0 when nitro is off or in other
		// modes. Nitro state is only read here, never cleared.
		if(m_IsNitroState)
		{
			if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
			{
				if(m_Race_MaxSpd < ObjectManagerScript.StageManagerScript_PVP.m_MapMovingSpeed)
				{
					return ObjectManagerScript.StageManagerScript_PVP.m_MapMovingSpeed - m_Race_MaxSpd;					
				}
				return 0;
			}
			
			if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_INFINITY)
			{
				if(m_Race_MaxSpd < ObjectManagerScript.StageManagerScript_Infinity.m_MapMovingSpeed)
				{
					return ObjectManagerScript.StageManagerScript_Infinity.m_MapMovingSpeed - m_Race_MaxSpd;					
				}
				return 0;
			}
		}else {
			return 0;
		}
		return 0;
	}
	
	public bool IsNitroState()
	{
		return m_IsNitroState;
	}
	
	public void PlayPVP_ReadyAnimation(bool IsStart)
	{
		// true turns off aiming and the crosshair, plays PVP_READY and, in PVP, loops the rivals'
		// Wait animation. false turns the crosshair and m_PlayerLookAtCrossHair back on but leaves
		// m_WeLookAtTarget off.
		if(IsStart)
		{
			m_PlayerLookAtCrossHair.SetEnable(false);
			m_WeLookAtTarget.SetEnable(false);
			ObjectManagerScript.CrossHairManagerScript.SetEnable(false);
			
			Evletra_PlayAnimation(AnimName.EPCAnimOrderIndex.PVP_READY, 0);
			
			if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
			{
				m_GhostRunningCharacter[0].GetComponent<CP_AnimationPlayer>().PlayAnimation_Object(CP_AnimationPlayer.eObjectAnimType.Wait, WrapMode.Loop);
				m_GhostRunningCharacter[1].GetComponent<CP_AnimationPlayer>().PlayAnimation_Object(CP_AnimationPlayer.eObjectAnimType.Wait, WrapMode.Loop);
			}
		}else {
			ObjectManagerScript.CrossHairManagerScript.SetEnable(true);
			m_PlayerLookAtCrossHair.SetEnable(true);
		}
	}
	
	public void PlayPVP_GoAnimation()
	{
		// Resets both rivals' section counters to 0 and plays Start with ClampForever, which holds
		// the last frame.
		if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP){
			ObjectManagerScript.StageManagerScript_PVP.m_LeftRivalCurrentSection = 0;
			ObjectManagerScript.StageManagerScript_PVP.m_RightRivalCurrentSection = 0;
			
			m_GhostRunningCharacter[0].GetComponent<CP_AnimationPlayer>().PlayAnimation_Object(CP_AnimationPlayer.eObjectAnimType.Start, WrapMode.ClampForever);
			m_GhostRunningCharacter[1].GetComponent<CP_AnimationPlayer>().PlayAnimation_Object(CP_AnimationPlayer.eObjectAnimType.Start, WrapMode.ClampForever);
			
			// A rival whose first ghost data entry has m_IsAttackedAnimation set gets a 50% chance
			// of the attacked animation, because the int Random.Range(0, 2) returns 0 or 1. Needs
			// two ghost data lists, each with at least one entry.
			if(ObjectManagerScript.StageManagerScript_PVP.m_NewGhostDataList_New[0].NewGhostDataList2[0].m_IsAttackedAnimation)
			{
				int ranAttacked = UnityEngine.Random.Range(0, 2);
				if(ranAttacked == 1)
				{
					PlayPVP_AttackedAnimation(StageManager_PVP.PVP_CharacterType.LettRival);
				}
			}if(ObjectManagerScript.StageManagerScript_PVP.m_NewGhostDataList_New[1].NewGhostDataList2[0].m_IsAttackedAnimation)
			{
				int ranAttacked = UnityEngine.Random.Range(0, 2);
				if(ranAttacked == 1)
				{
					PlayPVP_AttackedAnimation(StageManager_PVP.PVP_CharacterType.RightRival);
				}
			}
		}		
	}
	
	public void PlayPVP_AttackedAnimation(StageManager_PVP.PVP_CharacterType Type)
	{
		// Stops the rival's current clip and loops Attacked, then starts a coroutine by name that
		// waits and returns the rival to Start. Calling this again before the wait ends starts
		// another coroutine alongside the first.
		if(Type == StageManager_PVP.PVP_CharacterType.LettRival)
		{
			m_GhostRunningCharacter[0].GetComponent<CP_AnimationPlayer>().StopAnimation();
			m_GhostRunningCharacter[0].GetComponent<CP_AnimationPlayer>().PlayAnimation_Object(CP_AnimationPlayer.eObjectAnimType.Attacked, WrapMode.Loop);
			StartCoroutine("LeftAttackedAnimationStateChecker");			
		}
	
	 	if(Type == StageManager_PVP.PVP_CharacterType.RightRival)
		{
			m_GhostRunningCharacter[1].GetComponent<CP_AnimationPlayer>().StopAnimation();
			m_GhostRunningCharacter[1].GetComponent<CP_AnimationPlayer>().PlayAnimation_Object(CP_AnimationPlayer.eObjectAnimType.Attacked, WrapMode.Loop);
			StartCoroutine("RightAttackedAnimationStateChecker");			
		}
	}
	
	IEnumerator LeftAttackedAnimationStateChecker()
	{
        // The instance name keeps the prefab suffix, 04 to 08. All five branches wait the length
        // of entry 3 of ObjectAnimList; a name with none of these suffixes waits 0 seconds.
        string name = m_GhostRunningCharacter[0].name;
		
        float AniLength = 0f;
        if (name.Contains("04"))
        { 
            AniLength = (m_GhostRunningCharacter[0].GetComponent<CP_AnimationPlayer>().ObjectAnimList[3].Anim.length);
            yield return new WaitForSeconds(AniLength);
        }
        else if (name.Contains("05"))
        {
            AniLength = (m_GhostRunningCharacter[0].GetComponent<CP_AnimationPlayer>().ObjectAnimList[3].Anim.length);
            yield return new WaitForSeconds(AniLength);
        }
        else if (name.Contains("06"))
        {
            AniLength = (m_GhostRunningCharacter[0].GetComponent<CP_AnimationPlayer>().ObjectAnimList[3].Anim.length);
            yield return new WaitForSeconds(AniLength);
        }
        else if (name.Contains("07"))
        {
            AniLength = (m_GhostRunningCharacter[0].GetComponent<CP_AnimationPlayer>().ObjectAnimList[3].Anim.length);
            yield return new WaitForSeconds(AniLength);
        }
        else if (name.Contains("08"))
        {
            AniLength = (m_GhostRunningCharacter[0].GetComponent<CP_AnimationPlayer>().ObjectAnimList[3].Anim.length);
            yield return new WaitForSeconds(AniLength);
        }
        else
        {
            yield return new WaitForSeconds(AniLength);
        }
		
		// After the wait, Start replaces the looping Attacked clip.
		m_GhostRunningCharacter[0].GetComponent<CP_AnimationPlayer>().PlayAnimation_Object(CP_AnimationPlayer.eObjectAnimType.Start, WrapMode.ClampForever);
    }
	IEnumerator RightAttackedAnimationStateChecker()
    {

        // Same as the left checker, for rival index 1.
        string name = m_GhostRunningCharacter[1].name;

        float AniLength = 0f;
        if (name.Contains("04"))
        {
            AniLength = (m_GhostRunningCharacter[1].GetComponent<CP_AnimationPlayer>().ObjectAnimList[3].Anim.length);
            yield return new WaitForSeconds(AniLength);
        }
        else if (name.Contains("05"))
        {
            AniLength = (m_GhostRunningCharacter[1].GetComponent<CP_AnimationPlayer>().ObjectAnimList[3].Anim.length);
            yield return new WaitForSeconds(AniLength);
        }
        else if (name.Contains("06"))
        {
            AniLength = (m_GhostRunningCharacter[1].GetComponent<CP_AnimationPlayer>().ObjectAnimList[3].Anim.length);
            yield return new WaitForSeconds(AniLength);
        }
        else if (name.Contains("07"))
        {
            AniLength = (m_GhostRunningCharacter[1].GetComponent<CP_AnimationPlayer>().ObjectAnimList[3].Anim.length);
            yield return new WaitForSeconds(AniLength);
        }
        else if (name.Contains("08"))
        {
            AniLength = (m_GhostRunningCharacter[1].GetComponent<CP_AnimationPlayer>().ObjectAnimList[3].Anim.length);
            yield return new WaitForSeconds(AniLength);
        }
        else
        {
            yield return new WaitForSeconds(AniLength);
        }

        m_GhostRunningCharacter[1].GetComponent<CP_AnimationPlayer>().PlayAnimation_Object(CP_AnimationPlayer.eObjectAnimType.Start, WrapMode.ClampForever);
    }
	
	public void PlayPVP_GoalInAnimation(StageManager_PVP.PVP_CharacterType Type)
	{
		// The player branch turns off aiming and the crosshair and plays PVP_GOALIN; a rival that
		// reaches the goal loops its End animation.
		if(Type == StageManager_PVP.PVP_CharacterType.Player)
		{
			m_PlayerLookAtCrossHair.SetEnable(false);
			m_WeLookAtTarget.SetEnable(false);
			ObjectManagerScript.CrossHairManagerScript.SetEnable(false);
			
			Evletra_PlayAnimation(AnimName.EPCAnimOrderIndex.PVP_GOALIN, 0);
		}else {
			if(Type == StageManager_PVP.PVP_CharacterType.LettRival)
			{
				m_GhostRunningCharacter[0].GetComponent<CP_AnimationPlayer>().PlayAnimation_Object(CP_AnimationPlayer.eObjectAnimType.End, WrapMode.Loop);
			}
			
			if(Type == StageManager_PVP.PVP_CharacterType.RightRival)
			{
				m_GhostRunningCharacter[1].GetComponent<CP_AnimationPlayer>().PlayAnimation_Object(CP_AnimationPlayer.eObjectAnimType.End, WrapMode.Loop);
			}
		}	
	}
	
	// animation 추가 
	public void AddAnimationQueue(GameObject CharacterObject, int aniName, float animSpeed, WrapMode mode,
		bool upperbody, float CrossFadeTime, bool Restart, float StartTime, float StopTime, bool UppderBodyContinue)
	{
		// Copies the arguments into a new entry appended to the end of m_AnimationQueue.
		AnimMationInfo animationInfo = new AnimMationInfo();
		
		animationInfo.CharacterObject			= CharacterObject;
		animationInfo.aniName 					= aniName;
		animationInfo.animSpeed 				= animSpeed;
		animationInfo.mode 						= mode;
		animationInfo.upperbody 				= upperbody;
		animationInfo.CrossFadeTime 			= CrossFadeTime;
		animationInfo.Restart 					= Restart;
		animationInfo.StartTime 				= StartTime;
		animationInfo.StopTime 					= StopTime;
		animationInfo.UppderBodyContinue 		= UppderBodyContinue;
						
		m_AnimationQueue.Add(animationInfo);
				
	}
	
	// animation 실행
	private void UpdateAnimationQueue()
	{
		// Works as a stack: the newest entry is played first, and at most one is played per call.
		// Entries whose character is inactive are dropped, and the call repeats on the next one.
		// For example, with [A, B, C] and C inactive, C is removed, B plays and A waits for the
		// next call.
		int QueueCount = m_AnimationQueue.Count;
		
		if(QueueCount == 0)
		{
			return;
		}
		
		AnimMationInfo animationInfo = m_AnimationQueue[QueueCount - 1];
		
		if(animationInfo.CharacterObject.active == false)
		{
			m_AnimationQueue.RemoveAt(QueueCount - 1);
			UpdateAnimationQueue();
			return;
		}
		
		animationInfo.CharacterObject.GetComponent<Character>().PlayAnimation2(animationInfo.aniName, animationInfo.animSpeed, animationInfo.mode, animationInfo.upperbody,
			animationInfo.CrossFadeTime, animationInfo.Restart, animationInfo.StartTime, animationInfo.StopTime, animationInfo.UppderBodyContinue);
		
		m_AnimationQueue.RemoveAt(QueueCount - 1);
		
	}
	
	/// <summary>
	/// Holds one queued request whose fields match the arguments of PlayAnimation2.
	/// </summary>
	public class AnimMationInfo 
	{
	    public GameObject CharacterObject;
		public int aniName;
		public float animSpeed;
		public WrapMode mode;
		public bool upperbody;
		public float CrossFadeTime;
		public bool Restart;
		public float StartTime;
		public float StopTime;
		public bool UppderBodyContinue;
	}
	
	public void StopLockOn()
	{
		// Stopping by name works because StartLockOn starts the coroutine by the same string. The
		// list and arrows are left as they are.
		StopCoroutine("StartLockOn_Cont");
	}
	
	public void KillLockOnZombies()
	{
		// Each listed zombie that is still alive gets a head death, a lock-on death flag and an
		// oil bomb effect at its position. Every listed zombie has its arrow removed, and then the
		// list is emptied.
		for (int i = 0; i < m_LockOnZombieList.Count;i++ )
		{
			if(m_LockOnZombieList[i].GetComponent<Zombie>() != null)
			{
				if(!m_LockOnZombieList[i].GetComponent<Zombie>().GetZomibeIsDie()) 
				{
					m_LockOnZombieList[i].GetComponent<Zombie>().ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_HeadDie);
					m_LockOnZombieList[i].GetComponent<Zombie>().SetLockOnTargetDieZombie(true);
					
					ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Bomb_Oil, m_LockOnZombieList[i].transform.position);
				}
				// Runs for dead zombies too, so no arrow is left behind.
				m_LockOnZombieList[i].GetComponent<Zombie>().DestroySkyComboArrow();
			}
		}
		m_LockOnZombieList.Clear();
	}
	
	public void StartLockOn()
	{
		// The loop checks m_IsLockOn, so SetLockOnState(true) must come first. Calling this twice
		// runs two scan loops.
		StartCoroutine("StartLockOn_Cont");
	}
	
	private IEnumerator StartLockOn_Cont() 
	{
		GameObject[] LockOnZombieListObj= null;
		bool AlreadyLockOnZombieListMember = false;
		
		// Every m_LockOnSpeed seconds, scans objects tagged Zombie and works on the Zombie on each
		// one's root. Zombies ahead of the player are added and ones that fell behind or died are
		// removed. m_IsLockOn is checked only between scans.
		while(m_IsLockOn)
		{
			// Several tagged children can share one root, which is why the check below skips roots
			// already listed.
			LockOnZombieListObj = GameObject.FindGameObjectsWithTag("Zombie");
			
			for(int i = 0; i < LockOnZombieListObj.Length; i++)
			{
					// Skips roots with no Zombie, survivor zombies and zombies whose Enable is
					// false.
					if((LockOnZombieListObj[i].transform.root.GetComponent<Zombie>() != null) 
						&& (LockOnZombieListObj[i].transform.root.GetComponent<Zombie>().GetZombieKind() != Zombie.EZombieKind.eZombieKind_Survivor)
						&& LockOnZombieListObj[i].transform.root.GetComponent<Zombie>().Enable == true) //잡은 절박한 생존자 좀비는 삭제
					{ 
						int a;
						for(a = 0;a<m_LockOnZombieList.Count;a++)
						{
							if(m_LockOnZombieList[a] == LockOnZombieListObj[i].transform.root.gameObject)
							{
								AlreadyLockOnZombieListMember = true;
							}
						}
		
						if(AlreadyLockOnZombieListMember == false)
						{
							// Adds only zombies ahead on z that are alive and not already killed
							// by lock-on, so KillLockOnZombies targets are not picked up again.
							if(LockOnZombieListObj[i].transform.root.gameObject.GetComponent<Zombie>().GetPosition().z > transform.position.z && 
							   LockOnZombieListObj[i].transform.root.gameObject.GetComponent<Zombie>().GetZomibeIsDie() == false &&
							   LockOnZombieListObj[i].transform.root.gameObject.GetComponent<Zombie>().GetLockOnTargetDieZombie() == false)
							{
								m_LockOnZombieList.Add(LockOnZombieListObj[i].transform.root.gameObject);		
							}
						}
						
						// Zombies behind or dead are removed, and their arrow is destroyed only if
						// they were listed. A zombie at exactly the player's z is neither added
						// nor removed.
						if(LockOnZombieListObj[i].transform.root.gameObject.GetComponent<Zombie>().GetPosition().z < transform.position.z  || LockOnZombieListObj[i].transform.root.gameObject.GetComponent<Zombie>().GetZomibeIsDie() == true)
						{
							if(m_LockOnZombieList.Remove(LockOnZombieListObj[i].transform.root.gameObject))
							{
								LockOnZombieListObj[i].transform.root.gameObject.GetComponent<Zombie>().DestroySkyComboArrow();					
							}
						}
 						
						// Refreshes arrows on every listed zombie; this runs once for each
						// qualifying tagged object in the scan.
						for(a = 0; a<m_LockOnZombieList.Count;a++)
						{
							m_LockOnZombieList[a].GetComponent<Zombie>().SetSkyComboArrow();
						}
						// The flag is declared outside the loops, so it must be reset here or one
						// match would block every later add.
						AlreadyLockOnZombieListMember = false;
					}
			}
			yield return new WaitForSeconds(m_LockOnSpeed);
		}
	}
	
	public void SetLockOnState(bool b) {
		// Only sets the flag; it does not start or stop the coroutine.
		m_IsLockOn = b;
	}
	
	public bool GetLockOnState() {
		return m_IsLockOn;
    }
}
