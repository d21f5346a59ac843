/*
 * Fills one ranking row from a RankFriendInfo: rank, shortened name, score, a me-or-other frame,
 * the character model, and the equipped weapon sprite with its three ability slots.
 * SetRankFriendInfo does all of this each time the owning list assigns a row, switching fixed
 * child objects on and off; SetType only stores the list's type value. When the weapon is not
 * found in the weapon list, a fixed fallback sprite and lock pattern are shown instead.
 */
using UnityEngine; 
using System;

[AddComponentMenu("UI/Component/UIRankFriend")]
public class UIRankFriend : UIScrollItem { 
	
	void Start()
	{
	}
	
	void Update()
	{	
		base.Update();
	}
	
	public void SetType(int Type)
	{
		m_Type = Type;
	}
	
	/// <summary>
	/// In guest mode, m_OpenInfo = 0 is written into the passed object itself, so any other holder
	/// of that object sees the change.
	/// </summary>
	public void SetRankFriendInfo(RankFriendInfo info) { 
		
		m_RankFriendInfo = info;
		if(GameScript.GuestMode)
		{
			info.m_OpenInfo = 0;
		}

		string userName = info.m_Name;
		
		// A null name shows "No Name". A name longer than 10 characters keeps its first 10 and
		// gains "..", so a 14-character name is shown as 12 characters.
		if(userName == null)
		{
			userName = "No Name";
		}
		else
		{
			if(userName.Length > 10)
			{
				userName = userName.Substring(0, 10);
				userName += "..";
			}
		}
		
 
		// The "th" suffix is added to every rank; for example, rank 1 shows "1th".
		transform.FindChild("player/Label_Rank").GetComponent<UILabel>().text = info.m_Rank.ToString() + "th";
		
		transform.FindChild("player/Label_NickName").GetComponent<UILabel>().text = userName;
		transform.FindChild("player/Label_Score_").GetComponent<UILabel>().text = info.m_Score.ToString();
		if(info.m_IsMe)
		{
			// The local user's row shows their own nickname from the user info, without the
			// 10-character cut applied above.
			transform.FindChild("player/Label_NickName").GetComponent<UILabel>().text = DataManager.Instance().m_MyUserInfo.GetUserNickName();
			transform.FindChild("Me_user").gameObject.SetActive(true);
			transform.FindChild("Other_user").gameObject.SetActive(false);
		}
		else
		{
			transform.FindChild("Me_user").gameObject.SetActive(false);
			transform.FindChild("Other_user").gameObject.SetActive(true);
		}
		
		int characterType = info.m_CharacterType;
		int characterLevel = info.m_CharacterLevel;
		
		int weaponSN = info.m_WeaponSN;
		int weaponLevel = info.m_WeaponLevel;
		int weaponQuality = DataManager.Instance().m_ServiceInfo.GetQualityByAbility(info.m_WeaponAbility, info.m_WeaponAbility2);
		EWeaponAbility weaponAbility = info.m_WeaponAbility;
		int abilityLevel = info.m_WeaponAbilityLv;
		EWeaponAbility weaponAbility2 = info.m_WeaponAbility2;
		int abilityLevel2 = info.m_WeaponAbilityLv2;
		EWeaponAbility weaponAbility3 = info.m_WeaponAbility3;
		int abilityLevel3 = info.m_WeaponAbilityLv3;
		
		// The transcend value holds two numbers: 300025 gives UTO 3 (the quotient by 100000) and
		// UTP 25 (the remainder). Both feed the damage lookup below.
		int UTO	= info.m_WeaponTranscendInfo / 100000;
		int UTP	= info.m_WeaponTranscendInfo % 100000;
		
		// All five character children are hidden first, then the one for characterType 0 to 4 is
		// shown; any other value leaves none visible.
		transform.Find("Characters/raymond").gameObject.SetActive(false);
		transform.Find("Characters/kali").gameObject.SetActive(false);
		transform.Find("Characters/psycho johnny").gameObject.SetActive(false);
		transform.Find("Characters/dohee").gameObject.SetActive(false);
		transform.Find("Characters/shadow").gameObject.SetActive(false);
		if(characterType == 0)
		{
			transform.Find("Characters/raymond").gameObject.SetActive(true);
		}
		else
		if(characterType == 1)
		{
			transform.Find("Characters/kali").gameObject.SetActive(true);
		}
		else
		if(characterType == 2)
		{
			transform.Find("Characters/psycho johnny").gameObject.SetActive(true);
		}
		else
		if(characterType == 3)
		{
			transform.Find("Characters/dohee").gameObject.SetActive(true);
		}
		else
		if(characterType == 4)
		{
			transform.Find("Characters/shadow").gameObject.SetActive(true);
		}
		// A weapon ID that is not in the list takes the fallback branch at the end.
		WeaponList.WeaponInfo weaponInfo = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID((EWeaponName)weaponSN);
		if(weaponInfo != null)
		{
			// MidpointRounding.AwayFromZero turns a damage of 12.5 into 13 rather than the even
			// value 12.
			int UIDamage = (int)Math.Round(ObjectManagerScript.GunListScript.GetUIDamage((EWeaponName)weaponSN, weaponLevel, weaponInfo.Category, UTO, UTP), MidpointRounding.AwayFromZero);
		
			// Each skill slot follows the same rule: level -1 shows the lock; otherwise an ability
			// above E_None shows its table sprite, E_Lock shows the lock, and E_None hides both
			// children.
			if(abilityLevel == -1)
			{
				transform.Find("Weapon/Weapon_skill/Skill_01/skilllock").gameObject.SetActive(true);
				transform.Find("Weapon/Weapon_skill/Skill_01/skill").gameObject.SetActive(false);
			}
			else
			{
				if(weaponAbility > EWeaponAbility.E_None)
				{
					transform.Find("Weapon/Weapon_skill/Skill_01/skilllock").gameObject.SetActive(false);
					transform.Find("Weapon/Weapon_skill/Skill_01/skill").gameObject.SetActive(true);
					GunAbilityTable.AbilityDesc abilityName = ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc((int)weaponAbility);
					transform.Find("Weapon/Weapon_skill/Skill_01/skill").GetComponent<UISprite>().spriteName = abilityName.spriteName;
				}
				else 
				if(weaponAbility == EWeaponAbility.E_Lock)
				{
					transform.Find("Weapon/Weapon_skill/Skill_01/skilllock").gameObject.SetActive(true);
					transform.Find("Weapon/Weapon_skill/Skill_01/skill").gameObject.SetActive(false);
				}
				else 
				if(weaponAbility == EWeaponAbility.E_None)
				{
					transform.Find("Weapon/Weapon_skill/Skill_01/skilllock").gameObject.SetActive(false);
					transform.Find("Weapon/Weapon_skill/Skill_01/skill").gameObject.SetActive(false);
				}
			}
			
			if(abilityLevel2 == -1)
			{
				transform.Find("Weapon/Weapon_skill/Skill_02/skilllock").gameObject.SetActive(true);
				transform.Find("Weapon/Weapon_skill/Skill_02/skill").gameObject.SetActive(false);
			}
			else
			{
				if(weaponAbility2 > EWeaponAbility.E_None)
				{
					transform.Find("Weapon/Weapon_skill/Skill_02/skilllock").gameObject.SetActive(false);
					transform.Find("Weapon/Weapon_skill/Skill_02/skill").gameObject.SetActive(true);
					GunAbilityTable.AbilityDesc abilityName = ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc((int)weaponAbility2);
					transform.Find("Weapon/Weapon_skill/Skill_02/skill").GetComponent<UISprite>().spriteName = abilityName.spriteName;
				}
				else 
				if(weaponAbility2 == EWeaponAbility.E_Lock)
				{
					transform.Find("Weapon/Weapon_skill/Skill_02/skilllock").gameObject.SetActive(true);
					transform.Find("Weapon/Weapon_skill/Skill_02/skill").gameObject.SetActive(false);
				}
				else 
				if(weaponAbility2 == EWeaponAbility.E_None)
				{
					transform.Find("Weapon/Weapon_skill/Skill_02/skilllock").gameObject.SetActive(false);
					transform.Find("Weapon/Weapon_skill/Skill_02/skill").gameObject.SetActive(false);
				}
			}
			
			if(abilityLevel3 == -1)
			{
				transform.Find("Weapon/Weapon_skill/Skill_03/skilllock").gameObject.SetActive(true);
				transform.Find("Weapon/Weapon_skill/Skill_03/skill").gameObject.SetActive(false);
			}
			else
			{
				if(weaponAbility3 > EWeaponAbility.E_None)
				{
					// For the third slot, the UI common script is also asked for the ability name
					// before the sprite is set.
					string abilityName = ObjectManagerScript.UIManagerScript.GetUICommon().GetWeaponAbilityName(weaponAbility3);
					transform.Find("Weapon/Weapon_skill/Skill_03/skilllock").gameObject.SetActive(false);
					transform.Find("Weapon/Weapon_skill/Skill_03/skill").gameObject.SetActive(true);
					GunAbilityTable.AbilityDesc abilityDesc = ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc((int)weaponAbility3);
					transform.Find("Weapon/Weapon_skill/Skill_03/skill").GetComponent<UISprite>().spriteName = abilityDesc.spriteName;
				}
				else 
				if(weaponAbility3 == EWeaponAbility.E_Lock)
				{
					transform.Find("Weapon/Weapon_skill/Skill_03/skilllock").gameObject.SetActive(true);
					transform.Find("Weapon/Weapon_skill/Skill_03/skill").gameObject.SetActive(false);
				}
				else 
				if(weaponAbility3 == EWeaponAbility.E_None)
				{
					transform.Find("Weapon/Weapon_skill/Skill_03/skilllock").gameObject.SetActive(false);
					transform.Find("Weapon/Weapon_skill/Skill_03/skill").gameObject.SetActive(false);
				}
			}
		// The same weapon sprite child is reused for every weapon, and MakePixelPerfect resizes it
		// to fit the new sprite.
		transform.Find("Weapon/Weapons/Sprite (HK 416)").gameObject.SetActive(true);
		transform.Find("Weapon/Weapons/Sprite (HK 416)").GetComponent<UISprite>().spriteName = weaponInfo.spriteName;
		transform.Find("Weapon/Weapons/Sprite (HK 416)").GetComponent<UISprite>().MakePixelPerfect();
		}
		else
		{
			// Fallback look: a fixed sprite name, slot 1 left blank, and slots 2 and 3 shown as
			// locked.
			transform.Find("Weapon/Weapons/Sprite (HK 416)").gameObject.SetActive(true);
			transform.Find("Weapon/Weapons/Sprite (HK 416)").GetComponent<UISprite>().spriteName = "Gun_SMG_Czech61";
			transform.Find("Weapon/Weapons/Sprite (HK 416)").GetComponent<UISprite>().MakePixelPerfect();
			transform.Find("Weapon/Weapon_skill/Skill_01/skill").gameObject.SetActive(false);
			transform.Find("Weapon/Weapon_skill/Skill_01/skilllock").gameObject.SetActive(false);
			transform.Find("Weapon/Weapon_skill/Skill_02/skill").gameObject.SetActive(false);
			transform.Find("Weapon/Weapon_skill/Skill_02/skilllock").gameObject.SetActive(true);
			transform.Find("Weapon/Weapon_skill/Skill_03/skill").gameObject.SetActive(false);
			transform.Find("Weapon/Weapon_skill/Skill_03/skilllock").gameObject.SetActive(true);
		}
	}
	private int m_Type;
	private RankFriendInfo m_RankFriendInfo; 
}
