using UnityEngine;

/// <summary>
/// Per-zombie action state machine. It plays and moves the current action, and hands arrivals and
/// finished actions to its ZombiePatternProcess, which picks the next target and action. Obstacle
/// detours go through its ZombieFindPath.
/// </summary>
public class ActionZombie : ActionBase
{
	public enum EZombieActionType
	{
		eActionType_None,
		eActionType_Zombie_None,
		eActionType_Zombie_Stand,
		eActionType_Zombie_Idle,
		eActionType_Zombie_Walk,
		eActionType_Zombie_Walking,
		eActionType_Zombie_Run,
		eActionType_Zombie_Wandering,
		eActionType_Zombie_MoveInit,
		eActionType_Zombie_MoveTarget,
		eActionType_Zombie_ObstacleAvoid,
		eActionType_Zombie_JumpMode,
		eActionType_Zombie_Away,
		eActionType_Zombie_Escape,
		eActionType_Zombie_Pushed,
		eActionType_Zombie_Threat,
		eActionType_Zombie_AttackMelee,
		eActionType_Zomble_BitePlayer,
		eActionType_Zomble_SupportingFire_BitePlayer,
		eActionType_Zombie_MoveToDiePlayer,
		eActionType_Zomble_HomingPC2,
		eActionType_Zomble_HomingPC2_RAttack,
		eActionType_Zombie_MoveAttackRange,
		eActionType_Zombie_WaitStopAttackRange,
		eActionType_Zombie_StopAttackRange,
		eActionType_Zombie_MoveToSurvivor,
		eActionType_Zombie_ThreatToSurvivor,
		eActionType_Zombie_AttackToSurvivor,
		eActionType_Zombie_Die,
		eActionType_Zombie_HeadDie,
		eActionType_Zombie_BombDie,
		eActionType_Zombie_DieCombo,
		eActionType_Zombie_SkyComboDie,
		eActionType_Zombie_SmashDie,
	}

	protected Zombie m_Zombie;
	protected EZombieActionType m_actionType = EZombieActionType.eActionType_None;
	protected Vector3 m_AttackTargetVector3;
	/// <summary>
	/// Runs the coroutines of this action: the zombie itself.
	/// </summary>
	protected MonoBehaviour MyCoroutine;

	public bool m_ZoneEnterStart = false;
	/// <summary>
	/// Side a bomb blew the zombie to: 0 back, 1 left, -1 right, 2 front.
	/// </summary>
	public float m_BlowDir = 0.0f;
	public bool m_IsSmashed = false;
	public bool m_IsSpecialPoseZombie = false;
	public bool m_LastDoctorShooterMAttack = false;
	public int m_ReturnRAttackCount = 0;

	private Zone m_MoveTarget = new Zone();
	private Vector3 m_RouteTargetPos;		// where the zombie was heading before it turned on the player
	private ZombiePatternProcess m_PatternProcess = null;
	private ZombieFindPath m_FindPath = null;
	private MyData m_ActionData = null;
	private EZombieActionType m_PrevActionType = EZombieActionType.eActionType_None;

	private bool m_JumpMode = false;
	private bool m_JumpDown = false;
	private bool m_JumpLanded = false;
	private bool m_JumpSkyCombo = false;
	private bool m_MeleeHitDone = false;
	private GameObject m_AttackSurvivorZombieArrow = null;

	/// <summary>
	/// Called from Zombie.Initialize each time the zombie is spawned or reused.
	/// </summary>
	public virtual void Init()
	{
		MyCoroutine = m_Zombie;

		m_actionType = EZombieActionType.eActionType_None;
		m_PrevActionType = EZombieActionType.eActionType_None;
		m_ActionData = null;
		m_ZoneEnterStart = false;
		m_BlowDir = 0.0f;
		m_IsSmashed = false;
		m_LastDoctorShooterMAttack = false;
		m_ReturnRAttackCount = 0;
		m_JumpMode = false;
		m_JumpDown = false;
		m_JumpLanded = false;
		m_JumpSkyCombo = false;
		m_MeleeHitDone = false;

		m_MoveTarget.SetPosition(m_Zombie.transform.position);
		m_RouteTargetPos = m_MoveTarget.GetPosition();

		if (m_PatternProcess == null)
		{
			m_PatternProcess = new ZombiePatternProcess();
		}
		m_PatternProcess.Initialize(m_Zombie, this);

		if (m_FindPath == null)
		{
			m_FindPath = new ZombieFindPath();
		}
		m_FindPath.Initialize(m_Zombie, this);
	}

