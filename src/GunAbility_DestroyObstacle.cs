/*
 * Adds a flat bonus to a shot whose collider is tagged BombObject or Obstacle and plays an effect
 * at the hit point; any other hit adds nothing. The bonus starts at 100, and SetAbilityValue
 * replaces it.
 */
using UnityEngine;

public class GunAbility_DestroyObstacle : GunAbility
{
	MyVar_float m_ExtraDamage;

	// Use this for initialization

	void Awake ()
	{
		m_ExtraDamage = new MyVar_float ();
		m_ExtraDamage.MyVar = 100;

		base.Awake ();
	}

	void OnDestroy ()
	{
		m_ExtraDamage.RemoveValue ();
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
		if (Hit.collider.CompareTag ("BombObject") ||
			Hit.collider.CompareTag ("Obstacle")) {

			ObjectManagerScript.EffectManagerScript.StartEffect (EffectManager2.eEffectType.NOUSE_GunAbility_DestroyObstacle, Hit.point);

			return m_ExtraDamage.MyVar;
		}

		return 0;
	}

	public override void SetAbilityValue (float v)
	{
		m_ExtraDamage.MyVar = v;
	}

}
