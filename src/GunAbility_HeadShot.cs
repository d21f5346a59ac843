/*
 * Adds damage only to hits on colliders tagged ZombieHead. The extra is Damage scaled by
 * m_ExtraDamagePercent / 100, so the starting value of 100 returns an extra equal to Damage. Hits
 * with any other tag return 0.
 */
using UnityEngine;

public class GunAbility_HeadShot : GunAbility
{
	public MyVar_float m_ExtraDamagePercent;
	
	// Use this for initialization
	void Awake ()
	{
		m_ExtraDamagePercent = new MyVar_float ();
		m_ExtraDamagePercent.MyVar = 100;
		
		
		m_GunAbilityType = EWeaponAbility.E_HeadShot;
		
		base.Awake ();
	}

	void OnDestroy ()
	{
		m_ExtraDamagePercent.RemoveValue ();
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
		if (Hit.collider.CompareTag ("ZombieHead")) {

			ZombieHitCollider col = Hit.collider.gameObject.GetComponent<ZombieHitCollider> ();
			
			if (col && col.GetZombieScript ()) {
				
				
				
				// 死んでいるならばエフェクトを生成しない
				if (col.GetZombieScript ().GetHP () <= 0) {
					
					return 0;
					
				}
				
				// 審判モードならばエフェクトを出さない
				if (col.GetZombieScript ().GetZombieKind () != Zombie.EZombieKind.eZombieKind_Footballer) {
					
					// エフェクトを生成
					if (col.GetZombieScript ().GetHP () > 0) {
						
						ObjectManagerScript.EffectManagerScript.StartEffect (EffectManager2.eEffectType.GunAbility_HeadShot, Hit.point);
						
						
					}
				}

			}

			
			// This is reached for a head hit even when there is no zombie link. For example,
			// Damage 40 at percent 150 returns 60.
			return Damage * (m_ExtraDamagePercent.MyVar / 100.0f);
		}
		
		return 0;
		
	}

	public override void SetAbilityValue (float v)
	{
		m_ExtraDamagePercent.MyVar = v;
	}

}