	/// <summary>
	/// The zombie has spawned: the start action set by the subclass begins, then the route.
	/// </summary>
	public override void Start()
	{
		ChangeAction(m_actionType, true);
		m_PatternProcess.Run();
	}

	public override void Update()
	{
		// Nothing runs before Init.
		if (m_PatternProcess == null)
		{
			return;
		}

		CheckActionState();

		switch (m_actionType)
		{
		case EZombieActionType.eActionType_Zombie_Walk:
		case EZombieActionType.eActionType_Zombie_Walking:
		case EZombieActionType.eActionType_Zombie_Run:
		case EZombieActionType.eActionType_Zombie_Wandering:
		case EZombieActionType.eActionType_Zombie_MoveInit:
		case EZombieActionType.eActionType_Zombie_MoveTarget:
		case EZombieActionType.eActionType_Zombie_ObstacleAvoid:
		case EZombieActionType.eActionType_Zombie_Escape:
		case EZombieActionType.eActionType_Zombie_Threat:
		case EZombieActionType.eActionType_Zomble_HomingPC2:
		case EZombieActionType.eActionType_Zomble_HomingPC2_RAttack:
		case EZombieActionType.eActionType_Zombie_MoveAttackRange:
			if (m_Zombie.Move(m_MoveTarget.GetPosition()) == false)
			{
				ArriveTarget();
			}
			break;

		case EZombieActionType.eActionType_Zombie_MoveToDiePlayer:
			if (m_Zombie.Move(m_MoveTarget.GetPosition()) == false)
			{
				ChangeAction(EZombieActionType.eActionType_Zombie_Stand);
			}
			break;

		case EZombieActionType.eActionType_Zombie_MoveToSurvivor:
		case EZombieActionType.eActionType_Zombie_ThreatToSurvivor:
			UpdateMoveToSurvivor();
			break;

		case EZombieActionType.eActionType_Zombie_JumpMode:
			UpdateJumpDown();
			break;

		case EZombieActionType.eActionType_Zombie_Stand:
		case EZombieActionType.eActionType_Zombie_Idle:
		case EZombieActionType.eActionType_Zombie_Away:
		case EZombieActionType.eActionType_Zombie_None:
			// Standing still; Move on its own position only keeps the zone drift going.
			m_Zombie.Move(m_Zombie.transform.position);
			break;
		}

		m_FindPath.Update();
		m_PatternProcess.Update();
	}

	public virtual void LateUpdate()
	{
	}

	public EZombieActionType GetActionZombieType()
	{
		return m_actionType;
	}

	public void ChangeAction(EZombieActionType Action)
	{
		ChangeAction(Action, false);
	}

	/// <summary>
	/// Same as ChangeAction(Action, Force), handing Data to the new action (a wait time for
	/// WaitStopAttackRange).
	/// </summary>
	public void ChangeAction(EZombieActionType Action, bool Force, MyData Data)
	{
		m_ActionData = Data;
		ChangeAction(Action, Force);
	}

	/// <summary>
	/// Switches to Action; the same action is entered again only with Force. A dying zombie only
	/// takes another death action.
	/// </summary>
	public virtual void ChangeAction(EZombieActionType Action, bool Force)
	{
		if (IsDieAction(m_actionType) && !IsDieAction(Action))
		{
			return;
		}

		if (m_actionType == Action && !Force)
		{
			return;
		}

		Exit();
		m_PrevActionType = m_actionType;
		m_actionType = Action;
		Enter();

		DoNextAction();
		m_ActionData = null;
	}

