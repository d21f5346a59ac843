using UnityEngine;

/// <summary>
/// Only holds the penetration percent; this class has no Hit override.
/// </summary>
public class GunAbility_Penetration : GunAbility
{
	public MyVar_float m_PenetrationPowerPercent;
	
	// Use this for initialization
	void Awake ()
	{
		m_PenetrationPowerPercent = new MyVar_float ();
		m_PenetrationPowerPercent.MyVar = 100;
		
		
		m_GunAbilityType = EWeaponAbility.E_Penetration;
		
		base.Awake ();
	}

	void OnDestroy ()
	{
		m_PenetrationPowerPercent.RemoveValue ();
	}

	// Use this for initialization
	void Start ()
	{
		
	}

	// Update is called once per frame
	void Update ()
	{
		
	}
	

	public override void SetAbilityValue (float v)
	{
		m_PenetrationPowerPercent.MyVar = v;
	}

}
