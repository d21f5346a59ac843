/*
 * Binds drunken zombie action logic to its GameObject and hands Update, ChangeAction, completion
 * and next-action handling to the ActionZombie base, starting each run from the Stand action.
 */
using System;
using UnityEngine;

public class ActionZombieDrunken : ActionZombie
{
	public ActionZombieDrunken(GameObject gameObject)
	{
		m_gameObject = gameObject;
		m_Zombie = m_gameObject.GetComponent<Zombie>();
	}
	
	public override void Start()
	{
		// Stand is assigned before base.Start() so that value is already set when the base code
		// runs.
		m_actionType = EZombieActionType.eActionType_Zombie_Stand;
		
		base.Start();
	}
	
	public override void Update()
	{
		base.Update();
	}
	
	public override void ChangeAction(EZombieActionType Action, bool Force)
	{
		base.ChangeAction(Action, Force);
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
		
		switch( m_actionType )
		{
		case EZombieActionType.eActionType_Zombie_Walk:
			break;
		case EZombieActionType.eActionType_Zombie_Run:
			break;
		}
	}

	public override void Enter() {}

	public override void Exit() {}
}
