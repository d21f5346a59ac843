/*
 * Fills the main screen's character card from the current character in DataManager: name, level,
 * heart count, first ability, portrait, default gun name and damage, and a new-character badge.
 * SetCharacterHeart rewrites only the heart label and can be called on its own to add a recharge
 * timer. On_SelectCharacter forwards the tap to the middle info panel's character selection.
 */
using System;
using UnityEngine;

public class UIMiddleCharacterInfo : BaseBehaviour
{
	private int m_SlotIndex;
	private bool m_IsBuySlot;
	protected void Awake()
	{
		base.Awake();
	}
	private void Start()
	{
	}
	private void Update()
	{
	}
	public void SetCharacterHeart(int HeartCount, double RemainSecond)
	{
		// Below 5 hearts, the remaining seconds are appended in parentheses, truncated to an int.
		// For example, 3 hearts with 42.7 seconds gives the 25026 text for "3", then "(", the
		// 25027 text for "42", and ")". At 5 or more hearts only the count is shown.
		if (HeartCount < 5)
		{
			base.transform.Find("Button/Label_Heart").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25026, 0, new string[]
			{
				HeartCount.ToString()
			}) + "(" + LocalizationTable.GetLocalizationText(25027, 0, new string[]
			{
				((int)RemainSecond).ToString()
			}) + ")";
		}
		else
		{
			base.transform.Find("Button/Label_Heart").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25026, 0, new string[]
			{
				HeartCount.ToString()
			});
		}
	}
	public void SetCharacterInfo()
	{
		MyCharacterList.CharacterInfo currentCharacterInfo = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterInfo();
		// If the current character or its table row is missing, every character label keeps its
		// previous text; only the badge below is still updated.
		if (currentCharacterInfo != null)
		{
			CharacterTable.CharacterInfo characterInfoByCharacterSN = ObjectManagerScript.CharacterTableScript.GetCharacterInfoByCharacterSN(currentCharacterInfo.CharacterType);
			if (characterInfoByCharacterSN != null)
			{
				base.transform.Find("Button/Label_CharacterName").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(9001, characterInfoByCharacterSN.CharaterSN);
				base.transform.Find("Button/Label_Level").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2014, 0) + " " + currentCharacterInfo.Lv2.MyVar.ToString();
				base.transform.Find("Button/Label_Heart").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25027, 0, new string[]
				{
					currentCharacterInfo.HeartCount.ToString()
				});
				// An ability of 0 means there is no first ability, so its description is cleared;
				// the second description is cleared whenever the card is filled.
				if (currentCharacterInfo.Ability == 0u)
				{
					base.transform.Find("Button/Label_Abil01Desc").gameObject.GetComponent<UILabel>().text = string.Empty;
				}
				else
				{
					base.transform.Find("Button/Label_Abil01Desc").gameObject.GetComponent<UILabel>().text = ObjectManagerScript.UIManagerScript.GetUICommon().GetCharacterAbilityNameWithUnit(currentCharacterInfo.Ability, ObjectManagerScript.CharacterTableScript.GetCharacterAbility(currentCharacterInfo.Ability, currentCharacterInfo.Lv2.MyVar));
				}
				base.transform.Find("Button/Label_Abil02Desc").gameObject.GetComponent<UILabel>().text = string.Empty;
				// All five portraits are hidden first so that only the one matching CharacterType
				// 0 to 4 is shown; any other type shows none.
				base.transform.Find("Button/CharacterIMG 01").gameObject.SetActive(false);
				base.transform.Find("Button/CharacterIMG 02").gameObject.SetActive(false);
				base.transform.Find("Button/CharacterIMG 03").gameObject.SetActive(false);
				base.transform.Find("Button/CharacterIMG 04").gameObject.SetActive(false);
				base.transform.Find("Button/CharacterIMG 05").gameObject.SetActive(false);
				if (currentCharacterInfo.CharacterType == 0)
				{
					base.transform.Find("Button/CharacterIMG 01").gameObject.SetActive(true);
				}
				else if (currentCharacterInfo.CharacterType == 1)
				{
					base.transform.Find("Button/CharacterIMG 02").gameObject.SetActive(true);
				}
				else if (currentCharacterInfo.CharacterType == 2)
				{
					base.transform.Find("Button/CharacterIMG 03").gameObject.SetActive(true);
				}
				else if (currentCharacterInfo.CharacterType == 3)
				{
					base.transform.Find("Button/CharacterIMG 04").gameObject.SetActive(true);
				}
				else if (currentCharacterInfo.CharacterType == 4)
				{
					base.transform.Find("Button/CharacterIMG 05").gameObject.SetActive(true);
				}
				WeaponList.WeaponInfo weaponInfoByID = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID((EWeaponName)characterInfoByCharacterSN.DefaultGun);
				if (weaponInfoByID != null)
				{
					base.transform.Find("Button/Label_HandgunLabel").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001, (int)weaponInfoByID.WeaponID);
				}
				else
				{
					base.transform.Find("Button/Label_HandgunLabel").gameObject.GetComponent<UILabel>().text = string.Empty;
				}
				// Damage for the default gun at the character's level is rounded half away from
				// zero, so 12.5 becomes 13 rather than the banker's-rounding result of 12.
				int num = (int)Math.Round((double)ObjectManagerScript.GunListScript.GetUIDamage((EWeaponName)characterInfoByCharacterSN.DefaultGun, currentCharacterInfo.Lv2.MyVar, 0, 0, 0), MidpointRounding.AwayFromZero);
				GunAbilityTable.GunLevelInfo gunLevelInfo = ObjectManagerScript.GunAbilityTableScript.GetGunLevelInfo((EWeaponName)characterInfoByCharacterSN.DefaultGun, currentCharacterInfo.Lv2.MyVar);
				base.transform.Find("Button/Label_HandgunDamage").gameObject.GetComponent<UILabel>().text = num.ToString();
			}
		}
		base.transform.Find("Button/New_Character").gameObject.SetActive(false);
		// The badge shows only while CharacterShadow is 0 in the local save data, whether or not
		// the character card was filled.
		if (DataManager.Instance().m_MyLocalData.m_Data.CharacterShadow == 0)
		{
			base.transform.Find("Button/New_Character").gameObject.SetActive(true);
		}
	}
	public void On_SelectCharacter()
	{
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Middle.GetComponent<UIEHMainMiddle>().UI_Info.GetComponent<UIEHMainMiddleInfo>().On_CharacterSelectOpen();
		// In the CharacterShadow 0 case, the badge is hidden right after selection opens; the
		// saved value itself is not changed here.
		if (DataManager.Instance().m_MyLocalData.m_Data.CharacterShadow == 0)
		{
			base.transform.Find("Button/New_Character").gameObject.SetActive(false);
		}
	}
}
