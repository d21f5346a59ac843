/*
 * Handles a zombie's kill, spawn and attack-pattern switching. KilledByPlayer records quest
 * progress, clears survivor targets, may drop an HP item and returns the stage manager's verdict
 * on a scaled score. SetMAttackTriggerInfo parses a trigger string into m_Trigger_* fields.
 * IsTriggerEnter and IsTriggerLootAtPlayer test those fields, and ReadyChangeMAttack and
 * ResetMAttack swap or restore the attack pattern when the distance matches. SpawnWait sets
 * m_Created and hides the zombie; CheckSpawn, called from Update, later clears that flag, scales
 * HP, moves the zombie and starts its actions, so m_Created separates pending zombies from live
 * ones throughout.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class Zombie : Character
{   
	/// <summary>
	/// Item-kind zombies return false before any side effect. For all other kinds the steps run in
	/// order: quest counters, survivor arrow, boss and tutorial notices, the adrenaline drop, then
	/// scoring. The returned bool is whatever the stage manager's ZombieKilledByPlayer returns.
	/// </summary>
	public virtual bool KilledByPlayer(bool IsAttackSurvivorZombie, bool IsBomb)
	{
		if( GetZombieKind() == EZombieKind.eZombieKind_Item )
			return false;
		
		
		
		// 퀘스트 셋팅(촉수 풋볼러 2:광란)
		{
			// One footballer kind covers two behaviours, told apart by which component is
			// attached; each counts toward a different quest.
			if(GetZombieKind() == EZombieKind.eZombieKind_Footballer)
			{	
				if(gameObject.GetComponent<ZombieFootballer>())
					ObjectManagerScript.ScoreManagerScript.AddInGameQuestData(ScoreManager.EInGameQuest.KILL_FOOTBALLER, 1);
				else if(gameObject.GetComponent<ZombieCharger>())
					ObjectManagerScript.ScoreManagerScript.AddInGameQuestData(ScoreManager.EInGameQuest.KILL_INSANE, 1);
				
			}
			else if(GetZombieKind() == EZombieKind.eZombieKind_Runner)
			{
				// Runner variants are told apart by m_DiffNumOnSameZombie; values other than 1 or
				// 2 count toward no quest.
				if(GetZombieType().m_DiffNumOnSameZombie == 1)
					ObjectManagerScript.ScoreManagerScript.AddInGameQuestData(ScoreManager.EInGameQuest.KILL_YELLOW_RESEARCHER, 1);
				else if(GetZombieType().m_DiffNumOnSameZombie == 2)
					ObjectManagerScript.ScoreManagerScript.AddInGameQuestData(ScoreManager.EInGameQuest.KILL_WHITE_RESEARCHER, 1);
			}
			else if(GetZombieKind() == EZombieKind.eZombieKind_Shield)
				ObjectManagerScript.ScoreManagerScript.AddInGameQuestData(ScoreManager.EInGameQuest.KILL_SHIELD_ZOMBIE, 1);
		}
		
		
					
		// 생존자 구출 시, 좀비가 공격하고 있는 생존자 표적을 파괴한다.
		if(IsAttackSurvivorZombie == true) 
			m_ActionZombie.Destoy_AttackSurvivorZombieArrow();
		
		// 만약, 보스 좀비라면
		if(m_IsBossZombie == true)
			ObjectManagerScript.StageManagerScript_Normal.BossDie(m_IsHostZombie);

		// 튜토리얼 체크 카운트 관련
		if(ObjectManagerScript.TutorialManagerScript.m_IsTutorialPlaying == true)
			ObjectManagerScript.TutorialManagerScript.ZombieKillCount++;

		// Stays null unless the current weapon's type is GUN, which skips the adrenaline check
		// below.
		GunAbility[]	MyGunAblility = null;		
		if( ObjectManagerScript.PlayerScript.GetCurrentGun().GetComponent<Weapon>().GetWeaponType() == EWeaponType.GUN )
			MyGunAblility = ObjectManagerScript.PlayerScript.GetCurrentGun().GetComponent<Gun>().m_GunAbilityList;
		
		// Race10 에드레날린 검사
		if( MyGunAblility != null && (transform.position - ObjectManagerScript.Player.transform.position).sqrMagnitude <= 16.0f )
		{
			// Reached only when the zombie died within 4 units of the player (16 is the squared
			// distance). The loop stops at the first adrenaline ability, whether or not an item
			// was spawned.
			for( int i=0; i<MyGunAblility.Length; i++ )
			{
				if( MyGunAblility[i].GetAbilityType() == EWeaponAbility.E_Adrenaline )
				{
					// Berserker stages and defence mode get no HP item, yet the break below still
					// ends the search.
					if( ObjectManagerScript.StageManagerScript.m_IsBerserkerStageManager == false && 
						DataManager.Instance().m_MyGameInfo.m_GameMode != CommonDefine.EGameMode.GAME_MODE_DEFENCE )
					{
						// A null result means no item object was available, and the kill then
						// gives no healing.
						GameObject	NewHpEffectItem = ObjectManagerScript.GetItemObject(2011, false, true, true);
						if( NewHpEffectItem != null )
						{
							// The cast holds because the ability type was checked just above.
							float	My_UpHp = ((GunAbility_Adrenaline)MyGunAblility[i]).m_RecoveryHP.MyVar;
							NewHpEffectItem.GetComponent<Item_IncreaseHP>().SetIncreaseHP(My_UpHp, GetZombieType().m_SpiritType, true);
							// The item starts at the zombie's position with its height forced to
							// 1.
							NewHpEffectItem.GetComponent<DropItem>().SetGettingSpeed(0.8f);
							NewHpEffectItem.transform.position = transform.position;
							Vector3 NewHpPos = NewHpEffectItem.transform.position;
							NewHpPos.y = 1;
							NewHpEffectItem.transform.position = NewHpPos;
						}
					}
					
					break;
				}
			}			
		}
		
		
		// Only Gargoyle, Shooter and DoctorShooter kills carry the reward flag passed to the stage
		// manager.
		bool IsKillReward = false;
		if( m_Kind == EZombieKind.eZombieKind_Gargoyle 	||
			m_Kind == EZombieKind.eZombieKind_Shooter 		||
			m_Kind == EZombieKind.eZombieKind_DoctorShooter )
		{
			IsKillReward = true;
		}
		// Score is the kill score scaled by the level percent plus the loop percent. For example,
		// 100 with 120% and 30% gives 100 * 1.5 = 150, truncated to int.
		int		HitScore = (int)( GetZombieType().m_KillScore * 
			((ObjectManagerScript.StageManagerScript_Normal.GetLevelInfoValue(m_StageLevelNum, 0).ZombieScorePercent+ObjectManagerScript.StageManagerScript_Normal.GetLoopZombieScorePercent())*0.01f) );		
		
		// Defence mode recomputes the score from its own level percent alone, without the loop
		// bonus.
		if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE )
		{
			HitScore = (int)( GetZombieType().m_KillScore *
			  (ObjectManagerScript.StageManagerScript_Defence.GetLevelInfoValue().ZombieScorePercent*0.01f) );
		}
		
		return ObjectManagerScript.StageManagerScript.ZombieKilledByPlayer(GetMapSetIndex(), GetWaveNum(), HitScore, IsAttackSurvivorZombie, IsBomb, IsKillReward);
	}
	
	/// <summary>
	/// Acts only when the caller's distance equals m_Trigger_Dist exactly and a second pattern is
	/// enabled. A zombie still waiting to spawn (m_Created) gets the "1" fields overwritten; a live
	/// one gets the base fields. Returns true only when a swap happened.
	/// </summary>
	public bool ReadyChangeMAttack(float Trigger_Dist)
	{
		if(Trigger_Dist != m_Trigger_Dist)
			return false;
		
		if(m_MAttack2Change == false)
			return false;
		
		if(m_Created == true)
		{
			m_MAttackProperty1 		= m_MAttackProperty2;	// 변경
			
			m_MAttackFomation1		= m_MAttackFomation2;
			m_MAttackFomationCross1 = m_MAttackFomationCross2;
			
			
		}
		else
		{
			m_MAttackProperty 		= m_MAttackProperty2;	// 변경
			
			m_MAttackFomation		= m_MAttackFomation2;
			m_MAttackFomationCross	= m_MAttackFomationCross2;
		}
		
		return true;
		
	}
	
	/// <summary>
	/// Uses the same exact-distance filter as ReadyChangeMAttack. Only zombies that have already
	/// spawned forward the reset to their action.
	/// </summary>
	public void ResetMAttack(float Trigger_Dist)
	{
		if(Trigger_Dist != m_Trigger_Dist)
			return;
		
		if(m_Created == true)	// Create 되지 않아도 개체 정보 등록시,
			return;			// ActionZombie의 개체정보를 수정하면 attackTarget null 오류    			
		
		m_ActionZombie.ResetMAttack();
	}
	
	/// <summary>
	/// Needs a valid second pattern, then tries three triggers in order: distance ahead of the
	/// player, elapsed time, and horizontal drift. SetMAttackTriggerInfo sets unused triggers to
	/// -10000, so their &gt;= 0 or &gt; 0 guards fail. The distance test also runs before spawn;
	/// the other two need m_Created false. Starting the look-at coroutine is a side effect of this
	/// check.
	/// </summary>
	public bool IsTriggerEnter()
	{		
		if(m_MAttackPropertyIndex2 >= 0 && m_MAttackProperty2 != null)
		{
			// 공격패턴 변경 여부 체크
			if(m_LookAtPlayerIng == false && IsTriggerLootAtPlayer() == true)
			{
				// Set before starting the coroutine so the next frames do not restart it;
				// LookAtPlayer2 clears it after one second.
				m_LookAtPlayerIng = true;
				LookAtPlayer();
			}			
			
			// 공격형태 변경 체크: 1,2>2에서 m_Trigger_Dist가 0보은 큰 경우, 좀비가 소환될 때	
			if(m_Trigger_Dist >= 0) 			
				if(GetPosition().z < ObjectManagerScript.PlayerScript.GetPosition().z + m_Trigger_Dist)
					return true;
			
			// 공격형태 변경 체크: 1,3>2(일정시간 초과시)
			if(m_Created == false && m_Trigger_Time >= 0 && m_CreateElpasedTime >= m_Trigger_Time)
				return true;
			
			// 공격형태 변경 체크: 1,4>2(일정 수평거리를 이동했을 경우)
			if(m_Created == false && m_Trigger_VerticalDist > 0)
			{
				// Drift is measured from m_CreatePos_X, recorded at spawn. Created at x = 2 with a
				// trigger of 3, it fires once x passes 5 or drops below -1.
				if(Mathf.Abs(m_CreatePos_X - transform.position.x) > m_Trigger_VerticalDist)
					return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Fires only when a waiting, fleeing or idle pattern is about to become a homing or force
	/// pattern.
	/// </summary>
	public bool IsTriggerLootAtPlayer()
	{
		if(m_MAttack2Change == true)
		{
			// 현재 미공격 형태가 idle655와 away098, escape998로 종료되며, 변경되고자 하는 미공격 형태가 homing11이나 idle655인 경우
			if(m_MAttackProperty1.m_MoveType == ZombiePropertyMAttack.E_MoveType.eMove_Away 		|| 
			   m_MAttackProperty1.m_MoveType == ZombiePropertyMAttack.E_MoveType.eMove_AwayMove 	||
			   m_MAttackProperty1.m_MoveType == ZombiePropertyMAttack.E_MoveType.eMove_Idle		|| 
			   m_MAttackProperty1.m_MoveType == ZombiePropertyMAttack.E_MoveType.eMove_IdleMove	||
			   m_MAttackProperty1.m_MoveType == ZombiePropertyMAttack.E_MoveType.eMove_Homming_Surviver	||
			   m_MAttackProperty1.m_MoveType == ZombiePropertyMAttack.E_MoveType.eMove_Escape	||
			   m_MAttackProperty1.m_MoveType == ZombiePropertyMAttack.E_MoveType.eMove_EscapeMove)
			{		
				if(m_MAttackProperty2.m_MoveType == ZombiePropertyMAttack.E_MoveType.eMove_Homing_PC ||
				   m_MAttackProperty2.m_MoveType == ZombiePropertyMAttack.E_MoveType.eMove_Force)
				{
					// Compares positions one second ahead: the zombie's predicted z against the
					// player's z plus speed times one second.
					Vector3		EstimatePos = m_ActionZombie.GetAfterTimeZombiePosition(1.0f);
					float 		Player_Speed = ObjectManagerScript.PlayerScript.GetSpeed();
					float		Player_CurrentZ = ObjectManagerScript.Player.transform.position.z;			

					// For example, predicted z 20, player z 5 and speed 6 give 20 - 11 = 9; with
					// m_Trigger_Dist 10 this returns true.
					float		RemainDistance = (EstimatePos.z - (Player_CurrentZ + (Player_Speed * 1.0f)));
					
					if(RemainDistance < m_Trigger_Dist)
						return true;
				}				
			}
		}
		return false;	
	}
	
	public void ChangeMAttackFomation()
	{
		// With no second formation, nothing changes.
		if(m_MAttackFomation2 != null)
		{
			m_MAttackFomation2.ChangeMAttackFomation(m_Trigger_Dist);
		}
	}
	
	public void ResetMAttackFomation()
	{
		if(m_MAttackFomation1 != null)
		{
			m_MAttackFomation1.ResetMAttackFomation();
		}
	}	
	
	public void SetMoveToEnterZoneState(bool v)
	{ m_MoveToEnterZoneState = v;}
	
	
	/// <summary>
	/// Only stores the offset; other code reads m_RandomPosOffsetX.
	/// </summary>
	public void TripleDividePositionOffset(float XOffset)
	{
		m_RandomPosOffsetX = XOffset;
	}
	
	// 좀비가 아이템을 떨어뜨린다.
	public void SetKillRewardItem(int ItemSize, int Item1, int Item2, int Item3)
	{
		// Slot 0 holds how many drops to make (1 to 3); slots 1 to 3 hold item ids.
		ItemInfo[0] = ItemSize;
		ItemInfo[1] = Item1;
		ItemInfo[2] = Item2;
		ItemInfo[3] = Item3;
	}
	
	/// <summary>
	/// A drop count of 0, or any value outside 1 to 3, drops nothing. Ids of 0 or -1 count as empty
	/// slots. Every spawned item is placed at the zombie's position.
	/// </summary>
	public void CheckRewardItem(bool PlayJumpAnim = true, bool AutoPickup = false)
	{		
		if(ItemInfo[0] == 0)
			return;
		
		int  ItemCnt = 0;
		for(int i=1; i<ItemInfo.Length; i++)
		{
			if(ItemInfo[i] != 0 && ItemInfo[i] != -1)
				ItemCnt++;
		}
		
		if(ItemInfo[0] == 1)
		{
			// Random.Range with int arguments excludes the upper bound. With ItemCnt 2 the result
			// is 0 or 1, which becomes slot 1 or 2.
			int ItemIndex = UnityEngine.Random.Range(0, ItemCnt);	// 0~2
			ItemIndex++;
			
			GameObject NewItemObject = ObjectManagerScript.GetItemObject(ItemInfo[ItemIndex], PlayJumpAnim, AutoPickup, true);
			if(NewItemObject != null)
			{
				NewItemObject.transform.position = transform.position;
			}
		}
		else if(ItemInfo[0] == 2)
		{
			// For two drops: one id is dropped twice, two ids drop one each, and three ids drop a
			// random pair.
			if(ItemCnt == 1)
			{
				for(int i=0; i<2; i++)
				{
					GameObject NewItemObject = ObjectManagerScript.GetItemObject(ItemInfo[1], PlayJumpAnim, AutoPickup, true);
					if(NewItemObject != null)
					{
						NewItemObject.transform.position = transform.position;
					}					
				}
			}
			else if(ItemCnt == 2)
			{
				for(int i=0; i<2; i++)
				{
					GameObject NewItemObject = ObjectManagerScript.GetItemObject(ItemInfo[i+1], PlayJumpAnim, AutoPickup, true);
					if(NewItemObject != null)
					{
						NewItemObject.transform.position = transform.position;
					}					
				}
			}
			else if(ItemCnt == 3)
			{
				// Cases 0, 1 and 2 choose slot pairs (1,2), (1,3) and (2,3).
				int RandomCase = UnityEngine.Random.Range(0, 3);
				if(RandomCase == 0)
				{
					GameObject NewItemObject = ObjectManagerScript.GetItemObject(ItemInfo[1], PlayJumpAnim, AutoPickup, true);
					if(NewItemObject != null)
					{
						NewItemObject.transform.position = transform.position;
					}					
					
					
					NewItemObject = ObjectManagerScript.GetItemObject(ItemInfo[2], PlayJumpAnim, AutoPickup, true);
					if(NewItemObject != null)
					{
						NewItemObject.transform.position = transform.position;
					}					
				}
				else if(RandomCase == 1)
				{					
					GameObject NewItemObject = ObjectManagerScript.GetItemObject(ItemInfo[1], PlayJumpAnim, AutoPickup, true);
					if(NewItemObject != null)
					{
						NewItemObject.transform.position = transform.position;
					}					
					
					
					NewItemObject = ObjectManagerScript.GetItemObject(ItemInfo[3], PlayJumpAnim, AutoPickup, true);
					if(NewItemObject != null)
					{
						NewItemObject.transform.position = transform.position;
					}
				}
				else if(RandomCase == 2)
				{					
					GameObject NewItemObject = ObjectManagerScript.GetItemObject(ItemInfo[2], PlayJumpAnim, AutoPickup, true);
					if(NewItemObject != null)
					{
						NewItemObject.transform.position = transform.position;
					}					
					
					
					NewItemObject = ObjectManagerScript.GetItemObject(ItemInfo[3], PlayJumpAnim, AutoPickup, true);
					if(NewItemObject != null)
					{
						NewItemObject.transform.position = transform.position;
					}
				}
			}
		}
		else if(ItemInfo[0] == 3)
		{
			// For three drops: one id is dropped three times; two ids drop the first twice and the
			// second once; three ids drop one each.
			if(ItemCnt == 1)
			{
				for(int i=0; i<3; i++)
				{
					GameObject NewItemObject = ObjectManagerScript.GetItemObject(ItemInfo[1], PlayJumpAnim, AutoPickup, true);
					if(NewItemObject != null)
					{
						NewItemObject.transform.position = transform.position;
					}					
				}
			}
			else if(ItemCnt == 2)
			{
				for(int i=0; i<2; i++)
				{
					GameObject NewItemObject = ObjectManagerScript.GetItemObject(ItemInfo[1], PlayJumpAnim, AutoPickup, true);
					if(NewItemObject != null)
					{
						NewItemObject.transform.position = transform.position;
					}					
				}
				
				GameObject NewItemObject1 = ObjectManagerScript.GetItemObject(ItemInfo[2], PlayJumpAnim, AutoPickup, true);
				if(NewItemObject1 != null)
				{
					NewItemObject1.transform.position = transform.position;
				}					
			}
			else if(ItemCnt == 3)
			{
				for(int i=0; i<3; i++)
				{
					GameObject NewItemObject = ObjectManagerScript.GetItemObject(ItemInfo[i+1], PlayJumpAnim, AutoPickup, true);
					if(NewItemObject != null)
					{
						NewItemObject.transform.position = transform.position;
					}					
				}
			}
		}
		
	}
	
	/* 인파이트(몽둥이) 급강하 후, 원위치로 좀비를 이동시킨다.
	 * 1. 0.1초 하
	 * 2. 0.2초 상
	 * 3. 원위치*/	
	public void JumpDownEnd()
	{
		// Started by name, so it can be stopped with StopCoroutine using the same string.
		StartCoroutine("JumpDownEnd2");
	}
	
	/// <summary>
	/// Moves the zombie one step per frame. It falls for 0.1 s from a downward speed of 9.8 that
	/// decays by 9.8 per second, about 0.93 units in all. It then rises from speed 1, gaining 9.8
	/// per second, until it is back at its start height.
	/// </summary>
	public IEnumerator JumpDownEnd2()
	{
		float 	DownTime = 0.1f;
		float 	UpTime = 0.2f;
		
		bool	Down = false;
		bool	Up = false;
		
		float 	Acc = 4.9f; // 9.8/2
		float 	Delta = 0.0f;
		float 	DownVeocity = 9.8f;
		
		Down = true;
		
		float 	CurrentTime = 0;
		Vector3	TempPos = transform.position;
		Vector3	OriginalPosition = TempPos;		
		
		while(true)
		{
			if(Down == true)
			{
				CurrentTime += Time.deltaTime;
				
				// The speed decays but stays positive during the 0.1 s fall, so the zombie keeps
				// sinking.
				DownVeocity -= 9.8f*Time.deltaTime;
				
				TempPos = transform.position;
				TempPos.y -= DownVeocity*Time.deltaTime;
				transform.position = TempPos;
				
				if(CurrentTime >= DownTime)
				{
					Down = false;
					Up = true;
					
					CurrentTime = 0;
					// The rise restarts from a small speed; with the upward acceleration it takes
					// about 0.35 s to climb back.
					DownVeocity = 1.0f;
				}					
				// After this yield the loop resumes at the Up check, so the first rise step runs
				// on the next frame.
				yield return 0;
			}
			
			if(Up == true)
			{
				CurrentTime += Time.deltaTime;
				
				DownVeocity += 9.8f*Time.deltaTime;
				
				TempPos = transform.position;
				TempPos.y += DownVeocity*Time.deltaTime;
				transform.position = TempPos;
				
				// The return is judged on height alone; snapping to the original y removes any
				// overshoot from the last step.
				if(TempPos.y >= OriginalPosition.y)
				{
					TempPos.y = OriginalPosition.y;
					transform.position = TempPos;
					
					// The action is told only after the position has been restored.
					m_ActionZombie.JumpDownEnd();
					break;
				}					
				yield return 0;
			}
		}			
	}
	
	public void LookAtPlayer()
	{
		StartCoroutine("LookAtPlayer2", 1.0f);
	}
	
	/// <summary>
	/// Turns the head at once, waits, clears the flag so IsTriggerEnter may start another look, and
	/// then aims the head at the player again.
	/// </summary>
	public IEnumerator LookAtPlayer2(float time)
	{
		StopRotateApply();
		LookAtHead(true, ObjectManagerScript.Player);	
		
		yield return new WaitForSeconds(time);
		m_LookAtPlayerIng = false;
		
		LookAtHead(true, ObjectManagerScript.Player);	
	}
	
	/* 생존자 좀비 처리 및 생존자 표적 파괴 시점 좀비 처리 */
	public void SetTargetSurvivor(GameObject TargetSurvivorObj)
	{ m_TargetSurvivorObj = TargetSurvivorObj;}
	public GameObject GetTargetSurvivor()
	{ return m_TargetSurvivorObj;}
	/// <summary>
	/// Returns the same field as GetTargetSurvivor.
	/// </summary>
	public GameObject GetTargetSurvivorObj()
	{ return m_TargetSurvivorObj;}
	
	
	/// <summary>
	/// An empty base hook; subclasses that track attacking zombies override it.
	/// </summary>
	public virtual void AddAttackZombie(GameObject AttackZombieObj)
	{}
	
	public virtual void RemoveAttackZombie(GameObject DieZombieObj)
	{}
	
	/// <summary>
	/// -1 marks an unreadable trigger string; otherwise the parsed value is stored.
	/// </summary>
	public void SetRAttackTriggerInfo(string RAttackTrigger)
	{
		m_RAttack_Trigger = -1.0f;
		
		float TriggerValue = 0.0f;
		if(float.TryParse(RAttackTrigger, out TriggerValue))
			m_RAttack_Trigger = TriggerValue;
	}
	
	/// <summary>
	/// Expects "kind/value/zombieNum", such as "d/12/3", which gives a trigger distance of 12 and
	/// zombie number 3. Every trigger not named keeps its -10000 default, and an unknown kind
	/// leaves all defaults. A zombie number that does not parse as int stays -1.
	/// </summary>
	public void SetMAttackTriggerInfo(string MAttackTrigger)
	{
		m_Trigger_Dist = -10000.0f;
		m_Trigger_Time = -10000.0f;
		m_Trigger_VerticalDist = -10000.0f;
		m_Trigger_ZombieNum = -1;
		
		string[] TriggerInfo = MAttackTrigger.Split('/');
		if(TriggerInfo.Length > 0)
		{
			int ZombieNum = 0;
			
			// 거리
			if(TriggerInfo[0] == "d" || TriggerInfo[0] == "D")
			{
				m_Trigger_Dist = float.Parse(TriggerInfo[1]);
				if(int.TryParse(TriggerInfo[2], out ZombieNum))
					m_Trigger_ZombieNum = ZombieNum;
			}
			// 시간
			else if(TriggerInfo[0] == "t" || TriggerInfo[0] == "T")
			{
				m_Trigger_Time = float.Parse(TriggerInfo[1]);
				if(int.TryParse(TriggerInfo[2], out ZombieNum))
					m_Trigger_ZombieNum = ZombieNum;
			}
			// 수평거리
			else if(TriggerInfo[0] == "v" || TriggerInfo[0] == "V")
			{
				// The horizontal kind also readies the weapon, using the first defence action
				// set's ranged attack count and aimed at the player's current position.
				WeaponReady(m_DefenceActionSetList[0].ActionRAttack.AttackCount, ObjectManagerScript.Player.transform.position);
				m_Trigger_VerticalDist = float.Parse(TriggerInfo[1]);
				if(int.TryParse(TriggerInfo[2], out ZombieNum))
					m_Trigger_ZombieNum = ZombieNum;
			}
		}
	}
	
	/// <summary>
	/// In defence mode it strikes the chosen target and then ends the action's animation step. In
	/// other modes it kills the held survivor target, whether that is a Survivor or a Hunter.
	/// </summary>
	public void AttackToSurvivor_Event()
	{
		if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
		{
			if(m_DefAttackTaget == Zombie.E_DEF_ATTACKTARGET.TO_SUVIVOR)
				AttackDefenceSurvivor();
			else if(m_DefAttackTaget == Zombie.E_DEF_ATTACKTARGET.TO_WALL)
				AttackDefenceWall();
			else if(m_DefAttackTaget == Zombie.E_DEF_ATTACKTARGET.TO_PLAYER)
				AttackDefencePlayer();
			
			m_ActionZombie.OnAnimEnd(22);
		}
		else
		{
			GameObject TargetSurvivor = GetTargetSurvivorObj();
			if(TargetSurvivor)
			{
				if(TargetSurvivor.GetComponent<Survivor>())
					TargetSurvivor.GetComponent<Survivor>().SurvivorDie();
				else if(TargetSurvivor.GetComponent<Hunter>())
					TargetSurvivor.GetComponent<Hunter>().SurvivorDie();
			}
		}
	}
	
	/* 소환되기 전에는 비활성화 */
	/* 오브젝트 생성전 대기하는 시간 표시
		&[시간 또는 거리/시간(초), 거리(미터)]*/
	public void SpawnWait(int SpwanType, float SpawnValue, float RealWaitTimeDistance)
	{
		// The zombie stays active, with its shadow and renderers hidden, until CheckSpawn sees its
		// time or distance.
		m_Created = true;
		
		m_CreateType = SpwanType;
		m_CreateValue = SpawnValue;
		m_CreateRealWaitTimeDistance = RealWaitTimeDistance;
		
		SetActive(true);
		if(m_Shadow != null)
			m_Shadow.SetActive(false);
		
		for(int i=0; i<m_RenList.Length; i++)
		{
			Renderer	ren = m_RenList[i];
			
			if(ren != null)
				ren.enabled = false;
		}
		
		// Reset so the time trigger in IsTriggerEnter counts from this wait.
		m_CreateElpasedTime = 0;
	}
	
	/// <summary>
	/// Defence mode never spawns through here. New-survival mode spawns at once; type 0 waits for
	/// the stage clock to reach m_CreateValue; type 1 waits for the player to come within
	/// MAX_OBJECT_RESPAWN_DISTANCE of the zombie's z.
	/// </summary>
	protected virtual void CheckSpawn()
	{
		if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
			return;
			
		
		if(m_Created)		// Update에서 호출됨
		{			
			bool IsSpawnTime = false;
			
			if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_NEW_SURVIVAL)
			{
				IsSpawnTime = true;
			}
			else
			{
				// 1. Wait Value Type 검사			
				if(m_CreateType == 0)
				{
					if(m_CreateValue <= ObjectManagerScript.StageManagerScript.GetCurrentTime())
					{
						IsSpawnTime = true;
					}
				}
				else if(m_CreateType == 1)
				{
					if(ObjectManagerScript.PlayerScript.GetPosition().z > GetPosition().z - CommonDefine.MAX_OBJECT_RESPAWN_DISTANCE)
					{				
						IsSpawnTime = true;
					}
				}
			}
			
			// HP is the original HP scaled by the level percent plus the loop percent. For
			// example, 200 with 150% and 10% gives 200 * 1.6 = 320. Host zombies instead take the
			// shared m_HostZombieHP.
			if(IsSpawnTime)
			{
				// 2. 체력 셋팅
				m_Final_HP = m_Original_HP * ((ObjectManagerScript.StageManagerScript_Normal.GetLevelInfoValue(m_StageLevelNum, m_MapSetIndex).ZombieHPPercent+
				                               ObjectManagerScript.StageManagerScript_Normal.GetLoopZombieHPPercent())*0.01f);
				m_CurrentHP = m_Final_HP;
				
				// 만약, 숙주 좀비라면, 숙주 좀비는 체력 공유
				if(m_IsHostZombie)
				{
					m_Final_HP = m_HostZombieHP;
					m_CurrentHP = m_Final_HP;
				}
				
				// Stalkers are placed sideways relative to the player's current x.
				if(m_IsStalkerSpawn == 1) // 잠행자
				{
					Vector3		NewPos = transform.position;
					NewPos.x = ObjectManagerScript.Player.transform.position.x + m_StalkerSpawnDist;
					transform.position = NewPos;
				}
				
				// 3.위치 이동
				Vector3 NewPos1 = transform.position;
				// Pushes the zombie forward by the stored wait distance.
				NewPos1.z += m_CreateRealWaitTimeDistance;
				transform.position = NewPos1;
				
				// From here on, ReadyChangeMAttack writes the base fields and ResetMAttack reaches
				// the action.
				m_Created = false;
				Enable = true;
				
				if(GetZombieKind() == EZombieKind.eZombieKind_Shooter)
				{
					if(gameObject.GetComponent<ZombieShooter>())
						gameObject.GetComponent<ZombieShooter>().IgnoreCollider();
				}				
				
				// InitProperty runs before ActionStart, as the existing note requires.
				InitProperty();	// 스킬 focused 이펙트 때문에 액션의 InitProperty 부분을 신경써줘야함
				ActionStart();
				
				// 스테이지 클리어 좀비 전부 kill 처리 수를 위하여
				ObjectManagerScript.StageManagerScript.AddCreateZombieCount();	
				
				if(m_Shadow != null)
				{
					m_Shadow.SetActive(true);
				}
				
				// Undoes the hiding done in SpawnWait.
				for(int i=0; i<m_RenList.Length; i++)
				{
					m_RenList[i].enabled = true;
				}
				
				// A target board created while the zombie was pending was left inactive by
				// SetVisibleTargetBoard.
				if(m_TargetBoard != null)
					m_TargetBoard.SetActive(true);
				
				
				/* 좀비 생성시 마다 소리 내지 않도록 개선 코드 */
				m_CreatePos_X = transform.position.x;
				
				// The x recorded just above is the baseline for the horizontal-drift trigger.
				if(GetZombieKind() == EZombieKind.eZombieKind_Footballer || GetZombieKind() == EZombieKind.eZombieKind_Runner)
					m_RunnerSoundWait = true;
				
				// 인류애생존자 사운드 처리
				if(m_Kind == EZombieKind.eZombieKind_Survivor && gameObject.GetComponent<Survivor>() && gameObject.GetComponent<Survivor>().GetIsNoFriendSurvivor())
					ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.ve_people_help);
				
				// 구출 실패 좀비 사운드 처리
				if(m_IsRescueFailZombie && m_UI_Survivor_Profile)
					ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_caution_downhill);
				
				// 보스 좀비라면 보스 시작 시점을 알려야 한다.
				if(m_IsBossZombie == true)
					ObjectManagerScript.StageManagerScript_Normal.BossStart();
				
				
				// 인피니티인 경우 체크
				if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_INFINITY)
				{
					// Counts spawns in the current infinity wave. When the count reaches the wave
					// size it resets to 0. If this was the spawn-time zombie, the next wave's
					// spawn z is set 14 units behind it.
					ObjectManagerScript.StageManagerScript_Infinity.m_WaveZombieCount++;
					if(ObjectManagerScript.StageManagerScript_Infinity.m_WaveZombieCount == ObjectManagerScript.StageManagerScript_Infinity.m_CurrentWaveZombieCount)
					{			
						if(m_IsSpawnTimeZombie)
						{
							ObjectManagerScript.StageManagerScript_Infinity.m_IsSpawnTimeZombieCreate = false;
							
							ObjectManagerScript.StageManagerScript_Infinity.m_CurrentWaveSpawnPos = transform.position.z - 14.0f;						
						}
						ObjectManagerScript.StageManagerScript_Infinity.m_WaveZombieCount = 0;
					}
					
					// Cleared for every zombie spawned in infinity mode, not only for the zombie
					// that closed the wave.
					m_IsSpawnTimeZombie = false;
				}				
			}			
		}
	}	
	
	
	public void SmashedStart()
	{
		StartCoroutine("SmashedStart_Cont");
	}
	
	/// <summary>
	/// Plays the current clip at normal speed for 0.4 s and then slows it to 0.2. Each change is
	/// applied only if the clip exists.
	/// </summary>
	private IEnumerator SmashedStart_Cont()
	{
		if(m_Animator.animation[m_AnimName] )
			m_Animator.animation[m_AnimName].speed = 1.0f;

		yield return new WaitForSeconds(0.4f);

		if(m_Animator.animation[m_AnimName] )
			m_Animator.animation[m_AnimName].speed = 0.2f;	
	}	
		
	/// <summary>
	/// A disabled zombie, or one without a waypoint, uses its own position. Otherwise it uses the
	/// action's move target.
	/// </summary>
	public Vector3 GetRAttackComparePosition()
	{
		if(m_Enable == false)
			return _Transform.position;
		
		ZombiePropertyWayPoint 	WayPoint = GetWayPointProperty();
		
		if(WayPoint != null)
			return GetActionZombie().GetMoveTarget().GetPosition();
		
		return _Transform.position;
	}
	
	public float GetCreateRealWaitTimeDistance()
	{ return m_CreateRealWaitTimeDistance;}
	
	/// <summary>
	/// An empty ID string tears down any profile UI and returns. Otherwise the zombie reuses or
	/// fetches a profile, fills it in, and leaves it hidden. CheckSpawn later plays a caution sound
	/// when a profile is present.
	/// </summary>
	public void SetIsRescueFailZombie(bool v, string KakaoID, bool IsHunter, 
		Survivor.eSurvivorType SurvivorZombieType = Survivor.eSurvivorType.Survivor01)
	{
		m_IsRescueFailZombie = v;
		
		if(m_IsRescueFailZombie == true)
		{
			if(KakaoID == string.Empty)
			{
				if(m_UI_Survivor_Profile != null)
				{
					// 트래커로 잠입시 파괴
					m_UI_Survivor_Profile.GetComponent<SurvivorUpperUI>().DestroyProcess();
					m_UI_Survivor_Profile = null;
				}
				
				return;
			}
			
			if( m_UI_Survivor_Profile == null )
				m_UI_Survivor_Profile = ObjectManagerScript.GetSurvivorProfile();
			
			if(m_UI_Survivor_Profile != null)
			{				
				m_UI_Survivor_Profile.GetComponent<SurvivorUpperUI>().Initialize();
				
				m_UI_Survivor_Profile.GetComponent<SurvivorUpperUI>().SetEnable(KakaoID, true, transform, false, true, SurvivorZombieType);
				
				m_UI_Survivor_Profile.GetComponent<SurvivorUpperUI>().SetFailAndSuccess(0, 0, false);
				m_UI_Survivor_Profile.GetComponent<SurvivorUpperUI>().IsRescueFailZombie();
				
				m_UI_Survivor_Profile.SetActive(false);
			}
		}
		else	// False
		{
			// 트래커로 잠입시 파괴
			if(m_UI_Survivor_Profile)
			{
				m_UI_Survivor_Profile.GetComponent<SurvivorUpperUI>().DestroyProcess();
				m_UI_Survivor_Profile = null;
			}			
		}
	}

	public void ActionMeleeAttack_RoutineStarter()
	{
		m_ActionZombie.ActionMeleeAttack_Continue();
	}
	
	/// <summary>
	/// Showing creates a board only if none exists; a board already attached is left as it is.
	/// Hiding returns the board to the pool and drops the reference.
	/// </summary>
	public void SetVisibleTargetBoard(bool v)
	{
		if(v == true)
		{			
			if(m_TargetBoard == null)
			{
				m_TargetBoard = ObjectManagerScript.GetTargetBoard();
				// A pending zombie keeps the board inactive; CheckSpawn activates it at spawn.
				if(!m_Created)		// Create 되지 않아도 개체 정보 등록시,
					m_TargetBoard.SetActive(true);			// ActionZombie에서 activeSelf 조건 처리
				else
					m_TargetBoard.SetActive(false);
				
				// The board is parented to the spine bone, then offset toward the left hand and
				// tilted -90 degrees about x.
				m_TargetBoard.transform.parent = transform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine");
				
				Vector3		TempPos = Vector3.zero;
				TempPos.x = -0.23f;	// 좀비의 왼쪽 손위치
				TempPos.y = 0.18f;
				m_TargetBoard.transform.localPosition = TempPos;
				
				TempPos = Vector3.zero;
				TempPos.x = -90;
				m_TargetBoard.transform.localRotation = Quaternion.Euler(TempPos);		
			}
		}
		else	// False
		{
			if(m_TargetBoard)
			{
				ObjectManagerScript.RemoveInGamePoolObject(m_TargetBoard);
				m_TargetBoard.GetComponent<PoolObject>().DestroyForce();
				m_TargetBoard.SetActive(false);
				m_TargetBoard = null;
			}			
		}
	}
	
	/// <summary>
	/// Zombies without a ranged formation count as arrived.
	/// </summary>
	public bool CheckFomationAllArrive()
	{
		if(m_RAttackFomation != null)
		{
			return m_RAttackFomation.CheckFomationAllArrive();
		}
		
		return true;	// NULL 이라면, 없을 경우에도 필요하므로!
	}
	
	public int GetCurrentArriveIndex()
	{
		return m_ActionZombie.GetCurrentArriveIndex();
	}
}
