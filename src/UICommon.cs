/*
 * Turns game enums and numbers into display strings and icon IDs. Most results come from
 * LocalizationTable lookups keyed by a table id and an index, while a few are formatted in place.
 */
using UnityEngine;

//일반적인 UI 동작들을 하는 클래스

public class UICommon
{
	//어빌이름을 돌려줌
	public string GetWeaponAbilityName(EWeaponAbility Ability)
	{
		// The ability's enum value is used directly as the index within the table.
		string strAbility = LocalizationTable.GetLocalizationText(11001, (int)Ability);
		return strAbility;
	}
	
	//에러코드로 에러스트링을 돌려줌
	public string GetErrorMsg(int ErrorCode)
	{
		// The integer code is cast to the enum unchecked, so unknown values fall through to the
		// final else.
		CommonDefine.EErrorCode eCode = (CommonDefine.EErrorCode)ErrorCode;
		
		string strCode = string.Empty;
		
		if(eCode == CommonDefine.EErrorCode.ErrorCode_NONE)
		{
			strCode = LocalizationTable.GetLocalizationText(25329, 0);
		}
		else if(eCode == CommonDefine.EErrorCode.ErrorCode_NOT_ENOUGH_POINT)
		{
			strCode = LocalizationTable.GetLocalizationText(3015, 0);
		}
		else if(eCode == CommonDefine.EErrorCode.ErrorCode_NOT_ENOUGH_CASH)
		{
			strCode = LocalizationTable.GetLocalizationText(3013, 0);
		}
		else if(eCode == CommonDefine.EErrorCode.ErrorCode_NOT_ENOUGH_HEART)
		{
			strCode = LocalizationTable.GetLocalizationText(3037, 0);	//하트가 부족하다는 문구가 없음
		}
		else if(eCode == CommonDefine.EErrorCode.ErrorCode_NOT_ENOUGH_FRIENDPOINT)
		{
			strCode = LocalizationTable.GetLocalizationText(25330, 0);
		}
		else if(eCode == CommonDefine.EErrorCode.ErrorCode_NOT_ENOUGH_WEAPONINVEN)
		{
			strCode = LocalizationTable.GetLocalizationText(25331, 0);
		}
		else if(eCode == CommonDefine.EErrorCode.ErrorCode_NO_MAIN_WEAPON)
		{
			strCode = LocalizationTable.GetLocalizationText(25332, 0);
		}
		else if(eCode == CommonDefine.EErrorCode.ErrorCode_MISSION_CONDITION_FAIL_STAR)
		{
			strCode = LocalizationTable.GetLocalizationText(25333, 0);
		}
		else if(eCode == CommonDefine.EErrorCode.ErrorCode_MISSION_CONDITION_FAIL_SURVIVALSCORE)
		{
			strCode = LocalizationTable.GetLocalizationText(25334, 0);
		}
		else if(eCode == CommonDefine.EErrorCode.ErrorCode_MISSION_CONDITION_FAIL_PREV)
		{
			strCode = LocalizationTable.GetLocalizationText(25335, 0);
		}
		else if(eCode == CommonDefine.EErrorCode.ErrorCode_WEAPON_INVEN_SYSTEM_MAX)
		{
			strCode = LocalizationTable.GetLocalizationText(25336, 0);
		}
		else if(eCode == CommonDefine.EErrorCode.ErrorCode_NOT_ENOUGH_EQUIPINVEN)
		{
			strCode = LocalizationTable.GetLocalizationText(25337, 0);
		}
		else if(eCode == CommonDefine.EErrorCode.ErrorCode_NO_SURVIVAL_CONDITION)
		{
			strCode = LocalizationTable.GetLocalizationText(25338, 0);
		}
		else if(eCode == CommonDefine.EErrorCode.ErrorCode_WEAPON_SLOT_FULL)
		{
			strCode = LocalizationTable.GetLocalizationText(25339, 0);
		}
		else if(eCode == CommonDefine.EErrorCode.ErrorCode_WEAPON_INVEN_FULL)
		{
			strCode = LocalizationTable.GetLocalizationText(25340, 0);
		}
		else if(eCode == CommonDefine.EErrorCode.ErrorCode_INVITE_COUNT_FULL)
		{
			strCode = LocalizationTable.GetLocalizationText(25341, 0);
		}
		else if(eCode == CommonDefine.EErrorCode.ErrorCode_DATABASE_CONNECT_FAIL)
		{
			strCode = LocalizationTable.GetLocalizationText(25342, 0);
		}
		else if(eCode == CommonDefine.EErrorCode.ErrorCode_PRODUCT_SALE_DATE_OVER)
		{
			strCode = LocalizationTable.GetLocalizationText(25343, 0);
		}
		else if(eCode == CommonDefine.EErrorCode.ErrorCode_HOST_MISSION_START_FAIL)
		{
			strCode = LocalizationTable.GetLocalizationText(25344, 0);
		}
		else if(eCode == CommonDefine.EErrorCode.ErrorCode_NOT_ENOUGH_WEAPONMATERIAL || eCode == CommonDefine.EErrorCode.ErrorCode_NOT_ENOUGH_WEAPONKIT)
		{
			strCode = LocalizationTable.GetLocalizationText(25345, 0);
		}
		else if(eCode == CommonDefine.EErrorCode.ErrorCode_NOT_ENOUGH_DOGINVEN)
		{
			strCode = LocalizationTable.GetLocalizationText(25346, 0);
		}
		else if(eCode == CommonDefine.EErrorCode.ErrorCode_DOG_SEARCH_ALREADY_COMPLETE)
		{
			strCode = LocalizationTable.GetLocalizationText(25347, 0);
		}
		else if(eCode == CommonDefine.EErrorCode.ErrorCode_NOT_ENOUGH_PVPTICKET)
		{
			strCode = LocalizationTable.GetLocalizationText(25348, 0);
		}
		else if(eCode == CommonDefine.EErrorCode.ErrorCode_NOT_ENOUGH_PORTION)
		{
			strCode = LocalizationTable.GetLocalizationText(25349, 0);
		}
		else
		{
			// Unlisted codes get the same text as ErrorCode_NONE.
			strCode = LocalizationTable.GetLocalizationText(25329, 0);
		}
		
		return strCode;
	}
	
