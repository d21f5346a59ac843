/*
 * Nitro pickup built like Item_IncreaseHP. Init restores the normal model, and Update despawns it
 * 10 units behind the player until collected. PickUp, unless the player is dead, adds
 * m_IncreaseSpeed to the nitro gauge and returns the item through StopMode.
 */
using UnityEngine;

public class Item_IncreaseSpeed : DropItem
{
	public float m_IncreaseSpeed;
	public float m_IncreaseSpeedMax;
	
	public int m_MaxSpeed = 100;

	void Start()
	{
		if(transform.FindChild("Animator"))
			transform.FindChild("Animator").gameObject.SetActive(false);
		if(transform.FindChild("Obj"))
			transform.FindChild("Obj").gameObject.SetActive(true);
	}
	
	/// <summary>
	/// The model swap runs before base Init, which then re-arms the shared pickup state.
	/// </summary>
	public override void Init(bool PlayJumpAnim, bool AutoPickup)
	{
		if(transform.FindChild("Animator"))
			transform.FindChild("Animator").gameObject.SetActive(false);
		if(transform.FindChild("Obj"))
			transform.FindChild("Obj").gameObject.SetActive(true);
		
		base.Init(PlayJumpAnim, AutoPickup);
		
		m_IncreaseSpeed += m_IncreaseSpeed;
	}
	
	public override void Update()
	{
		base.Update();
		
		// 이미 맞았거나, 투명중에 서있으면, 특정거리 이상은 삭제
		if(zw == false)
		{
			// Despawns 10 units behind PlayerScript.GetPosition, on top of the base 20-unit check.
			if(transform.position.z + 10.0f < ObjectManagerScript.PlayerScript.GetPosition().z)
			{
				Destroy2();
			}
		}
	}
	
	public override void PickUp()
	{
		base.PickUp();
		
		if(ObjectManagerScript.PlayerScript.IsPlayerCharacterDie())
		{
			Destroy2();
			return;
		}
		
		// 몇개 먹었는지
		zw = true;
		
		// Every ID but 2012 is reported to ItemManager's SetGetAmmo.
		if(m_ObjectID != 2012)
		{
			ObjectManagerScript.ItemManagerScript.SetGetAmmo(m_ObjectID);
		}

		StartMode();
	}
	
	public override void StartMode()
	{
		// StopMode follows at once, so the effect is a single gauge addition, not a timed mode.
		ObjectManagerScript.PlayerScript.AddNitroGage(m_IncreaseSpeed);
		StopMode();
	}
	
	public override void StopMode()
	{
		Destroy2();
	}
	
	/// <summary>
	/// Same model selection as SetIncreaseHP: one of Big, Middle or Small is shown and its effect
	/// woken, AbsorbHP uses Big, and other types change only the speed value.
	/// </summary>
	public void SetIncreaseSpeed(float Speed, ZombieType.ESpiritType Type)
	{
		m_IncreaseSpeed = Speed;
		
		if(Type == ZombieType.ESpiritType.Small)
		{
			transform.FindChild("Obj/Item/Big").gameObject.SetActive(false);
			transform.FindChild("Obj/Item/Middle").gameObject.SetActive(false);
			transform.FindChild("Obj/Item/Small").gameObject.SetActive(true);
			
			transform.FindChild("Obj/Item/Small").GetComponentInChildren<PlaneEffectPool>().Wake(null);
		}
		else if(Type == ZombieType.ESpiritType.Middle)
		{
			transform.FindChild("Obj/Item/Big").gameObject.SetActive(false);
			transform.FindChild("Obj/Item/Middle").gameObject.SetActive(true);
			transform.FindChild("Obj/Item/Small").gameObject.SetActive(false);
			
			transform.FindChild("Obj/Item/Middle").GetComponentInChildren<PlaneEffectPool>().Wake(null);
		}
			else if(Type == ZombieType.ESpiritType.Big)
			{
				transform.FindChild("Obj/Item/Big").gameObject.SetActive(true);
				transform.FindChild("Obj/Item/Middle").gameObject.SetActive(false);
				transform.FindChild("Obj/Item/Small").gameObject.SetActive(false);

				transform.FindChild("Obj/Item/Big").GetComponentInChildren<PlaneEffectPool>().Wake(null);
			}
		else if(Type == ZombieType.ESpiritType.AbsorbHP)
		{
			transform.FindChild("Obj/Item/Big").gameObject.SetActive(true);
			transform.FindChild("Obj/Item/Middle").gameObject.SetActive(false);
			transform.FindChild("Obj/Item/Small").gameObject.SetActive(false);
			
			transform.FindChild("Obj/Item/Big").GetComponentInChildren<PlaneEffectPool>().Wake(null);
		}
	}
}
