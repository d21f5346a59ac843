/*
 * Sends the dog to knock a zombie off the player. A successful StartZombieBite roll marks a
 * target, and on the next Update, if the Dog's single-attack lock is free, StartAttack takes the
 * lock, stops side-following and starts Run. Run advances one state step per frame: a one-frame
 * wait, then a jump toward the zombie that ends by calling DetatchFromPC on it, then a run back
 * beside the player. StopAttack then releases the lock and resets the state for the next bite.
 */
using UnityEngine;
using System.Collections;

public class DogStyle_DefenceMeleeAttack : DogStyle
{
	public float m_MoveSpeed =3.0f;

	public float  m_SuccessPercentage =100.0f;

	private bool m_ZombieBite =false;
	private Zombie m_TargetZombie;

	
	//Runtime
	private enum GetDogState
	{
		eJumpWait,
		eJump,
		eReturn,
	}
	private GetDogState m_CurrentState;




	public override void Start()
	{
		m_AttackStyleType = eAttackStyleType.eSingle;

		base.Start();
	}

	public override void Update()
	{
		if(m_MasterScript && m_MasterScript.GetEnableSingleAttackPlayState())
		{
			if(m_ZombieBite)
			{
				StartAttack ();
			}
		}
		else
		{
		}

		// A bite request lasts only until this Update, so one that is not acted on now is dropped.
		m_ZombieBite =false;
	}


	///////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// execute public
	/// </summary>
	///////////////////////////////////////////////////////////////////////////
	public override void StartAttack()
	{

		// Stopping first keeps a second Run loop from stacking on a restart; string-started
		// coroutines can only be stopped by name.
		StopCoroutine("Run");
		m_MasterScript.SetSingleAttackPlayState(true);
		if(m_MasterScript)
		{
			m_MasterScript.SetStayPlayerSide(false);
		}
		StartCoroutine("Run");
	}

	public override void StopAttack()
	{
		m_MasterScript.SetSingleAttackPlayState(false);
		m_TargetZombie = null;
		m_ZombieBite = false;
		m_CurrentState =GetDogState.eJumpWait;
		if(m_MasterScript)
		{
			m_MasterScript.SetStayPlayerSide(true);
		}
		StopCoroutine("Run");
	}

	public bool StartZombieBite(Zombie _Zombie)
	{
		// Values above 100 are capped. The int overload rolls 0 to 99, so 30 accepts 31 of 100
		// rolls and 100 always succeeds.
		if(m_SuccessPercentage>100.0f)
		{
			m_SuccessPercentage =100.0f;
		}


		if(Random.RandomRange(0, 100) <= m_SuccessPercentage)
		{
			m_ZombieBite = true;
			m_TargetZombie = _Zombie;
			return true;
		}

		return false;
	}



	///////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// execute proc
	/// </summary>
	///////////////////////////////////////////////////////////////////////////
	private IEnumerator Run()
	{
		float JumpWaitTime =0.0f;
		while(true)
		{
			if(m_CurrentState == GetDogState.eJumpWait)
			{
				JumpWaitTime +=Time.deltaTime;
				ChangeState(GetDogState.eJump);
				JumpWait ();
			}
			else if(m_CurrentState == GetDogState.eJump)
			{
				Jump ();
			}
			else if(m_CurrentState == GetDogState.eReturn)
			{
				ReturnToPos ();
			}
			yield return null;
		}	
	}

	private void ChangeState(GetDogState State)
	{
		if(m_CurrentState == State)
			return;

		switch(State)
		{
		case GetDogState.eJumpWait:	break;
		case GetDogState.eJump:		break;
		case GetDogState.eReturn:	break;
		}

		m_CurrentState =State;
	}
	private void JumpWait(){}

	private void Jump()
	{
		// A destroyed or cleared target aborts the attack through StopAttack.
		if(m_TargetZombie == null)
		{
			StopAttack();
			return;
		}

		Vector3 HighZombiePosition = m_TargetZombie.transform.position;
		HighZombiePosition.y += 1.0f;
		// Each step adds the player's forward run speed to a chase of m_MoveSpeed along Dir. With
		// speed 10, m_MoveSpeed 3 and 0.02 s, that is 0.2 forward plus 0.06 toward the target,
		// clamped to Dir so the dog never passes its goal.
		Vector3 TranslateValue = Vector3.forward * ObjectManagerScript.StageManagerScript.GetCurrentPCSpeed() * Time.deltaTime;
		Vector3 Dir = HighZombiePosition - transform.position;
		TranslateValue+= Vector3.Normalize(Dir) * Time.deltaTime * m_MoveSpeed;
		if(TranslateValue.magnitude > Dir.magnitude)
		{
			TranslateValue = Dir;
		}
		
		transform.Translate(TranslateValue);

		if(Dir.magnitude <= 0.3f)
		{
			m_TargetZombie.DetatchFromPC();
			Player player = ObjectManagerScript.PlayerScript;
			
			ChangeState(GetDogState.eReturn);
		}
	}

	private void ReturnToPos()
	{
		Player player = ObjectManagerScript.PlayerScript;
		if(player)
		{
			Vector3 playerPosition = player.GetPosition();
			playerPosition.x -=1.0f;

			Vector3 TranslateValue = Vector3.forward * ObjectManagerScript.StageManagerScript.GetCurrentPCSpeed() * Time.deltaTime;
			Vector3 Dir = playerPosition - transform.position;
			TranslateValue+= Vector3.Normalize(Dir) * Time.deltaTime * m_MoveSpeed;
			if(TranslateValue.magnitude > Dir.magnitude)
			{
				TranslateValue = Dir;
			}

			transform.Translate(TranslateValue);

			if(Dir.magnitude < 0.2f)
			{
				StopAttack();
			}
		}
	}
}
