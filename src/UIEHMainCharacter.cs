/*
 * Drives the character-select screen: it lists the characters the player owns, shows the selected
 * one's 3D render, level, experience, armor and weapons, and lets the player buy a character they
 * do not own. Open starts LoadUI, which builds the list component and one render-texture character
 * per table entry the first time only, then calls InitInfo on every open. From there
 * SetCharacterList calls RefreshCenterProfile, which calls RefreshCharacter for the equipment
 * slots and RefreshProfile for the portrait and text. A purchase runs On_Buy, then BuyCharacter
 * sends the request, and the reply goes through Process_Packet to Process_BuyCharacter;
 * m_BuyRequest blocks a second request until the reply or the wait popup's callback clears it. A
 * small text file keeps a per-day list of character types, read once at first load and written by
 * SaveExperience.
 */
using UnityEngine;
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Screen handler for the character-select panel; its child paths under Info, Ca_Info and
/// Rightside_Inventory must exist in the prefab, since every lookup dereferences the result
/// directly.
/// </summary>
public class UIEHMainCharacter : UIEventHandler
{
    public GameObject		UI_CharacterList;
	public GameObject		CenterProfile;

	/// <summary>
	/// Cached widgets from CenterProfile and Info, looked up once in Awake so the refresh methods
	/// can set them without searching again.
	/// </summary>
	private GameObject		ExpBarBase;
	private UIProgressBar   ExpBar;
	private UILabel			ExpBarLabel;
	private UILabel			CharacterLv;
	private UILabel			CharacterName;
	private GameObject 		AccountName;
	private UILabel			AccountNameLabel;
	private GameObject		AccountIcon;
	private UISprite		AccountIconSprite;
	private UILabel			CharacterSkill;

	private	GameObject		ArmorAbilityTitle;
	private GameObject		ArmorAbilityName;
	private UILabel			ArmorAbilityNameLabel;
	private GameObject		ArmorAbilityInfo;
	private UILabel			ArmorAbilityInfoLabel;

	private GameObject		BuyButton;
	private UILabel			BuyButtonLabel;
	private GameObject		BuyInfo;

	/// <summary>
	/// Render-texture character objects indexed by character table index; filled by
	/// CreateRTCharacter, and a slot stays null when the table returns null for that index.
	/// </summary>
	private GameObject[]	UI_RTCharacterList;
	/// <summary>
	/// Scale taken from the prefab in CreateRTCharacter; the last created prefab's scale wins, and
	/// RefreshProfile reapplies it when reparenting a render object.
	/// </summary>
	private Vector3			m_RTCharacterScale;

	/// <summary>
	/// Owned characters in display order, rebuilt on every SetCharacterList call.
	/// </summary>
	private List<CharacterTable.CharacterInfo>	m_CharacterList = new List<CharacterTable.CharacterInfo>();
	/// <summary>
	/// File read by GetExperienceInfo and rewritten by SaveExperience through m_FS; its first line
	/// is a short date string and each later line is one integer.
	/// </summary>
	private String m_FileName = "charexp.txt";
	/// <summary>
	/// Set when a buy request is sent and cleared by BuyRequestComplete; while true, On_Buy and
	/// BuyCharacter return at once.
	/// </summary>
	private bool m_BuyRequest = false;

	private BRARIVELFileStream			m_FS;
	/// <summary>
	/// Character types recorded today; AddExperience appends without checking for duplicates, and
	/// only SaveExperience persists the list.
	/// </summary>
	private List<int>				m_ExperienceIndex = new List<int>();

	/// <summary>
	/// Caches the profile and info widgets, then blanks both weapon slots and all three armor slots
	/// so nothing stale shows before the first RefreshCharacter.
	/// </summary>
	protected override void Awake() 
	{
		base.Awake();

		m_FS = new BRARIVELFileStream();

		// The heart bar is hidden permanently on this screen; only the experience bar is used.
		CenterProfile.transform.Find("CharacterDater/heart_bar").gameObject.SetActive(false);

		ExpBarBase		= CenterProfile.transform.Find("CharacterDater/exp_bar").gameObject;
		ExpBar			= CenterProfile.transform.Find("CharacterDater/exp_bar/Exp_bar_fill").GetComponent<UIProgressBar>();
		ExpBarLabel		= CenterProfile.transform.Find("CharacterDater/exp_bar/Label_percent").GetComponent<UILabel>();
		CharacterLv		= CenterProfile.transform.Find("nametag/Label_level").GetComponent<UILabel>();
		CharacterName	= CenterProfile.transform.Find("nametag/Label_name").GetComponent<UILabel>();
		AccountName		= CenterProfile.transform.Find("nametag/Label_tag").gameObject;
		AccountNameLabel= CenterProfile.transform.Find("nametag/Label_tag").GetComponent<UILabel>();
		AccountIcon		= CenterProfile.transform.Find("nametag/Cha_Grade/Begining").gameObject;
		AccountIconSprite= AccountIcon.GetComponent<UISprite>();
		CharacterSkill	= transform.Find("Info/Item/Label_Level").GetComponent<UILabel>();

		ArmorAbilityTitle	= transform.Find("Info/Label_Name2").gameObject;
		ArmorAbilityName	= transform.Find("Info/Label_Level").gameObject;
		ArmorAbilityNameLabel=ArmorAbilityName.GetComponent<UILabel>();
		ArmorAbilityInfo	= transform.Find("Info/Label_Level2").gameObject;
		ArmorAbilityInfoLabel=ArmorAbilityInfo.GetComponent<UILabel>();

		BuyButton		= transform.FindChild("Info/Button_Buy").gameObject;
		BuyButtonLabel	= transform.FindChild("Info/Button_Buy/Buy_Font").GetComponent<UILabel>();
		BuyInfo			= transform.FindChild("Info/Bg_Buy").gameObject;

		// Two weapon slots, MainWeapon01 and MainWeapon02; each gets its four quality labels and
		// six stars hidden and its text labels emptied.
		for (int i = 0; i < 2; ++i)
		{
			transform.FindChild("Ca_Info/Weapon/MainWeapon0" + (i + 1) + "/Button/Label_Limit").GetComponent<UILabel>().text = string.Empty;

			for (int j = 0; j < 4; ++j)
				transform.FindChild("Ca_Info/Weapon/MainWeapon0" + (i + 1) + "/Button/LabelQuality0" + (j + 1)).gameObject.SetActive(false);
			
			transform.FindChild("Ca_Info/Weapon/MainWeapon0" + (i + 1) + "/Button/Label_Damage").GetComponent<UILabel>().text = string.Empty;
			transform.FindChild("Ca_Info/Weapon/MainWeapon0" + (i + 1) + "/Button/Label_Level").GetComponent<UILabel>().text = string.Empty;

			for (int j = 0; j < 6; ++j)
				transform.FindChild("Ca_Info/Weapon/MainWeapon0" + (i + 1) + "/Button/Star/star0" + (j + 1)).gameObject.SetActive(false);
				
			transform.FindChild("Ca_Info/Weapon/MainWeapon0" + (i + 1) + "/Button/Weapon01_skill").gameObject.SetActive(false);
			transform.FindChild("Ca_Info/Weapon/MainWeapon0" + (i + 1) + "/Button/Label_Damage_down").GetComponent<UILabel>().text = string.Empty;
		}

		// Three armor slots, MainArmor01 to MainArmor03, cleared the same way, with their icon and
		// level lock hidden.
		for (int i = 0; i < 3; ++i)
		{
			transform.FindChild("Ca_Info/Armor/MainArmor0" + (i + 1) + "/Button/Icon").gameObject.SetActive(false);
			transform.FindChild("Ca_Info/Armor/MainArmor0" + (i + 1) + "/Button/Label_Damage").GetComponent<UILabel>().text = string.Empty;
			transform.FindChild("Ca_Info/Armor/MainArmor0" + (i + 1) + "/Button/Label_Level").GetComponent<UILabel>().text = string.Empty;

			for (int j = 0; j < 6; ++j)
				transform.FindChild("Ca_Info/Armor/MainArmor0" + (i + 1) + "/Button/Star/star0" + (j + 1)).gameObject.SetActive(false);
			
			transform.FindChild("Ca_Info/Armor/MainArmor0" + (i + 1) + "/Button/LvLock").gameObject.SetActive(false);
			transform.FindChild("Ca_Info/Armor/MainArmor0" + (i + 1) + "/Button/Label_Damage_down").GetComponent<UILabel>().text = string.Empty;
		}
	}

