using UnityEngine;

/// <summary>
/// Holds the magazine regeneration time, 1 by default; the regeneration is not done in this class.
/// </summary>
public class GunAbility_RegenerateMagazine : GunAbility
{
	public MyVar_float m_RegenerateMagazineTime;

	// Use this for initialization
	void Awake ()
	{
		m_RegenerateMagazineTime = new MyVar_float ();
		m_RegenerateMagazineTime.MyVar = 1.0f;
		
		
		m_GunAbilityType = EWeaponAbility.E_RegenerateMagazine;
		
		base.Awake ();
	}

	void OnDestroy ()
	{
		m_RegenerateMagazineTime.RemoveValue ();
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
		m_RegenerateMagazineTime.MyVar = v;
	}

}
