/*
 * Sends the dog out to fetch water bottles near the player. When the Dog's single-attack lock is
 * free, Update unpins the dog and StartAttack takes the lock and restarts Run. Run steps one state
 * per frame: it picks the nearest gettable bottle within range of the player, moves to it and
 * collects it, then heads back beside the player while re-scanning each frame, so a new bottle
 * sends the dog out again. Run has no exit of its own; only StopAttack ends it, releasing the lock
 * and restoring side-following.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DogStyle_GetWater : DogStyle
{
	//Store
	public float m_MaxDistance =17.0f;
	public float m_MinDistance =2.0f;
	public float m_DogMoveSpeed = 7.0f;

	
	//Runtime
	private enum GetWaterState
	{
		eDetect,
		eGoing,
		eWaiting,
		eReturn,
	}
	private GetWaterState	m_CurrentState;

	private WaterBottle m_TargetWaterBottle;


	public override void Start()
	{
		m_AttackStyleType = eAttackStyleType.eSingle;
	
		base.Start();
	}

	public override void Update()
	{
		if(m_MasterScript && m_MasterScript.GetEnableSingleAttackPlayState())
		{
			if(CheckCondition())
			{
				StartAttack();
			}
		}
	}

	/// <summary>
	/// Succeeds whenever the Dog exists, and unpins the dog from the player as a side effect of the
	/// check.
	/// </summary>
	private bool CheckCondition()
	{
		if(m_MasterScript)
		{
			m_MasterScript.SetStayPlayerSide(false);
			return true;
		}

		return false;
	}



	///////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// execute public
	/// </summary>
	///////////////////////////////////////////////////////////////////////////
	public override void StartAttack()
	{
		// Restarting by name keeps a single Run loop alive.
		StopCoroutine("Run");
		m_MasterScript.SetSingleAttackPlayState(true);
		StartCoroutine("Run");
	}

	public override void StopAttack()
	{
		m_MasterScript.SetSingleAttackPlayState(false);
		StopCoroutine("Run");
		if(m_MasterScript)
		{
			m_MasterScript.SetStayPlayerSide(true);
		}
	}
	///////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// execute proc
	/// </summary>
	///////////////////////////////////////////////////////////////////////////
	private IEnumerator Run()
	{
		float WaitingTime =0.0f;
		while(true)
		{
			if(m_CurrentState == GetWaterState.eDetect)
			{
				DetectWater();
			}
			else if(m_CurrentState == GetWaterState.eGoing)
			{
				GoToWater();
			}
			else if(m_CurrentState == GetWaterState.eWaiting)
			{
				// The timer is zeroed right away, so waiting lasts one frame before the return.
				WaitingTime	+=Time.deltaTime;
				WaitingTime = 0.0f;
				ChangeState(GetWaterState.eReturn);
			}
			else if(m_CurrentState == GetWaterState.eReturn)
			{
				ReturnToPosition();
			}
			yield return null;
		}	
	}

	///////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// Detect
	/// </summary>
	///////////////////////////////////////////////////////////////////////////
	public void DetectWater()
	{
		// Cleared first, so an empty scan leaves no stale target for GoToWater.
		m_TargetWaterBottle =null;
		
		Player Player = ObjectManagerScript.PlayerScript;
		// Without a player the state does not change.
		if(Player)
		{
			List<WaterBottle> DetectedWaterBottleList = ObjectManagerScript.GetGettableBottleList();
			float NearDistance = 1000;
			
			for(int i =0; i < DetectedWaterBottleList.Count; ++i)
			{
				float Distance = (DetectedWaterBottleList[i].transform.position - Player.GetPosition()).magnitude;
				// Distance is measured from the player, not the dog. With limits 2 and 17, bottles
				// at 1.5, 5 and 9 yield the one at 5; starting from 1000, any in-range bottle
				// beats the initial value.
				if((Distance > m_MinDistance)&&(Distance <=m_MaxDistance))
				{
					if(NearDistance > Distance)
					{
						NearDistance =Distance;
						m_TargetWaterBottle =DetectedWaterBottleList[i];
					}			
				}
			}

			if(m_TargetWaterBottle != null)
			{
				ChangeState(GetWaterState.eGoing);
			}
			else
			{
				ChangeState(GetWaterState.eReturn);
			}
		}
	}
	///////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// GoToWater
	/// </summary>
	///////////////////////////////////////////////////////////////////////////
	public void GoToWater()
	{
		if(m_TargetWaterBottle == null)
		{
			ChangeState(GetWaterState.eReturn);
			return;
		}

		Player player = ObjectManagerScript.PlayerScript;
		if(player)
		{
			// A bottle already behind the player's z is given up.
			if(m_TargetWaterBottle.transform.position.z < player.GetPosition().z)
			{
				ChangeState(GetWaterState.eReturn);
				return;
			}
		}
		

		// Movement keeps pace with the player's forward speed, adds m_DogMoveSpeed toward the
		// bottle, and is clamped to Dir to avoid overshooting.
		Vector3 translateValue = Vector3.forward * ObjectManagerScript.StageManagerScript.GetCurrentPCSpeed() * Time.deltaTime;
		Vector3 Dir = m_TargetWaterBottle.transform.position - transform.position;
		translateValue+= Vector3.Normalize(Dir) * Time.deltaTime * m_DogMoveSpeed;
		if(translateValue.magnitude > Dir.magnitude)
		{
			translateValue = Dir;
		}

		transform.Translate(translateValue);

		// Within 0.2 the bottle counts as reached: the player gains one water item and the bottle
		// is picked up.
		if(Dir.magnitude <=0.2f)
		{
			ChangeState(GetWaterState.eWaiting);
			ObjectManagerScript.PlayerScript.AddWaterItemCount();
			m_TargetWaterBottle.PickUp();
		}
	}
	///////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// ReturnToNear
	/// </summary>
	///////////////////////////////////////////////////////////////////////////
	public void ReturnToPosition()
	{
		Player player = ObjectManagerScript.PlayerScript;
		if(player)
		{

			Vector3 playerPosition = player.GetPosition();
			playerPosition.x -=1.0f;

			Vector3 translateValue = Vector3.forward * ObjectManagerScript.StageManagerScript.GetCurrentPCSpeed() * Time.deltaTime;
			Vector3 Dir = playerPosition - transform.position;
			translateValue+= Vector3.Normalize(Dir) * Time.deltaTime * m_DogMoveSpeed;
			if(translateValue.magnitude > Dir.magnitude)
			{
				translateValue = Dir;
			}
			
			transform.Translate(translateValue);
		}
	
		// Scanning on every return frame can switch straight back to eGoing; reaching the player
		// does not end the state.
		DetectWater();
	}

	private void ChangeState(GetWaterState State)
	{
		if(m_CurrentState == State)
			return;

		// No case has an action, so a change only stores the new state, and equal states are
		// ignored.
		switch(State)
		{
		case GetWaterState.eDetect:	break;
		case GetWaterState.eGoing:	break;
		case GetWaterState.eWaiting:	break;
		case GetWaterState.eReturn:	break;
		}

		m_CurrentState =State;
	}
}
