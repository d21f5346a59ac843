/*
 * Spreads electric damage from a struck zombie to other living zombies within 3 units of the hit
 * point, while Hit itself always returns 0. The direct target gets an effect, a sound and a
 * flicker only when its lightning timer has reached 0.3, and that timer is then reset. The
 * neighbours take Damage * m_AbilityValuePercent / 100 on every chained hit, and each neighbour's
 * own timer decides only whether its effect shows.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GunAbility_LightningShot : GunAbility
{

	public MyVar_float m_AbilityValuePercent;

	void Awake ()
	{
		m_AbilityValuePercent = new MyVar_float ();
		m_AbilityValuePercent.MyVar = 10;
		
		m_GunAbilityType = EWeaponAbility.E_LightningShot;

		base.Awake ();
	}

	void OnDestroy ()
	{
		m_AbilityValuePercent.RemoveValue ();
	}

	// Update is called once per frame
	void Update ()
	{
		
		
	}

	public override float Hit (RaycastHit Hit, int BulletNumber, float Damage)
	{
		Zombie zom = null;

			// If the root has no Zombie, or its timer is below 0.3, zom stays null and nothing
			// chains.
			if (Hit.collider.transform.root.transform.GetComponent<Zombie> () != null &&
				Hit.collider.transform.root.transform.GetComponent<Zombie> ().m_DelayEffectCheckTime_Lightning >= 0.3f) {
				ZombieHitCollider col = Hit.collider.gameObject.GetComponent<ZombieHitCollider> ();
				
				if (col && col.GetZombieScript ()) {
				
					// A dead target returns 0 before its timer is reset.
					if (col.GetZombieScript ().GetHP () <= 0) {
					
						return 0;
					
					}

					// 審判モードならば超爆発型はエフェクトを表示しない
					if (col.GetZombieScript ().GetZombieKind () != Zombie.EZombieKind.eZombieKind_Footballer) {
					
						ObjectManagerScript.EffectManagerScript.StartEffect (EffectManager2.eEffectType.GunAbility_LightningShot, Hit.collider.transform.root.transform.GetComponent<Zombie> ().gameObject.transform.FindChild ("Bip001").transform.position);
						
						ObjectManagerScript.SoundManagerScript.PlayGameSound (SoundManager.EIngameSoundType.GunAbility_Elect);

					}
					
				}

				Hit.collider.transform.root.transform.GetComponent<Zombie> ().m_DelayEffectCheckTime_Lightning = 0;

				zom = Hit.collider.transform.root.transform.GetComponent<Zombie> ();

				if (zom.GetComponent<CP_BRARIVEL_FlickerTexture> ()) {

					zom.GetComponent<CP_BRARIVEL_FlickerTexture> ().StartFlicker_GunAbility_Lightning ();
					
				}

				
			}




			if(zom != null){
				
				
				
				// 周囲の敵をダメージを与える

				List<Zombie> zomList = ObjectManagerScript.ManagerEnemyScript.GetNoDieZombieList (3f, Hit.point); 

					for (var i = 0; i < zomList.Count; i++) {
					
					if (zom == zomList [i]) {
						
						continue;
						
					}
					
					
					// This also skips any neighbour that shares the struck collider's root object.
					if (zomList [i].gameObject != Hit.collider.transform.root.gameObject) {

						// 周囲のゾンビにダメージ
						Zombie.HitInfo info;
						info = new Zombie.HitInfo ();
						info.hitType = Zombie.EHitType.eHitType_Body;
						
						// For example, Damage 50 at the starting 10 percent deals 5 to each
						// neighbour.
						info.damage = Damage * (m_AbilityValuePercent.MyVar / 100.0f);
						info.PenentrationDelay = 0;
						
						zomList [i].Hit_RangeDamage (BulletNumber, info);




						if (zomList [i].GetComponent<CP_BRARIVEL_FlickerTexture> ()) {
							
							zomList [i].GetComponent<CP_BRARIVEL_FlickerTexture> ().StartFlicker_GunAbility_Lightning ();
							
						}
						
					}
					
					
					// This timer gates only the effect; the damage above is applied whatever its
					// value.
					if (zomList [i].m_DelayEffectCheckTime_Lightning >= 0.3f) {


						// 超爆発型ならば電撃エフェクトを表示しない
						ZombieHitCollider col = Hit.collider.gameObject.GetComponent<ZombieHitCollider> ();
						
						// The kind is read from the directly struck collider, not from the
						// neighbour.
						if (col && col.GetZombieScript () && col.GetZombieScript ().GetZombieKind () != Zombie.EZombieKind.eZombieKind_Footballer) {
							
							// エフェクト
							ObjectManagerScript.EffectManagerScript.StartEffect (EffectManager2.eEffectType.GunAbility_LightningShot, zomList [i].gameObject.transform.FindChild ("Bip001").transform.position);
							
						}
						
						
						zomList [i].m_DelayEffectCheckTime_Lightning = 0;
						
					}
					
					
				}


				
				
			}


		// The chain damage goes through Hit_RangeDamage, so nothing is added to the direct hit.
		return 0;

	}

	/// <summary>
	/// Coroutine that waits for the object's particle duration and then destroys it.
	/// </summary>
	IEnumerator DestroyEffect (GameObject ExplosionEffect)
	{

		yield return new WaitForSeconds(ExplosionEffect.particleSystem.duration);
		Destroy (ExplosionEffect);
	}

	public override void SetAbilityValue (float v)
	{
		m_AbilityValuePercent.MyVar = v;
	}

}
