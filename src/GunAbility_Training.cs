using UnityEngine;

/// <summary>
/// Sets the ability type only; SetAbilityValue ignores its value.
/// </summary>
public class GunAbility_Training : GunAbility
{
	
	// Use this for initialization
	void Awake ()
	{
		
		m_GunAbilityType = EWeaponAbility.E_Training;
		
		base.Awake ();
	}

	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	



	public override void SetAbilityValue (float v)
	{
	}

}
