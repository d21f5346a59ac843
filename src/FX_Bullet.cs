/*
 * Moves one launched particle in LateUpdate. Wake picks a random direction inside m_Min..m_Max,
 * scales it to m_Power and records the player's z. Each frame, gravity bends the path and the
 * particle is shifted by however far the player moved in z. The inherited Destroy is called once
 * m_AliveTime runs out or the particle falls below y = 0.
 */
using UnityEngine;

public class FX_Bullet : PoolObject
{
	public float					m_Power				= 3.0f;
	public float					m_AliveTime			= 1.0f;
	public Vector3					m_Min;
	public Vector3					m_Max;

	private float					m_Gravity			= -15.0f;
	//-------------------------------
	//| <Summary>
	//| 方向相關
	//| <Summary>
	//|-------
	private GameObject				Bullet;
	private Vector3					m_velocity			= new Vector3();
	//-------------------------------
	//| <Summary>
	//| 碰撞測試相關
	//| <Summary>
	//|-------
	private	float					m_CheckTime			= 0.0f;
	private bool					m_Enable			= false;
	//-------------------------------
	//| <Summary>
	//| 玩家相關
	//| <Summary>
	//|-------
	private Player					m_Player 			= null;
	private float					m_PlayerZ			= 0.0f;
	private Transform				m_tranform			= null;
	void Awake()
	{
		base.Awake();
		Bullet					= gameObject.transform.Find("Bullet").gameObject;
		m_Player 				= ObjectManagerScript.PlayerScript;
		m_tranform				= transform;
	}
	void Start()
	{

	}

	public void Update()
	{
	}
	void LateUpdate()
	{
		if(m_Enable == true)
		{
			float dt				= Time.deltaTime;
			m_CheckTime				-= dt;
			
			Vector3 gravity				= new Vector3(0.0f, m_Gravity, 0.0f);
			m_velocity					= m_velocity + gravity * dt;
			
			// Example with dt 0.02 and velocity (0,3,0): gravity first makes the velocity y 2.7.
			// Then move y = 2.7*0.02 + 0.5*(-15)*0.0004 = 0.054 - 0.003 = 0.051.
			Vector3 move				= m_velocity	* dt + 0.5f * gravity * dt	* dt;
			
			m_tranform.position		+= move;
			
			//GetPlayer Distance Z
			float		Now_PlayerZ				= m_Player.GetPosition().z;
			
			//Follow the player's Z movement
			Vector3 tank_Position					= m_tranform.position;			
			// Adding the player's z change since the last frame keeps the particle in step with
			// the player's travel. For example, the player moving from z 10 to 10.5 pushes it 0.5
			// forward.
			tank_Position.z						+= Now_PlayerZ - m_PlayerZ;
			m_tranform.position					= tank_Position;
			m_PlayerZ								= Now_PlayerZ;		
			
			if(m_CheckTime < 0.0f)
			{
				Destroy();
			}
			
		}
		// This check runs even while m_Enable is false, so a particle below ground is destroyed
		// whether or not it was woken.
		if(transform.position.y < 0.0f)
		{
			Destroy();
		}
		
	}
	public void Wake()
	{
		m_Enable				= true;
		m_CheckTime				= m_AliveTime;	
		//--------------------------------------
		//|Create Velocity
		//|-------------------------------------
		m_PlayerZ				= m_Player.GetPosition().z;
		m_velocity.x			= Random.Range(m_Min.x,m_Max.x);
		m_velocity.y			= Random.Range(m_Min.y,m_Max.y);
		m_velocity.z			= Random.Range(m_Min.z,m_Max.z);		
		// Normalizing makes m_Power the speed whatever the ranges are. If all three draws are
		// zero, Unity's Normalize leaves a zero vector and the particle only falls.
		m_velocity.Normalize();
		m_velocity				*= m_Power;
	}
}
