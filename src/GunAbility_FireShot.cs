/*
 * Turns a hit on a zombie into a fire burst. If the struck zombie's fire timer has reached 0.3, it
 * gets an effect, a sound and a flicker. Every other living zombie within 2 units of the hit point
 * whose own timer has reached 0.3 then takes range damage. Each burned zombie's timer is reset to
 * 0, which limits how often it can burn again. The return value is the extra damage for the direct
 * hit, worked out with the same formula as the splash.
 */
using UnityEngine;

public class GunAbility_FireShot : GunAbility
{
	public MyVar_float m_AbilityValuePercent;

	Transform DamageLabelSet;

	void Awake ()
	{
		DamageLabelSet = GameObject.Find ("DamageLabelSet").transform;
		m_AbilityValuePercent = new MyVar_float ();
		m_AbilityValuePercent.MyVar = 100;
		
		m_GunAbilityType = EWeaponAbility.E_FireShot;
		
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



	public override float Hit (RaycastHit Hit, int BulletNum, float Damage)
	{
		Zombie zom = null;

			// The burst starts only when the hit's root object carries a Zombie whose fire timer
			// is at least 0.3. Otherwise zom stays null, the splash below is skipped, and the
			// bonus is still returned.
			if (Hit.collider.transform.root.transform.GetComponent<Zombie> () != null &&
				Hit.collider.transform.root.transform.GetComponent<Zombie> ().m_DelayEffectCheckTime_Fire >= 0.3f) {
				ZombieHitCollider col = Hit.collider.gameObject.GetComponent<ZombieHitCollider> ();
				
				if (col && col.GetZombieScript ()) {
				
					// A dead target ends the call with 0, before its timer is reset and before any
					// splash.
					if (col.GetZombieScript ().GetHP () <= 0) {
					
						return 0;
					
					}

					// 審判モードならば超爆発型はエフェクトを表示しない
					if (col.GetZombieScript ().GetZombieKind () != Zombie.EZombieKind.eZombieKind_Footballer) {
					
						// The effect is placed at the zombie's Bip001 child, not at the hit point.
						ObjectManagerScript.EffectManagerScript.StartEffect (EffectManager2.eEffectType.GunAbility_FireShot, Hit.collider.transform.root.transform.GetComponent<Zombie> ().gameObject.transform.FindChild ("Bip001").transform.position);
	
						ObjectManagerScript.SoundManagerScript.PlayGameSound (SoundManager.EIngameSoundType.GunAbility_Fire);

					}

				}

				Hit.collider.transform.root.transform.GetComponent<Zombie> ().m_DelayEffectCheckTime_Fire = 0;

				zom = Hit.collider.transform.root.transform.GetComponent<Zombie> ();

				if (zom.GetComponent<CP_BRARIVEL_FlickerTexture> ()) {

					zom.GetComponent<CP_BRARIVEL_FlickerTexture> ().StartFlicker_GunAbility_Fire ();

				}


			}
			
			
			
			if (zom != null) {
				
				
				
				// 周囲の敵をダメージを与える
				
				
				
				System.Collections.Generic.List<Zombie> zomList = ObjectManagerScript.ManagerEnemyScript.GetNoDieZombieList (2.0f, Hit.point);
				
				// The list holds living zombies within radius 2 of the hit point. The struck
				// zombie is skipped because it already took the direct hit.
				for (int i = 0; i < zomList.Count; i++) {
					
					if (zom == zomList [i]) {
						
						continue;
						
					}
					
					// 親に設定されているZombieスクリプトのDelay数値を見る
					
					
					if (zomList [i].m_DelayEffectCheckTime_Fire >= 0.3f) {
						
						// 炎のcolliderThinkingに当たったゾンビにダメージを与える
						Zombie.HitInfo info;
						info = new Zombie.HitInfo ();
						info.hitType = Zombie.EHitType.eHitType_Body;
						
						// 装備効果「ファイアー増幅」計算
						float equipmentBonus = 0.0f;
						if (ObjectManagerScript.PlayerScript.m_EquipmentAbility.m_IsUse_FireSkillDamageIncrease == true) {
							equipmentBonus = ObjectManagerScript.PlayerScript.m_EquipmentAbility.GetEquipmentAbilityValue (EEquipmentAbility.E_eFireSkillDamageIncrease) / 100.0f;
						}

						// The percent and the equipment bonus are added before scaling. For
						// example, Damage 50 with percent 100 and an equipment value of 20 gives
						// 50 * (1.0 + 0.2) = 60.
						info.damage = Damage * (m_AbilityValuePercent.MyVar / 100.0f + equipmentBonus);
						info.PenentrationDelay = 0;
						
						zomList [i].Hit_RangeDamage (BulletNum, info);
						
						// Resetting the timer keeps this neighbour from burning again until its
						// timer reaches 0.3 once more.
						zomList [i].m_DelayEffectCheckTime_Fire = 0;
						
						if (zomList [i].GetComponent<CP_BRARIVEL_FlickerTexture> ()) {
							
							zomList [i].GetComponent<CP_BRARIVEL_FlickerTexture> ().StartFlicker_GunAbility_Fire ();
							
						}
						
						
						
						
						// 超爆発型ならば炎上エフェクトを表示しない
						// 審判モードならば超爆発型はエフェクトを表示しない
						ZombieHitCollider col = Hit.collider.gameObject.GetComponent<ZombieHitCollider> ();
						
						// The kind check reads the directly struck collider, not zomList[i], so
						// the direct target's kind decides whether a neighbour shows the effect.
						if (col && col.GetZombieScript () && col.GetZombieScript ().GetZombieKind () != Zombie.EZombieKind.eZombieKind_Footballer) {
							
							ObjectManagerScript.EffectManagerScript.StartEffect (EffectManager2.eEffectType.GunAbility_FireShot, zomList [i].gameObject.transform.FindChild ("Bip001").transform.position);
							
						}
						
						
					}
					
					
				}
				
				
				
			}


		// 装備効果「ファイアー増幅」計算
		float equipmentBonus2 = 0.0f;
		if (ObjectManagerScript.PlayerScript.m_EquipmentAbility.m_IsUse_FireSkillDamageIncrease == true) {
			equipmentBonus2 = ObjectManagerScript.PlayerScript.m_EquipmentAbility.GetEquipmentAbilityValue (EEquipmentAbility.E_eFireSkillDamageIncrease) / 100.0f;
		}

		// This is reached for every hit that did not end early, including hits on non-zombies.
		// With the starting percent of 100 and no equipment, the extra equals Damage.
		return Damage * (m_AbilityValuePercent.MyVar / 100.0f + equipmentBonus2);
	}

	public override void SetAbilityValue (float v)
	{
		m_AbilityValuePercent.MyVar = v;
	}

}
