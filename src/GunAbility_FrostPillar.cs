/*
 * Frost ability whose Hit only plays a frost effect at the struck zombie's position and always
 * returns 0 extra damage. It holds slow and frost settings with starting values of slow time 2,
 * slow reduction 0, frost percent 100 and frost time 2. SetAbilityValue writes the slow reduction
 * and SetAbilityValue2 writes the frost percent.
 */
using UnityEngine;

public class GunAbility_FrostPillar : GunAbility
{
	public MyVar_float m_SlowTime;					// 停止持続時間

	public MyVar_float m_SlowReduceSpeedPercent;	// 減速量

	public MyVar_float m_FrostPercent;

	public MyVar_float m_FrostTime;

	// Use this for initialization
	void Awake ()
	{
		m_SlowTime = new MyVar_float ();
		m_SlowReduceSpeedPercent = new MyVar_float ();
		
		m_FrostPercent = new MyVar_float ();

		m_FrostTime = new MyVar_float ();

		
		m_SlowTime.MyVar = 2.0f;
		m_SlowReduceSpeedPercent.MyVar = 0;

		m_FrostPercent.MyVar = 100;

		m_FrostTime.MyVar = 2.0f;
		
		m_GunAbilityType = EWeaponAbility.E_FrostPillar;
		
		base.Awake ();
	}

	void OnDestroy ()
	{

		m_SlowTime.RemoveValue ();
		m_SlowReduceSpeedPercent.RemoveValue ();
		
		m_FrostPercent.RemoveValue ();
		
		m_FrostTime.RemoveValue ();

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
		
		// A hit without a ZombieHitCollider, or with an empty zombie link, plays no effect.
		ZombieHitCollider col = Hit.collider.gameObject.GetComponent<ZombieHitCollider> ();
		
		if (col && col.GetZombieScript ()) {

			// 冷却たエフェクトを付ける
			ObjectManagerScript.EffectManagerScript.StartEffect (EffectManager2.eEffectType.GunAbility_FrostPillar, col.GetZombieScript ().transform.position);

		}
		
		
		return 0;
		
	}

	public override void SetAbilityValue (float v)
	{
		m_SlowReduceSpeedPercent.MyVar = v;
	}
	
	public void SetAbilityValue2 (float v)
	{
		m_FrostPercent.MyVar = v;
	}

}
