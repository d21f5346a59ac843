/*
 * Keeps knockback settings with starting values of time 0.2, distance per second 20 and success
 * 20. Hit adds no damage, and SetAbilityValue changes only the success value.
 */
using UnityEngine;

public class GunAbility_KnockBack : GunAbility {

	public float m_Knockback_TotalKnockbackTime = 0.2f;
	
	public float m_Knockback_DistPerSec = 20.0f;
	
	public float m_Knockback_SuccessPer = 20;


	void Start () {
		Awake();
	}
	
	// Update is called once per frame
	void Update () {

	}



	public override float Hit(RaycastHit Hit, int BulletNumber, float Damage)
	{
		return 0;
	}





	

	public override void SetAbilityValue(float v)
	{

		m_Knockback_SuccessPer = v;
	}

}
