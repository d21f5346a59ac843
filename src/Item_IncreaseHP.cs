/*
 * Health pickup. Init restores the normal model and scales m_IncreaseHP by the stage's
 * IncreaseHPItemPercent over 100. PickUp, unless the player is dead, heals the player, raises max
 * HP by m_IncreaseHPMax and returns the item through StopMode. The 2011 pieces that ShotTheItem
 * creates are filled through SetIncreaseHP.
 */
using UnityEngine;

public class Item_IncreaseHP : DropItem
{
	public int m_FullHpPoint;
	public float m_IncreaseHP = 1;
	public float m_IncreaseHPMax;
	private bool m_IsAdrenaline = false;//어드레날린이 켜진 상태

	/// <summary>
	/// Shows Obj and hides the Animator break model ShotTheItem may have enabled; Init repeats this
	/// on each reuse.
	/// </summary>
	void Start()
	{
		if(transform.FindChild("Animator"))
			transform.FindChild("Animator").gameObject.SetActive(false);
		if(transform.FindChild("Obj"))
			transform.FindChild("Obj").gameObject.SetActive(true);
	}
	
	public override void Init(bool PlayJumpAnim, bool AutoPickup)
	{
		if(transform.FindChild("Animator"))
			transform.FindChild("Animator").gameObject.SetActive(false);
		
		if(transform.FindChild("Obj"))
			transform.FindChild("Obj").gameObject.SetActive(true);
		
		// Base Init runs after the model swap and before the scaling, which multiplies whatever
		// m_IncreaseHP currently holds.
		base.Init(PlayJumpAnim, AutoPickup);
		
		m_IncreaseHP = m_IncreaseHP * (ObjectManagerScript.StageManagerScript_Normal.GetLevelInfoValue(m_StageLevelNum, 0).IncreaseHPItemPercent / 100);
	}
	
	public override void Update()
	{
		base.Update();
		
		// 이미 맞았거나, 투명중에 서있으면, 특정거리 이상은 삭제
		if(zw == false)
		{
			// Tighter than the base 20-unit check: despawns 10 units behind
			// PlayerScript.GetPosition until collected.
			if(transform.position.z + 10.0f < ObjectManagerScript.PlayerScript.GetPosition().z)
			{
				Destroy2();
			}
		}
	}
	
	public override void PickUp()
	{
		base.PickUp();
		
		// A dead player gets nothing; the item is just returned.
		if(ObjectManagerScript.PlayerScript.IsPlayerCharacterDie())
		{
			Destroy2();
			return;
		}
		
		// 몇개 먹었는지
		zw = true;

		// Every ID but 2011 is reported to ItemManager's SetGetAmmo.
		if(m_ObjectID != 2011)
		{
			ObjectManagerScript.ItemManagerScript.SetGetAmmo(m_ObjectID);
		}

		StartMode();
	}
	
	public override void StartMode()
	{
		float buffer = m_IncreaseHP;
		// 2011 pieces skip the ZombieKillEnergyPercent scaling because ShotTheItem already applied
		// it when splitting the HP.
		if(m_ObjectID != 2011)
		{
			buffer *= ObjectManagerScript.StageManagerScript_Normal.GetLevelInfoValue(m_StageLevelNum, 0).ZombieKillEnergyPercent / 100f;
		}
		ObjectManagerScript.PlayerScript.IncreaseLife(buffer, m_FullHpPoint);
		
		ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_item_spirit);
		
		ObjectManagerScript.PlayerScript.UpdateMaxHP(m_IncreaseHPMax);
		
		// When SetIncreaseHP flagged adrenaline, the healed amount is also passed to the
		// adrenaline UI animation.
		if(m_IsAdrenaline == true)
		{
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.GunAbility_GunAbility_Adrenaline_AnimStart(buffer);
		}
		
		StopMode();
	}
	
	public override void StopMode()
	{
		Destroy2();
	}
	
	/// <summary>
	/// Sets the heal amount and shows exactly one of the Big, Middle or Small models, waking that
	/// model's effect; AbsorbHP uses Big, and any other type leaves the models as they were.
	/// </summary>
	public void SetIncreaseHP(float HP, ZombieType.ESpiritType Type, bool IsAdrenaline = false)
	{
		m_IncreaseHP = HP;
		m_IsAdrenaline = IsAdrenaline;
		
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
