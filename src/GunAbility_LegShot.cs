/*
 * Returns the flat m_ExtraDamage for hits on colliders tagged ZombieLeg and plays an effect at the
 * hit point. It starts at 100 until SetAbilityValue changes it, and other hits return 0.
 */
using UnityEngine;

public class GunAbility_LegShot : GunAbility
{

	float m_ExtraDamage = 100;	// 余分ダメージ
    
	// Use this for initialization
	void Awake ()
	{
		base.Awake ();
	}

	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
        
	}

	public override float Hit (RaycastHit Hit, int BulletNumber, float Damage)
	{
		if (Hit.collider.CompareTag ("ZombieLeg")) {

			ObjectManagerScript.EffectManagerScript.StartEffect (EffectManager2.eEffectType.NOUSE_GunAbility_LegShot, Hit.point);
			
			return m_ExtraDamage;
		
		}
		
		
		return 0;

		
	}

	public override void SetAbilityValue (float v)
	{
		m_ExtraDamage = v;
	}

}