	/// <summary>
	/// Starts the current action: its clip, speed and target.
	/// </summary>
	protected virtual void DoNextAction()
	{
		switch (m_actionType)
		{
		case EZombieActionType.eActionType_Zombie_Stand:
		case EZombieActionType.eActionType_Zombie_Idle:
			m_Zombie.PlayAnimation(m_IsSpecialPoseZombie ? (int)AnimName.EZombieAniName.Stand2 : (int)AnimName.EZombieAniName.Stand, WrapMode.Loop);
			break;

		case EZombieActionType.eActionType_Zombie_Away:
			m_Zombie.PlayAnimation((int)AnimName.EZombieAniName.Away, WrapMode.Loop);
			break;

		case EZombieActionType.eActionType_Zombie_Walk:
		case EZombieActionType.eActionType_Zombie_Walking:
		case EZombieActionType.eActionType_Zombie_Wandering:
		case EZombieActionType.eActionType_Zombie_MoveInit:
		case EZombieActionType.eActionType_Zombie_MoveTarget:
		case EZombieActionType.eActionType_Zombie_ObstacleAvoid:
		case EZombieActionType.eActionType_Zombie_MoveToDiePlayer:
			m_Zombie.LookAt(m_MoveTarget.GetPosition());
			m_Zombie.PlayAnimation((int)AnimName.EZombieAniName.Move, WrapMode.Loop);
			break;

		case EZombieActionType.eActionType_Zombie_Run:
			m_Zombie.LookAt(m_MoveTarget.GetPosition());
			m_Zombie.PlayAnimation((int)AnimName.EZombieAniName.Run, WrapMode.Loop);
			break;

		case EZombieActionType.eActionType_Zomble_HomingPC2:
			SetHomingPC2Target();
			m_Zombie.PlayAnimation((int)AnimName.EZombieAniName.Move, WrapMode.Loop);
			break;

		case EZombieActionType.eActionType_Zombie_Escape:
			m_Zombie.m_escapeZoneMove = true;
			m_Zombie.SetCurrentSpeed(Zombie.SpeedType.eEsc);
			SetMoveTarget(m_Zombie.m_escapeZone, false);
			m_Zombie.LookAt(m_MoveTarget.GetPosition());
			m_Zombie.PlayAnimation((int)AnimName.EZombieAniName.Run, WrapMode.Loop);
			break;

		case EZombieActionType.eActionType_Zombie_Pushed:
			m_Zombie.PlayAnimation((int)AnimName.EZombieAniName.Knockback, WrapMode.Once);
			break;

		case EZombieActionType.eActionType_Zombie_Threat:
			// Closes in on the player at threat speed.
			m_Zombie.SetCurrentSpeed(Zombie.SpeedType.eThreat);
			SetMoveTarget(ObjectManagerScript.PlayerScript.GetPosition());
			m_Zombie.LookAt(m_MoveTarget.GetPosition());
			m_Zombie.PlayAnimation((int)AnimName.EZombieAniName.MoveClose, WrapMode.Loop);
			break;

		case EZombieActionType.eActionType_Zombie_AttackMelee:
			m_MeleeHitDone = false;
			m_Zombie.LookAt(ObjectManagerScript.PlayerScript.GetPosition());
			m_Zombie.PlayAnimation((int)AnimName.EZombieAniName.MAttack, m_Zombie.GetMeleeAttackAniSpeed(), WrapMode.Once);
			break;

		case EZombieActionType.eActionType_Zomble_BitePlayer:
		case EZombieActionType.eActionType_Zomble_SupportingFire_BitePlayer:
			m_PatternProcess.Stop();
			m_Zombie.PlayAnimation((int)AnimName.EZombieAniName.MAttackDie_Bite, WrapMode.Loop);
			break;

		case EZombieActionType.eActionType_Zombie_MoveToSurvivor:
		case EZombieActionType.eActionType_Zombie_ThreatToSurvivor:
			if (m_Zombie.GetTargetSurvivorObj() == null)
			{
				FindTargetSurvivor();
			}
			m_Zombie.SetCurrentSpeed(Zombie.SpeedType.eHomingSurviver);
			m_Zombie.PlayAnimation(m_actionType == EZombieActionType.eActionType_Zombie_MoveToSurvivor ? (int)AnimName.EZombieAniName.Move : (int)AnimName.EZombieAniName.MoveClose, WrapMode.Loop);
			break;

		case EZombieActionType.eActionType_Zombie_AttackToSurvivor:
			m_Zombie.LookAt(m_Zombie.GetTargetSurvivorObj().transform.position);
			m_Zombie.PlayAnimation((int)AnimName.EZombieAniName.AttackSurvivor, WrapMode.Once);
			break;

		case EZombieActionType.eActionType_Zombie_WaitStopAttackRange:
			m_AttackTargetVector3 = ObjectManagerScript.Player.transform.position;
			if (m_ActionData != null)
			{
				ActionRangeAttackReady(m_ActionData);
			}
			else
			{
				m_Zombie.PlayAnimation((int)AnimName.EZombieAniName.Stand, WrapMode.Loop);
			}
			break;

		case EZombieActionType.eActionType_Zombie_StopAttackRange:
			m_AttackTargetVector3 = ObjectManagerScript.Player.transform.position;
			ActionRangeAttack();
			break;

		case EZombieActionType.eActionType_Zombie_MoveAttackRange:
		case EZombieActionType.eActionType_Zomble_HomingPC2_RAttack:
			m_AttackTargetVector3 = ObjectManagerScript.Player.transform.position;
			ActionRangeAttackMoving();
			break;

		case EZombieActionType.eActionType_Zombie_JumpMode:
			m_JumpDown = true;
			m_JumpLanded = false;
			m_Zombie.PlayAnimation((int)AnimName.EZombieAniName.Jump, WrapMode.Once);
			break;

		case EZombieActionType.eActionType_Zombie_Die:
			StartDie();
			m_Zombie.PlayAnimation((int)AnimName.EZombieAniName.Die, WrapMode.Once);
			break;

		case EZombieActionType.eActionType_Zombie_HeadDie:
			StartDie();
			m_Zombie.PlayAnimation((int)AnimName.EZombieAniName.DieHead, WrapMode.Once);
			break;

		case EZombieActionType.eActionType_Zombie_BombDie:
		case EZombieActionType.eActionType_Zombie_SkyComboDie:
			StartDie();
			m_Zombie.PlayAnimation(GetBlowAnim(), WrapMode.Once);
			break;

		case EZombieActionType.eActionType_Zombie_DieCombo:
			StartDie();
			m_JumpSkyCombo = m_JumpDown;
			m_Zombie.PlayAnimation(m_JumpSkyCombo ? (int)AnimName.EZombieAniName.JumpSkyCombo : (int)AnimName.EZombieAniName.SkyCombo, 1.0f, WrapMode.Once, false, 0.02f, true);
			break;

		case EZombieActionType.eActionType_Zombie_SmashDie:
			StartDie();
			m_IsSmashed = true;
			m_Zombie.SmashedStart();
			m_Zombie.PlayAnimation((int)AnimName.EZombieAniName.Smashed_Fly, WrapMode.Once);
			break;
		}
	}

