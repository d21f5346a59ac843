/*
 * Runs a laser beam fired by a zombie. SetWeapon stores its numbers, Ready places, aims and
 * enables it, Throw sends it along its forward axis at m_weapon_speed, and Die collapses it.
 * Update does nothing before Ready. After that it shrinks a dying beam, removes a thrown beam once
 * its target passes it, or tracks the firing phase.
 */
using UnityEngine;

public class Laser : ThrowWeapon { 
	// Use this for initialization
	protected void Start () {

        base.Start();
	}
	
	private bool Enable = false;
	private bool FireStart = false;
	
	GameObject m_CreateObject = null;
	float m_LazerRadius;
	public float ColliderSize = 0.83f;
	ZombieWomenLaser m_zombie = null;
	// Update is called once per frame
	protected void Update () {
		if(!Enable)
			return;
		
		if(m_Die)
		{
			Vector3 v = transform.localScale;
			
			// Shrinks x and z by 5 per second, clamped at 0. From scale 1 both reach 0 after 0.2 s
			// and Destroy2 runs.
			v.x -= 5.0f * Time.deltaTime;
			if(v.x < 0)
			{
				v.x = 0;
			}
			
			v.z -= 5.0f * Time.deltaTime;
			if(v.z < 0)
			{
				v.z = 0;
			}
			
			if(v.z == 0 && v.x == 0)
			{
				Destroy2();
			}
			
			transform.localScale = v;
			Vector3 moveSpeed = m_velocity*Time.deltaTime;
			gameObject.transform.position += moveSpeed;
		}
		else
		{
			if(m_throw)
			{
				if(m_targetObject.transform.position.z > transform.position.z)
				{
					// The owning zombie drops this laser before it is destroyed.
					m_zombie.DestroyLaser(gameObject);
					Destroy2();
				}	
			}
			else
			{
				if(FireStart)
				{
					if(transform.position.z - transform.localScale.z < m_targetObject.transform.position.z - 10.0f)
					{
						FireStart = false;
					}	
				}
			}
		}
	}
	
	public void Ready(GameObject obj, Vector3 mouse, ZombieWomenLaser zombie)
	{
		FireStart = true;
		m_throw = false;
		
		Enable = true;
		m_CreateObject = obj;
		
		Vector3 temp = transform.position;
		
		temp.y = mouse.y;
		transform.position = temp;
		
		
		Vector3 m_targetDir = m_target;
		Vector3 targetDir = m_targetDir;
		
		targetDir.y = transform.position.y; //zero out the y, so the object will only rotate along the Y axis
		
		
		transform.LookAt(targetDir);
		Vector3 tempangle;
		tempangle.x = 0;
		tempangle.y = 180; 
		tempangle.z = 0;
		
		// LookAt points forward at m_target at the beam's height. The 180 degree turn about Y then
		// points forward, and so Throw's direction, away from it.
		transform.Rotate(tempangle);
		
		m_zombie = zombie;
		
		m_Die = false;
		
		gameObject.animation.Stop();
		gameObject.animation["FX_Laser_Ver2"].time = 0f;
		gameObject.animation.Play("FX_Laser_Ver2");
	}
	
	public override void Throw (GameObject ThrowEffect = null)
	{
		m_throw = true;
		m_throwDir = transform.forward;		

		m_velocity.Set(0.0f,0.0f,0.0f);
		m_velocity = m_throwDir * m_weapon_speed;
	}
	
	public void SetWeapon(float weapon_damage, float weapon_speed ,float LazerRadius)
	{
		m_weapon_damage = weapon_damage;
		m_weapon_speed = weapon_speed;
		m_LazerRadius 	= LazerRadius;
	}
	
	void OnTriggerEnter( Collider other )
	{
		if(other.CompareTag("Player"))
		{
			ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Laser_Hit,ObjectManagerScript.Player.transform,true,0);
		}	
	}
	
	bool m_Die = false;
	public void Die()
	{
		m_Die = true;
		
		Vector3 size = gameObject.GetComponent<BoxCollider>().size;
		// A zero-size collider stops further trigger contacts while Update shrinks the beam.
		size.x = 0f;
		size.y = 0f;
		size.z = 0f;
		gameObject.GetComponent<BoxCollider>().size = size;
	}
}