	//캐릭터 스킬 이름 얻기
	public string GetCharacterAbilityName(ECharacterAbility Ability)
	{
		return LocalizationTable.GetLocalizationText(25028, (int)Ability);
	}
	
	//캐릭터 스킬 이름+유닛 얻기
	public string GetCharacterAbilityNameWithUnit(ECharacterAbility Ability, float AbilityValue)
	{
		// The "##0.#" format keeps at most one decimal, so 12.34 becomes "12.3" and 7 becomes "7".
		// Bonus gold gets " +" and a percent sign, grenade gets a metre suffix, and shadow blade
		// gets no value. Unlisted abilities return the bare name.
		string strAbilityInfo = LocalizationTable.GetLocalizationText(25028, (int)Ability);			
		if(Ability == ECharacterAbility.E_BonusGold)
		{
			strAbilityInfo += " +" + string.Format("{0:##0.#}", AbilityValue) + "%";			
		}
		else if(Ability == ECharacterAbility.E_Avoid)
		{
			strAbilityInfo += " " + string.Format("{0:##0.#}", AbilityValue) + "%";
		}
		else if(Ability == ECharacterAbility.E_Grenade)
		{
			strAbilityInfo += " " + string.Format("{0:##0.#}", AbilityValue) + "M";
		}
		else if(Ability == ECharacterAbility.E_ShadowBlade)
		{
			strAbilityInfo += string.Empty;
		}
		else if(Ability == ECharacterAbility.E_SadowAutoDefence)
		{
			strAbilityInfo += " " + string.Format("{0:##0.#}", AbilityValue) + "%";
		}
		return strAbilityInfo;
	}
	