	/// <summary>
	/// The current action has run its course; the pattern hears of it first.
	/// </summary>
	protected virtual void OnActionComplete()
	{
		m_PatternProcess.OnActionComplete(m_actionType);

		switch (m_actionType)
		{
		case EZombieActionType.eActionType_Zombie_Pushed:
			ChangeAction(m_PrevActionType, true);
			break;

		case EZombieActionType.eActionType_Zombie_AttackMelee:
			// On past the player toward the target of its route.
			SetMoveTarget(m_RouteTargetPos);
			m_Zombie.SetCurrentSpeed(Zombie.SpeedType.eMAttack);
			ChangeAction(EZombieActionType.eActionType_Zombie_MoveTarget, true);
			break;

		case EZombieActionType.eActionType_Zombie_AttackToSurvivor:
			ChangeAction(EZombieActionType.eActionType_Zombie_Idle, true);
			break;

		case EZombieActionType.eActionType_Zombie_StopAttackRange:
			m_PatternProcess.Next();
			break;

		case EZombieActionType.eActionType_Zombie_MoveAttackRange:
		case EZombieActionType.eActionType_Zomble_HomingPC2_RAttack:
			// Back to the move the shot was fired from.
			if (m_PrevActionType != m_actionType)
			{
				ChangeAction(m_PrevActionType, true);
			}
			else
			{
				ChangeAction(EZombieActionType.eActionType_Zombie_MoveTarget, true);
			}
			break;
		}
	}

