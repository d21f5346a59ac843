/*
 * Has the dog throw grenades at zombies without using the Dog's single-attack lock; Start launches
 * Run directly. Each frame Run either picks a target, flies the current grenade, or returns to
 * detection. Detect takes the zombies within m_MaxDistance of the player and chooses the one
 * nearest the dog beyond m_MinDistance. Shot spawns a grenade, moves it to the target's ground
 * point and, once its BombObject reports completion, destroys it and goes back through ShotDelay
 * to detection.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DogStyle_ShotGrenade : DogStyle
{
	//Store
	public float m_BombRadius;
	public float m_MaxDistance =17.0f;
	public float m_MinDistance =4.0f;
	public float m_GrenadeMoveSpeed = 7.0f;
	public float m_ShotDelay =1.0f;
	private Zombie m_TargetZombie;
	private Vector3 m_TargetPos;
	private GameObject	m_pfGrenade;

	//Runtime
	private enum EDogState
	{
		eDetect,
		eShot,
		eShotDelay,
	
	}
	private EDogState	m_CurrentState;



	public override void Start()
	{
		m_AttackStyleType = eAttackStyleType.eCouple;
		StartAttack();
		base.Start();
	}

	public override void Update()
	{
	}

	///////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// execute public
	/// </summary>
	///////////////////////////////////////////////////////////////////////////
	public override void StartAttack()
	{
		m_TargetZombie = null;
		StopCoroutine("Run");
		StartCoroutine("Run");
	}
	public override void StopAttack()
	{
		StopCoroutine("Run");
	}

	///////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// execute proc
	/// </summary>
	///////////////////////////////////////////////////////////////////////////
	private IEnumerator Run()
	{
		while(true)
		{
			if(m_CurrentState == EDogState.eDetect)
			{
				Detect();
			}
			else if(m_CurrentState == EDogState.eShot)
			{
				Shot();
			}
			else if(m_CurrentState == EDogState.eShotDelay)
			{
				ShotDelay();
			}
			yield return null;
		}	
	}


	private void ChangeState(EDogState State)
	{
		if(m_CurrentState == State)
			return;

		switch(State)
		{
		case EDogState.eDetect:	break;
		case EDogState.eShot:	break;
		case EDogState.eShotDelay:	break;
		}

		m_CurrentState =State;
	}

	private void Detect()
	{
		Player player = ObjectManagerScript.PlayerScript;
		List<Zombie> Zombies = ObjectManagerScript.ManagerEnemyScript.GetZombieList(m_MaxDistance, player.GetPosition());

		m_TargetZombie = null;
		float NearDistance = 1000.0f;
		for(int i =0; i< Zombies.Count; ++i)
		{
			float Distance = (Zombies[i].transform.position - transform.position).magnitude;
			// Only zombies farther than m_MinDistance from the dog count. With no match the state
			// stays eDetect and the scan repeats next frame.
			if((Distance > m_MinDistance) && (Distance < NearDistance))
			{
				NearDistance = Distance;
				m_TargetZombie =Zombies[i];
			}
		}

		if(m_TargetZombie)
		{
			m_TargetPos = m_TargetZombie.transform.position;
			// The aim point sits just below ground, so the grenade's final, clamped step ends
			// under y 0, which triggers the explosion check in Shot.
			m_TargetPos.y =-0.1f;
			ChangeState(EDogState.eShot);
		}
	}

	private void Shot()
	{
		bool IsShotInit = false;
		// A grenade is spawned on the first frame of each shot. After Destroy, Unity's null
		// comparison is true again, so the next shot spawns a fresh one.
		if(m_pfGrenade == null)
		{
			IsShotInit = true;
			m_pfGrenade = Instantiate(Resources.Load("Prefabs/Pet/Dog_Grenade", typeof(GameObject))) as GameObject;
			Vector3 Position = transform.position;
			Position.y +=0.5f;
			m_pfGrenade.transform.position =Position;
		}

		Player player = ObjectManagerScript.PlayerScript;
		if(player)
		{
			Vector3 translateValue = Vector3.forward * ObjectManagerScript.StageManagerScript.GetCurrentPCSpeed() * Time.deltaTime;
			Vector3 Dir = m_TargetPos  - m_pfGrenade.transform.position;
			translateValue += Vector3.Normalize(Dir) * Time.deltaTime * m_GrenadeMoveSpeed;
			if(translateValue.magnitude > Dir.magnitude)
			{
				translateValue = Dir;
			}

			if(IsShotInit)
			{
				// The throw animation is timed from the speed ratio: with player speed 14 and
				// grenade speed 7, fScale is 2 and a 1 s clip plays at speed 0.5.
				float fScale =ObjectManagerScript.StageManagerScript.GetCurrentPCSpeed() / m_GrenadeMoveSpeed;

				m_pfGrenade.transform.FindChild("Body").animation["dog_grenade_test"].speed = m_pfGrenade.transform.FindChild("Body").animation["dog_grenade_test"].length / fScale;

				m_pfGrenade.transform.FindChild("Body").animation.Play("dog_grenade_test");
			}

			// Once below ground the grenade stops moving and is told to explode; until
			// GetBombComplete is true, Bomb is called again every frame.
			if(m_pfGrenade.transform.position.y <0f)
			{
				m_pfGrenade.GetComponent<BombObject>().Bomb(100.0f, true);
			}
			else
			{
				m_pfGrenade.transform.Translate(translateValue);
			}

			if(m_pfGrenade.GetComponent<BombObject>().GetBombComplete())
			{
				Destroy(m_pfGrenade);
				ChangeState(EDogState.eShotDelay);
			}
			
		}
	}

	private void ShotDelay()
	{
		ChangeState(EDogState.eDetect);
	}


}