	//캐릭터 스킬 유닛 얻기
	public string GetCharacterAbilityWithUnit(ECharacterAbility Ability, float AbilityValue)
	{
		// Uses the same formatting as the name-with-unit method but without the name. Unlisted
		// abilities return an empty string.
		string strAbilityValue = string.Empty;
		if(Ability == ECharacterAbility.E_BonusGold)
		{
			strAbilityValue = string.Format("{0:##0.#}", AbilityValue) + "%";
		}
		else if(Ability == ECharacterAbility.E_Avoid)
		{
			strAbilityValue = string.Format("{0:##0.#}", AbilityValue) + "%";
		}
		else if(Ability == ECharacterAbility.E_Grenade)
		{
			strAbilityValue = string.Format("{0:##0.#}", AbilityValue) + "M";
		}
		else if(Ability == ECharacterAbility.E_ShadowBlade)
		{
			strAbilityValue = string.Empty;
		}
		else if(Ability == ECharacterAbility.E_SadowAutoDefence)
		{
			strAbilityValue = string.Format("{0:##0.#}", AbilityValue) + "%";
		}
		return strAbilityValue;
		
	}
	
	//물 아이템 이미지 타입 계산
	public int GetWaterIconType(int Amount)
	{
		//잉여코드
		if(Amount < 10)
		{
		// Both branches return the same constant, so any amount gives the same icon, and the same
		// holds for the gold and heart methods.
		return CommonDefine.ItemIconTypeDef.WATER_MID01;
		}
		return CommonDefine.ItemIconTypeDef.WATER_MID01;
	}
	
	//금화아이템 이미지 타입 계산
	public int GetGoldIconType(int Amount)
	{
		//잉여코드
		if(Amount < 10)
		{
			return CommonDefine.ItemIconTypeDef.GOLD_MID01;
		}
		return CommonDefine.ItemIconTypeDef.GOLD_MID01;
	}
	
	//하트아이템 이미지 타입 계산
	public int GetHeartIconType(int Amount)
	{
		//잉여코드
		if(Amount < 10)
		{
			return CommonDefine.ItemIconTypeDef.HEART_MID01;
		}
		return CommonDefine.ItemIconTypeDef.HEART_MID01;
	}
	
	//친구 코인 이미지
	public int GetFriendPointIcon()
	{
		return CommonDefine.ItemIconTypeDef.FRIEND_POINT;
	}
	
	///무기값 관련
	
	//무기 트레이닝으로 상승하는 값
	public float GetWeaponAbilityTrainingBonlus(int Lv)
	{
		// Levels 1 to 5 rise from 0.5 to 1.0 in steps of 0.125. Any other level, such as 0 or 6,
		// returns the level-1 value of 0.5.
		switch(Lv)
		{
			case 1:
			{
				return 0.5f;
			}
			
			case 2:
			{
				return 0.625f;
			}
			
			case 3:
			{
				return 0.75f;
			}
			
			case 4:
			{
				return 0.875f;
			}
			
			case 5:
			{
				return 1.0f;
			}
			
			default:
			{
				return 0.5f;
			}
		}
	}
	
	//무기 카테고리 얻기 
	public string GetWeaponCategoryName(int Category)
	{
		// These names are hard-coded Korean strings rather than localization lookups. Categories
		// other than 0 to 3 return an empty string.
		string strName = string.Empty;
		if(Category == 0)
		{
			strName = "기관 단총";
		}
		else if(Category == 1)
		{
			strName = "돌격 소총";
		}
		else if(Category == 2)
		{
			strName = "산탄총";
		}
		else if(Category == 3)
		{
			strName = "저격 소총";
		}
		return strName;
	}
	
	//장비 카테고리 얻기 
	public string GetEquipCategoryName(int Category)
	{
		return LocalizationTable.GetLocalizationText(2206, Category);
	}
	
	//도그 능력 보여주기
	public string GetDogAbilityValue(int Type, int AbilityValue)
	{
		// Gather-gold fills a localized template with the value. Heart finding gives a value such
		// as "15%", battle team gives "+15", and other types give the plain number.
		switch(Type)
		{
			case (int)Dog.EDogAbility.E_GatherGold:
			{
				return LocalizationTable.GetLocalizationText(25147, 0, new string[] { AbilityValue.ToString() });
			}
			
			case (int)Dog.EDogAbility.E_FindHeart:
			{
				return AbilityValue + "%";
			}
			
			case (int)Dog.EDogAbility.E_BattleTeam:
			{
				return "+" + AbilityValue;
			}
		}
		
		return AbilityValue.ToString();
	}
}