	/// <summary>
	/// A clip played once has ended (Zombie.AnimEnd).
	/// </summary>
	public virtual void OnAnimEnd(int PlayAnimIndex)
	{
		m_PatternProcess.OnAnimEnd(PlayAnimIndex);

		switch (m_actionType)
		{
		case EZombieActionType.eActionType_Zombie_Pushed:
		case EZombieActionType.eActionType_Zombie_AttackToSurvivor:
			OnActionComplete();
			break;

		case EZombieActionType.eActionType_Zombie_AttackMelee:
			if (!m_MeleeHitDone)
			{
				ActionMeleeAttack_Continue();
			}
			OnActionComplete();
			break;

		case EZombieActionType.eActionType_Zombie_StopAttackRange:
		case EZombieActionType.eActionType_Zombie_MoveAttackRange:
		case EZombieActionType.eActionType_Zomble_HomingPC2_RAttack:
			m_Zombie.Throw();
			OnActionComplete();
			break;

		case EZombieActionType.eActionType_Zombie_HeadDie:
			if (PlayAnimIndex == (int)AnimName.EZombieAniName.DieHead)
			{
				m_Zombie.WaitDrop_HeadEnd();
			}
			else
			{
				EndDie();
			}
			break;

		case EZombieActionType.eActionType_Zombie_Die:
		case EZombieActionType.eActionType_Zombie_BombDie:
		case EZombieActionType.eActionType_Zombie_SkyComboDie:
		case EZombieActionType.eActionType_Zombie_DieCombo:
		case EZombieActionType.eActionType_Zombie_SmashDie:
			EndDie();
			break;

		default:
			// A runner's jump over an obstacle is done: back to its move clip.
			if (PlayAnimIndex == (int)AnimName.EZombieAniName.Jump && m_actionType != EZombieActionType.eActionType_Zombie_JumpMode)
			{
				DoNextAction();
			}
			break;
		}
	}

	/// <summary>
	/// Threat when the player comes within threat reach, melee within attack range.
	/// </summary>
	protected virtual void CheckActionState()
	{
		float AttackRange = m_Zombie.GetZombieType().m_MAttack_Range;
		if (AttackRange <= 0.0f || m_JumpDown)
		{
			return;
		}

		Vector3 ZombiePos = m_Zombie.GetPosition();
		Vector3 PlayerPos = ObjectManagerScript.PlayerScript.GetPosition();
		float DeltaZ = ZombiePos.z - PlayerPos.z;

		if (m_actionType == EZombieActionType.eActionType_Zombie_MoveTarget ||
			m_actionType == EZombieActionType.eActionType_Zombie_MoveInit ||
			m_actionType == EZombieActionType.eActionType_Zombie_Walking ||
			m_actionType == EZombieActionType.eActionType_Zombie_MoveAttackRange)
		{
			float ThreatReach = m_Zombie.GetZombieType().m_SpeedThreat * m_Zombie.GetZombieType().m_MAttack_Enter_Threat_Time;
			if (DeltaZ >= 0.0f && DeltaZ < ThreatReach)
			{
				m_RouteTargetPos = m_MoveTarget.GetPosition();
				ChangeAction(EZombieActionType.eActionType_Zombie_Threat);
			}
		}
		else if (m_actionType == EZombieActionType.eActionType_Zombie_Threat)
		{
			// The target keeps following the player.
			SetMoveTarget(PlayerPos);

			Vector3 Distance = PlayerPos - ZombiePos;
			Distance.y = 0.0f;
			if (Distance.sqrMagnitude < AttackRange * AttackRange)
			{
				DoAttackMelee();
			}
			else if (DeltaZ < 0.0f)
			{
				// The player got past: back on the route.
				SetMoveTarget(m_RouteTargetPos);
				m_Zombie.SetCurrentSpeed(Zombie.SpeedType.eMAttack);
				ChangeAction(EZombieActionType.eActionType_Zombie_MoveTarget, true);
			}
		}
	}

	protected virtual void DoAttackMelee()
	{
		if (!ObjectManagerScript.PlayerScript.IsAttackPossible())
		{
			return;
		}

		ChangeAction(EZombieActionType.eActionType_Zombie_AttackMelee, true);
	}

	/// <summary>
	/// The melee blow lands on the player (the attack clip's event, or its end).
	/// </summary>
	public void ActionMeleeAttack_Continue()
	{
		m_MeleeHitDone = true;
		ObjectManagerScript.PlayerScript.OnObjectHitDamage(m_Zombie.GetZombieType().m_MAttack_Damage, m_Zombie.GetZombieType().m_MAttack_Power, m_Zombie);
	}

	/// <summary>
	/// Aims at the player for the wait time read from ActionData: the ready clip is timed to it.
	/// </summary>
	public virtual void ActionRangeAttackReady(MyData ActionData)
	{
		float WaitTime = 0;

		ActionData.ReadBegin();
		ActionData.ReadData(out WaitTime);

		m_Zombie.LookAt(m_AttackTargetVector3, 0.2f);

		float time = m_Zombie.GetAnimDuration((int)AnimName.EZombieAniName.RAttackReady);
		float speed = 1.0f;
		if (WaitTime > 0 && time > 0)
		{
			speed = time / WaitTime;
		}
		m_Zombie.PlayAnimation((int)AnimName.EZombieAniName.RAttackReady, speed, WrapMode.Once);
	}

