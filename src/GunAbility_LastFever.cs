/*
 * Adds damage to every hit as Damage * m_ExtraDamagePercent / 100 and plays an effect on a living
 * struck zombie.
 */
using UnityEngine;

public class GunAbility_LastFever : GunAbility
{
	public MyVar_float m_ExtraDamagePercent;

	// Use this for initialization
	void Awake ()
	{
		m_ExtraDamagePercent = new MyVar_float ();
		m_ExtraDamagePercent.MyVar = 100;
		
		
		m_GunAbilityType = EWeaponAbility.E_LastFever;
		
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

		ZombieHitCollider col = Hit.collider.gameObject.GetComponent<ZombieHitCollider> ();
		
		if (col && col.GetZombieScript ()) {

			// 死んでいるならばエフェクトを生成しない
			if (col.GetZombieScript ().GetHP () <= 0) {
				
				// A dead zombie returns 0 and gets no effect.
				return 0;
				
			}
			
			ObjectManagerScript.EffectManagerScript.StartEffect (EffectManager2.eEffectType.GunAbility_LastFever, col.GetZombieScript ().transform.position);
		}

	

		// Hits that are not on zombies also get the bonus. For example, Damage 30 at the starting
		// 100 returns 30.
		return Damage * (m_ExtraDamagePercent.MyVar / 100.0f);
		
	}

	public override void SetAbilityValue (float v)
	{
		m_ExtraDamagePercent.MyVar = v;
	}

}
