/*
 * Steers one zombie through its movement pattern: first any jump zone or queued enter zones, then
 * the entries of its waypoint property (with repeat and reverse loops replayed from zones already
 * visited), and finally a final point whose behaviour comes from the move type of its MAttack
 * property. It never moves the zombie itself; it only sets move targets and calls ChangeAction on
 * the ActionZombie, which reports back through DoArriveTarget and OnActionComplete while the owner
 * calls Update each frame. Initialize must run first and leaves the process stopped until Run,
 * Play or Continue is called. Range attacks at waypoints and moving shots on the way are tracked
 * in counters shared by DoWait, Update, MovingShot and OnActionComplete. Meeting points with the
 * player come from GetMeetPlayerPosition, which halves the zombie–player gap along z against the
 * player's per-stage speed profile.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZombiePatternProcess : BaseObject
{
	/// <summary>
	/// The zombie being driven; its properties, formations, zone lists and flags are read and
	/// written throughout.
	/// </summary>
	protected Zombie m_Zombie = null;
	protected ActionZombie m_ZombieAction = null;

	/// <summary>
	/// Stays false until the first Run, which makes that call use DoStart and later calls use
	/// DoContinue.
	/// </summary>
	private bool m_Start = false;
	/// <summary>
	/// While true, Update returns at once; Initialize sets it, so nothing happens per frame until
	/// Run, Play or Continue clears it.
	/// </summary>
	private bool m_Stop = false;

	/// <summary>
	/// Index into the waypoint property's m_WayPoint array; once it reaches the array length,
	/// DoNext and DoContinue go to the final point. Taking an enter zone decrements it (possibly to
	/// -1) so that the increment in DoWait after that arrival lands back on the same waypoint.
	/// </summary>
	protected int m_CurrentWayIndex = 0;
	/// <summary>
	/// The SubWayPoint entry picked at random for the current waypoint when its zone is not chosen
	/// automatically.
	/// </summary>
	protected int m_CurrentSubWayIndex = 0;

	/// <summary>
	/// Set once GoLastPoint or ResetMAttack has issued the final target; from then on
	/// DoArriveTarget handles arrival by move type instead of advancing waypoints, and
	/// CheckObjectAvoid returns it.
	/// </summary>
	public bool m_FinalPointIng = false;				// EnterZone 방식이 아닌 다른 방식으로 들어온 경우 체크.
	// ex) MAttack_Idle , MAttack_Away , MAttack_ZombieEscape , WayPoint_LeftRight , WayPoint_RightLeft ...

	private float m_FinalPointX = 0;
	/// <summary>
	/// Counts every DoArriveTarget call; GetCurrentArriveIndex returns it.
	/// </summary>
	protected int m_ArriveCount = 0;
	
	/// <summary>
	/// While true, each step's zone is read from m_WayPointList at m_CurrentWayPointIndex instead
	/// of being chosen anew.
	/// </summary>
	private bool m_Repeat = false; // Repeat의 경우 오브젝트의 수명에서 문제가 생겨 처리.
	/// <summary>
	/// Passes left in the repeat loop; CheckRepeatEnd decrements it each time the replay index
	/// reaches the end of m_WayPointList.
	/// </summary>
	private int m_RepeatCount = 0;

	/// <summary>
	/// While true, steps replay earlier zones backward then forward, driven by CheckReverseEnd.
	/// </summary>
	private bool m_Reverse = false;
	private int m_ReverseCount = 0;
	/// <summary>
	/// Direction of the reverse walk: -1 steps back through m_WayPointList, 1 steps forward.
	/// </summary>
	private int m_ReverseDir = 0;

	/// <summary>
	/// Each zone chosen for a normal waypoint is appended here, so its entries follow the waypoint
	/// order; a null is appended when a repeat or reverse loop ends, which keeps its length in step
	/// with m_CurrentWayIndex.
	/// </summary>
	private List<Zone> m_WayPointList = null;
	private bool m_RepeatReverseEnd = false;
	/// <summary>
	/// Position inside m_WayPointList used while a repeat or reverse loop is replaying zones.
	/// </summary>
	private int m_CurrentWayPointIndex = 0;

	/// <summary>
	/// Range shots left at the current waypoint; loaded from m_RAttack_Count on arrival and
	/// decremented when StopAttackRange completes, and DoWait keeps attacking while it is above
	/// zero.
	/// </summary>
	protected int m_rangeAttackCount = 0;
	/// <summary>
	/// Wait before firing, taken from the zombie's m_RAttack_Wait_Time and lengthened if needed so
	/// a running moving-shot animation can finish.
	/// </summary>
	protected float m_rangeAttackWaitTime = 0;
	/// <summary>
	/// Set on waypoint arrival so that the next DoWait makes its one-time wait-only decision.
	/// </summary>
	protected bool m_rangeAttackWaitCheck = false;
	/// <summary>
	/// When true, the WaitStopAttackRange state only waits and then resumes moving instead of
	/// firing.
	/// </summary>
	protected bool m_rangeAttackWaitOnly = false;
	/// <summary>
	/// Armed by DoWait; Update then waits for the whole formation to arrive before deciding between
	/// waiting and firing.
	/// </summary>
	protected bool m_rangeAttackStart = false;

	/// <summary>
	/// True from DoArriveTarget until a new target is issued; only a zombie in this state calls
	/// RAttackReady for its formation.
	/// </summary>
	protected bool m_arriveNow = false;
	/// <summary>
	/// Weapon count handed to WeaponReady when checking whether a shot can be fired.
	/// </summary>
	private int m_WeaponCount = 0;
	/// <summary>
	/// Time since the last moving-shot attempt, compared with m_MovingShotWaitTime.
	/// </summary>
	private float m_MovingShotElapsedTime = 0;
	private float m_MovingShotWaitTime = 0;
	/// <summary>
	/// Enabled when the zombie type asks for moving shots on waypoints or at the final point;
	/// cleared once the zombie falls behind the exit threat line in front of the player.
	/// </summary>
	private bool m_MovingShot = false;
	/// <summary>
	/// Moving shots left; while it still equals the configured count, no shot has been tried yet.
	/// </summary>
	private int m_MovingShotCount = 0;
	/// <summary>
	/// Set once the formation has all arrived; after that Update calls MovingShot every frame while
	/// moving shots are on.
	/// </summary>
	private bool m_MovingShotReady = false;
	/// <summary>
	/// True while a moving-shot attack action plays; it blocks new shots and makes DoArriveTarget
	/// return early, and OnActionComplete clears it.
	/// </summary>
	private bool m_MovingShotStart = false;

	/// <summary>
	/// Range attack type of the current waypoint; None keeps DoWait from starting a waypoint range
	/// attack.
	/// </summary>
	public ZombiePropertyWayPoint.RAttackType m_RAttackType = ZombiePropertyWayPoint.RAttackType.None;

	protected GameObject m_AttackTarget = null;
	/// <summary>
	/// Countdown used while in WaitStopAttackRange; reduced by deltaTime in Update.
	/// </summary>
	protected float m_waitTime = 0;
	protected ZombiePropertyMAttack.E_MoveType m_PrevMoveType = ZombiePropertyMAttack.E_MoveType.eMove_None;
	/// <summary>
	/// Final-point behaviour chosen by SetLastPoint and switched on arrival (for example IdleMove
	/// becomes Idle).
	/// </summary>
	protected ZombiePropertyMAttack.E_MoveType m_CurrentMoveType = ZombiePropertyMAttack.E_MoveType.eMove_None;

	/// <summary>
	/// Accumulates frame time between homing retargets in ChangeTarget.
	/// </summary>
	protected float m_Homing_Response_Check_Time = 0;
	/// <summary>
	/// Offset in z ahead of the player; a zombie whose z drops below player z plus this value stops
	/// moving shots.
	/// </summary>
	protected float m_MAttack_Exit_Threat_Line = 0;

	private Player m_PlayerScript;
	/// <summary>
	/// Keeps the switch to the MAttack formation to a single time; ResetMAttack also sets it.
	/// </summary>
	private bool m_FomationChange = false;

	/// <summary>
	/// The first escape of a survivor keeps its existing escape zone; later escapes look up a new
	/// one.
	/// </summary>
	private bool m_MoveEscapeFirst = true;
	public bool m_GoingToEnterZone = false;		// Debug에 표시하기 위해서 플래그 설정.

	public ZombiePatternProcess ()
	{
		
	}

	/// <summary>
	/// Calls BaseObject's Awake, binds the zombie and its action, and clears the pattern state so
	/// the process can be reused for a new spawn.
	/// </summary>
	public void Initialize(Zombie Zombie, ActionZombie ZombieAction)
	{
		Awake ();
		
		m_Zombie = Zombie;
		m_ZombieAction = ZombieAction;

		/////////////////////
		// Reset
		m_AttackTarget = ObjectManagerScript.Player;
		m_PlayerScript = ObjectManagerScript.PlayerScript;

		m_WayPointList = new List<Zone>();

		m_Start  = false;
		// Left stopped so Update does nothing until Run starts the pattern.
		m_Stop = true;

		m_MAttack_Exit_Threat_Line = m_Zombie.GetZombieType().m_MAttack_Exit_Threat_Line;

		m_CurrentMoveType = ZombiePropertyMAttack.E_MoveType.eMove_None;
	
		m_Repeat = false;
		m_RepeatCount = 0;

		m_Reverse = false;
		m_ReverseCount = 0;
		m_ReverseDir = 0;

		m_ArriveCount = 0;

		m_rangeAttackCount = 0;
		m_rangeAttackWaitTime = 0;
		m_rangeAttackStart = false;

		m_WeaponCount = 0;
		m_MovingShotElapsedTime = 0;
		m_MovingShotWaitTime = 0;
		m_MovingShot = false;
		m_MovingShotCount = 0;
		m_MovingShotReady = false;
		m_MovingShotStart = false;

		m_WayPointList.Clear();
		m_CurrentWayIndex = 0;
		m_CurrentSubWayIndex = 0;

		m_FinalPointIng = false;
		m_FomationChange = false;
		m_arriveNow = false;

		m_MoveEscapeFirst = true;

		m_GoingToEnterZone = false;
	}

	public void Reset()
	{
		
	}

	/// <summary>
	/// The first call picks an initial target through DoStart; later calls resume the current step
	/// through DoContinue, which re-issues the move without choosing a new zone.
	/// </summary>
	public void Run()
	{
		m_Stop = false;

		if (!m_Start)
		{
			DoStart ();

			m_Start = true;
		}
		else
		{
			DoContinue ();
		}
	}

	public void Play()
	{
		m_Stop = false;
	}

	public void Stop()
	{
		m_Stop = true;
	}
	
	/// <summary>
	/// True resumes the current step as it was; false advances to the next step through DoNext.
	/// </summary>
	public void Continue(bool Continue)
	{
		m_Stop = false;

		if (Continue)
		{
			DoContinue ();
		}
		else
		{
			DoNext();
		}
	}

	/// <summary>
	/// Per-frame logic, chosen by the current action type; it does nothing while stopped.
	/// </summary>
	public void Update()
	{
		if (m_Stop)
		{
			return;
		}

		Vector3 zombiePos = m_Zombie.GetPosition();

		// Movement-type actions: switch formation once, run moving shots, and retarget homing
		// zombies.
		if ( (m_ZombieAction.GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_MoveTarget) ||
		     (m_ZombieAction.GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_ObstacleAvoid) ||  // 이런경우 필요 할 수 있다. reset 되지 않은 것.
		     (m_ZombieAction.GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_Idle) ||
		     (m_ZombieAction.GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_Away) ||
		     (m_ZombieAction.GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_Escape) ||
		     (m_ZombieAction.GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zomble_HomingPC2) )
		{
			// The MAttack formation is switched at most once, after zone entry has started and the
			// zombie has entered its trigger.
			if (m_ZombieAction.m_ZoneEnterStart && !m_FomationChange && m_Zombie.IsTriggerEnter())
			{
				m_Zombie.ChangeMAttackFomation();
				m_FomationChange = true;
			}

			if (zombiePos.z < m_PlayerScript.GetPosition().z + m_MAttack_Exit_Threat_Line)
			{
				m_MovingShot = false;
			}

			// Moving shots first wait for the whole formation; only before any shot (count still
			// equal to the configured count) does the zombie call RAttackReady and take the
			// initial wait, and after that each frame goes to MovingShot.
			if (m_ZombieAction.IsJumpDown() == false &&
			    m_MovingShot && m_MovingShotStart == false &&
			    m_Zombie.GetRAttackFomation() != null)
			{
				if (m_MovingShotReady == false)
				{
					if (CheckFomationAllArrive())
					{
						if (m_MovingShotCount == m_Zombie.GetZombieType().m_Movingshot_Count)
						{
							m_Zombie.GetRAttackFomation().RAttackReady(m_Zombie);
							m_MovingShotWaitTime = m_Zombie.m_Movingshot_Wait_Time;
						}
						m_MovingShotReady = true;
					}
				}
				else
				{
					MovingShot();
				}
			}

			// Homing retarget runs only for the Homing_PC move type, after zone entry started and
			// while no path search is running.
			if (m_CurrentMoveType == ZombiePropertyMAttack.E_MoveType.eMove_Homing_PC && // 오브젝트 생성 후 대기했다가 Action Enter 할 시 zoneent start가 0이다.
			    m_ZombieAction.m_ZoneEnterStart &&
			    m_ZombieAction.IsFindPathRun() == false)
			{
				ChangeTarget();
			}
		}
		else if (m_ZombieAction.GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_WaitStopAttackRange)
		{
			// First phase, armed by DoWait: once the formation has all arrived, decide between a
			// timed wait and firing at once, then disarm so later frames count down.
			if (m_rangeAttackStart)
			{
				if (CheckFomationAllArrive())
				{
					if (m_arriveNow)
					{
						m_Zombie.GetRAttackFomation().RAttackReady(m_Zombie);
					}

					float waittime = m_Zombie.m_RAttack_Wait_Time;
					m_rangeAttackWaitTime = waittime;

					// Example: configured wait 0.5 and 1.2 seconds left on the current animation;
					// the wait becomes 1.2 so the moving shot's animation can finish.
					if (m_MovingShotStart)
					{
						float time = m_Zombie.GetCurrentAnimDuration() - m_Zombie.GetCurrentAnimTime();
						if (m_rangeAttackWaitTime < time)
						{
							m_rangeAttackWaitTime += (time - m_rangeAttackWaitTime);
						}
					}

					// A positive wait re-enters WaitStopAttackRange with the duration passed in
					// MyData; a zero or negative wait fires at once.
					if (m_rangeAttackWaitTime > 0)
					{
						m_waitTime = m_rangeAttackWaitTime;

						MyData md = new MyData();
						md.WriteData(m_waitTime);
						m_ZombieAction.ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_WaitStopAttackRange, true, md);
						m_MovingShot = false;
					}
					else
					{
						DoAttackRange();
					}
					m_rangeAttackStart = false;
				}
			}
			else
			{
				// Second phase: count down the wait given by the first phase or by DoAttackRange.
				m_waitTime -= Time.deltaTime;

				if (m_waitTime < 0)
				{
					// Wait-only pass: undo the count of 1 forced by DoWait, release the stop, and
					// call DoWait again, which with no shots left advances to the next step.
					if (m_rangeAttackWaitOnly)
					{
						m_rangeAttackWaitOnly = false;
						m_rangeAttackCount--;
						m_Zombie.SetStop(false);
						DoWait();
					}
					else
					{
						// A normal wait has ended, so fire; DoAttackRange may again fall back to a
						// wait-only pass.
						DoAttackRange();
					}
				}
			}
		}
		else if (m_ZombieAction.GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zomble_HomingPC2)
		{
			if (zombiePos.z < m_PlayerScript.GetPosition().z + m_MAttack_Exit_Threat_Line)
			{
				m_MovingShot = false;
			}

			if (m_ZombieAction.IsJumpDown() == false &&
				m_MovingShot && m_MovingShotStart == false)
			{
				if (m_MovingShotReady == false)
				{
					if (CheckFomationAllArrive())
					{
						if (m_MovingShotCount == m_Zombie.GetZombieType().m_Movingshot_Count)
						{
							m_Zombie.GetRAttackFomation().RAttackReady(m_Zombie);
							m_MovingShotWaitTime = m_Zombie.m_Movingshot_Wait_Time;
						}
						m_MovingShotReady = true;
					}
				}
				else
				{
					MovingShot();
				}
			}

			if (m_FomationChange == false && m_MovingShotStart && m_Zombie.IsTriggerEnter())
			{
				m_Zombie.ChangeMAttackFomation();
				m_FomationChange = true;
			}
		}
	}

	public void OnAnimEnd (int PlayAnimIndex)
	{
		
	}

	/// <summary>
	/// Callback from the action layer when an action finishes; it updates the attack counters and
	/// may start the next action.
	/// </summary>
	public void OnActionComplete(ActionZombie.EZombieActionType actionType)
	{
		if (actionType == ActionZombie.EZombieActionType.eActionType_Zombie_StopAttackRange)
		{
			// One range shot used; DoWait checks the remaining count when it runs next.
			m_rangeAttackCount--;
		}
		else if (actionType == ActionZombie.EZombieActionType.eActionType_Zombie_MoveAttackRange)
		{
			// The moving-shot animation is done, so MovingShot may try the next shot.
			if (m_MovingShot && m_MovingShotStart)
			{
				m_MovingShotStart = false;
			}

			// An escaping zombie at its final point goes back to the Escape action once it has no
			// moving shots left.
			if (m_FinalPointIng)
			{
				if (m_CurrentMoveType == ZombiePropertyMAttack.E_MoveType.eMove_Escape ||
				    m_CurrentMoveType == ZombiePropertyMAttack.E_MoveType.eMove_EscapeMove)
				{
					if (m_MovingShotCount == 0)
					{
						m_ZombieAction.ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_Escape, true);
					}
				}
			}
		}
		else if (actionType == ActionZombie.EZombieActionType.eActionType_Zomble_HomingPC2_RAttack)
		{
			if (m_MovingShot && m_MovingShotStart)
			{
				m_MovingShotStart = false;
			}

			// After the last moving shot of a HomingPC2 attack, switch formation once if a second
			// MAttack property index is set.
			if (m_MovingShotCount == 0)
			{
				if (m_FomationChange == false && m_Zombie.m_MAttackPropertyIndex2 >= 0)
				{
					m_Zombie.ChangeMAttackFomation();
					m_FomationChange = true;
				}
			}
		}
	}

	public void Complete ()
	{
		
	}

	/// <summary>
	/// Treats the current step as finished and lets DoWait choose between a range attack and the
	/// next target.
	/// </summary>
	public void Next ()
	{
		DoWait();
	}

	/// <summary>
	/// Picks the first target: a jump zone (moved along z by the creation wait distance, and for
	/// stalker spawns given an x relative to the player), else the first queued enter zone with a
	/// random x offset, else the first waypoint.
	/// </summary>
	protected virtual void DoStart()
	{
		// Direct Start
		m_GoingToEnterZone = false;
		if (m_Zombie.m_jumpZone != null)
		{
			Vector3 newPos = m_Zombie.m_jumpZone.GetPosition();
			newPos.z += m_Zombie.GetCreateRealWaitTimeDistance();

			if (m_Zombie.m_IsStalkerSpawn == 1)
			{
				newPos.x = ObjectManagerScript.PlayerScript.GetPosition().x + m_Zombie.m_StalkerSpawnDist;
			}

			m_ZombieAction.SetMoveTarget(newPos);	
			m_ZombieAction.ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_MoveTarget);	

			// The current zone is set to the jump zone so DoArriveTarget can tell this arrival
			// apart and clear the jump zone.
			m_Zombie.m_currentZone = m_Zombie.m_jumpZone;
		}
		else if (m_Zombie.m_enterZoneList.Count > 0)
		{
			m_GoingToEnterZone = true;
			Vector3 Pos = m_Zombie.m_enterZoneList[0].GetPosition();
			Pos.x += m_Zombie.GetRandomPosOffsetX();

			m_ZombieAction.SetMoveTarget( Pos );	
			m_Zombie.m_currentZone = m_Zombie.m_enterZoneList[0];
			// The enter zone is taken off the queue so that the next DoWait moves on to the
			// following one.
			m_Zombie.m_enterZoneList.RemoveAt(0);
			m_ZombieAction.ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_MoveTarget);
			// Decremented so the increment in DoWait after this arrival returns the index to the
			// same waypoint.
			m_CurrentWayIndex--;	
		}
		else
		{
			m_CurrentWayIndex = 0;
			DoNext ();
		}
	}

	/// <summary>
	/// Reports whether the current step is the last waypoint step; with a null waypoint property it
	/// is false.
	/// </summary>
	public bool IsLastWayPoint()
	{
		ZombiePropertyWayPoint waypoint = m_Zombie.GetWayPointProperty();
		if (waypoint == null)
		{
			return false;
		}

		// 현재 인덱스 + 1이 마지막 인덱스
		if (m_Repeat)
		{
			// In a repeat loop it is true only on the final pass, when the replay index sits just
			// before the repeating waypoint's own index (index 3 while m_CurrentWayIndex is 4).
			if (m_RepeatCount <= 1)
			{
				if (m_CurrentWayPointIndex + 1 == m_CurrentWayIndex) // 마지막 체크
				{
					return true;
				}
			}
		}
		else
		{
			// Otherwise true when the index is on the last entry or past it; for example length 3
			// and index 2 gives true.
			if (waypoint.m_WayPoint.Length <= m_CurrentWayIndex + 1)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Sends the zombie to the zone of the current waypoint. With Continue true the zone, speed and
	/// attack type stay as they were and only MoveTarget is issued again.
	/// </summary>
	public virtual void GoNextPoint(bool Continue)
	{
		ZombiePropertyWayPoint waypoint = m_Zombie.GetWayPointProperty();
		if (waypoint == null)
		{
			return;
		}

		// Past the last waypoint: a DoctorShooter dies, and in every case SetLastPoint picks the
		// final move type without changing the action.
		if (waypoint.m_WayPoint.Length <= m_CurrentWayIndex)
		{
			if (m_Zombie.GetZombieKind () == Zombie.EZombieKind.eZombieKind_DoctorShooter)
			{
				m_ZombieAction.DoDie();
			}

			SetLastPoint();

			return;
		}

		// First waypoint: zone entry starts here, and in jump mode the jump action takes over and
		// nothing else is set.
		if (m_CurrentWayIndex == 0)
		{
			m_Zombie.m_SkyMove = false;
			m_Zombie.m_ZoneEnterAddSpeed = 0;
			m_ZombieAction.m_ZoneEnterStart = true;

			if (m_ZombieAction.IsJumpMode())
			{
				m_ZombieAction.ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_JumpMode, true);
				return;
			}
		}
			
		if (Continue == false)
		{
			Zone newzone = null;

			// A loop starts only when none is active. Repeat starts at Repeat_EleNum; reverse
			// starts at the previous waypoint's zone and walks backward. If an entry sets both,
			// the reverse start index is the one kept.
			if (m_Repeat == false &&
			    m_Reverse == false)
			{
				if (waypoint.m_WayPoint[m_CurrentWayIndex].Repeat)
				{
					m_Repeat = true;
					m_RepeatCount = waypoint.m_WayPoint[m_CurrentWayIndex].RepeatCount;
					m_CurrentWayPointIndex = waypoint.m_WayPoint[m_CurrentWayIndex].Repeat_EleNum;
				}

				if (waypoint.m_WayPoint[m_CurrentWayIndex].Reverse)
				{
					m_Reverse = true;
					m_ReverseCount = waypoint.m_WayPoint[m_CurrentWayIndex].ReverseCount;
					m_ReverseDir = -1;

					m_CurrentWayPointIndex = m_CurrentWayIndex - 1;
				}
			}

			// During a loop the zone comes from m_WayPointList, so nothing is appended for this
			// step.
			if (m_Repeat || m_Reverse)
			{
				newzone = m_WayPointList[m_CurrentWayPointIndex];
			}
			else
			{
				// Random.Range with int bounds excludes the upper bound, so any of the count
				// sub-waypoints 0 to count-1 may be picked and looked up by id in the move zone
				// list.
				if (waypoint.m_WayPoint[m_CurrentWayIndex].ZoneAuto == false)
				{
					int count = waypoint.m_WayPoint[m_CurrentWayIndex].SubWayPoint.Length;
						
					int testZone = 0;

					testZone = UnityEngine.Random.Range(0, count);

					m_CurrentSubWayIndex = testZone;
						
					int index = waypoint.m_WayPoint[m_CurrentWayIndex].SubWayPoint[testZone];

					newzone = ObjectManagerScript.StageManagerScript.GetMoveZoneList().GetMoveZone (index);

					m_WayPointList.Add (newzone);
				}
				else
				{
					// Automatic zones are found from the X_Point and Z_Point indices relative to
					// the spawn zone, the current zone and the creation direction.
					int x_index = waypoint.m_WayPoint[m_CurrentWayIndex].X_Point;
					int z_index = waypoint.m_WayPoint[m_CurrentWayIndex].Z_Point;

					newzone = ObjectManagerScript.StageManagerScript.GetMoveZoneList().Find(z_index, x_index, m_Zombie.m_spawnZone, m_Zombie.m_currentZone, m_Zombie.m_CreateZoneDir);				
				
					m_WayPointList.Add(newzone);
				}
			}

			///////////////////////////
			// MoveTarget
			m_Zombie.m_PrevZone = m_Zombie.m_currentZone;
			Zone currentZone = m_Zombie.m_currentZone;

			m_Zombie.m_currentZone = newzone;
			m_ZombieAction.SetMoveTarget( newzone, true ); 
			
			//////////////////////////
			// Horizontal / Vertical
			if (currentZone.GetPosition().z == newzone.GetPosition().z)
			{
				m_Zombie.SetCurrentSpeed(Zombie.SpeedType.eWayHorizontal);
			}
			else
			{
				float degree = ObjectManagerScript.Util.GetDegree(newzone.GetPosition(), currentZone.GetPosition());
				if ((degree > -45 && degree < 45) || ((degree > 135 || degree < -135)))
				{
					m_Zombie.SetCurrentSpeed(Zombie.SpeedType.eWayVertical);
				}
				else
				{
					m_Zombie.SetCurrentSpeed(Zombie.SpeedType.eWayHorizontal);
				}
			}
			m_Zombie.m_OnMoveZoneMode = true;
			/////////////////////////

			if (m_Repeat == false)
			{
				m_RAttackType = waypoint.m_WayPoint[m_CurrentWayIndex].m_RAttackType;
			}
			else
			{
				m_RAttackType = waypoint.m_WayPoint[m_CurrentWayPointIndex].m_RAttackType;
			}
		}

		///////////////////////

		m_ZombieAction.ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_MoveTarget, true);
		m_arriveNow = false;

		// Moving shots are reloaded only when a new step begins, so resuming with Continue keeps
		// the count left.
		if (Continue == false)
		{
			m_MovingShot = false;
			if (m_Zombie.GetZombieType().m_Movingshot_Waypoint)
			{
				m_MovingShot = true;
				m_MovingShotCount = m_Zombie.GetZombieType().m_Movingshot_Count;
			}
		}
	}

	/// <summary>
	/// Re-aims a final-point target for Direct and InverseDirect movers; any other move type falls
	/// back to the MoveRange meeting point.
	/// </summary>
	public void SetDoctorShooterMAttackPos()
	{
		ZombiePropertyMAttack maProperty = m_Zombie.GetMAttackProperty ();

		if (maProperty != null)
		{
			if (m_CurrentMoveType == ZombiePropertyMAttack.E_MoveType.eMove_Direct)
			{
				// The meeting point with the player gives z; x stays the zombie's own, clamped to
				// the configured left and right lane bounds.
				Vector3 movePos = GetMeetPlayerPosition (m_Zombie.transform.position, ObjectManagerScript.Player.transform.position);
				movePos.x = m_Zombie.GetPosition ().x;

				float wayLeft = ObjectManagerScript.ConfigInputScript.GetZombieMoveLeft ();
				float wayRight = ObjectManagerScript.ConfigInputScript.GetZombieMoveRight ();

				if (movePos.x < wayLeft)
				{
					movePos.x = wayLeft;
				}
				else if (movePos.x > wayRight)
				{
					movePos.x = wayRight;
				}

				m_CurrentMoveType = ZombiePropertyMAttack.E_MoveType.eMove_Direct;

				// The target changes only while the player is behind the zombie in z.
				if (ObjectManagerScript.PlayerScript.GetPosition ().z < m_Zombie.transform.position.z)
				{
					m_ZombieAction.SetMoveTarget (movePos);
				}
			}
			else if (m_CurrentMoveType == ZombiePropertyMAttack.E_MoveType.eMove_InverseDirect)
			{
				Vector3 movePos = GetMeetPlayerPosition (m_Zombie.transform.position, ObjectManagerScript.Player.transform.position);
				movePos.x = m_Zombie.GetPosition ().x;
				// Same as Direct but z is replaced by the fixed constant shown.
				movePos.z = -1000000;

				float wayLeft = ObjectManagerScript.ConfigInputScript.GetZombieMoveLeft ();
				float wayRight = ObjectManagerScript.ConfigInputScript.GetZombieMoveRight ();

				if (movePos.x < wayLeft)
				{
					movePos.x = wayLeft;
				}
				else if (movePos.x > wayRight)
				{
					movePos.x = wayRight;
				}

				m_CurrentMoveType = ZombiePropertyMAttack.E_MoveType.eMove_InverseDirect;
				if (ObjectManagerScript.PlayerScript.GetPosition ().z < m_Zombie.transform.position.z)
				{
					m_ZombieAction.SetMoveTarget (movePos);
				}
			}
			else
			{
				SetLastPoint_MoveRange ();
			}
		}
	}

	/// <summary>
	/// Starts the final stage: after the same first-move jump-mode check as GoNextPoint, it marks
	/// the final point, resets the formation when a waypoint property index is set, and starts the
	/// action that matches the move type chosen by SetLastPoint.
	/// </summary>
	public virtual void GoLastPoint(bool Continue)
	{
		// 한번도 이동하지 않았을 경우
		if (m_CurrentWayIndex == 0)
		{
			m_Zombie.m_SkyMove = false;
			m_Zombie.m_ZoneEnterAddSpeed = 0;
			m_ZombieAction.m_ZoneEnterStart = true;

			if (m_ZombieAction.IsJumpMode())
			{
				m_ZombieAction.ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_JumpMode, true);
				return;
			}
		}

		m_Zombie.StartFinalPoint ();

		if (m_Zombie.m_WayPointPropertyIndex >= 0)
		{
			m_Zombie.ResetMAttackFomation ();
		}

		// SetLastPoint always returns true, so this branch always runs.
		if ( SetLastPoint() )
		{
			m_FinalPointIng = true;

			m_Zombie.m_OnMoveZoneMode = false;

			if (m_CurrentMoveType == ZombiePropertyMAttack.E_MoveType.eMove_Idle)
			{
				m_ZombieAction.ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_Idle, true);
			}
			else if (m_CurrentMoveType == ZombiePropertyMAttack.E_MoveType.eMove_Away)
			{
				m_ZombieAction.ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_Away, true);
			}
			else if (m_CurrentMoveType == ZombiePropertyMAttack.E_MoveType.eMove_Escape ||
			         m_CurrentMoveType == ZombiePropertyMAttack.E_MoveType.eMove_EscapeMove)
			{
				m_ZombieAction.ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_Escape, true);
			}
			else if (m_CurrentMoveType == ZombiePropertyMAttack.E_MoveType.eMove_Homming_Surviver)
			{
				m_ZombieAction.ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_MoveToSurvivor, true);
			}
			else if (m_CurrentMoveType == ZombiePropertyMAttack.E_MoveType.eMove_VMove)
			{
				// VMove runs as HomingPC2 at horizontal way speed, with its distance taken from
				// the MAttack property or 0 if there is none.
				m_ZombieAction.ChangeAction(ActionZombie.EZombieActionType.eActionType_Zomble_HomingPC2, true);

				m_Zombie.SetCurrentSpeed(Zombie.SpeedType.eWayHorizontal);
				m_Zombie.m_OnMoveZoneMode = true;

				ZombiePropertyMAttack maProperty = m_Zombie.GetMAttackProperty ();
				m_Zombie.m_VMoveDistance = 0;
				if (maProperty != null)
				{
					m_Zombie.m_VMoveDistance = maProperty.m_VMoveDistance;
				}
			}
			else if (m_CurrentMoveType == ZombiePropertyMAttack.E_MoveType.eMove_IntervalPreservation)
			{
				// 아무것도 하지 않는다.
			}
			else
			{
				// Other move types use MAttack speed; Gargoyle and DoctorShooter play the threat
				// motion with no action, and the rest move to the target set by SetLastPoint.
				m_Zombie.SetCurrentSpeed(Zombie.SpeedType.eMAttack);

				if (m_Zombie.GetZombieKind () == Zombie.EZombieKind.eZombieKind_Gargoyle)
				{
					m_Zombie.SetGargoyleThreatMotion();
					m_ZombieAction.ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_None, true);
				}
				else if (m_Zombie.GetZombieKind () == Zombie.EZombieKind.eZombieKind_DoctorShooter)
				{
					m_Zombie.SetGargoyleThreatMotion();
					m_ZombieAction.ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_None, true);
				}
				else
				{
					m_ZombieAction.ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_MoveTarget, true);
				}
			}

			m_arriveNow = false;

			// As in GoNextPoint, moving shots are reloaded only on a fresh entry, here using the
			// final-point setting.
			if (Continue == false)
			{
				m_MovingShot = false;
				if (m_Zombie.GetZombieType().m_Movingshot_Finalpoint)
				{
					m_MovingShot = true;
					m_MovingShotCount = m_Zombie.GetZombieType().m_Movingshot_Count;
				}
			}
		}
	}

	/// <summary>
	/// Runs after arriving at a waypoint or finishing an attack step: it either starts or keeps the
	/// waypoint range attack going, or advances to the next target.
	/// </summary>
	protected virtual void DoWait()
	{
		m_GoingToEnterZone = false;
		int maxWayPoint = 0;
		ZombiePropertyWayPoint wayProperty = m_Zombie.GetWayPointProperty ();

		if (wayProperty != null)
		{
			maxWayPoint = wayProperty.m_WayPoint.Length;
		}

		// One-time check right after arrival: if there are no shots but a wait range is
		// configured, force one wait-only pass.
		if (m_CurrentWayIndex >= 0 && maxWayPoint > 0)
		{
			float waitTimeMin = m_Zombie.GetZombieType().m_RAttack_Wait_Time_Min;
			float waitTimeMax = m_Zombie.GetZombieType().m_RAttack_Wait_Time_Max;

			if (m_rangeAttackWaitCheck)
			{
				if (waitTimeMin > 0 || waitTimeMax > 0)
				{
					m_rangeAttackWaitOnly = false;

					if (m_rangeAttackCount == 0)
					{
						m_rangeAttackCount = 1;
						m_rangeAttackWaitOnly = true;
					}
				}
				m_rangeAttackWaitCheck = false;
			}
		}

		// Attack while shots remain and the waypoint's type is not None; without a range formation
		// the zombie goes straight to its final point.
		if (m_RAttackType != ZombiePropertyWayPoint.RAttackType.None &&
			m_CurrentWayIndex >= 0 && m_rangeAttackCount > 0 &&
		    maxWayPoint > 0 && m_Zombie.GetZombieType().m_RAttack_Count != 0) 
		{
			// A wait-only pass skips arming, so Update goes directly to the countdown branch.
			if (m_rangeAttackWaitOnly == false)
			{
				m_rangeAttackStart = true;
			}

			if (m_Zombie.GetRAttackFomation () != null)
			{
				m_ZombieAction.ChangeAction (ActionZombie.EZombieActionType.eActionType_Zombie_WaitStopAttackRange, true);
			}
			else
			{
				GoLastPoint (false);
			}
		}
		else
		{
			// Advance: loops step through their replay indices, otherwise the waypoint index moves
			// on.
			if (m_Reverse)
			{
				CheckReverseEnd();
			}
			else if (m_Repeat)
			{
				CheckRepeatEnd();
			}
			else
			{
				m_CurrentWayIndex ++;
			}

			// A jump zone or queued enter zones are taken before the next waypoint; an enter zone
			// decrements the index again so the waypoint is not skipped.
			if (m_Zombie.m_jumpZone != null)
			{
				m_ZombieAction.SetMoveTarget(m_Zombie.m_jumpZone.GetPosition());
				m_ZombieAction.ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_MoveTarget);	
				
				m_Zombie.m_currentZone = m_Zombie.m_jumpZone; // For Stage
			}
			else if (m_Zombie.m_enterZoneList.Count > 0)
			{
				m_GoingToEnterZone = true;
				Vector3 Pos = m_Zombie.m_enterZoneList[0].GetPosition();
				Pos.x += m_Zombie.GetRandomPosOffsetX();

				m_ZombieAction.SetMoveTarget( Pos );	
				m_Zombie.m_currentZone = m_Zombie.m_enterZoneList[0];
				m_Zombie.m_enterZoneList.RemoveAt(0);
				m_ZombieAction.ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_MoveTarget);
				m_CurrentWayIndex--;	
			}
			else
			{
				DoNext();
			}
		}
	}

	/// <summary>
	/// Starts a melee attack only from MoveInit or MoveTarget, and not at all while the player is
	/// unbeatable.
	/// </summary>
	protected virtual void DoAttackMelee()
	{
		// 무적상황인지 체크해야 한당.
		if (m_AttackTarget.GetComponent<Player>().IsUnbeatable())	//무적시 플레이어 애니 재생 안 함
		{
			return;
		}

		if ((m_ZombieAction.GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_MoveInit) ||
		    (m_ZombieAction.GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_MoveTarget))
		{
			m_ZombieAction.ChangeAction (ActionZombie.EZombieActionType.eActionType_Zombie_AttackMelee, true);
		}
	}

	/// <summary>
	/// Resumes the current step without choosing new zones; it is past the waypoints or has no
	/// waypoint property, it goes to the final point.
	/// </summary>
	protected virtual void DoContinue()
	{
		ZombiePropertyWayPoint wayProperty = m_Zombie.GetWayPointProperty ();

		if (wayProperty != null)
		{
			if (m_CurrentWayIndex < wayProperty.m_WayPoint.Length)
			{
				GoNextPoint (true);
			}
			else
			{
				GoLastPoint (true);
			}
		}
		else
		{
			GoLastPoint (true);
		}

		m_Zombie.m_OnEscapeZoneMove = true;
	}

	/// <summary>
	/// Advances to a newly chosen waypoint zone, or to the final point when the waypoints are used
	/// up or missing.
	/// </summary>
	public virtual void DoNext()
	{
		ZombiePropertyWayPoint wayProperty = m_Zombie.GetWayPointProperty ();

		if (wayProperty != null)
		{
			if (m_CurrentWayIndex < wayProperty.m_WayPoint.Length)
			{
				GoNextPoint (false);
			}
			else
			{
				GoLastPoint (false);
			}
		}
		else
		{
			GoLastPoint (false);
		}

		m_Zombie.m_OnEscapeZoneMove = true;
	}

	/// <summary>
	/// Called by the action layer when the move target is reached; it decides what the zombie does
	/// next.
	/// </summary>
	public virtual void DoArriveTarget()
	{
		m_ArriveCount++;
		
		m_arriveNow = true;
		// During a moving shot the arrival is only counted; the attack's completion drives what
		// follows.
		if (m_MovingShotStart)
		{
			return;
		}

		// Reaching the jump zone clears it; if CheckDrop returns true, the drop takes over and
		// nothing else happens here.
		if (m_Zombie.m_currentZone == m_Zombie.m_jumpZone)
		{
			m_Zombie.m_jumpZone = null;

			if (m_ZombieAction.CheckDrop())
			{
				return;
			}
		}

		if (m_FinalPointIng)
		{
			// Direct: re-aim at a fresh meeting point with the same x, clamped to the lane; a
			// Threat action is not interrupted.
			if (m_CurrentMoveType == ZombiePropertyMAttack.E_MoveType.eMove_Direct)
			{
				Vector3 movePos = GetMeetPlayerPosition (m_Zombie.transform.position, ObjectManagerScript.Player.transform.position);
				movePos.x = m_Zombie.GetPosition ().x;

				float wayLeft = ObjectManagerScript.ConfigInputScript.GetZombieMoveLeft ();
				float wayRight = ObjectManagerScript.ConfigInputScript.GetZombieMoveRight ();

				if (movePos.x < wayLeft)
				{
					movePos.x = wayLeft;
				}
				else if (movePos.x > wayRight)
				{
					movePos.x = wayRight;
				}

				m_CurrentMoveType = ZombiePropertyMAttack.E_MoveType.eMove_Direct;

				if (ObjectManagerScript.PlayerScript.GetPosition ().z < m_Zombie.transform.position.z)
				{
					m_ZombieAction.SetMoveTarget (movePos);
				}
				if (m_ZombieAction.GetActionZombieType () != ActionZombie.EZombieActionType.eActionType_Zombie_Threat)
				{
					m_ZombieAction.ChangeAction (ActionZombie.EZombieActionType.eActionType_Zombie_MoveTarget, true);
				}

				if (m_Zombie.DebugLineRenderer != null)
				{
					m_Zombie.DebugLineRenderer.SetWidth (0.02f, 0.02f);
					m_Zombie.DebugLineRenderer.SetPosition (0, m_Zombie.GetPosition ());
					m_Zombie.DebugLineRenderer.SetPosition (1, movePos);
				}
			}
			else if (m_CurrentMoveType == ZombiePropertyMAttack.E_MoveType.eMove_InverseDirect)
			{
				Vector3 movePos = GetMeetPlayerPosition (m_Zombie.transform.position, ObjectManagerScript.Player.transform.position);
				movePos.x = m_Zombie.GetPosition ().x;
				movePos.z = -1000000;

				float wayLeft = ObjectManagerScript.ConfigInputScript.GetZombieMoveLeft ();
				float wayRight = ObjectManagerScript.ConfigInputScript.GetZombieMoveRight ();

				if (movePos.x < wayLeft)
				{
					movePos.x = wayLeft;
				}
				else if (movePos.x > wayRight)
				{
					movePos.x = wayRight;
				}

				m_CurrentMoveType = ZombiePropertyMAttack.E_MoveType.eMove_InverseDirect;
				if (ObjectManagerScript.PlayerScript.GetPosition ().z < m_Zombie.transform.position.z)
				{
					m_ZombieAction.SetMoveTarget (movePos);
				}
				m_ZombieAction.ChangeAction (ActionZombie.EZombieActionType.eActionType_Zombie_MoveTarget, true);

				if (m_Zombie.DebugLineRenderer != null)
				{
					m_Zombie.DebugLineRenderer.SetWidth (0.02f, 0.02f);
					m_Zombie.DebugLineRenderer.SetPosition (0, m_Zombie.GetPosition ());
					m_Zombie.DebugLineRenderer.SetPosition (1, movePos);
				}
			}
			else if (m_CurrentMoveType == ZombiePropertyMAttack.E_MoveType.eMove_IdleMove)
			{
				m_CurrentMoveType = ZombiePropertyMAttack.E_MoveType.eMove_Idle;
				m_ZombieAction.ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_Idle, true);
			}
			else if (m_CurrentMoveType == ZombiePropertyMAttack.E_MoveType.eMove_AwayMove)
			{
				m_CurrentMoveType = ZombiePropertyMAttack.E_MoveType.eMove_Away;
				m_ZombieAction.ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_Away, true);
			}
			else if (m_CurrentMoveType == ZombiePropertyMAttack.E_MoveType.eMove_Escape ||
					 m_CurrentMoveType == ZombiePropertyMAttack.E_MoveType.eMove_EscapeMove)
			{
				if (m_Zombie.m_escapeZoneMove)
				{
					m_ZombieAction.DoDie();
				}
				else
				{
					m_ZombieAction.ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_Idle, true);
				}
			}
			else
			{
				// Other types keep their target at least 5 behind the player's z: with player z
				// 50, a target at 48 is moved to 45 and faced, while a target at 44 or less makes
				// the zombie die.
				Vector3 targetPos = m_ZombieAction.GetMoveTarget().GetPosition ();
				if (targetPos.z > ObjectManagerScript.Player.transform.position.z - 5)
				{
					targetPos.z = ObjectManagerScript.Player.transform.position.z - 5;
					m_ZombieAction.SetMoveTarget(targetPos);
					m_Zombie.LookAt(m_ZombieAction.GetMoveTarget().GetPosition());
				}
				else
				{
					m_ZombieAction.DoDie();
				}
			}
		}
		else 
		{
			// Waypoint arrival: reload shots and weapon count and arm the wait-only check before
			// DoWait decides.
			m_rangeAttackCount = m_Zombie.GetZombieType().m_RAttack_Count;
			m_WeaponCount = m_Zombie.GetZombieType().m_RAttack_EA_Weapon;
			m_rangeAttackWaitCheck = true;
			m_Zombie.SetMoveToEnterZoneState(false);
			
			DoWait();
		}
	}

	/// <summary>
	/// Retargets a Homing_PC zombie, no more often than the type's response time, and only while it
	/// is ahead of the player by more than the homing stop line.
	/// </summary>
	private void ChangeTarget()
	{
		m_Homing_Response_Check_Time += Time.deltaTime;

		if (m_Homing_Response_Check_Time > m_Zombie.GetZombieType().m_Homing_Response_Time)
		{
			m_Homing_Response_Check_Time = 0;

			Vector3 zombiePos = m_Zombie.GetPosition();
			if (zombiePos.z > ObjectManagerScript.Player.transform.position.z + m_Zombie.GetZombieType().m_Homing_Stop_Line)
			{
				ZombiePropertyMAttack maProperty = m_Zombie.GetMAttackProperty();
				
				if (maProperty != null)
				{
					ZombiePropertyMAttack.E_MoveType moveType = maProperty.m_MoveType;
					
					if (moveType == ZombiePropertyMAttack.E_MoveType.eMove_Homing_PC)
					{
						float currentSpeed = m_Zombie.GetSpeed ();
						float currentSpeedPC = ObjectManagerScript.PlayerScript.GetSpeed ();

						float zombie_z = m_Zombie.GetPosition().z;
						float pc_z = ObjectManagerScript.Player.transform.position.z;

						// Meeting z from closing speed. Example: zombie z 60 at speed 6, player z
						// 20 at speed 4; the gap of 40 closes in 4, so they meet at 20 + 16 = 36.
						float diff_dist = zombie_z - pc_z;
						float diff_time = diff_dist / (currentSpeed + currentSpeedPC);
						float meet_z = pc_z + (currentSpeedPC * diff_time);

						// x is LastMoveTargetX added to the player's x, clamped to the lane
						// bounds.
						m_FinalPointX = m_Zombie.LastMoveTargetX;

						Vector3 movePos = ObjectManagerScript.Player.transform.position;
						movePos.x += m_FinalPointX;
						movePos.z = meet_z;

						float wayLeft = ObjectManagerScript.ConfigInputScript.GetZombieMoveLeft ();
						float wayRight = ObjectManagerScript.ConfigInputScript.GetZombieMoveRight ();

						if (movePos.x < wayLeft)
						{
							movePos.x = wayLeft;
						}
						else if (movePos.x > wayRight)
						{
							movePos.x = wayRight;
						}

						m_ZombieAction.SetMoveTarget(movePos);
						m_Zombie.LookAt(m_ZombieAction.GetMoveTarget().GetPosition());

						m_CurrentMoveType = ZombiePropertyMAttack.E_MoveType.eMove_Homing_PC;

						if (m_Zombie.DebugLineRenderer != null)
						{
							m_Zombie.DebugLineRenderer.SetWidth (0.02f, 0.02f);
							m_Zombie.DebugLineRenderer.SetPosition (0, m_Zombie.GetPosition ());
							m_Zombie.DebugLineRenderer.SetPosition (1, movePos);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Uses the same closing-speed meeting z as ChangeTarget and reports whether the zombie is
	/// within time × speed of that point. Example: zombie at 60 meeting at 36 is 24 away; with time
	/// 0.5 and speed 6 the limit is 3, so false.
	/// </summary>
	public virtual bool CheckArriveTarget(Vector3 target, float time)
	{
		Vector3 pos = m_Zombie.GetPosition();

		float currentSpeed = m_Zombie.GetSpeed ();
		float currentSpeedPC = ObjectManagerScript.PlayerScript.GetSpeed ();
		
		float zombie_z = m_Zombie.GetPosition().z;
		float pc_z = ObjectManagerScript.Player.transform.position.z;
		
		float diff_dist = zombie_z - pc_z;
		float diff_time = diff_dist / (currentSpeed + currentSpeedPC);
		float meet_z = pc_z + (currentSpeedPC * diff_time);
		
		Vector3 meetPoint = m_Zombie.GetPosition ();
		meetPoint.z = meet_z;

		meetPoint.y = 0;
		Vector3 direction = m_Zombie.GetPosition () - meetPoint;
		
		float checkDistance = time * currentSpeed;
		
		if (direction.sqrMagnitude < checkDistance * checkDistance)
		{
			return true;
		}
	
		return false;
	}

	/// <summary>
	/// Compares horizontal distance (y dropped) using squared lengths when Distance is not
	/// negative; the test is strict, so a target exactly 5 away with Distance 5 gives false.
	/// </summary>
	public bool CheckDistance(Vector3 target, float Distance)
	{	
		Vector3 pos = m_Zombie.GetPosition();
		Vector3 direction = target - pos;
		direction.y = 0;

		if (Distance < 0)
		{
			if (direction.magnitude < Distance)
			{
				return true;
			}
		}
		else
		{
			if (direction.sqrMagnitude < Distance * Distance)
			{
				return true;
			}
		}
		
		return false;
	}

	/// <summary>
	/// Steps a repeat loop. Example: four zones stored, repeat at waypoint 4 with Repeat_EleNum 1
	/// and count 2; zones 1,2,3,1,2,3 are visited, then the loop ends, the waypoint index moves to
	/// 5 and a null is stored to keep the list aligned.
	/// </summary>
	private bool CheckRepeatEnd()
	{
		ZombiePropertyWayPoint wayProperty = m_Zombie.GetWayPointProperty ();
		
		if (wayProperty == null)
		{
			return false;
		}

		if (m_Repeat)
		{
			m_CurrentWayPointIndex ++;

			if (m_CurrentWayPointIndex == m_WayPointList.Count)
			{
				m_RepeatCount--;
				
				if (m_RepeatCount <= 0)
				{
					m_Repeat = false;
					m_CurrentWayIndex++;
					m_WayPointList.Add (null);

					return true;
				}

				// 반복은 맨 직전이 기본.
				m_CurrentWayPointIndex = wayProperty.m_WayPoint[m_CurrentWayIndex].Repeat_EleNum;
			}
		}

		return false;
	}

	/// <summary>
	/// Steps a reverse loop: walk backward to Reverse_EleNum, turn, walk forward to the end of
	/// m_WayPointList, and use one pass each time the end is reached. Example: four zones stored,
	/// reverse at waypoint 4 with Reverse_EleNum 1 and count 1; zones 3,2,1,2,3 are visited.
	/// </summary>
	private bool CheckReverseEnd()
	{
		ZombiePropertyWayPoint wayProperty = m_Zombie.GetWayPointProperty ();

		if (wayProperty == null)
		{
			return false;
		}
		
		if (m_ReverseDir == -1)
		{
			m_CurrentWayPointIndex --;

			if (m_CurrentWayPointIndex == wayProperty.m_WayPoint[m_CurrentWayIndex].Reverse_EleNum)
			{
				m_ReverseDir = 1;
			}
			else
			{
				// If the index has gone below Reverse_EleNum, it jumps to the element after it and
				// turns forward.
				if (m_CurrentWayPointIndex < wayProperty.m_WayPoint[m_CurrentWayIndex].Reverse_EleNum)
				{
					m_CurrentWayPointIndex = wayProperty.m_WayPoint[m_CurrentWayIndex].Reverse_EleNum + 1; 
					m_ReverseDir = 1;
				}
			}
		}
		else if (m_ReverseDir == 1)
		{
			m_CurrentWayPointIndex ++;
		}

		if (m_CurrentWayPointIndex == m_WayPointList.Count)
		{
			m_ReverseCount--;
			
			if (m_ReverseCount <= 0)
			{
				m_Reverse = false;
				m_CurrentWayIndex++;
				m_WayPointList.Add (null);
				
				return true;
			}
		
			// 역순의 경우 반대로 진행해야 함.
			m_CurrentWayPointIndex--;
			m_ReverseDir = -1;
		}

		return false;
	}

	/// <summary>
	/// Fires the waypoint range attack, or turns the attempt into a wait-only pass of the animation
	/// duration when firing is turned off or, for type None, the weapon is not ready; both paths
	/// release the formation's attack slot.
	/// </summary>
	private void DoAttackRange()
	{
		// ChangeAction
		if (m_ZombieAction.IsJumpMode())
		{
			return;
		}

		Vector3 shootPos = Vector3.zero;

		if (m_Zombie.m_RAttackRun == false || (m_RAttackType == ZombiePropertyWayPoint.RAttackType.None && m_Zombie.WeaponReady(m_WeaponCount, shootPos) == false))
		{
			m_waitTime = m_Zombie.GetAnimDuration(9); // Idle
			MyData md = new MyData();
			md.WriteData(m_waitTime);

			m_ZombieAction.ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_WaitStopAttackRange, true, md);
			m_MovingShot = false;
			m_rangeAttackWaitOnly = true;

			m_Zombie.GetRAttackFomation().RAttackEnd(m_Zombie);
		}
		else
		{
			m_Zombie.GetRAttackFomation().RAttackEnd(m_Zombie);
			m_ZombieAction.ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_StopAttackRange);
		}
	}

	/// <summary>
	/// Tries one moving shot without stopping; true means an attack action was started
	/// (HomingPC2_RAttack while in HomingPC2, otherwise MoveAttackRange) and false means nothing
	/// could be fired.
	/// </summary>
	public bool DoAttackRangeMoving()
	{
		// ChangeAction
		if (m_ZombieAction.IsJumpMode())
		{
			return false;
		}

		m_WeaponCount = m_Zombie.GetZombieType().m_RAttack_EA_Weapon;

		Vector3 shootPos = Vector3.zero;
		
		if (m_Zombie.m_RAttackRun == false || m_Zombie.WeaponReady(m_WeaponCount, shootPos) == false)
		{
			m_Zombie.GetRAttackFomation().RAttackEnd(m_Zombie);
			return false;
		}
		else
		{
			m_Zombie.GetRAttackFomation().RAttackEnd(m_Zombie);

			if (m_ZombieAction.GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zomble_HomingPC2)
			{
				m_ZombieAction.ChangeAction(ActionZombie.EZombieActionType.eActionType_Zomble_HomingPC2_RAttack);
			}
			else
			{
				m_ZombieAction.ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_MoveAttackRange);
			}
		}

		return true;
	}

	/// <summary>
	/// Tries a moving shot once the wait has passed and shots remain. Example: count 3 and wait 2;
	/// after more than 2 seconds a successful shot leaves 2 and sets the zombie's interval, while a
	/// failed attempt also uses a shot and retries after 1 second.
	/// </summary>
	public void MovingShot()
	{
		m_MovingShotElapsedTime += Time.deltaTime;

		if (m_MovingShotCount > 0 && m_MovingShotElapsedTime > m_MovingShotWaitTime)
		{
			if (DoAttackRangeMoving())
			{
				m_MovingShotStart = true;
				m_MovingShotWaitTime = m_Zombie.m_Movingshot_Wait_Time;
				m_MovingShotElapsedTime = 0;
				m_MovingShotCount --;
			}
			else
			{
				m_MovingShotElapsedTime = 0;
				m_MovingShotWaitTime = 1.0f;
				m_MovingShotCount --;
			}
		}
	}

	public bool CheckObjectAvoid()
	{
		return m_FinalPointIng;
	}

	/// <summary>
	/// Finds where along z the zombie, moving toward lower z, meets the player. Each pass takes
	/// half the gap and compares the zombie's time to cover it with the player's time from the
	/// stage speed profile; whoever is faster covers the half, the other covers what it can in that
	/// time. It stops when the gap (cut to hundredths, so 0.199 counts as 0.19) is under 0.2, when
	/// the times are equal, or when the two cross, and it returns the player's z with the player's
	/// x and y 0.
	/// </summary>
	private Vector3 GetMeetPlayerPosition(Vector3 zom, Vector3 pc)
	{
		Vector3 zomPos = zom;
		Vector3 pcPos = pc;
		float zomSpeed = m_Zombie.GetSpeed ();
		float pcSpeed = ObjectManagerScript.PlayerScript.GetSpeed ();
		float threatSpeed = m_Zombie.GetZombieType().m_SpeedThreat;
		float movTime = m_Zombie.GetZombieType().m_MAttack_Enter_Threat_Time;
		
		float limit = 0.2f;

		zomPos.x = 0;
		zomPos.y = 0;
		pcPos.x = 0;
		pcPos.y = 0;

		List<sSpeedList> ListPcSpeed = GetPcSpeedListToTargetZombie (zom);

		while (true)
		{
			float distance = (zomPos - pcPos).magnitude;
			distance = ((int)(distance * 100)) * 0.01f;

			if (distance < limit)
			{
				pcPos.x = pc.x;

				return pcPos;
			}

			float div = distance / 2.0f;
			// A zero zombie speed is treated as 1 so the division below stays finite.
			if (zomSpeed == 0)
			{
				zomSpeed = 1;
			}
			float corti_time = div / zomSpeed;	// 반씩 줄이기.

			// With an empty profile this is 0, so the player takes the half gap each pass and the
			// zombie stays where it is.
			float corti = GetMapMoveTime(ListPcSpeed, div);

			if (corti > corti_time)
			{
				zomPos.z -= div;
				pcPos.z += corti_time * pcSpeed;
				CutMapMoveTimeValue(ref ListPcSpeed, corti_time);
			}
			else if (corti < corti_time)
			{
				pcPos.z += div;
				zomPos.z -= corti * zomSpeed;
				CutMapMoveTimeValue(ref ListPcSpeed, corti);
			}
			else
			{
				pcPos.z += div;
				return pcPos;
			}

			if (zomPos.z < pcPos.z)
			{
				return pcPos;
			}
		}
	}

	/// <summary>
	/// Uses up _Time of player travel from the front of the profile. Example: segments (10 at 5, 20
	/// at 10) and time 3; the first takes 2 seconds and is removed, then 1 second shortens the
	/// second segment to 10.
	/// </summary>
	private void CutMapMoveTimeValue(ref List<sSpeedList> SpeedList, float _Time)
	{
		if (SpeedList == null || SpeedList.Count == 0)
		{
			return;
		}

		while (true)
		{
			float dist = SpeedList[0].Distance;
			float speed = SpeedList[0].Speed;
			float distTime = dist / speed;

			if (distTime > _Time)
			{
				distTime -= _Time;
				dist -= (_Time * speed);

				// sSpeedList is a struct, so the element is copied, changed and written back.
				sSpeedList control = SpeedList[0];
				control.Distance = dist;
				SpeedList[0] = control;

				return;
			}
			else if (distTime <= _Time)
			{
				_Time -= distTime;
				SpeedList.RemoveAt(0);
			}

			if (SpeedList == null || SpeedList.Count == 0)
			{
				return;
			}
		}
	}

	// 모든 길이를 더해보자.
	private float GetMapMoveTime(List<sSpeedList> SpeedListOrigin, float Distance)
	{
		List<sSpeedList> SpeedList = new List<sSpeedList>(SpeedListOrigin);

		if (SpeedList == null || SpeedList.Count == 0)
		{
			return 0;
		}

		float ret = 0;

		while (true)
		{
			if (Distance == 0)
			{
				break;
			}

			float dist = SpeedList[0].Distance;
			float speed = SpeedList[0].Speed;

			if (dist <= Distance)
			{
				ret += (dist / speed);
				SpeedList.RemoveAt(0);
				Distance -= dist;
			}
			else if (dist > Distance)
			{
				ret += (Distance / speed);
				sSpeedList control = SpeedList[0];
				control.Distance = (control.Distance - Distance);
				SpeedList[0] = control;
				Distance -= Distance;

				return ret;
			}

			if (SpeedList == null || SpeedList.Count == 0)
			{
				break;
			}
		}

		return ret;
	}

	/// <summary>
	/// Builds the player's speed profile from the stage that contains the player's z up to the
	/// stage that contains the zombie, one segment per stage with speed equal to map speed times
	/// the stage manager speed. Example: stages centred at 0 and 100, each 100 long, player at 20
	/// and zombie at 130 give segments 30 and 80. It is empty when no stage contains the player.
	/// </summary>
	private List<sSpeedList> GetPcSpeedListToTargetZombie(Vector3 ZombiePos)
	{
		List<sSpeedList> AccSpeedList = new List<sSpeedList>();
		List<StageManager.CurrentStageInfo> StageList = ObjectManagerScript.StageManagerScript.GetCurrentStageList();

		int listCount = 0;
		
		if (StageList != null)
		{
			Vector3 PlayerPos = ObjectManagerScript.PlayerScript.GetPosition();
			float PlayerZ = PlayerPos.z;

			bool checkFind = false;

			for (int i = 0; i < StageList.Count; i++)
			{
				float half = StageList[i].Stage.GetComponent<Map>().m_Length * 0.5f;
				float stageZ = StageList[i].Stage.transform.position.z;
				
				if (checkFind || ((PlayerZ >= stageZ - half) && (PlayerZ <= stageZ + half)))
				{
					checkFind = true;
					bool findZombieMap = false;

					if ((ZombiePos.z >= stageZ - half) && (ZombiePos.z <= stageZ + half))
					{
						findZombieMap = true;
					}

					sSpeedList addData;
					addData.Speed = StageList[i].Stage.GetComponent<Map>().GetSpeed() * ObjectManagerScript.StageManagerScript.m_speed;

					if (listCount == 0)
					{
						if (findZombieMap)
						{
							addData.Distance = ZombiePos.z - PlayerZ;
						}
						else
						{
							addData.Distance = (stageZ + half) - PlayerZ;
						}
					}
					else
					{
						if (findZombieMap)
						{
							addData.Distance = ZombiePos.z - (stageZ - half);
						}
						else
						{
							addData.Distance = (half + half);
						}
					}

					AccSpeedList.Add(addData);
					listCount ++;

					if (findZombieMap)
					{
						break;
					}
				}
			}
		}

		return AccSpeedList;
	}

	/// <summary>
	/// Aims at the meeting point with x set directly to LastMoveTargetX, not offset from the
	/// player, and marks the move type as Range.
	/// </summary>
	public void SetLastPoint_MoveRange()
	{
		Vector3 movePos = GetMeetPlayerPosition (m_Zombie.transform.position, ObjectManagerScript.Player.transform.position);
		movePos.x = m_Zombie.LastMoveTargetX;

		m_CurrentMoveType = ZombiePropertyMAttack.E_MoveType.eMove_Range;
		m_ZombieAction.SetMoveTarget (movePos);

		if (m_Zombie.DebugLineRenderer != null)
		{
			m_Zombie.DebugLineRenderer.SetWidth(0.02f, 0.02f);
			m_Zombie.DebugLineRenderer.SetPosition (0, m_Zombie.GetPosition ());
			m_Zombie.DebugLineRenderer.SetPosition (1, movePos);
		}
	}

	/// <summary>
	/// Turns the MAttack property's move type into m_CurrentMoveType and, for types that move, the
	/// first target; it always returns true, and with no property it leaves the move type
	/// unchanged.
	/// </summary>
	public bool SetLastPoint()
	{
		ZombiePropertyMAttack maProperty = m_Zombie.GetMAttackProperty();
		
		if (maProperty != null)
		{
			ZombiePropertyMAttack.E_MoveType moveType = maProperty.m_MoveType;
		
			if (moveType == ZombiePropertyMAttack.E_MoveType.eMove_Idle)
			{
				m_CurrentMoveType = ZombiePropertyMAttack.E_MoveType.eMove_Idle;
			}
			else if (moveType == ZombiePropertyMAttack.E_MoveType.eMove_Away)
			{
				m_CurrentMoveType = ZombiePropertyMAttack.E_MoveType.eMove_Away;
			}
			else if (moveType == ZombiePropertyMAttack.E_MoveType.eMove_Range)
			{
				SetLastPoint_MoveRange ();
			}
			else if (moveType == ZombiePropertyMAttack.E_MoveType.eMove_Homing_PC)
			{
				// Homing: meeting point with LastMoveTargetX added to the player's x, clamped to
				// the lane bounds.
				Vector3 movePos = GetMeetPlayerPosition (m_Zombie.transform.position, ObjectManagerScript.Player.transform.position);
				
				m_FinalPointX = m_Zombie.LastMoveTargetX;
				
				movePos.x += m_FinalPointX;
				
				float wayLeft = ObjectManagerScript.ConfigInputScript.GetZombieMoveLeft ();
				float wayRight = ObjectManagerScript.ConfigInputScript.GetZombieMoveRight ();
				
				if (movePos.x < wayLeft)
				{
					movePos.x = wayLeft;
				}
				else if (movePos.x > wayRight)
				{
					movePos.x = wayRight;
				}
				
				m_CurrentMoveType = ZombiePropertyMAttack.E_MoveType.eMove_Homing_PC;

				m_ZombieAction.SetMoveTarget(movePos);

				if (m_Zombie.DebugLineRenderer != null)
				{
					m_Zombie.DebugLineRenderer.SetWidth(0.02f, 0.02f);
					m_Zombie.DebugLineRenderer.SetPosition (0, m_Zombie.GetPosition ());
					m_Zombie.DebugLineRenderer.SetPosition (1, movePos);
				}
			}
			else if (moveType == ZombiePropertyMAttack.E_MoveType.eMove_Escape ||
				     moveType == ZombiePropertyMAttack.E_MoveType.eMove_EscapeMove)
			{
				m_CurrentMoveType = ZombiePropertyMAttack.E_MoveType.eMove_Escape;

				// Item zombies look up a new escape zone each time from the current player z.
				if (m_Zombie.GetZombieKind () == Zombie.EZombieKind.eZombieKind_Item)
				{
					// 실시간 남은 거리에서 도망칠 타겟 Zone을 다시 가져온다.
					float playerZ = ObjectManagerScript.Player.transform.position.z;
					
					int newWayZone = maProperty.GetEscZone();
					
					Zone escapeZone = ObjectManagerScript.StageManagerScript.FindEscapeZone(m_Zombie, newWayZone, playerZ);
					
					m_Zombie.m_escapeZone.m_position = escapeZone.GetPosition();
					m_Zombie.m_escapeZone.m_width = escapeZone.m_width;
					m_Zombie.m_escapeZone.m_height = escapeZone.m_height;
				}

				// Survivors keep their escape zone the first time and look up a new one on every
				// later call.
				if (m_MoveEscapeFirst == true && m_Zombie.GetZombieKind () == Zombie.EZombieKind.eZombieKind_Survivor)
				{
					m_MoveEscapeFirst = false;
				}
				else if (m_MoveEscapeFirst == false && m_Zombie.GetZombieKind () == Zombie.EZombieKind.eZombieKind_Survivor)
				{
					float playerZ = ObjectManagerScript.Player.transform.position.z;
					
					int newWayZone = maProperty.GetEscZone();
					
					Zone escapeZone = ObjectManagerScript.StageManagerScript.FindEscapeZone(m_Zombie, newWayZone, playerZ);
					
					m_Zombie.m_escapeZone.m_position = escapeZone.GetPosition();
					m_Zombie.m_escapeZone.m_width = escapeZone.m_width;
					m_Zombie.m_escapeZone.m_height = escapeZone.m_height;
				}
			}
			else if (moveType == ZombiePropertyMAttack.E_MoveType.eMove_Homming_Surviver)
			{
				m_CurrentMoveType = ZombiePropertyMAttack.E_MoveType.eMove_Homming_Surviver;
			}
			else if (moveType == ZombiePropertyMAttack.E_MoveType.eMove_Direct)
			{
				// A non-zero MoveRangeMin makes a sideways move of that size at the current z;
				// otherwise the target is the meeting point at the zombie's own x.
				if (maProperty.m_MoveRangeMin != 0f)
				{
					Vector3 movePos = m_Zombie.GetPosition ();
					movePos.x += maProperty.m_MoveRangeMin;

					float wayLeft = ObjectManagerScript.ConfigInputScript.GetZombieMoveLeft ();
					float wayRight = ObjectManagerScript.ConfigInputScript.GetZombieMoveRight ();

					if (movePos.x < wayLeft)
					{
						movePos.x = wayLeft;
					}
					else if (movePos.x > wayRight)
					{
						movePos.x = wayRight;
					}
					m_CurrentMoveType = ZombiePropertyMAttack.E_MoveType.eMove_Direct;
					m_ZombieAction.SetMoveTarget (movePos);
				}
				else
				{
					Vector3 movePos = GetMeetPlayerPosition (m_Zombie.transform.position, ObjectManagerScript.Player.transform.position);
					
					m_FinalPointX = m_Zombie.LastMoveTargetX;
					
					movePos.x = m_Zombie.GetPosition ().x;
					movePos.x += maProperty.m_MoveRangeMin;
					
					float wayLeft = ObjectManagerScript.ConfigInputScript.GetZombieMoveLeft ();
					float wayRight = ObjectManagerScript.ConfigInputScript.GetZombieMoveRight ();
					
					if (movePos.x < wayLeft)
					{
						movePos.x = wayLeft;
					}
					else if (movePos.x > wayRight)
					{
						movePos.x = wayRight;
					}
					
					m_CurrentMoveType = ZombiePropertyMAttack.E_MoveType.eMove_Direct;
					m_ZombieAction.SetMoveTarget(movePos);
					
					if (m_Zombie.DebugLineRenderer != null)
					{
						m_Zombie.DebugLineRenderer.SetWidth (0.02f, 0.02f);
						m_Zombie.DebugLineRenderer.SetPosition (0, m_Zombie.GetPosition ());
						m_Zombie.DebugLineRenderer.SetPosition (1, movePos);
					}
				}
			}
			else if (moveType == ZombiePropertyMAttack.E_MoveType.eMove_InverseDirect)
			{
				if (maProperty.m_MoveRangeMin != 0f)
				{
					Vector3 movePos = m_Zombie.GetPosition ();
					movePos.x += maProperty.m_MoveRangeMin;
					// InverseDirect targets sit 100 further along z than the computed position.
					movePos.z += 100;

					float wayLeft = ObjectManagerScript.ConfigInputScript.GetZombieMoveLeft ();
					float wayRight = ObjectManagerScript.ConfigInputScript.GetZombieMoveRight ();

					if (movePos.x < wayLeft)
					{
						movePos.x = wayLeft;
					}
					else if (movePos.x > wayRight)
					{
						movePos.x = wayRight;
					}

					m_CurrentMoveType = ZombiePropertyMAttack.E_MoveType.eMove_InverseDirect;
					m_ZombieAction.SetMoveTarget (movePos);
				}
				else
				{
					Vector3 movePos = GetMeetPlayerPosition (m_Zombie.transform.position, ObjectManagerScript.Player.transform.position);
					
					m_FinalPointX = m_Zombie.LastMoveTargetX;
					
					movePos.x = m_Zombie.GetPosition ().x;
					movePos.x += maProperty.m_MoveRangeMin;
					movePos.z += 100;
					
					float wayLeft = ObjectManagerScript.ConfigInputScript.GetZombieMoveLeft ();
					float wayRight = ObjectManagerScript.ConfigInputScript.GetZombieMoveRight ();
					
					if (movePos.x < wayLeft)
					{
						movePos.x = wayLeft;
					}
					else if (movePos.x > wayRight)
					{
						movePos.x = wayRight;
					}
					
					m_CurrentMoveType = ZombiePropertyMAttack.E_MoveType.eMove_InverseDirect;
					m_ZombieAction.SetMoveTarget(movePos);
					
					if (m_Zombie.DebugLineRenderer != null)
					{
						m_Zombie.DebugLineRenderer.SetWidth (0.02f, 0.02f);
						m_Zombie.DebugLineRenderer.SetPosition (0, m_Zombie.GetPosition ());
						m_Zombie.DebugLineRenderer.SetPosition (1, movePos);
					}
				}
			}
			else if (moveType == ZombiePropertyMAttack.E_MoveType.eMove_VMove)
			{
				m_CurrentMoveType = ZombiePropertyMAttack.E_MoveType.eMove_VMove;
			}
			else if (moveType == ZombiePropertyMAttack.E_MoveType.eMove_IdleMove)
			{
				// A non-zero offset moves sideways first, and DoArriveTarget turns IdleMove into
				// Idle; with no offset it idles at once. AwayMove works the same way for Away.
				if (maProperty.m_MoveRangeMin != 0f)
				{
					Vector3 movePos = m_Zombie.GetPosition ();
					movePos.x += maProperty.m_MoveRangeMin;
					
					float wayLeft = ObjectManagerScript.ConfigInputScript.GetZombieMoveLeft ();
					float wayRight = ObjectManagerScript.ConfigInputScript.GetZombieMoveRight ();
					
					if (movePos.x < wayLeft)
					{
						movePos.x = wayLeft;
					}
					else if (movePos.x > wayRight)
					{
						movePos.x = wayRight;
					}
					
					m_CurrentMoveType = ZombiePropertyMAttack.E_MoveType.eMove_IdleMove;
					m_ZombieAction.SetMoveTarget (movePos);
				}
				else
				{
					m_CurrentMoveType = ZombiePropertyMAttack.E_MoveType.eMove_Idle;
				}
			}
			else if (moveType == ZombiePropertyMAttack.E_MoveType.eMove_AwayMove)
			{
				if (maProperty.m_MoveRangeMin != 0f)
				{
					Vector3 movePos = m_Zombie.GetPosition ();
					movePos.x += maProperty.m_MoveRangeMin;
					
					float wayLeft = ObjectManagerScript.ConfigInputScript.GetZombieMoveLeft ();
					float wayRight = ObjectManagerScript.ConfigInputScript.GetZombieMoveRight ();
					
					if (movePos.x < wayLeft)
					{
						movePos.x = wayLeft;
					}
					else if (movePos.x > wayRight)
					{
						movePos.x = wayRight;
					}
					
					m_CurrentMoveType = ZombiePropertyMAttack.E_MoveType.eMove_AwayMove;
					m_ZombieAction.SetMoveTarget (movePos);
				}
				else
				{
					m_CurrentMoveType = ZombiePropertyMAttack.E_MoveType.eMove_Away;
				}
			}
		}

		return true;
	}

	/// <summary>
	/// Blocks any further formation switch; on success it saves the previous move type, recomputes
	/// the final point and restarts the matching action.
	/// </summary>
	public void ResetMAttack(bool Success)
	{
		m_FomationChange = true;

		if (Success)
		{
			m_PrevMoveType = m_CurrentMoveType;

			if (SetLastPoint ())
			{
				m_FinalPointIng = true;
				m_Zombie.m_OnMoveZoneMode = false;
				ResetMAttackEnd ();
			}
		}
	}

	/// <summary>
	/// Starts the action for the current move type, like GoLastPoint but without its
	/// IntervalPreservation or Gargoyle and DoctorShooter branches, then clears the stop flag with
	/// Play.
	/// </summary>
	public void ResetMAttackEnd()
	{
		if (m_CurrentMoveType == ZombiePropertyMAttack.E_MoveType.eMove_Idle)
		{
			m_ZombieAction.ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_Idle, true);
		}
		else if (m_CurrentMoveType == ZombiePropertyMAttack.E_MoveType.eMove_Away)
		{
			m_ZombieAction.ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_Away, true);
		}
		else if (m_CurrentMoveType == ZombiePropertyMAttack.E_MoveType.eMove_Escape ||
		         m_CurrentMoveType == ZombiePropertyMAttack.E_MoveType.eMove_EscapeMove)
		{
			m_ZombieAction.ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_Escape, true);
		}
		else if (m_CurrentMoveType == ZombiePropertyMAttack.E_MoveType.eMove_Homming_Surviver)
		{
			m_ZombieAction.ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_MoveToSurvivor, true);
		}
		else if (m_CurrentMoveType == ZombiePropertyMAttack.E_MoveType.eMove_VMove)
		{
			m_ZombieAction.ChangeAction(ActionZombie.EZombieActionType.eActionType_Zomble_HomingPC2, true);

			m_Zombie.SetCurrentSpeed(Zombie.SpeedType.eWayHorizontal);
			m_Zombie.m_OnMoveZoneMode = true;
		}
		else
		{
			m_ZombieAction.ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_MoveTarget, true);
			m_Zombie.SetCurrentSpeed(Zombie.SpeedType.eMAttack);
		}

		Play ();
	}

	public ZombiePropertyMAttack.E_MoveType GetCurrentMoveType()
	{
		return m_CurrentMoveType;
	}

	public bool CheckFomationAllArrive()
	{
		return m_Zombie.CheckFomationAllArrive();
	}

	public int GetCurrentArriveIndex()
	{
		return m_ArriveCount;
	}

	/// <summary>
	/// One stretch of player travel used by the meeting-point search: a distance along z and the
	/// speed it is covered at.
	/// </summary>
	public struct sSpeedList
	{
		public float Distance;
		public float Speed;
	}
}
