using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shield bearer. Its clips are loaded through LoadAdvancedAnim after base.Awake.
/// </summary>
public class ZombieShield : Zombie{
			
	// Use this for initialization	
	public void Awake()
	{
		m_Kind = EZombieKind.eZombieKind_Shield;
		
		//
		// 타입 별로 체크하기 위해서 생성자를 가지고 있다.
		//
		m_ActionZombie = new ActionZombieShield(this.gameObject);			
		
		base.Awake();
		LoadAdvancedAnim();
	}
	
	public override void Start()
	{
		base.Start();
	}		
	
	// Update is called once per frame
	public override void Update()
	{
		CheckSpawn();
		
		if( !m_Enable ) return;
		
		base.Update();
	}	
	
	/// <summary>
	/// Unity calls this private trigger message on this class, so it forwards to the base handler.
	/// Without it, the base trigger logic would not run for shields.
	/// </summary>
	private void OnTriggerEnter(Collider other)
	{
		base.OnTriggerEnter(other);
	}
	
	public override void Die()
	{
		// 부모 처리.
		base.Die();
	}
}