	/// <summary>
	/// Stands and throws at the player; the weapons leave the hand when the clip ends.
	/// </summary>
	public virtual void ActionRangeAttack()
	{
		m_Zombie.LookAt(m_AttackTargetVector3, 0.2f);
		m_Zombie.PlayAnimation((int)AnimName.EZombieAniName.RAttack, m_Zombie.GetRangeAttackAniSpeed(), WrapMode.Once);
	}

	/// <summary>
	/// Throws while moving on: the throw plays on the upper body.
	/// </summary>
	public virtual void ActionRangeAttackMoving()
	{
		m_Zombie.PlayAnimation((int)AnimName.EZombieAniName.RAttack, m_Zombie.GetRangeAttackAniSpeed(), WrapMode.Once, true);
	}

	/// <summary>
	/// The zombie leaves the stage without being killed.
	/// </summary>
	public virtual void DoDie()
	{
		m_PatternProcess.Stop();
		m_FindPath.Stop();
		m_Zombie.Die();
	}

	/// <summary>
	/// A hit that did not kill: a moving or standing zombie flinches. Other actions play a clip of
	/// their own whose end matters, and are left alone.
	/// </summary>
	public void Hit(Zombie.EHitType HitType)
	{
		switch (m_actionType)
		{
		case EZombieActionType.eActionType_Zombie_None:
		case EZombieActionType.eActionType_Zombie_Stand:
		case EZombieActionType.eActionType_Zombie_Idle:
		case EZombieActionType.eActionType_Zombie_Away:
		case EZombieActionType.eActionType_Zombie_Walk:
		case EZombieActionType.eActionType_Zombie_Walking:
		case EZombieActionType.eActionType_Zombie_Run:
		case EZombieActionType.eActionType_Zombie_Wandering:
		case EZombieActionType.eActionType_Zombie_MoveInit:
		case EZombieActionType.eActionType_Zombie_MoveTarget:
		case EZombieActionType.eActionType_Zombie_ObstacleAvoid:
		case EZombieActionType.eActionType_Zombie_Escape:
		case EZombieActionType.eActionType_Zombie_Threat:
		case EZombieActionType.eActionType_Zomble_HomingPC2:
		case EZombieActionType.eActionType_Zombie_MoveToSurvivor:
		case EZombieActionType.eActionType_Zombie_ThreatToSurvivor:
			break;
		default:
			return;
		}

		// The flinch plays on the upper body, so the zombie keeps moving.
		m_Zombie.PlayAnimation(HitType == Zombie.EHitType.eHitType_Head ? (int)AnimName.EZombieAniName.HitHead : (int)AnimName.EZombieAniName.Hit, 1.0f, WrapMode.Once, true);
	}

	public void SetMoveTarget(Vector3 Target)
	{
		m_MoveTarget.SetPosition(Target);
	}

	/// <summary>
	/// Follows Zone, at a random spot inside it with RandomPos.
	/// </summary>
	public void SetMoveTarget(Zone Target, bool RandomPos)
	{
		m_MoveTarget.SetPosition(Target, RandomPos);
	}

	public Zone GetMoveTarget()
	{
		return m_MoveTarget;
	}

	/// <summary>
	/// Where the zombie will be after Time seconds at its speed, toward its target and not past it.
	/// </summary>
	public Vector3 GetAfterTimeZombiePosition(float Time)
	{
		Vector3 Pos = m_Zombie.GetPosition();
		Vector3 Delta = m_MoveTarget.GetPosition() - Pos;
		Delta.y = 0.0f;

		float Step = m_Zombie.GetSpeed() * Time;
		if (Delta.sqrMagnitude > Step * Step)
		{
			Delta = Delta.normalized * Step;
		}
		return Pos + Delta;
	}

	/// <summary>
	/// An obstacle is in the way: during the final move the find path plans a detour.
	/// </summary>
	public void DoObstacleAvoid(GameObject Obstacle)
	{
		if (IsDieAction(m_actionType) || !m_PatternProcess.CheckObjectAvoid())
		{
			return;
		}

		if (m_FindPath.ProcessObstacleAvoid(Obstacle))
		{
			ChangeAction(EZombieActionType.eActionType_Zombie_ObstacleAvoid, true);
		}
	}

