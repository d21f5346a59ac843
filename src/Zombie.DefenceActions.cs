/*
 * Runs a zombie's defence-mode behaviour from an action list whose head entry is the current
 * action: SetNextDefenceAction drops the finished head and sets the flags and coroutines for the
 * next move, ranged attack, escape, melee attack or search. The search coroutine runs each frame
 * while m_Searching is set, picking a survivor in range and switching among tracking, attacking,
 * attack-waiting and returning through shared flag fields and animation indices. For melee
 * actions, CheckNextTargetWall resolves the target to the player, an "SV" object or a wall, and
 * aims at the foot of a perpendicular onto a line through that target, clamped to half its x
 * scale. The attack helpers cut a survivor's hit count or a wall's HP and report fail counts to
 * the defence stage manager, which decides game over. The rest holds attribute damage bonuses,
 * accessors used by other code, and nested data types.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public partial class Zombie : Character
{
	// Laser zombie animation keys (zombie animation ids).
	public enum EZombieAniType { R_Attack = (int)AnimName.EZombieAniName.RAttack, R_AttackWalk = (int)AnimName.EZombieAniName.RAttack }
	// Part slots of ZombiePartsInfo.GetZombieParts.
	public enum EZombieParts { eZombiePart_Head = 0, eZombiePart_Body, eZombiePart_Leg }
	/// <summary>
	/// Chooses which kind of target the next melee hit goes to; AttackSV, SetNextDefenceAction and
	/// CheckNextTargetWall set it.
	/// </summary>
	private enum E_DEF_ATTACKTARGET
	{
		NONE,
		TO_SUVIVOR,
		TO_WALL,
		TO_PLAYER
	}

    
    /// <summary>
    /// Makes one pass per frame while m_Searching stays true, so clearing that flag ends the loop
    /// at the next frame; each pass rebuilds the target and the flag state from scratch.
    /// </summary>
    private IEnumerator SearchingStart_Cont(float Range)
    {        
        
        //검색 중일 때 동작	
        while (m_Searching)
		{
            
			// Animation 0 plays only when no state flag is set, so the animations the branches
			// below pick are not overwritten at the start of the next pass.
			if (!m_Attacking && !m_AttackWaitFlag && !m_AttackWaiting && !m_Tracking && !m_Return)
			{
                CrossFadePlayAnimation(0, WrapMode.Loop);
			}
			// Clearing the target every pass means a survivor that leaves Range, or leaves the
			// list, stops being tracked on the next frame.
			m_CurrentTrackingTargetSurvivor = null;
			if (m_DefSurvivorList.Count > 0)
			{
				// A positive m_DefMyTargetSurvivor limits the zombie to the survivor whose born
				// tile number matches; if several match, the last one in the list decides the
				// result, even when that result is null.
				if (m_DefMyTargetSurvivor > 0)
				{
					for (int i = 0; i < m_DefSurvivorList.Count; i++)
					{
						if (m_DefSurvivorList[i].GetComponent<Survivor>().GetDef_Survivor_BornToTileNum() == m_DefMyTargetSurvivor)
						{
							if (CheckTrankingSurvivor(m_DefSurvivorList[i], Range))
							{
								m_CurrentTrackingTargetSurvivor = m_DefSurvivorList[i];
							}
							else
							{
								m_CurrentTrackingTargetSurvivor = null;
							}
						}
					}
				}
				else
				{
					m_CurrentTrackingTargetSurvivor = GetNearSurvivor(m_DefSurvivorList, Range);
				}
			}
			else
			{
				m_CurrentTrackingTargetSurvivor = null;
			}
			if (m_CurrentTrackingTargetSurvivor != null)
			{
				// Arrival here means a squared distance under 1 from the survivor; only then does
				// the zombie switch from tracking to attacking.
				if (CheckDefencePosArrived(m_CurrentTrackingTargetSurvivor.transform.position, 1f))
				{
					m_Tracking = false;
					m_Attacking = true;
					m_Return = false;
					// While m_AttackWaiting is set, the zombie does not attack again and copies
					// the survivor's current animation index (1 or 0) instead.
					if (!m_AttackWaiting)
					{
						AttackSV(m_CurrentTrackingTargetSurvivor.transform.position);
					}
					else if (m_CurrentTrackingTargetSurvivor.GetComponent<Survivor>().GetAnimName() == 1)
					{
						m_AttackWaitFlag = true;
                        CrossFadePlayAnimation(1, WrapMode.Loop);
                    }
                    else if (m_CurrentTrackingTargetSurvivor.GetComponent<Survivor>().GetAnimName() == 0)
                    {
						m_AttackWaitFlag = false;
                        CrossFadePlayAnimation(0, WrapMode.Loop);
                    }
				}
				else if (!m_Attacking)
				{
					m_Tracking = true;
					m_Return = false;
					m_AttackWaiting = false;
                    CrossFadePlayAnimation(1, WrapMode.Loop);
                }
			}
			else
			{
				m_Tracking = false;
				m_Attacking = false;
				m_AttackWaiting = false;
				if (m_ReturnZombie)
				{
					// 0.08 is a squared distance, so a return starts only when the zombie is more
					// than about 0.28 units from where the search began.
					if ((m_ReturnSearchStartPos - base.transform.position).sqrMagnitude > 0.08f)
					{
						m_Return = true;
					}
				}
                else if (GetAnimName() != 0)
                {
                    CrossFadePlayAnimation(0, WrapMode.Loop);
                }
			}
			yield return null;
		}
		yield break;
    }
    

	/// <summary>
	/// Always turns toward m_CurrentTrackingTargetSurvivor, which must not be null; gargoyles keep
	/// their own height so they only turn about the vertical axis.
	/// </summary>
	public void AttackSV(Vector3 Target)
	{
		m_DefAttackTaget = Zombie.E_DEF_ATTACKTARGET.TO_SUVIVOR;
		if (GetZombieKind() == Zombie.EZombieKind.eZombieKind_Gargoyle)
		{
			Vector3 position = m_CurrentTrackingTargetSurvivor.transform.position;
			position.y = base.transform.position.y;
			base.transform.LookAt(position);
		}
		else
		{
			base.transform.LookAt(m_CurrentTrackingTargetSurvivor.transform.position);
		}
        CrossFadePlayAnimation(22, WrapMode.Once);
    }

	public void StopNextMAttackDelay()
	{
		base.StopCoroutine("NextMAttackDelay_Cont");
	}

	/// <summary>
	/// Stopping before starting keeps only one delay running and restarts its timer on every call.
	/// </summary>
	public void StartNextMAttackDelay()
	{
		base.StopCoroutine("NextMAttackDelay_Cont");
		base.StartCoroutine("NextMAttackDelay_Cont");
	}

	/// <summary>
	/// Waits the type's melee gap plus 0.5 s, for example 1.5 + 0.5 = 2 s, and then clears
	/// m_AttackWaiting so the search loop may call AttackSV again.
	/// </summary>
	private IEnumerator NextMAttackDelay_Cont()
	{
		yield return new WaitForSeconds(this.m_ZombieType.m_DefMAttack_Gap_Time + 0.5f);
		this.m_AttackWaiting = false;
		yield break;
	}

	/// <summary>
	/// Each call moves one step toward m_ReturnSearchStartPos, and gargoyles also step toward its
	/// height; m_Return is cleared within about 0.28 units of it.
	/// </summary>
	public void DefenceZombieComeBackHome()
	{
		if (GetZombieKind() == Zombie.EZombieKind.eZombieKind_Gargoyle)
		{
			HeightMoveSkyZombie(m_ReturnSearchStartPos);
		}
		else
		{
			base.transform.LookAt(m_ReturnSearchStartPos);
		}
		Move(m_ReturnSearchStartPos, false, 0f);
        CrossFadePlayAnimation(1, WrapMode.Loop);
        if ((m_ReturnSearchStartPos - base.transform.position).sqrMagnitude < 0.08f)
		{
			m_Return = false;
            CrossFadePlayAnimation(0, WrapMode.Loop);
        }
	}

	/// <summary>
	/// The list head is the current action: a first call with IsFirst true keeps it, and every
	/// other call removes the finished head, which throws if the list is already empty.
	/// </summary>
	public void SetNextDefenceAction(bool IsFirst = false)
	{
		if (!IsFirst)
		{
			this.m_DefenceActionSetList.RemoveAt(0);
		}
		if (this.m_DefenceActionSetList.Count != 0 && this.m_DefenceActionSetList[0].DefenceType == StageManager_Defence.DefenceActionType.eDefenceActionMove)
		{
			// The move target is a random point on the tile given by the action's spawn number.
			this.m_NextMovePos = ObjectManagerScript.StageManagerScript_Defence.GetTileRandPosition(this.m_DefenceActionSetList[0].ActionMove.SpawnNum);
			this.LookAt(this.m_NextMovePos, 0.5f);
            CrossFadePlayAnimation(1, WrapMode.Loop);
        }
        else if (this.m_DefenceActionSetList.Count != 0 && this.m_DefenceActionSetList[0].DefenceType == StageManager_Defence.DefenceActionType.eDefenceActionRAttack)
		{
			// The ranged-attack repeat coroutine is started by name here and keeps going until the
			// zombie dies.
			base.StartCoroutine("DelayRAttack");
            CrossFadePlayAnimation(0, WrapMode.Loop);
        }
		else if (this.m_DefenceActionSetList.Count != 0 && this.m_DefenceActionSetList[0].DefenceType == StageManager_Defence.DefenceActionType.eDefenceActionEsc)
		{
			// An escape action counts as a clear: the unit dies and leaves the stage's survivor
			// list, and the stage is cleared if the manager reports that every condition is met.
			this.Die();
			ObjectManagerScript.StageManagerScript_Defence.AddClearCount();
			ObjectManagerScript.StageManagerScript_Defence.DeleteSurvivor(base.gameObject);
			if (ObjectManagerScript.StageManagerScript_Defence.CheckGameClear())
			{
				ObjectManagerScript.StageManagerScript_Defence.SetGameClear();
			}
		}
		else if (this.m_DefenceActionSetList.Count != 0 && this.m_DefenceActionSetList[0].DefenceType == StageManager_Defence.DefenceActionType.eDefenceActionMAttack)
		{
			// m_IsCheckTarget lets CheckNextTargetWall resolve the real target; wall number 0
			// means the player.
			this.m_IsCheckTarget = true;
			if (this.m_DefenceActionSetList[0].ActionMAttack.TargetWallNum == 0)
			{
				this.m_DefAttackTaget = Zombie.E_DEF_ATTACKTARGET.TO_PLAYER;
			}
		}
		else if (this.m_DefenceActionSetList.Count != 0 && this.m_DefenceActionSetList[0].DefenceType == StageManager_Defence.DefenceActionType.eDefenceActionSearch)
		{
            this.m_DefMyTargetSurvivor = this.m_DefenceActionSetList[0].ActionSearch.TargetSurvivorSpawnNum;
            // Both the return point and the search origin are the position at the moment the
            // search action begins.
            this.m_ReturnSearchStartPos = base.transform.position;
			this.m_SearchStartPos = base.transform.position;
			this.m_Searching = true;
            // Any running search is stopped before a new one starts with this action's range.
            SearchingStop();
            SearchingStart(this.m_DefenceActionSetList[0].ActionSearch.Range);
        }
		// With no actions left, non-survivor kinds face Vector3.back and loop animation 22, and
		// survivor kinds loop animation 0.
		if (this.m_DefenceActionSetList.Count == 0)
		{
			if (GetZombieKind() != Zombie.EZombieKind.eZombieKind_Survivor)
			{
				this.LookAt(Vector3.back, 0.5f);
                CrossFadePlayAnimation(22, WrapMode.Loop);
            }
            else if (GetZombieKind() == Zombie.EZombieKind.eZombieKind_Survivor)
            {
                CrossFadePlayAnimation(0, WrapMode.Loop);
            }
        }
	}

	/// <summary>
	/// Waits one frame and ends without doing anything else.
	/// </summary>
	private IEnumerator DelayStartAnimation()
	{
		yield return null;
		yield break;
	}

	private IEnumerator DelayRAttack()
	{
		// Every gap time plus 0.5 s until m_Die is set, this raises m_DefenceActionLock; nothing
		// here lowers it again.
		while (!this.m_Die)
		{
			yield return new WaitForSeconds(this.m_ZombieType.m_DefRAttack_Gap_Time + 0.5f);
			this.m_DefenceActionLock = true;
		}
		yield break;
	}

	/// <summary>
	/// Acts only while the head action is a melee attack and m_IsCheckTarget is set. Example: walls
	/// exist, the first wall already took a hit, and TargetWallNum is 3, so it becomes 1, the
	/// target becomes TO_WALL, and the aim point comes from GetDefenceDirectWallPos(1).
	/// </summary>
	private void CheckNextTargetWall()
	{
		if (this.m_DefenceActionSetList.Count > 0 && this.m_IsCheckTarget && this.m_DefenceActionSetList[0].DefenceType == StageManager_Defence.DefenceActionType.eDefenceActionMAttack)
		{
			if (GameObject.FindGameObjectsWithTag("Defence_Wall").Length > 0)
			{
				// Once any wall has been hit, every later melee action that has walls left is sent
				// to wall number 1.
				if (this.m_DefFirstTargetDestroy)
				{
					this.m_DefenceActionSetList[0].ActionMAttack.TargetWallNum = 1;
				}
				this.m_DefAttackTaget = Zombie.E_DEF_ATTACKTARGET.TO_WALL;
			}
			// Number 0 means the player and 9 means the nearest "SV" object; a 0 or 9 overrides
			// the TO_WALL set just above even while walls exist.
			if (this.m_DefenceActionSetList[0].ActionMAttack.TargetWallNum == 0)
			{
				this.m_DefAttackTaget = Zombie.E_DEF_ATTACKTARGET.TO_PLAYER;
				this.m_DefenceActionSetList[0].ActionMAttack.TargetWallPos = this.GetDefenceDirectPlayerPos(this.m_DefenceActionSetList[0].ActionMAttack.TargetWallNum);
			}
			else if (this.m_DefenceActionSetList[0].ActionMAttack.TargetWallNum == 9)
			{
				this.m_DefAttackTaget = Zombie.E_DEF_ATTACKTARGET.TO_SUVIVOR;
				this.m_DefenceActionSetList[0].ActionMAttack.TargetWallPos = this.GetDefenceDirectSurvivorPos(this.m_DefenceActionSetList[0].ActionMAttack.TargetWallNum);
			}
			else
			{
				this.m_DefenceActionSetList[0].ActionMAttack.TargetWallPos = this.GetDefenceDirectWallPos(this.m_DefenceActionSetList[0].ActionMAttack.TargetWallNum);
				// Clearing m_Attacking when a wall target is chosen lets the attack start over
				// against the new aim point.
				this.m_Attacking = false;
			}
			this.LookAt(this.m_DefenceActionSetList[0].ActionMAttack.TargetWallPos, 0.5f);
		}
	}

	/// <summary>
	/// Searches all "Zombie"-tagged objects whose name contains "SV"; if there are none, it returns
	/// this unit's own position and leaves m_DefenceTargetWall unchanged.
	/// </summary>
	public Vector3 GetDefenceDirectSurvivorPos(int TargetWallNum)
	{
		GameObject[] zombieObjects = GameObject.FindGameObjectsWithTag("Zombie");
		List<GameObject> survivorObjects = new List<GameObject>();
		for (int i = 0; i < zombieObjects.Length; i++)
		{
			if (zombieObjects[i].name.Contains("SV"))
			{
				survivorObjects.Add(zombieObjects[i]);
			}
		}
		if (survivorObjects.Count <= 0)
		{
			return base.transform.position;
		}
		GameObject nearestSurvivor = null;
		float nearestDistance = Vector3.Distance(survivorObjects[0].transform.position, base.transform.position);
		for (int j = 0; j < survivorObjects.Count; j++)
		{
			// Nearest "SV"-named object wins, with the later one kept on a tie; nearestSurvivor is
			// never null here because the survivorObjects is non-empty and entry 0 passes the first test.
			if (nearestDistance >= Vector3.Distance(survivorObjects[j].transform.position, base.transform.position))
			{
				nearestDistance = Vector3.Distance(survivorObjects[j].transform.position, base.transform.position);
				nearestSurvivor = survivorObjects[j];
			}
		}
		// Storing the survivor as m_DefenceTargetWall makes it the object that the melee attack
		// helpers act on.
		this.m_DefenceTargetWall = nearestSurvivor;
		Vector3 targetPosition = nearestSurvivor.transform.position;
		Vector3 selfPosition = base.transform.position;
		targetPosition.y = 0f;
		// A yaw of 0 or 180 gives a tangent of zero, so inverseSlope and the divisions below become
		// infinite or NaN.
		float targetYaw = 360f - nearestSurvivor.transform.eulerAngles.y;
		float slope = Mathf.Tan(Mathf.PI / (180f / targetYaw));
		float inverseSlope = 1f / slope;
		Vector2 foot;
		// Solves the foot of the perpendicular from this unit onto the line through the target
		// whose slope is the tangent of (360 - target yaw) in radians; the result is
		// flattened to y = 0.
		foot.x = (inverseSlope * selfPosition.x + selfPosition.z + slope * targetPosition.x - targetPosition.z) / (slope + inverseSlope);
		foot.y = (slope * selfPosition.x + slope * slope * selfPosition.z - slope * targetPosition.x + targetPosition.z) / (1f + slope * slope);
		Vector3 result = new Vector3(foot.x, 0f, foot.y);
		// The foot has y = 0 and the survivor keeps its height, so this distance also includes
		// that height. Example: with localScale.x 4 the limit is 2, so a foot 3 units away is
		// pulled back to 2 units along the same direction.
		float footDistanceSqr = (result - nearestSurvivor.transform.position).sqrMagnitude;
		float halfWidth = nearestSurvivor.transform.localScale.x * 0.5f;
		if (footDistanceSqr > halfWidth * halfWidth)
		{
			Vector3 normalized = (result - nearestSurvivor.transform.position).normalized;
			result = nearestSurvivor.transform.position + normalized * (nearestSurvivor.transform.localScale.x / 2f);
			return result;
		}
		return result;
	}

	/// <summary>
	/// Uses the same foot-and-clamp method as the survivor version, with the player's transform as
	/// the target line; the player always becomes m_DefenceTargetWall.
	/// </summary>
	public Vector3 GetDefenceDirectPlayerPos(int TargetWallNum)
	{
		Transform playerTransform = ObjectManagerScript.Player.transform;
		this.m_DefenceTargetWall = playerTransform.gameObject;
		Vector3 targetPosition = playerTransform.position;
		Vector3 selfPosition = base.transform.position;
		targetPosition.y = 0f;
		float targetYaw = 360f - this.m_DefenceTargetWall.transform.eulerAngles.y;
		float slope = Mathf.Tan(Mathf.PI / (180f / targetYaw));
		float inverseSlope = 1f / slope;
		Vector2 foot;
		foot.x = (inverseSlope * selfPosition.x + selfPosition.z + slope * targetPosition.x - targetPosition.z) / (slope + inverseSlope);
		foot.y = (slope * selfPosition.x + slope * slope * selfPosition.z - slope * targetPosition.x + targetPosition.z) / (1f + slope * slope);
		Vector3 result = new Vector3(foot.x, 0f, foot.y);
		float footDistanceSqr = (result - this.m_DefenceTargetWall.transform.position).sqrMagnitude;
		float halfWidth = this.m_DefenceTargetWall.transform.localScale.x * 0.5f;
		if (footDistanceSqr > halfWidth * halfWidth)
		{
			Vector3 normalized = (result - this.m_DefenceTargetWall.transform.position).normalized;
			result = this.m_DefenceTargetWall.transform.position + normalized * (this.m_DefenceTargetWall.transform.localScale.x / 2f);
			return result;
		}
		return result;
	}

	/// <summary>
	/// Picks the wall whose m_WallNum matches (the last match if several do), or else the nearest
	/// wall, with the later wall kept on a tie.
	/// </summary>
	public Vector3 GetDefenceDirectWallPos(int TargetWallNum)
	{
		GameObject[] walls = GameObject.FindGameObjectsWithTag("Defence_Wall");
		GameObject targetWall = null;
		for (int i = 0; i < walls.Length; i++)
		{
			if (walls[i].GetComponent<DefenceWall>().m_WallNum == TargetWallNum)
			{
				targetWall = walls[i];
			}
		}
		if (targetWall == null)
		{
			// With no walls left the miss counts as a fail: on game over this returns the origin,
			// otherwise this unit's own position, and m_DefenceTargetWall is left unchanged in
			// both cases.
			if (walls.Length == 0)
			{
				ObjectManagerScript.StageManagerScript_Defence.AddFailCount();
				if (ObjectManagerScript.StageManagerScript_Defence.CheckGameOver())
				{
					ObjectManagerScript.StageManagerScript_Defence.SetGameOver();
					return new Vector3(0f, 0f, 0f);
				}
				return base.transform.position;
			}
			// An empty wall list has returned above, so walls[0] here always exists.
			float nearestDistance = Vector3.Distance(walls[0].transform.position, base.transform.position);
			for (int j = 0; j < walls.Length; j++)
			{
				if (nearestDistance >= Vector3.Distance(walls[j].transform.position, base.transform.position))
				{
					nearestDistance = Vector3.Distance(walls[j].transform.position, base.transform.position);
					targetWall = walls[j];
				}
			}
		}
		// From here on the aim point uses the same foot-of-perpendicular and half-width clamp as
		// the survivor and player versions.
		this.m_DefenceTargetWall = targetWall;
		Vector3 targetPosition = targetWall.transform.position;
		Vector3 selfPosition = base.transform.position;
		targetPosition.y = 0f;
		float targetYaw = 360f - targetWall.transform.eulerAngles.y;
		float slope = Mathf.Tan(Mathf.PI / (180f / targetYaw));
		float inverseSlope = 1f / slope;
		Vector2 foot;
		foot.x = (inverseSlope * selfPosition.x + selfPosition.z + slope * targetPosition.x - targetPosition.z) / (slope + inverseSlope);
		foot.y = (slope * selfPosition.x + slope * slope * selfPosition.z - slope * targetPosition.x + targetPosition.z) / (1f + slope * slope);
		Vector3 result = new Vector3(foot.x, 0f, foot.y);
		float footDistanceSqr = (result - targetWall.transform.position).sqrMagnitude;
		float halfWidth = targetWall.transform.localScale.x * 0.5f;
		if (footDistanceSqr > halfWidth * halfWidth)
		{
			Vector3 normalized = (result - targetWall.transform.position).normalized;
			result = targetWall.transform.position + normalized * (targetWall.transform.localScale.x / 2f);
			return result;
		}
		return result;
	}

	/// <summary>
	/// Gargoyle, shooter and doctor-shooter kinds take the target's height before comparing, so
	/// only horizontal distance counts for them; arrival means a squared distance under 1, which is
	/// within one unit.
	/// </summary>
	public bool CheckDefencePosArrived(Vector3 TargetPos, float Dist = 1f)
	{
		Vector3 position = base.transform.position;
		if (GetZombieKind() == Zombie.EZombieKind.eZombieKind_Gargoyle || GetZombieKind() == Zombie.EZombieKind.eZombieKind_DoctorShooter || GetZombieKind() == Zombie.EZombieKind.eZombieKind_Shooter)
		{
			position.y = TargetPos.y;
		}
		if ((TargetPos - position).sqrMagnitude < 1f)
		{
			return true;
		}
		return false;
	}

	public void DefenceZombieStart()
	{
		this.m_Enable = true;
		this.m_Created = false;
        PlayAnimation(1, WrapMode.Loop, false, 0f);
        // HP is scaled by the level's percentage, for example 200 × 150 / 100 = 300, and current
        // HP starts full at that value.
        this.m_Final_HP = this.m_Original_HP * (ObjectManagerScript.StageManagerScript_Defence.GetLevelInfoValue().ZombieHPPercent / 100f);
		this.m_CurrentHP = this.m_Final_HP;
	}

	/// <summary>
	/// The move type is set to OnBuildingMove whatever the value of v.
	/// </summary>
	public void SetDefencePosOnBuilding(bool v)
	{
		this.m_DefencePosOnBuilding = v;
		this.m_DefenceOnBuildingType = Zombie.EDefenceMoveType.OnBuildingMove;
	}

	/// <summary>
	/// Each hit lowers the survivor's m_DefenceCurrentAttackedCount by one. A count of 3 lasts two
	/// hits and dies on the third, which adds a fail and can end the game; m_Attacking is cleared
	/// so the search loop can engage again.
	/// </summary>
	private void AttackDefenceSurvivor()
	{
		if ((this.m_CurrentTrackingTargetSurvivor != null) && (this.m_CurrentTrackingTargetSurvivor.gameObject.GetComponent<Survivor>() != null))
		{
			this.m_CurrentTrackingTargetSurvivor.gameObject.GetComponent<Survivor>().m_DefenceCurrentAttackedCount--;
			this.m_Attacking = false;
			if (this.m_CurrentTrackingTargetSurvivor.gameObject.GetComponent<Survivor>().m_DefenceCurrentAttackedCount <= 0)
			{
				this.m_CurrentTrackingTargetSurvivor.GetComponent<Survivor>().SurvivorDie();
				ObjectManagerScript.StageManagerScript_Defence.AddFailCount();
				if (ObjectManagerScript.StageManagerScript_Defence.CheckGameOver())
				{
					ObjectManagerScript.StageManagerScript_Defence.SetGameOver();
				}
			}
			else
			{
				// A survivor that lives is marked hit and set to idle; escaping survivors also
				// start their own CheckSurvivorNoAttackProgressTime coroutine.
				this.m_CurrentTrackingTargetSurvivor.GetComponent<Survivor>().SetDefSurvivorHitted(true);
				this.m_CurrentTrackingTargetSurvivor.GetComponent<Survivor>().ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_Idle);
				if (this.m_CurrentTrackingTargetSurvivor.GetComponent<Survivor>().GetDef_Esc_Survivor())
				{
					this.m_CurrentTrackingTargetSurvivor.GetComponent<Survivor>().StartCoroutine(this.m_CurrentTrackingTargetSurvivor.GetComponent<Survivor>().CheckSurvivorNoAttackProgressTime());
				}
			}
		}
	}

	private void AttackDefencePlayer()
	{
		// The player hit is passed to the action component's continuing melee attack, and only
		// when a target object has been resolved.
		if (this.m_DefenceTargetWall != null)
		{
			this.m_ActionZombie.ActionMeleeAttack_Continue();
		}
	}

	/// <summary>
	/// Acts only on a wall with HP above 0; the first hit sets m_DefFirstTargetDestroy, which
	/// CheckNextTargetWall later uses to retarget wall 1.
	/// </summary>
	private void AttackDefenceWall()
	{
		if (this.m_DefenceTargetWall != null && this.m_DefenceTargetWall.GetComponent<DefenceWall>().m_WallHP > 0f)
		{
			if (!this.m_DefFirstTargetDestroy)
			{
				this.m_DefFirstTargetDestroy = true;
			}
			float damage = this.GetDamagePropery();
			// Damage is scaled by the level's percentage, for example 10 × 80 / 100 = 8.
			damage *= ObjectManagerScript.StageManagerScript_Defence.GetLevelInfoValue().ZombieDamagePercent / 100f;
			// The HP before the hit is captured so the HP bar receives both the old and new
			// values.
			int hp = (int) this.m_DefenceTargetWall.gameObject.GetComponent<DefenceWall>().m_WallHP;
			this.m_DefenceTargetWall.gameObject.GetComponent<DefenceWall>().m_WallHP -= damage;
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.HPBarManage(hp, (int)this.m_DefenceTargetWall.GetComponent<DefenceWall>().m_WallHP, this.m_DefenceTargetWall.GetComponent<DefenceWall>().m_WallNum, true);
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.HPBarManage_Force((int) this.m_DefenceTargetWall.GetComponent<DefenceWall>().m_WallHP, this.m_DefenceTargetWall.GetComponent<DefenceWall>().m_WallNum, true);
			if (this.m_DefenceTargetWall.GetComponent<DefenceWall>().m_WallHP < 0f)
			{
				this.m_DefenceTargetWall.GetComponent<DefenceWall>().m_WallHP = 0f;
			}
			this.m_DefenceTargetWall.GetComponent<DefenceWall>().ShowHPBar(this.m_DefenceTargetWall.GetComponent<DefenceWall>().m_WallHP, false);
			// A new damage label is loaded and placed under the "2DEffect" object on every hit,
			// showing the scaled damage at the wall's position.
			GameObject damageLabel = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Effect/UI_Damage", typeof(GameObject))) as GameObject;
			damageLabel.transform.parent = GameObject.Find("2DEffect").transform;
			damageLabel.GetComponent<DamageUI>().SetEnable(true, this.m_DefenceTargetWall.transform.position, damage, this.m_DamageLabelColor);
			// A destroyed wall is untagged so later "Defence_Wall" searches skip it, plays its
			// break animation if it has one, leaves the stage's wall list and adds a fail.
			if (this.m_DefenceTargetWall.GetComponent<DefenceWall>().m_WallHP <= 0f && this.m_DefenceTargetWall)
			{
				this.m_DefenceTargetWall.tag = "Untagged";
				if (this.m_DefenceTargetWall.GetComponent<Animation>() != null)
				{
					this.m_DefenceTargetWall.GetComponent<Animation>().Play("Door01_break");
				}
				ObjectManagerScript.StageManagerScript_Defence.DeleteWallList(this.m_DefenceTargetWall);
				ObjectManagerScript.StageManagerScript_Defence.AddFailCount();
				if (ObjectManagerScript.StageManagerScript_Defence.CheckGameOver())
				{
					ObjectManagerScript.StageManagerScript_Defence.SetGameOver();
				}
			}
		}
	}

	public bool GetIsCreated()
	{
		return m_Created;
	}

	public void AnimStartInit()
	{
		// Registers this zombie with the enemy manager's list of newly created zombies.
		ObjectManagerScript.ManagerEnemyScript.AddNewCreatedZombie(base.gameObject);
	}

    public virtual Zombie.ZombieAttribute GetZombieAttribute()
    {
        return this.m_ZombieAttribute;
    }

    public virtual void SetZombieAttribute(Zombie.ZombieAttribute Attribute)
    {
        this.m_ZombieAttribute = Attribute;
    }

    /// <summary>
    /// Adds the current gun's extra percentage only when the arcane type matches this zombie's
    /// attribute, for example 100 with 20% gives 120. Every other case returns Damage unchanged and
    /// sets the label colour to green, while a match leaves the colour as it was.
    /// </summary>
    public float ReturnAttributeDamage(Gun.GunArcane GunArcane, float Damage)
    {
        float arcaneExtraPercent = ObjectManagerScript.PlayerScript.GetCurrentGun().GetComponent<Gun>().GetGunArcaneExtraDamagePercent();
        if (GunArcane == Gun.GunArcane.NONE)
        {
            this.m_DamageLabelColor = Color.green;
            return Damage;
        }
        if (GunArcane == Gun.GunArcane.POWER)
        {
            if (this.m_ZombieAttribute == Zombie.ZombieAttribute.POWER)
            {
                Damage += Damage * (arcaneExtraPercent * 0.01f);
                return Damage;
            }
        }
        else if (GunArcane == Gun.GunArcane.MACHINE)
        {
            if (this.m_ZombieAttribute == Zombie.ZombieAttribute.MACHINE)
            {
                Damage += Damage * (arcaneExtraPercent * 0.01f);
                return Damage;
            }
        }
        else if (GunArcane == Gun.GunArcane.SPIRIT && this.m_ZombieAttribute == Zombie.ZombieAttribute.SPIRIT)
        {
            Damage += Damage * (arcaneExtraPercent * 0.01f);
            return Damage;
        }
        this.m_DamageLabelColor = Color.green;
        return Damage;
    }

    public void SetLockOnTargetDieZombie(bool b)
    {
        this.m_IsLockOnTargetDie = b;
    }

    public bool GetLockOnTargetDieZombie()
    {
        return this.m_IsLockOnTargetDie;
    }

    public void SetDefLastZombie(bool b)
    {
        this.m_DefLastZombie = b;
    }

    public bool GetDefLastZombie()
    {
        return this.m_DefLastZombie;
    }

    /// <summary>
    /// Compares references and skips a survivor that is already listed, so the list holds no
    /// duplicates.
    /// </summary>
    public void AddSurvivorList(GameObject Survivor)
    {
        for (int i = 0; i < this.m_DefSurvivorList.Count; i++)
        {
            if (this.m_DefSurvivorList[i] == Survivor)
            {
                return;
            }
        }
        this.m_DefSurvivorList.Add(Survivor);
    }

    public void SetSurvivorList(List<GameObject> SurvivorList)
    {
        // Keeps the caller's list object itself, so later AddSurvivorList calls and the caller's
        // own changes affect the same list.
        this.m_DefSurvivorList = SurvivorList;
    }

    public void SetSearchingState(bool b)
    {
        this.m_Searching = b;
    }

    public bool GetSearchingState()
    {
        return this.m_Searching;
    }

    public bool GetAttackingState()
    {
        return this.m_Attacking;
    }

    public void SetTrakingState(bool b)
    {
        this.m_Tracking = b;
    }

    public bool GetTrackingState()
    {
        return this.m_Tracking;
    }

    /// <summary>
    /// Returns the nearest survivor, with the later one kept on a tie, or null when the list is
    /// empty or the nearest is beyond Range. Example: with distances 3 and 7, Range 5 gives the
    /// first and Range 2 gives null.
    /// </summary>
    public GameObject GetNearSurvivor(List<GameObject> SurvivorList, float Range)
    {
        Vector3 position = base.transform.position;
        float nearestDistance = 99999.9f;
        GameObject result = null;
        for (int i = 0; i < SurvivorList.Count; i++)
        {
            if (nearestDistance >= Vector3.Distance(base.transform.position, SurvivorList[i].transform.position))
            {
                nearestDistance = Vector3.Distance(base.transform.position, SurvivorList[i].transform.position);
                result = SurvivorList[i];
            }
        }
        if (nearestDistance <= Range)
        {
            return result;
        }
        return null;
    }

    /// <summary>
    /// The range check includes the boundary, so a distance exactly equal to Range counts as in
    /// range.
    /// </summary>
    public bool CheckTrankingSurvivor(GameObject Survivor, float Range)
    {
        float distance = Vector3.Distance(base.transform.position, Survivor.transform.position);
        if (distance <= Range)
        {
            return true;
        }
        return false;
    }

    public void SetDefAttacking(bool b)
    {
        this.m_Attacking = b;
    }

    public void SetDefAttackWaiting(bool b)
    {
        this.m_AttackWaiting = b;
    }

    /// <summary>
    /// Stops the search and melee-delay coroutines and clears every state flag, so the search loop
    /// cannot restart an attack after death.
    /// </summary>
    public void SetDieFormDefenceMode()
    {
        SearchingStop();
        StopNextMAttackDelay();
        this.m_Searching = false;
        this.m_Tracking = false;
        this.m_Attacking = false;
        this.m_AttackWaiting = false;
        this.m_AttackWaitFlag = false;
    }

    public void CrossFadePlayAnimation(int AnimIndex, WrapMode Mode = WrapMode.Loop)
    {
        // Calling again with the animation already playing does nothing, so per-frame callers do
        // not restart the crossfade.
        if (GetAnimName() != AnimIndex)
        {
            this.GetComponent<Animation>().CrossFade(GetAnimation(AnimIndex));
            this.animation[GetAnimation(AnimIndex)].wrapMode = Mode;
            float tmp = GetAnimDuration(AnimIndex);
            PlayAnimation(AnimIndex, Mode, false);           
        }
    }

    /// <summary>
    /// Does the same reset as on death and then returns the zombie to animation 0.
    /// </summary>
    public virtual void SetDefGameEnd(bool IsGameClear)
    {        
        SearchingStop();
        StopNextMAttackDelay();
        this.m_Searching = false;
        this.m_Tracking = false;
        this.m_Attacking = false;
        this.m_AttackWaiting = false;
        this.m_AttackWaitFlag = false;        
        CrossFadePlayAnimation(0, WrapMode.Loop);
    }
    public virtual void SetDef_Survivor_BornToTileNum(int Num)
    {
        this.m_Def_Born_TileNum = Num;
    }

    public virtual int GetDef_Survivor_BornToTileNum()
    {
        return this.m_Def_Born_TileNum;
    }

    public virtual void SetDef_Esc_Suvivor(bool b)
    {
        this.m_IsEscSurvivor = b;
    }

    public virtual bool GetDef_Esc_Survivor()
    {
        return this.m_IsEscSurvivor;
    }

    /// <summary>
    /// Moves one vertical step per call so the height arrives when the horizontal move does.
    /// Example: a height gap of 3, a full distance of 10 and speed 5 give 10 / 5 = 2 s to arrive,
    /// so the step is 3 / 2 = 1.5 units per second times deltaTime. It then turns to face the
    /// target at its own height.
    /// </summary>
    void HeightMoveSkyZombie(Vector3 TargetPos)
    {
        float Distance;

        if(base.transform.position.y <= TargetPos.y)
        {
            Distance = TargetPos.y - base.transform.position.y;            
            m_IsUpMove = true;
        }
        else
        {
            Distance = base.transform.position.y - TargetPos.y;            
            m_IsUpMove = false;
        }

        if (m_IsUpMove == false)
        {
            if(base.transform.position.y >= TargetPos.y)
            {
                //하강 중                    
                float RealSpeed;
                RealSpeed = Vector3.Distance(base.transform.position, TargetPos) / GetSpeed();

                base.transform.Translate(0, -(Distance/ RealSpeed)*Time.deltaTime, 0);
            }
        }
        else if(m_IsUpMove == true)
        {
            if(base.transform.position.y <= TargetPos.y)
            {
                //상승 중
                float RealSpeed;
                RealSpeed = Vector3.Distance(base.transform.position, TargetPos) / GetSpeed();

                base.transform.Translate(0, (Distance / RealSpeed) * Time.deltaTime, 0);
            }
        }
 
        Vector3 NewPosition = TargetPos;
        NewPosition.y = base.transform.position.y;
        base.transform.LookAt(NewPosition);        
    }

    /// <summary>
    /// Serializable so each clip entry, the zombie variants and their clips can be filled in the
    /// inspector.
    /// </summary>
    [Serializable]
    public class AnimationMainClipInfo
    {
        public string key;
        public AnimName.EZombieAniName name;
        public Zombie.ZombieTypeAnimInfo[] CharacterAnimList;
    }
    [Serializable]
    public class ZombieTypeAnimInfo
    {
        public string key;
        public GameObject ZombieObject;
        public AnimationClip[] animation;
    }
    public enum EDefenceMoveType
    {
        OnBuildingMove,
        OnBuildingMove_FallingPos,
        Falling,
        Falling2
    }
    public enum EHitType
    {
        eHitType_Head,
        eHitType_Body,
        eHitType_Leg,
        eHitType_Weapon
    }
    /// <summary>
    /// Holds one hit's data: the body region, the collider struck, damage, slug index, hit point
    /// and a penetration delay.
    /// </summary>
    public struct HitInfo
    {
        public Zombie.EHitType hitType;
        public Collider hitCollier;
        public float damage;
        public int SlugIndex;
        public Vector3 HitPoint;
        public float PenentrationDelay;
    }
    /// <summary>
    /// Gargoyle, Shooter and DoctorShooter get height-free arrival checks, Gargoyle also gets
    /// flattened turning, and Survivor gets animation 0 when its action list runs out.
    /// </summary>
    public enum EZombieKind
    {
        eZombieKind_None,
        eZombieKind_Walker,
        eZombieKind_Runner,
        eZombieKind_Ranger,
        eZombieKind_Shooter,
        eZombieKind_WomenLaser,
        eZombieKind_Workman,
        eZombieKind_Survivor,
        eZombieKind_Shield,
        eZombieKind_Footballer,
        eZombieKind_Drunken,
        eZombieKind_Item,
        eZombieKind_Gargoyle,
        eZombieKind_DoctorShooter
    }
    public enum SpeedType
    {
        eWayVertical,
        eWayHorizontal,
        eThreat,
        eMAttack,
        eEsc,
        eEscMove,
        eHomingSurviver,
        eGargoyleHommingPC
    }
    /// <summary>
    /// Matched by name against Gun.GunArcane in ReturnAttributeDamage; POWER has the explicit value
    /// 4.
    /// </summary>
    public enum ZombieAttribute
    {
        NONE,
        MACHINE,
        SPIRIT,
        POWER = 4
    }
}
