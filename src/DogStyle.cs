/*
 * Base for dog behaviours: Start looks up the Dog on the same GameObject, and subclasses override
 * StartAttack and StopAttack to run their own loops.
 */
using UnityEngine;

public class DogStyle : BaseBehaviour 
{

	public enum eAttackStyleType
	{
		eNone	=0,
		eBuffType,
		eSingle,
		eCouple,
	}


	protected Dog m_MasterScript;
	protected eAttackStyleType m_AttackStyleType =eAttackStyleType.eNone;


	public virtual void Start()
	{
		m_MasterScript = gameObject.GetComponent<Dog>();
	}

	public virtual void Update(){}


	public void SetMasterScript(Dog _Script)
	{
		m_MasterScript = _Script;
	}


	public virtual void StartAttack()	{}
	public virtual void StopAttack()	{}
}
