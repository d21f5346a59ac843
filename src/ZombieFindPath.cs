/*
 * Steers a zombie around an obstacle through a queue of waypoint Zones built from the obstacle's
 * escape points. Initialize must run first because it sets the zombie, the action and the list
 * that the other methods use. ProcessObstacleAvoid sends the first waypoint to the action as its
 * move target and queues the rest. DoArriveTarget_Avoid then moves on to the next waypoint, or
 * ends the avoidance and calls CompleteFindPath once the queue is empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZombieFindPath
{
	protected Zombie			m_Zombie;
	protected ActionZombie		m_ZombieAction;
	
	private List<Zone>			m_ObstacleAvoidList = null;
	private bool				m_ObstacleAvoidMode = false;
	
	private bool				m_Stop = true;
	

	public ZombieFindPath()
	{
	
	}

	/// <summary>
	/// Initialize the specified Zombie and ZombieAction.
	/// </summary>
	/// <param name='Zombie'>
	/// ZombieObject.
	/// </param>
	/// <param name='ZombieAction'>
	/// ZombieAction.
	/// </param>
	public void Initialize(Zombie Zombie, ActionZombie ZombieAction)
	{
		m_Zombie = Zombie;
		m_ZombieAction = ZombieAction;
		m_Stop = true;
		// The list is created only once and is reused across later Initialize calls.
		if(m_ObstacleAvoidList == null)
			m_ObstacleAvoidList = new List<Zone>();
		m_ObstacleAvoidMode = false;		
	}
	
	public void Start()
	{
	}
	
	public void Enter()
	{	
	}
	
	public void Exit()
	{	
	}
	
	public void Stop()
	{
		m_Stop = true;		
	}
	
	public void Update()
	{
		if(m_Stop == true)
			return;
		
	}
	
	public bool IsRun()
	{
		return (m_Stop == false);
	}
	
	public bool ProcessObstacleAvoid(GameObject obstacle )
	{		
		// A new avoidance is refused while one is already running, during a melee attack, or in
		// move-zone mode.
		if(m_ObstacleAvoidMode == true)
			return false;		

		if(m_ZombieAction.GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_AttackMelee )
			return false;		

		if(m_Zombie.m_OnMoveZoneMode == true)
			return false;

		int turnType = 0;
		
		// The move degree maps to a turn type by sector. For example, 180 gives 0, 90 gives -1 and
		// 270 gives 1. Anything else gives -2, including 10 and exact boundaries such as 135.
		float degree = m_Zombie.GetMoveDegree();
		if(degree > 135.0f && degree < 225.0f)
		{
			turnType = 0;
		}
		else if(degree > 45.0f && degree < 135.0f)
		{
			turnType = -1;
		}
		else if(degree > 225.0f && degree < 315.0f)
		{
			turnType = 1;
		}
		else
		{
			turnType = -2;
		}
		
		m_ObstacleAvoidList.Clear();
		List<GameObject> escapePointList = obstacle.GetComponent<StageObject>().GetEscapePoint(turnType,m_Zombie.GetPosition() );
		if(escapePointList.Count > 0)
		{			
			// Only a non-empty escape list makes IsRun report true.
			m_Stop = false;
			foreach(GameObject escape in escapePointList)
			{
				Zone zone = new Zone();
				zone.SetPosition(escape.transform.position);				
				m_ObstacleAvoidList.Add(zone);							
			}	

			m_ObstacleAvoidMode = true;	
			// The first zone becomes the move target at once and is removed, so the list holds
			// only the waypoints still ahead.
			m_ZombieAction.SetMoveTarget(m_ObstacleAvoidList[0],false);
			m_Zombie.LookAt(m_ObstacleAvoidList[0].GetPosition(), 0.3f);
			m_ObstacleAvoidList.RemoveAt(0);
			// Speeds above 5 are halved during avoidance; DoArriveTarget_Avoid restores the ratio
			// to 1.
			if(m_Zombie.GetSpeed() > 5.0f)
				m_Zombie.m_SpeedRatio = 0.5f;
		
			return true;
		}		
		return false;
	}
	
	public void DoArriveTarget_Avoid()
	{		
		// An empty queue means the final waypoint was reached, so the mode ends and the action is
		// told the path is complete.
		if(m_ObstacleAvoidList.Count == 0)
		{
			m_ObstacleAvoidMode = false;	
			m_Zombie.m_SpeedRatio = 1.0f;
			m_ZombieAction.CompleteFindPath();								
		}
		else
		{				
			m_ZombieAction.SetMoveTarget(m_ObstacleAvoidList[0],false);
			m_Zombie.LookAt(m_ObstacleAvoidList[0].GetPosition(), 0.3f);
			m_ObstacleAvoidList.RemoveAt(0);		
			
			// Speed is restored when the last waypoint becomes the target, one arrival before the
			// mode ends.
			if(m_ObstacleAvoidList.Count == 0)
			{
				m_Zombie.m_SpeedRatio = 1.0f;
			}
			
		}
	}
	
	public int GetObstacleAvoidListSize()
	{
		return m_ObstacleAvoidList.Count;
	}
}
