using UnityEngine;

/// <summary>
/// Holds the regeneration time in seconds, 10 by default; this class does not run the regeneration
/// itself.
/// </summary>
public class GunAbility_RegenerateAmmo : GunAbility
{
	public MyVar_float m_RegenerateAmmoTime;

	// Use this for initialization
	void Awake ()
	{
		m_RegenerateAmmoTime = new MyVar_float ();
		m_RegenerateAmmoTime.MyVar = 10.0f;
		
		
		m_GunAbilityType = EWeaponAbility.E_RegenerateAmmo;
		
		base.Awake ();
	}

	void OnDestroy ()
	{
		m_RegenerateAmmoTime.RemoveValue ();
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
		m_RegenerateAmmoTime.MyVar = v;
	}

}