	public override void		Initialize()
	{
		base.Initialize();
	}

    /// <summary>
    /// Adjusts the shared top, map and bottom panels for this screen (hides account info and the
    /// ad, shows the close button, hides tutorial marks and events), loads the UI character
    /// animations, then builds the screen in a coroutine.
    /// </summary>
    public override void        Open()
    {
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_AccountInfo.SetActive(false);
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().SetIsMainRobby(false);
		ObjectManagerScript.EventManagerScript.SetInvisibleEvent();
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetTutorialMarkVisible_Top(false);
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().SetCloseButtonState(true);
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().UI_AD.SetActive(false);
		ObjectManagerScript.LoadUiCharacterAnim();

		StartCoroutine(LoadUI());
    }

	/// <summary>
	/// One-time setup guarded by m_LoadUI, followed by InitInfo on every open. The first pass reads
	/// the experience file, shows the wait popup and yields 0.1 s before building the list and
	/// render characters so the popup can appear first; the flag is set only after the popup
	/// closes, so this branch runs at most once per handler.
	/// </summary>
	private		IEnumerator		LoadUI()
	{
		if (m_LoadUI == false)
		{
			GetExperienceInfo();

			m_PopupManger.Open_WaitLoading(3, false, null);
			yield return new WaitForSeconds(0.1f);

			UI_CharacterList.GetComponent<CharacterSelect_ItemList>().Initialize();
			// Must run before InitInfo, because SetCharacterList starts with ResetRTCharacter,
			// which walks UI_RTCharacterList.
			CreateRTCharacter();

			m_PopupManger.Close_WaitLoading(false);
			m_LoadUI = true;
		}

		InitInfo();

		yield return new WaitForSeconds(0.1f);
	}

	/// <summary>
	/// Rebuilds the character list and the selected profile, shows the 3D character, and resets the
	/// inventory swap list, hiding its Equip label.
	/// </summary>
	public		void		InitInfo()
	{
		SetCharacterList();
		ObjectManagerScript.UIManagerScript.Show_UI_3DCharacter(true);

		transform.FindChild("Rightside_Inventory/Swap_Buttons").GetComponent<UIWeaponNEquipSwap>().InitList();
		transform.FindChild("Rightside_Inventory/Array_Buttons/inventory_label/Label_Equip").gameObject.SetActive(false);
	}

    /// <summary>
    /// Undoes what Open turned on for the 3D view: unloads the UI character animations and hides
    /// the 3D character and the weapon box.
    /// </summary>
    public override void        Close()
    {
		ObjectManagerScript.UnLoadUiCharacterAnim();
		ObjectManagerScript.UIManagerScript.Show_UI_3DCharacter(false);
		ObjectManagerScript.UIManagerScript.Show_3DWeaponBox(false);
    }

	/// <summary>
	/// Rebuilds the scrolling list from the character table, keeping only entries the player owns,
	/// then refreshes the profile for the current character. A table index is passed to
	/// GetCharacterInfoByCharacterType, so index and character type are taken to match.
	/// </summary>
	public		void		SetCharacterList()
	{
		// Pulls every render-texture character back under this object and hides it before a new
		// one is shown in the profile.
		ResetRTCharacter();

		int _Count			= ObjectManagerScript.CharacterTableScript.GetTotalCount();
		int _MyChaarCount	= DataManager.Instance().m_MyCharacterList.GetCharacterCount();

		// The list is initialised with the owned count, then filled one SetItem per owned
		// character and closed with End.
		UI_CharacterList.GetComponent<CharacterSelect_ItemList>().Init(_MyChaarCount, 0);

		m_CharacterList.Clear();

		for (int i = 0; i < _Count; ++i)
		{
			CharacterTable.CharacterInfo characterInfo = ObjectManagerScript.CharacterTableScript.GetCharacterInfo(i);

			if (characterInfo != null)
			{
				MyCharacterList.CharacterInfo myCharacterInfo = DataManager.Instance().m_MyCharacterList.GetCharacterInfoByCharacterType(i);
				if (myCharacterInfo != null)
				{
					m_CharacterList.Add(characterInfo);
				}
			}
		}
		
		// Sort orders by SortOrder from highest to lowest.
		m_CharacterList.Sort(Sort);

		for (int i = 0; i < m_CharacterList.Count; ++i)
		{
			UI_CharacterList.GetComponent<CharacterSelect_ItemList>().SetItem(m_CharacterList[i].CharaterSN);
		}
		
		UI_CharacterList.GetComponent<CharacterSelect_ItemList>().End();
		// Resets the list's grid to a fixed scroll position after refilling it.
		UI_CharacterList.transform.Find("Grid").transform.localPosition = new Vector3(435, 0, 0);
		
		RefreshCenterProfile(DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType());
	}

	/// <summary>
	/// Makes CharacterType the current character and redraws everything for it. It does nothing
	/// while the character-select panel is inactive, so calls made from a purchase reply while
	/// another screen is open leave the UI as it is. Order matters: the selection is stored and the
	/// list and 3D view are reset before RefreshCharacter and RefreshProfile read the new current
	/// character.
	/// </summary>
	public		void		RefreshCenterProfile(int CharacterType)
	{
		if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Character_Select.gameObject.activeSelf == false)
			return;
		