	/// <summary>
	/// The detour is walked: the route resumes toward its target.
	/// </summary>
	public void CompleteFindPath()
	{
		m_FindPath.Stop();
		m_PatternProcess.Continue(true);
	}

	public ZombieFindPath GetFindPath()
	{
		return m_FindPath;
	}

	public bool IsFindPathRun()
	{
		return m_FindPath.IsRun();
	}

	public int GetCurrentArriveIndex()
	{
		return m_PatternProcess.GetCurrentArriveIndex();
	}

	/// <summary>
	/// The melee property was swapped (Zombie.ResetMAttack): the final move is chosen again.
	/// </summary>
	public void ResetMAttack()
	{
		m_PatternProcess.ResetMAttack(true);
	}

	/// <summary>
	/// Replays the melee clip from StartTime.
	/// </summary>
	public void SetAttackHitChange(float StartTime)
	{
		if (m_actionType == EZombieActionType.eActionType_Zombie_AttackMelee)
		{
			m_Zombie.PlayAnimation((int)AnimName.EZombieAniName.MAttack, m_Zombie.GetMeleeAttackAniSpeed(), WrapMode.Once, false, 0.1f, StartTime);
		}
	}

	public void SetJumpMode(bool Enable)
	{
		m_JumpMode = Enable;
	}

	public bool IsJumpMode()
	{
		return m_JumpMode;
	}

	public bool IsJumpDown()
	{
		return m_JumpDown;
	}

	public bool GetIsJumpSkyCombo()
	{
		return m_JumpSkyCombo;
	}

	/// <summary>
	/// On reaching the jump zone: a zombie above the ground drops from there (JumpMode).
	/// </summary>
	public bool CheckDrop()
	{
		if (m_Zombie.transform.position.y > 0.0f)
		{
			ChangeAction(EZombieActionType.eActionType_Zombie_JumpMode, true);
			return true;
		}
		return false;
	}

	/// <summary>
	/// The drop has landed (Zombie.JumpDownEnd2): jump mode ends and the route goes on.
	/// </summary>
	public void JumpDownEnd()
	{
		m_JumpDown = false;
		m_JumpMode = false;

		if (!IsDieAction(m_actionType))
		{
			m_PatternProcess.Continue(true);
		}
	}

	/// <summary>
	/// A runner hops over an obstacle without leaving its action.
	/// </summary>
	public void DoJumpObstacle()
	{
		if (IsDieAction(m_actionType))
		{
			return;
		}
		m_Zombie.PlayAnimation((int)AnimName.EZombieAniName.Jump, WrapMode.Once);
	}

	/// <summary>
	/// Shows the survivor-attack marker over this zombie.
	/// </summary>
	public void AddAttackToSurvivorZombie()
	{
		if (m_AttackSurvivorZombieArrow != null)
		{
			return;
		}

		m_AttackSurvivorZombieArrow = ObjectManagerScript.GetSurvivorAttackAllowObj();
		if (m_AttackSurvivorZombieArrow != null)
		{
			m_AttackSurvivorZombieArrow.GetComponent<SurvivorAttackAllowUI>().Initialize();
			m_AttackSurvivorZombieArrow.GetComponent<SurvivorAttackAllowUI>().SetEnable(true, m_Zombie.transform, true);
			ObjectManagerScript.AddInGamePoolObject(m_AttackSurvivorZombieArrow);
		}
	}

	public void Destoy_AttackSurvivorZombieArrow()
	{
		if (m_AttackSurvivorZombieArrow != null)
		{
			ObjectManagerScript.RemoveInGamePoolObject(m_AttackSurvivorZombieArrow);
			m_AttackSurvivorZombieArrow.GetComponent<PoolObject>().DestroyForce();
			m_AttackSurvivorZombieArrow = null;
		}
	}

	/// <summary>
	/// The Shadow's auto defence throws the zombie away.
	/// </summary>
	public void ShadowAutoDefenceSmashedKill()
	{
		ChangeAction(EZombieActionType.eActionType_Zombie_SmashDie, true);
	}

	/// <summary>
	/// Reached the move target: a detour point goes to the find path, anything else to the
	/// pattern.
	/// </summary>
	private void ArriveTarget()
	{
		if (m_actionType == EZombieActionType.eActionType_Zombie_ObstacleAvoid)
		{
			m_FindPath.DoArriveTarget_Avoid();
		}
		else if (m_actionType == EZombieActionType.eActionType_Zomble_HomingPC2)
		{
			SetHomingPC2Target();
		}
		else
		{
			m_PatternProcess.DoArriveTarget();
		}
	}

