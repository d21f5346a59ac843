/*
 * Drives a zombie's ranged laser attack as a timed sequence: one of the three range-attack entry
 * points faces the target, plays the attack clip and sets ReadyAttackStart, then starts the Wait
 * coroutine. Wait shows a charge effect, waits, fires and holds the beam for the zombie type's
 * keep time, then stops the weapon and clears the flag. ReadyAttackStart blocks overlapping
 * attacks, and Die plus the death action types end the sequence early. Init resets both flags.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class ActionZombieLaser : ActionZombie
{
	/// <summary>
	/// True from the moment an attack starts until Wait finishes it; while true, ActionRangeAttack
	/// and ActionRangeAttackMoving return at once.
	/// </summary>
	private bool ReadyAttackStart;
	/// <summary>
	/// Set by DoDie so that a pending Wait coroutine stops after its first delay instead of firing.
	/// </summary>
	private bool Die;
	
	public ActionZombieLaser(GameObject gameObject)
	{
		m_gameObject = gameObject;
		m_Zombie = m_gameObject.GetComponent<Zombie>();
	}
	
	public override void Init()
	{
		// Clearing ReadyAttackStart here also ends any running Wait coroutine at its next flag
		// check.
		ReadyAttackStart = false;
		Die = false;
		
		base.Init();
	}
	
	public override void Start()
	{
		m_actionType = EZombieActionType.eActionType_Zombie_Stand;
		
		base.Start();
	}

	public override void Update()
	{
		base.Update();
	}

	protected override void CheckActionState()
	{
		// While moving into attack range, the base state check is skipped entirely, so no other
		// action is chosen until the base moves the zombie out of that action.
		if (m_actionType == EZombieActionType.eActionType_Zombie_MoveAttackRange) {
			return;
		}

		base.CheckActionState();
	}

	public override void ChangeAction(EZombieActionType Action, bool Force)
	{
		base.ChangeAction(Action, Force);
	}
	
	public virtual void OnAnimEnd(int PlayAnimIndex)
	{
		base.OnAnimEnd(PlayAnimIndex);
	}
	
	protected override void OnActionComplete()
	{
		base.OnActionComplete();
		
		switch( m_actionType )
		{
		case EZombieActionType.eActionType_Zombie_Walk:
			break;
			
		case EZombieActionType.eActionType_Zombie_Run:
			break;
		}
	}
	
	protected override void DoNextAction()
	{
		base.DoNextAction();
	}

	public override void DoDie()
	{
		// The flag is set before base.DoDie() so Wait already sees it when it resumes.
		Die = true;

		base.DoDie();
	}
	
	public override void Enter() {}
	
	public override void Exit() {}
	
	/// <summary>
	/// Reads the desired attack duration from ActionData and stretches the R_Attack clip to fit it,
	/// e.g. a 2 s clip with AniAttackTime 4 plays at speed 2/4 = 0.5. A value of 0 falls back to
	/// the clip length, giving speed 1. Unlike the other entry points, it starts even if an attack
	/// is already running.
	/// </summary>
	public override void ActionRangeAttackReady(MyData ActionData)
	{
		m_Zombie.LookAt(m_AttackTargetVector3, 0.2f);
		
		float AniAttackTime = 0;
		
		ActionData.ReadBegin();
		ActionData.ReadData(out AniAttackTime);
		
		float time = m_Zombie.GetAnimDuration((int)Zombie.EZombieAniType.R_Attack);
		if(AniAttackTime == 0)
			AniAttackTime = time;
		
		m_Zombie.PlayAnimation((int)Zombie.EZombieAniType.R_Attack, (time / AniAttackTime), WrapMode.Once, false);
		
		ReadyAttackStart = true;
		
		MyCoroutine.StartCoroutine (Wait (AniAttackTime));
	}
	
	/// <summary>
	/// Ignored while an attack is in progress; otherwise plays R_Attack at the zombie's
	/// range-attack speed and waits the clip's own duration before firing.
	/// </summary>
	public override void ActionRangeAttack()
	{
		if(ReadyAttackStart)
			return;
		
		m_Zombie.LookAt(m_AttackTargetVector3, 0.2f);

		float anispeed = m_gameObject.GetComponent<Zombie>().GetRangeAttackAniSpeed();
		m_Zombie.PlayAnimation((int)Zombie.EZombieAniType.R_Attack, anispeed, WrapMode.Once, false);
		float time = m_Zombie.GetAnimDuration((int)Zombie.EZombieAniType.R_Attack);
		
		ReadyAttackStart = true;
		
		MyCoroutine.StartCoroutine (Wait (time));
	}
	
	/// <summary>
	/// Same sequence as ActionRangeAttack, used while the zombie is moving.
	/// </summary>
	public override void ActionRangeAttackMoving()
	{
		if(ReadyAttackStart)
			return;
		
		m_Zombie.LookAt(m_AttackTargetVector3, 0.2f);
		
		float anispeed = m_gameObject.GetComponent<Zombie>().GetRangeAttackAniSpeed();
		m_Zombie.PlayAnimation((int)Zombie.EZombieAniType.R_Attack, anispeed, WrapMode.Once, false);
		float time = m_Zombie.GetAnimDuration((int)Zombie.EZombieAniType.R_Attack);
		
		ReadyAttackStart = true;

		MyCoroutine.StartCoroutine (Wait (time));
	}

	/// <summary>
	/// The coroutine's timeline: charge effect, wait for the attack clip, beam for
	/// m_RAttack_KeepLazer_Time seconds, then stop. After each wait it rechecks state so a reset or
	/// death in between cancels the rest.
	/// </summary>
	public IEnumerator Wait(float time)
	{
		if(!ReadyAttackStart)
			yield break;

		ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Laser_Charge, m_Zombie.transform, true, 0);

		yield return new WaitForSeconds(time);
		if(!ReadyAttackStart)
			yield break;

		if (Die)
			yield break;
	
		// A zombie already in any of the four death actions does not fire even if DoDie was not
		// called.
		if(GetActionZombieType() == EZombieActionType.eActionType_Zombie_DieCombo ||
		   GetActionZombieType() == EZombieActionType.eActionType_Zombie_Die ||
		   GetActionZombieType() == EZombieActionType.eActionType_Zombie_HeadDie ||
		   GetActionZombieType() == EZombieActionType.eActionType_Zombie_BombDie)
			yield break;

		float anispeed = m_gameObject.GetComponent<Zombie>().GetRangeAttackAniSpeed();

		float attacktime = m_Zombie.GetZombieType().m_RAttack_KeepLazer_Time;

		// The walking attack clip loops so the pose holds for the whole beam time, which may be
		// longer than the clip.
		m_Zombie.PlayAnimation((int)Zombie.EZombieAniType.R_AttackWalk, anispeed, WrapMode.Loop, false);
		m_Zombie.Throw();
		ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Laser_Throw, m_Zombie.transform, true, 0);

		float currentTime = Time.timeSinceLevelLoad;

		yield return new WaitForSeconds(attacktime);

		if(!ReadyAttackStart)
			yield break;

		// WeaponStop and OnAnimEnd run before the flag is cleared, so a new attack cannot start
		// until the beam is fully shut down.
		m_Zombie.WeaponStop();
		
		float currentTime2 = Time.timeSinceLevelLoad;

		OnAnimEnd((int)Zombie.EZombieAniType.R_AttackWalk);

		ReadyAttackStart = false;
	}
}