		DataManager.Instance().m_MyCharacterList.SetCurrentCharacterType(CharacterType);
		UI_CharacterList.GetComponent<CharacterSelect_ItemList>().SetCurrentSelectItem(CharacterType);
		UI_CharacterList.GetComponent<CharacterSelect_ItemList>().ResetCharacterSelectUI();
		UI_CharacterList.GetComponent<CharacterSelect_ItemList>().ResetCharacter3DCharacter(gameObject.transform.FindChild("Center_Profile").gameObject);
		RefreshCharacter(CharacterType);
		RefreshProfile(CharacterType);
		UI_CharacterList.GetComponent<CharacterSelect_ItemList>().RefreshItemInfo(CharacterType);
	}

	/// <summary>
	/// Loads the character's equipped weapon and armor indices into the weapon and equipment lists,
	/// notifies the middle panel, the equipment panel and the friend list, then draws the three
	/// armor slots and two weapon slots in Ca_Info. Slots with nothing equipped are fully cleared,
	/// so switching from an equipped character to an empty one leaves no old text or icons.
	/// </summary>
	public		void		RefreshCharacter(int NextCharacterType)
	{
		// 무기는 장착을 받아와서. 저장하고
		{
			DataManager.Instance().m_MyCharacterList.SetCurrentCharacterType(NextCharacterType);
			UI_CharacterList.GetComponent<CharacterSelect_ItemList>().SetCurrentSelectItem(NextCharacterType);
			
			int				WeaponIndex0	= DataManager.Instance().m_MyCharacterList.GetCharacterWeaponIndex(NextCharacterType, 0);
			int				WeaponIndex1	= DataManager.Instance().m_MyCharacterList.GetCharacterWeaponIndex(NextCharacterType, 1);
			
			DataManager.Instance().m_MyWeaponList.SetWeaponInfo(NextCharacterType, WeaponIndex0, WeaponIndex1);

			// The middle panel is updated only when it exists and is active.
			if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Middle != null)
			{
				if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Middle.activeSelf == true)
				{
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Middle.GetComponent<UIEHMainMiddle>().UI_Info.GetComponent<UIEHMainMiddleInfo>().SetWeaponMiddleInfo(DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType());
				}
			}
		}
		
		// 방어구는 장착을 받아와서. 저장하고
		{
			int				EquipmentIndex0	= DataManager.Instance().m_MyCharacterList.GetCharacterEquipIndex(NextCharacterType, 0);
			int				EquipmentIndex1	= DataManager.Instance().m_MyCharacterList.GetCharacterEquipIndex(NextCharacterType, 1);
			int				EquipmentIndex2	= DataManager.Instance().m_MyCharacterList.GetCharacterEquipIndex(NextCharacterType, 2);
			
			DataManager.Instance().m_MyCharacterList.SetCharacterEquip(NextCharacterType, EquipmentIndex0, EquipmentIndex1, EquipmentIndex2);
			DataManager.Instance().m_MyEquipmentList.SetCharacterEquipInfo(NextCharacterType, EquipmentIndex0, EquipmentIndex1, EquipmentIndex2);
			
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Equipment_Select.GetComponent<UIEHMainEquipment>().SetEquipSlotInfo(EquipmentIndex0, EquipmentIndex1, EquipmentIndex2);

			MyCharacterList.CharacterInfo my_CharacterInfo = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterInfo();
			// Pushes the user's serial number with the current character's type and level to the
			// friend list; skipped when no current character info is found.
			if (my_CharacterInfo != null)
			{
				DataManager.Instance().m_GameFriendList.SetMyCharacterInfo(DataManager.Instance().m_MyUserInfo.GetUserSN(), my_CharacterInfo.CharacterType, my_CharacterInfo.Lv2.MyVar);
			}
		}
		
		
		// 갑옷 정보를 세팅한다.
		float myDefense01 = 0;		// 방어력
		float myDefenseAll = 0;		// 총 방어력
		
		// i runs 2, 1, 0, and the object name uses 3 - i, so data slot 2 is drawn in MainArmor01
		// and slot 0 in MainArmor03. myDefenseAll sums the defense of the equipped pieces.
		for (int i = 2; i >= 0; --i)
		{
			string 					ArmorSlotName	= "Ca_Info/Armor/MainArmor0" + (3 - i).ToString();
			
			MyEquipmentList.MYEquipmentInfo		EquipInfo = DataManager.Instance().m_MyEquipmentList.GetMyEquipmentInfoBySlot(i);
			
			// Icon and level lock are switched on first; the branches below then set the final
			// state for a filled or an empty slot.
			transform.FindChild(ArmorSlotName + "/Button/Icon").gameObject.SetActive(true);
			transform.FindChild(ArmorSlotName + "/Button/LvLock").gameObject.SetActive(true);
			
			// Only icon variant 01 is used for armor, so variants 02 to 04 are always hidden.
			transform.FindChild(ArmorSlotName + "/Button/Icon/02").gameObject.SetActive(false);
			transform.FindChild(ArmorSlotName + "/Button/Icon/03").gameObject.SetActive(false);
			transform.FindChild(ArmorSlotName + "/Button/Icon/04").gameObject.SetActive(false);

			if (EquipInfo != null)
			{
                myDefense01 = EquipInfo.GetDefenceAbility();
                myDefenseAll += myDefense01;
				
				transform.FindChild(ArmorSlotName + "/Button/Icon").gameObject.SetActive(true);
				transform.FindChild(ArmorSlotName + "/Button/Icon/01").gameObject.SetActive(true);
				transform.FindChild(ArmorSlotName + "/Button/Icon/01").GetComponent<UISprite>().spriteName = ObjectManagerScript.EquipmentTableScript.GetEquipmentInfoByID(EquipInfo.EquipnSN).spriteName;
				transform.FindChild(ArmorSlotName + "/Button/Icon/01").GetComponent<UISprite>().MakePixelPerfect();
				
				transform.FindChild(ArmorSlotName + "/Button/Label_Damage").gameObject.SetActive(true);
				transform.FindChild(ArmorSlotName + "/Button/Label_Damage_down").gameObject.SetActive(true);
				// When the account grade value is below the armor's grade, the defense moves to
				// the Label_Damage_down label and the level lock shows. The value uses "##0.#", so
				// 12.34 shows as 12.3 and 12.0 as 12.
				if (DataManager.Instance().m_MyUserInfo.GetAccountGradeValue() < EquipInfo.Grade)
				{
					transform.FindChild(ArmorSlotName + "/Button/Label_Damage").gameObject.GetComponent<UILabel>().text = string.Empty;
                    transform.FindChild(ArmorSlotName + "/Button/Label_Damage_down").gameObject.GetComponent<UILabel>().text = string.Format("{0:##0.#}",myDefense01);
					transform.FindChild(ArmorSlotName + "/Button/LvLock").gameObject.SetActive(true);
				}
				else
				{
					transform.FindChild(ArmorSlotName + "/Button/Label_Damage").gameObject.GetComponent<UILabel>().text = string.Format("{0:##0.#}",myDefense01);
					transform.FindChild(ArmorSlotName + "/Button/Label_Damage_down").gameObject.GetComponent<UILabel>().text = string.Empty;
					transform.FindChild(ArmorSlotName + "/Button/LvLock").gameObject.SetActive(false);
				}
				
				transform.FindChild(ArmorSlotName + "/Button/Label_Level").gameObject.SetActive(true);
				transform.FindChild(ArmorSlotName + "/Button/Label_Level").GetComponent<UILabel>().text = "Lv " + EquipInfo.GetEquipLv();
				
				transform.FindChild(ArmorSlotName + "/Button/Star").gameObject.SetActive(true);
				// All six stars are hidden, then star01 up to the grade are shown; grade 3 lights
				// star01 to star03.
				for (int j = 1; j < 7; ++j)
				{
					transform.FindChild(ArmorSlotName + "/Button/Star/star0" + j).gameObject.SetActive(false);
				}
				
				int	EquipmentGrade	= EquipInfo.Grade;
				
				for (int j = 1; j < EquipmentGrade + 1; ++j)
				{
					transform.FindChild(ArmorSlotName + "/Button/Star/star0" + j).gameObject.SetActive(true);
				}
			}
			else
			{
				transform.FindChild(ArmorSlotName + "/Button/LvLock").gameObject.SetActive(false);
				
				transform.FindChild(ArmorSlotName + "/Button/Icon").gameObject.SetActive(false);
				transform.FindChild(ArmorSlotName + "/Button/Star").gameObject.SetActive(false);
				transform.FindChild(ArmorSlotName + "/Button/Icon/01").gameObject.SetActive(false);
				transform.FindChild(ArmorSlotName + "/Button/Label_Damage").GetComponent<UILabel>().text = string.Empty;
				transform.FindChild(ArmorSlotName + "/Button/Label_Damage_down").GetComponent<UILabel>().text = string.Empty;
				transform.FindChild(ArmorSlotName + "/Button/Label_Level").GetComponent<UILabel>().text = string.Empty;
			}
		}

		// 무기 정보를 세팅한다.
		int				WeaponCombatForce = 0;
		// i = 0 is drawn in MainWeapon02 and i = 1 in MainWeapon01, since the name uses 2 - i;
		// RefreshProfile treats index 0 as the primary weapon and 1 as the secondary.
		for (int i = 0; i <= 1; ++i)
		{
			string 					WeaponSlotName	= "Ca_Info/Weapon/MainWeapon0" + (2 - i).ToString();
			
			MyWeaponList.MYWeaponInfo			WeaponInfo = GameScript.GetDataManager().m_MyWeaponList.GetGunInfo(NextCharacterType, i);
			
			if (WeaponInfo != null)
			{
				WeaponList.WeaponInfo			weaponPrefabInfo = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID(WeaponInfo.WeaponSN);
				
				// A weapon with no entry in the weapon table leaves its slot as it was, because
				// neither the filled nor the empty branch runs.
				if (weaponPrefabInfo != null)
				{
					transform.FindChild(WeaponSlotName + "/Button/Star").gameObject.SetActive(true);
					for (int j = 1; j < 7; ++j)
					{
						transform.FindChild(WeaponSlotName + "/Button/Star/star0" + j).gameObject.SetActive(false);
					}
					
					// Stars are first set from the owned weapon's Grade here, but the loop further
					// down resets them from the table entry's Grade, which is the state left on
					// screen.
					int	WeaponGrade	= WeaponInfo.Grade;
					for (int j = 1; j < WeaponGrade + 1; ++j)
					{
						transform.FindChild(WeaponSlotName + "/Button/Star/star0" + j).gameObject.SetActive(true);
					}
					
					transform.FindChild(WeaponSlotName + "/Button/Label_Level").gameObject.SetActive(true);
					transform.FindChild(WeaponSlotName + "/Button/Label_Damage").gameObject.SetActive(true);
					transform.FindChild(WeaponSlotName + "/Button/Label_Damage_down").gameObject.SetActive(true);
					transform.FindChild(WeaponSlotName + "/Button/LabelQuality01").gameObject.SetActive(false);
					transform.FindChild(WeaponSlotName + "/Button/LabelQuality02").gameObject.SetActive(false);
					transform.FindChild(WeaponSlotName + "/Button/LabelQuality03").gameObject.SetActive(false);
					transform.FindChild(WeaponSlotName + "/Button/LabelQuality04").gameObject.SetActive(false);
					
					// Category picks the quality label: 0 uses LabelQuality02, 1 uses 01, 2 uses
					// 03 and 3 uses 04, each showing the weapon name from localization group 10001
					// keyed by WeaponID. Other categories leave all four hidden.
					if (weaponPrefabInfo.Category == 0)		// 소총
					{
						transform.FindChild(WeaponSlotName + "/Button/LabelQuality02").gameObject.SetActive(true);
						transform.FindChild(WeaponSlotName + "/Button/LabelQuality02/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001, (int)weaponPrefabInfo.WeaponID);
					}
					
					if (weaponPrefabInfo.Category == 1)		// 머신건
					{
						transform.FindChild(WeaponSlotName + "/Button/LabelQuality01").gameObject.SetActive(true);
						transform.FindChild(WeaponSlotName + "/Button/LabelQuality01/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001, (int)weaponPrefabInfo.WeaponID);
					}
					else if (weaponPrefabInfo.Category == 2)  // 저격
					{
						transform.FindChild(WeaponSlotName + "/Button/LabelQuality03").gameObject.SetActive(true);
						transform.FindChild(WeaponSlotName + "/Button/LabelQuality03/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001, (int)weaponPrefabInfo.WeaponID);
					}
					else if (weaponPrefabInfo.Category == 3) // 히어로
					{
						transform.FindChild(WeaponSlotName + "/Button/LabelQuality04").gameObject.SetActive(true);
						transform.FindChild(WeaponSlotName + "/Button/LabelQuality04/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001, (int)weaponPrefabInfo.WeaponID);
					}
					
					transform.FindChild(WeaponSlotName + "/Button/Label_Level").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25019, (0)) + " " + WeaponInfo.GetWeaponLv().ToString();

					// UI damage depends on the weapon serial, level, category and transcend
					// values, and is rounded half away from zero, so 12.5 shows as 13.
					// WeaponCombatForce keeps the larger of the two slots' damage.
					int				Damage		= (int)Math.Round(ObjectManagerScript.GunListScript.GetUIDamage(WeaponInfo.WeaponSN, WeaponInfo.GetWeaponLv(), WeaponInfo.Category, WeaponInfo.transcendLv, WeaponInfo.transcendValue), MidpointRounding.AwayFromZero);
					
					WeaponCombatForce	= Math.Max(WeaponCombatForce, Damage);

					// Same lock rule as armor: below the weapon's grade, the damage shows in
					// Label_Damage_down with the lock icon.
					if (DataManager.Instance().m_MyUserInfo.GetAccountGradeValue() < WeaponInfo.Grade)
					{
						transform.FindChild(WeaponSlotName + "/Button/Label_Damage").GetComponent<UILabel>().text = string.Empty;
						transform.FindChild(WeaponSlotName + "/Button/Label_Damage_down").GetComponent<UILabel>().text = Damage.ToString();
						transform.FindChild(WeaponSlotName + "/Button/LvLock").gameObject.SetActive(true);
					}
					else
					{
						transform.FindChild(WeaponSlotName + "/Button/Label_Damage").GetComponent<UILabel>().text = Damage.ToString();
						transform.FindChild(WeaponSlotName + "/Button/Label_Damage_down").GetComponent<UILabel>().text = string.Empty;
						transform.FindChild(WeaponSlotName + "/Button/LvLock").gameObject.SetActive(false);
					}
					
					// Each of the three skill slots is set from Ability[j]: a positive value shows
					// that ability's sprite, E_Lock shows only the lock, and E_None hides both.
					for (int j = 1; j <= 3; ++j)
					{
						transform.Find(WeaponSlotName + "/Button/Weapon01_skill/Skill_0" + j.ToString()).gameObject.SetActive(false);
					}
					
					transform.Find(WeaponSlotName + "/Button/Weapon01_skill").gameObject.SetActive(true);
					
					for (int j = 0; j < 3; ++j)
					{
						transform.Find(WeaponSlotName + "/Button/Weapon01_skill/Skill_0" + (j + 1).ToString()).gameObject.SetActive(false);
					}
					
					for (int j = 0; j < 3; ++j)
					{
						transform.Find(WeaponSlotName + "/Button/Weapon01_skill/Skill_0" + (j + 1).ToString()).gameObject.SetActive(true);
						
						if (WeaponInfo.Ability[j] > 0)
						{
							GunAbilityTable.AbilityDesc	abilityInfo = ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc((int)WeaponInfo.Ability[j]);
							
							transform.Find(WeaponSlotName + "/Button/Weapon01_skill/Skill_0" + (j + 1).ToString() + "/skill").gameObject.SetActive(true);
							transform.Find(WeaponSlotName + "/Button/Weapon01_skill/Skill_0" + (j + 1).ToString() + "/skill").GetComponent<UISprite>().spriteName = abilityInfo.spriteName;
							
							transform.Find(WeaponSlotName + "/Button/Weapon01_skill/Skill_0" + (j + 1).ToString() + "/SkillLock").gameObject.SetActive(false);
						}
						else if (WeaponInfo.Ability[j] == EWeaponAbility.E_Lock)
						{
							transform.Find(WeaponSlotName + "/Button/Weapon01_skill/Skill_0" + (j + 1).ToString() + "/skill").gameObject.SetActive(false);
							
							transform.Find(WeaponSlotName + "/Button/Weapon01_skill/Skill_0" + (j + 1).ToString() + "/SkillLock").gameObject.SetActive(true);
						}
						else if (WeaponInfo.Ability[j] == EWeaponAbility.E_None)
						{
							transform.Find(WeaponSlotName + "/Button/Weapon01_skill/Skill_0" + (j + 1).ToString() + "/skill").gameObject.SetActive(false);
							
							transform.Find(WeaponSlotName + "/Button/Weapon01_skill/Skill_0" + (j + 1).ToString() + "/SkillLock").gameObject.SetActive(false);
						}
					}
					
					transform.Find(WeaponSlotName + "/Button/Icon/Sprite (HK 416)").gameObject.SetActive(true);
					transform.Find(WeaponSlotName + "/Button/Icon/Sprite (HK 416)").GetComponent<UISprite>().spriteName = weaponPrefabInfo.spriteName;
					transform.Find(WeaponSlotName + "/Button/Icon/Sprite (HK 416)").GetComponent<UISprite>().MakePixelPerfect();
					
					// Final star state: star0j is shown when the table Grade is at least j, so
					// grade 4 shows star01 to star04 and hides 05 and 06.
					for (int j = 1; j <= 6; ++j)
					{
						if (weaponPrefabInfo.Grade >= j)
							transform.Find(WeaponSlotName + "/Button/Star/star0" + j.ToString()).gameObject.SetActive(true);
						else
							transform.Find(WeaponSlotName + "/Button/Star/star0" + j.ToString()).gameObject.SetActive(false);
					}
					
					// A transcend level above zero shows as "+ n", for example "+ 2"; zero or less
					// clears the label.
					int transcendLv = WeaponInfo.GetWeaponTranscendLv();
					if (transcendLv > 0)
						transform.Find(WeaponSlotName + "/Button/Label_Limit").gameObject.GetComponent<UILabel>().text = "+ " + transcendLv.ToString();
					else
						transform.Find(WeaponSlotName + "/Button/Label_Limit").gameObject.GetComponent<UILabel>().text = string.Empty;
				}
			}
			else
			{
				// Empty weapon slot: every label, the stars, the skills, the icon and the lock are
				// cleared or hidden.
				transform.FindChild(WeaponSlotName + "/Button/LvLock").gameObject.SetActive(false);
				
				transform.Find(WeaponSlotName + "/Button/LabelQuality01").gameObject.SetActive(false);
				transform.Find(WeaponSlotName + "/Button/LabelQuality02").gameObject.SetActive(false);
				transform.Find(WeaponSlotName + "/Button/LabelQuality03").gameObject.SetActive(false);
				transform.Find(WeaponSlotName + "/Button/LabelQuality04").gameObject.SetActive(false);
				transform.Find(WeaponSlotName + "/Button/Label_Level").GetComponent<UILabel>().text = string.Empty;
				transform.Find(WeaponSlotName + "/Button/Label_Damage").GetComponent<UILabel>().text = string.Empty;
				transform.Find(WeaponSlotName + "/Button/Label_Damage_down").GetComponent<UILabel>().text = string.Empty;
				transform.Find(WeaponSlotName + "/Button/Weapon01_skill").gameObject.SetActive(false);
				transform.Find(WeaponSlotName + "/Button/Star").gameObject.SetActive(false);
				transform.Find(WeaponSlotName + "/Button/Icon/Sprite (HK 416)").gameObject.SetActive(false);
				transform.Find(WeaponSlotName + "/Button/Label_Limit").gameObject.GetComponent<UILabel>().text = string.Empty;
			}
		}
	}

	/// <summary>
	/// Shows the selected character's render texture, attaches its guns to the 3D model, and fills
	/// the name, skill, level, experience and armor-ability text. An owned character gets the
	/// account grade, the experience bar and the abilities; an unowned one gets level 1 and the buy
	/// button with the price of its first product. Nothing changes if the table has no entry for
	/// CharacterType.
	/// </summary>
	public		void		RefreshProfile(int CharacterType)
	{
		CharacterTable.CharacterInfo	addUICharInfo = ObjectManagerScript.CharacterTableScript.GetCharacterInfoByCharacterSN(CharacterType);
		
		if (addUICharInfo != null)
		{
			// The render object is looked up by CharacterType in an array built by table index,
			// then moved under Center_Profile at (-120, -15) with the stored prefab scale;
			// ResetRTCharacter moves it back on the next list rebuild.
			GameObject			ProfileObj = GetRTCharacter(CharacterType);
			
			ProfileObj.transform.parent			= gameObject.transform.FindChild("Center_Profile");
			Vector3 rObjPos = new Vector3(00-120, 00-15, 0);
			ProfileObj.transform.localPosition		= rObjPos;
			ProfileObj.transform.localScale		= ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Character_Select.GetComponent<UIEHMainCharacter>().GetRTCharacterScale();
			ProfileObj.GetComponent<UITexture>().depth			= 0;
			ProfileObj.SetActive(true);
			
			// The primary weapon goes on the model's hand and the secondary on its back; a missing
			// weapon detaches whatever was attached before.
			MyWeaponList.MYWeaponInfo primaryWeaponInfo	= DataManager.Instance().m_MyWeaponList.GetGunInfo(CharacterType, 0);	// 0 : primary, 1 : secondary
			if (primaryWeaponInfo != null)
			{
				ObjectManagerScript.UIManagerScript.UI_CharacterManagerScript.AttachGun(CharacterType, primaryWeaponInfo.WeaponSN);
			}
			else
			{
				ObjectManagerScript.UIManagerScript.UI_CharacterManagerScript.DetachGun(CharacterType);
			}
			
			MyWeaponList.MYWeaponInfo secondaryWeaponInfo	= DataManager.Instance().m_MyWeaponList.GetGunInfo(CharacterType, 1);	// 0 : primary, 1 : secondary
			if (secondaryWeaponInfo != null)
			{
				ObjectManagerScript.UIManagerScript.UI_CharacterManagerScript.AttachGunBack(CharacterType, secondaryWeaponInfo.WeaponSN);
			}
			else
			{
				ObjectManagerScript.UIManagerScript.UI_CharacterManagerScript.DetachGunBack(CharacterType);
			}
			
			CharacterName.text = LocalizationTable.GetLocalizationText(9001, addUICharInfo.CharaterSN);

			// Only types 0 and 1 set the skill text; any other type keeps the text from the
			// previously shown character.
			if (CharacterType == 0)
				CharacterSkill.text = LocalizationTable.GetLocalizationText(25028, 0);
			else if (CharacterType == 1)
				CharacterSkill.text = LocalizationTable.GetLocalizationText(25028, 2);		
						
			MyCharacterList.CharacterInfo my_CharInfo = DataManager.Instance().m_MyCharacterList.GetCharacterInfoByCharacterType(CharacterType);
			if (my_CharInfo != null)
			{
				AccountName.SetActive(true);
				AccountNameLabel.text = DataManager.Instance().m_MyUserInfo.GetAccountGradeName();
				AccountIcon.SetActive(true);
				AccountIconSprite.spriteName = DataManager.Instance().m_MyUserInfo.GetAccountGradeSprite();

				CharacterLv.text = "Lv " + my_CharInfo.Lv2.MyVar.ToString();

				CharacterTable.CharExpInfo		Exp = ObjectManagerScript.CharacterTableScript.GetCharacterExp(my_CharInfo.CharacterType, my_CharInfo.Lv2.MyVar);
				float							DefaultRate = 0f;
				
				// Fraction of the current level's range: with MinExp 100, MaxExp 300 and Exp 250
				// the rate is 150 / 200 = 0.75, shown as "75%". The cast keeps the division
				// fractional, and the label rounds to one decimal, so 0.7543 shows as 75.4%.
				DefaultRate = (my_CharInfo.Exp.MyVar - Exp.MinExp) / (float)(Exp.MaxExp - Exp.MinExp);
				

				ExpBarBase.SetActive(true);
				ExpBar.value = DefaultRate;
				ExpBarLabel.text = Math.Round(DefaultRate * 100.0f, 1).ToString() + "%";

				string strAbilityName = string.Empty;
				string strAbilityInfo = string.Empty;

				ArmorAbilityTitle.SetActive(true);
				ArmorAbilityName.SetActive(true);

				// The ability name and info text come from the equipment list as it was set by
				// RefreshCharacter, which RefreshCenterProfile calls just before this.
				m_DataManager.m_MyEquipmentList.GetAllAbility(out strAbilityName, out strAbilityInfo);

				ArmorAbilityNameLabel.text = strAbilityName;
				ArmorAbilityInfo.SetActive(true);
				ArmorAbilityInfoLabel.text = strAbilityInfo;

				// Moves the ability name left by half its width from x = 180; a label 100 wide is
				// placed at x = 130.
				ArmorAbilityName.transform.localPosition = new Vector3(180 - ArmorAbilityNameLabel.localSize.x * 0.5f, ArmorAbilityName.transform.localPosition.y, 0);

				BuyButton.SetActive(false);
				BuyInfo.SetActive(false);
			}
			else
			{
				AccountName.SetActive(false);
				AccountIcon.SetActive(false);

				CharacterLv.text = "Lv 1";

				ExpBarBase.SetActive(false);
				ArmorAbilityTitle.SetActive(false);
				ArmorAbilityName.SetActive(false);
				ArmorAbilityInfo.SetActive(false);
				BuyButton.SetActive(true);
				// The price shown is the first product listed for this character type.
				List<ProductList.ProductInfo> productInfo = DataManager.Instance().m_ProductList.GetProductInfoByItemType(CommonDefine.ItemTypeDef.CHARACTER, CharacterType);
				BuyButtonLabel.text = productInfo[0].Price.ToString();
				BuyInfo.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Handles server replies in a coroutine so the wait popup can finish closing before the reply
	/// is applied.
	/// </summary>
	public override void Process_Packet(RecvPacket packet)
	{
		StartCoroutine(Process_Packet2(packet));
	}

	/// <summary>
	/// Only the buy-character reply is handled; it waits the time Close_WaitLoading returns, then
	/// applies the purchase.
	/// </summary>
	private	IEnumerator	Process_Packet2(RecvPacket packet)
	{
		switch(packet.GetPacketCommand())
		{
		case EPacketNum.S2C_BUY_CHARACTER_RES:
		{
			float remainTime = m_PopupManger.Close_WaitLoading(true);
			yield return new WaitForSeconds(remainTime);
			Process_BuyCharacter(packet);
		}
			break;
		}
	}
	/// <summary>
	/// Applies a buy-character reply. Fields are read one by one in a fixed order: result, price
	/// type and new balance, character type and stats, heart count, new weapon index, weapon ID and
	/// date, then new equipment index and serial. Changing that order would misread every later
	/// field. A result of 1 is success; any other value opens an error popup with that code. In
	/// both cases m_BuyRequest is cleared at the end.
	/// </summary>
	private		void		Process_BuyCharacter(RecvPacket packet)
	{
		int				Result		= int.Parse(packet.Read());

		if (Result	==	1)
		{
			// 돈이 변동되었을 수도 있으니 받는다.
			int priceType = int.Parse(packet.Read());
			int resultCash = int.Parse(packet.Read());
			// The balance updates gold or water depending on the price type, both in user data and
			// in the top panel when the main handler exists.
			if (priceType == CommonDefine.ItemPriceTypeDef.GOLD)
			{
				DataManager.Instance().m_MyUserInfo.SetGamePoint(resultCash);
				if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(resultCash);
			}
			else if (priceType == CommonDefine.ItemPriceTypeDef.WATER)
			{
				DataManager.Instance().m_MyUserInfo.SetGameCash(resultCash);
				if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(resultCash);
			}
			
			MyCharacterList.CharacterInfo	charInfo	= new MyCharacterList.CharacterInfo();
			
			charInfo.CharacterType					= int.Parse(packet.Read());
			int				accountGradeIndex		= int.Parse(packet.Read());
			int				generation				= int.Parse(packet.Read());
			charInfo.Ability						= (ECharacterAbility) int.Parse(packet.Read());
			int				characterLv				= int.Parse(packet.Read());
			int				characterExp			= int.Parse(packet.Read());
			// Parsed with the invariant culture so a dot decimal is read the same on any device
			// locale.
			double			characterRate			= double.Parse(packet.Read(), CultureInfo.InvariantCulture);
			
			// The reply carries the new heart box count, which replaces the stored count and the
			// top panel display.
			int		heartCountRemove = int.Parse(packet.Read());
			UnityEngine.GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyUserInfo.SetHeartBoxCount(heartCountRemove);
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_Goods.GetComponent<UIEHMainGoods>().SetHeart(heartCountRemove, true);

			// 무기 정보를 세팅해준다.	- 무기는 받아와서 세팅해줌.
			int	weaponIndex	= int.Parse(packet.Read());	// 생성된 번호.
			int	weaponID	= int.Parse(packet.Read());	// 무기 ID
			
			MyWeaponList.MYWeaponInfo	weaponInfo = new MyWeaponList.MYWeaponInfo();
			weaponInfo.WeaponIndex	= weaponIndex;
			weaponInfo.WeaponSN		= (EWeaponName)weaponID;
			
			// The stored level is 1 plus a random number between 10 and 9999 that is kept beside
			// it in WeaponLvCheckSum; a new weapon starts at level 1 with no experience.
			weaponInfo.WeaponLvCheckSum	= UnityEngine.Random.Range(10, 10000);
			weaponInfo.WeaponLv2	= 1 + weaponInfo.WeaponLvCheckSum;
			weaponInfo.Exp				= 0;

			// A new weapon has ability slot 0 open but empty and slots 1 and 2 locked, which
			// RefreshCharacter draws as an empty slot and two lock icons.
			weaponInfo.Ability[0]		= EWeaponAbility.E_None;
			weaponInfo.SetAbilityLv(0, 0);
			weaponInfo.Ability[1]		= EWeaponAbility.E_Lock;
			weaponInfo.SetAbilityLv(1, 0);
			weaponInfo.Ability[2]		= EWeaponAbility.E_Lock;
			weaponInfo.SetAbilityLv(2, 0);
		
			// The weapon's date is the next packet field, so this read has to stay after the
			// weapon ID and before the equipment fields.
			weaponInfo.GetDate			= int.Parse(packet.Read());
			weaponInfo.IsNew			= true;
			weaponInfo.IsNew2			= true;
			weaponInfo.IsLock			= false;
			weaponInfo.transcendLv       = 0;
			weaponInfo.transcendValue   = 0;
			weaponInfo.transcendCount   = 0;
			
			DataManager.Instance().m_MyWeaponList.AddMyWeaponInfo(weaponInfo);

			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_Menu.GetComponent<UIEHMainMenu>().SetWeaponNewAlarm();
			
			// 방어구 정보를 세팅해준다.	- index는 받아와서 세팅해주고, 나머지 정보는 이전 패킷에 설정해준다.
			int	NewEquipmentIndex		= 0;
			int	NewEquipmentSlot0		= 0;
			int	NewEquipmentSlot2		= 0;
			
			MyEquipmentList.MYEquipmentInfo	equipInfo = new MyEquipmentList.MYEquipmentInfo();
			equipInfo.EquipIndex		= int.Parse(packet.Read());
			equipInfo.EquipnSN	= int.Parse(packet.Read());
			
			// Same stored-level scheme as the weapon: 1 plus a random number kept in
			// EquipLvCheckSum.
			equipInfo.EquipLvCheckSum	= UnityEngine.Random.Range(10, 10000);
			equipInfo.EquipLv2			= 1 + equipInfo.EquipLvCheckSum;
			equipInfo.Exp				= 0;
			
			equipInfo.Ability01			= EEquipmentAbility.E_None;
			equipInfo.Ability02			= EEquipmentAbility.E_None;
			equipInfo.Ability03			= EEquipmentAbility.E_None;
			
			// The equipment has no date field of its own in the reply and reuses the weapon's.
			equipInfo.GetDate			= weaponInfo.GetDate;

			//------------------------------------//
			
			DataManager.Instance().m_MyEquipmentList.AddMyEquipmentInfo(equipInfo);
			
			//------------------------------------//
			NewEquipmentIndex	= equipInfo.EquipIndex;
			
			//--- 캐릭터형 정보 세팅 ---//
			DataManager.Instance().m_MyCharacterList.AddCharacterInfo(charInfo.CharacterType,
			                                   characterLv,
			                                   0,
			                                   characterExp,
			                                   charInfo,
			                                   0,
			                                   characterRate,
			                                   weaponIndex,
			                                   0,
			                                   NewEquipmentIndex,
			                                   NewEquipmentSlot0,
			                                   NewEquipmentSlot2);
			
			// Shows the new character at once, but only if the character-select panel is still
			// active.
			RefreshCenterProfile(charInfo.CharacterType);
			
			m_PopupManger.Open_WaitLoading(0, true, null);
		}
		else
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Result);
		}
		BuyRequestComplete(true);
	}

	/// <summary>
	/// Button handler: plays the click sound and, when exactly one product exists for the current
	/// character, opens a confirm popup whose text depends on whether it costs gold (25298) or
	/// water (25299). Confirming calls BuyCharacter; any other product count does nothing.
	/// </summary>
	void On_Buy()
	{
		if (m_BuyRequest)
			return;

		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		List<ProductList.ProductInfo> productInfo = 
			DataManager.Instance().m_ProductList.GetProductInfoByItemType(CommonDefine.ItemTypeDef.CHARACTER, DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType());
		if (productInfo.Count == 1)
		{
			if (productInfo[0].PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
			{
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(
					LocalizationTable.GetLocalizationText(1002, 0),
					LocalizationTable.GetLocalizationText(25298, 0, new string[2] {productInfo[0].ProductName, productInfo[0].Price.ToString()}),
					BuyCharacter,
					null,
					"취소",
					"확인",
					false
					);
			}
			else if (productInfo[0].PriceType == CommonDefine.ItemPriceTypeDef.WATER)
			{
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(
					LocalizationTable.GetLocalizationText(1002, 0),
					LocalizationTable.GetLocalizationText(25299, 0, new string[2] {productInfo[0].ProductName, productInfo[0].Price.ToString()}),
					BuyCharacter,
					null,
					"취소",
					"확인",
					false
					);
			}
		}
	}

	/// <summary>
	/// Sends the purchase for the current character. It takes the first character product whose
	/// ItemDetailType equals the current type; with no match, code, price type and price stay 0. If
	/// CheckPrice rejects the price, the method returns before m_BuyRequest is set, so the player
	/// can try again.
	/// </summary>
	public		void		BuyCharacter()
	{
		if (m_BuyRequest)
			return;

		CharacterTable.CharacterInfo characterInfo = ObjectManagerScript.CharacterTableScript.GetCharacterInfoByCharacterSN(DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType());
		if (characterInfo != null)
		{
			int productNumber = 0;
			int productPriceType = 0;
			float productPrice = 0f;

			List<ProductList.ProductInfo> productInfo = DataManager.Instance().m_ProductList.GetProductInfoByItemType(CommonDefine.ItemTypeDef.CHARACTER);
			for (int i = 0; i < productInfo.Count; ++i)
			{
				if (productInfo[i].ItemDetailType == DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType())
				{
					productNumber = productInfo[i].ProductCode;
					productPriceType = productInfo[i].PriceType;
					productPrice = productInfo[i].Price;
					break;
				}
			}
			if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(productPriceType, productPrice) == false)
				return;

			CSDataProcessor.Instance().RequestBuyCharacter(productNumber);
			m_BuyRequest = true;
			// BuyRequestComplete is passed as the wait popup's callback, so the flag can also be
			// cleared from the popup as well as from the reply.
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, BuyRequestComplete);
		}
	}

	/// <summary>
	/// Clears the pending-buy flag; Success is ignored.
	/// </summary>
	public void BuyRequestComplete(bool Success)
	{
		m_BuyRequest = false;
	}
    
	/// <summary>
	/// Instantiates one render-texture character per table entry from Resources by CharaterSN,
	/// parents it here at local (0, 0, -1) with the prefab's scale and depth 0, and leaves it
	/// hidden until RefreshProfile shows one.
	/// </summary>
	private		void		CreateRTCharacter()
	{
		int				Count			= ObjectManagerScript.CharacterTableScript.GetTotalCount();
		
		UI_RTCharacterList = new GameObject[Count];
		
		for (int i = 0; i < Count; ++i)
		{
			CharacterTable.CharacterInfo		CharInfo = ObjectManagerScript.CharacterTableScript.GetCharacterInfo(i);

			if (CharInfo != null)
			{
				GameObject				RTCharPrefab	= Resources.Load("Prefabs/UI/RenderTexture/RTCharacter" + CharInfo.CharaterSN.ToString(), typeof(GameObject)) as GameObject;
				GameObject				RTCharObj		= (GameObject)UnityEngine.Object.Instantiate(RTCharPrefab);
				
				RTCharObj.transform.parent				= gameObject.transform;
				Vector3 rObjPos							= RTCharObj.transform.localPosition;
				rObjPos.x								= 0;
				rObjPos.y								= 0;
				rObjPos.z								= -1;
				RTCharObj.transform.localPosition			= rObjPos;
				RTCharObj.transform.localScale			= RTCharPrefab.transform.localScale;
				RTCharObj.GetComponent<UITexture>().depth = 0;
				
				RTCharObj.SetActive(false);
				
				m_RTCharacterScale = RTCharPrefab.transform.localScale;
				UI_RTCharacterList[i] = RTCharObj;
			}
		}
	}
	
	/// <summary>
	/// Requires CreateRTCharacter to have run; every entry is reparented to this object and hidden.
	/// </summary>
	private		void		ResetRTCharacter()
	{
		for (int i = 0; i < UI_RTCharacterList.Length; ++i)
		{
			UI_RTCharacterList[i].transform.parent			= gameObject.transform;
			UI_RTCharacterList[i].SetActive(false);
		}
	}

	/// <summary>
	/// Returns the render object at a table index; no bounds check.
	/// </summary>
	public		GameObject		GetRTCharacter(int index)
	{
		return UI_RTCharacterList[index];
	}

	public		Vector3		GetRTCharacterScale()
	{
		return m_RTCharacterScale;
	}
	
	/// <summary>
	/// Puts the higher SortOrder first: compare(5, 2) returns -1, so 5 comes before 2. Equal values
	/// also return 1.
	/// </summary>
	int Sort(CharacterTable.CharacterInfo lhs, CharacterTable.CharacterInfo rhs)
	{
		if (lhs.SortOrder <= rhs.SortOrder)
			return 1;
		else
			return -1;
	}

	/// <summary>
	/// Reloads m_ExperienceIndex from the file. The list stays empty unless the first line equals
	/// today's short date string, so entries from an earlier day are dropped. It then reads
	/// integers until a line fails to parse, which includes end of file. A file that does not open
	/// leaves the list empty.
	/// </summary>
	private		void		GetExperienceInfo()
	{
		m_ExperienceIndex.Clear();

		if (m_FS.Open(m_FileName, FileAccess.Read))
		{
			string		DateTime = m_FS.ReadLine();

			if (DateTime != null && DateTime.Length > 0)
			{
				System.DateTime		time = System.DateTime.Now;
				string				Current = time.ToShortDateString();

				if (DateTime == Current)
				{
					int		_Index = 0;
					
					while (int.TryParse(m_FS.ReadLine(), out _Index))
						m_ExperienceIndex.Add(_Index);
				}
			}

			m_FS.Close();
		}
	}

	/// <summary>
	/// Appends a character type in memory only; SaveExperience must be called to keep it.
	/// </summary>
	public		void		AddExperience(int CharacterType)
	{
		m_ExperienceIndex.Add(CharacterType);
	}

	/// <summary>
	/// Overwrites the file with today's short date followed by one line per recorded type, the
	/// format GetExperienceInfo expects; nothing is written if the file does not open.
	/// </summary>
	public		void		SaveExperience()
	{
		if (m_FS.Open(m_FileName, FileAccess.Write))
		{
			System.DateTime		time = System.DateTime.Now;
			
			m_FS.WriteLine(time.ToShortDateString());
			
			for (int i = 0; i < m_ExperienceIndex.Count; ++i)
			{
				m_FS.WriteLine(m_ExperienceIndex[i].ToString());
			}

			m_FS.Close();
		}
	}

	/// <summary>
	/// Passes through to the list component's item lookup.
	/// </summary>
	public		GameObject		GetItemListObj(int Index)
	{
		return UI_CharacterList.GetComponent<CharacterSelect_ItemList>().GetItemListObj(Index);
	}
}