	/// <summary>
	/// V move: each leg heads for the player's lane, m_VMoveDistance further down z (straight at
	/// the player when it is 0), and a new leg starts on arrival.
	/// </summary>
	private void SetHomingPC2Target()
	{
		Vector3 Target = ObjectManagerScript.PlayerScript.GetPosition();
		if (m_Zombie.m_VMoveDistance > 0.0f)
		{
			Target.z = m_Zombie.GetPosition().z - m_Zombie.m_VMoveDistance;
		}
		SetMoveTarget(Target);
		m_Zombie.LookAt(Target);
	}

	private void UpdateMoveToSurvivor()
	{
		GameObject Survivor = m_Zombie.GetTargetSurvivorObj();
		if (Survivor == null)
		{
			ChangeAction(EZombieActionType.eActionType_Zombie_Idle, true);
			return;
		}

		SetMoveTarget(Survivor.transform.position);
		if (m_Zombie.Move(m_MoveTarget.GetPosition()) == false)
		{
			ChangeAction(EZombieActionType.eActionType_Zombie_AttackToSurvivor, true);
		}
	}

	/// <summary>
	/// Takes the nearest living survivor as the target and registers with it.
	/// </summary>
	private void FindTargetSurvivor()
	{
		Zombie Nearest = null;
		float NearestDist = 0.0f;

		foreach (Zombie Target in ObjectManagerScript.ManagerEnemyScript.GetZombieList(10000.0f, m_Zombie.GetPosition()))
		{
			if (Target.GetZombieKind() != Zombie.EZombieKind.eZombieKind_Survivor || Target.GetZomibeIsDie())
			{
				continue;
			}

			float Dist = (Target.GetPosition() - m_Zombie.GetPosition()).sqrMagnitude;
			if (Nearest == null || Dist < NearestDist)
			{
				Nearest = Target;
				NearestDist = Dist;
			}
		}

		if (Nearest != null)
		{
			m_Zombie.SetTargetSurvivor(Nearest.gameObject);
			Nearest.AddAttackZombie(m_Zombie.gameObject);
		}
	}

	/// <summary>
	/// Falls from the jump zone to the ground, then lets the zombie bounce (JumpDownEnd2).
	/// </summary>
	private void UpdateJumpDown()
	{
		if (!m_JumpDown || m_JumpLanded)
		{
			return;
		}

		Vector3 Pos = m_Zombie.transform.position;
		Pos.y -= 9.8f * Time.deltaTime;
		if (Pos.y <= 0.0f)
		{
			Pos.y = 0.0f;
			m_JumpLanded = true;
		}
		m_Zombie.transform.position = Pos;

		if (m_JumpLanded)
		{
			m_Zombie.JumpDownEnd();
		}
	}

	private void StartDie()
	{
		m_PatternProcess.Stop();
		m_FindPath.Stop();
		Destoy_AttackSurvivorZombieArrow();
	}

	/// <summary>
	/// The death clip is over: a body still in the air falls first, one on the ground is removed.
	/// </summary>
	private void EndDie()
	{
		if (m_Zombie.transform.position.y > 0.0f)
		{
			m_Zombie.WaitDrop_SkyComboEnd();
		}
		else
		{
			m_Zombie.Die();
		}
	}

	private int GetBlowAnim()
	{
		if (m_BlowDir == 0.0f)
		{
			return (int)AnimName.EZombieAniName.DieBlow_B;
		}
		else if (m_BlowDir == 1.0f)
		{
			return (int)AnimName.EZombieAniName.DieBlow_L;
		}
		else if (m_BlowDir == -1.0f)
		{
			return (int)AnimName.EZombieAniName.DieBlow_R;
		}
		return (int)AnimName.EZombieAniName.DieBlow_F;
	}

	private bool IsDieAction(EZombieActionType Action)
	{
		return Action == EZombieActionType.eActionType_Zombie_Die ||
			Action == EZombieActionType.eActionType_Zombie_HeadDie ||
			Action == EZombieActionType.eActionType_Zombie_BombDie ||
			Action == EZombieActionType.eActionType_Zombie_DieCombo ||
			Action == EZombieActionType.eActionType_Zombie_SkyComboDie ||
			Action == EZombieActionType.eActionType_Zombie_SmashDie;
	}
}
