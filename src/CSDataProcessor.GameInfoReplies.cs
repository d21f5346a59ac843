/*
 * Turns server reply packets about the player's game state into updates on the client data store,
 * one handler per reply type. Each handler reads text fields from the packet in a fixed order,
 * parses them with int.Parse or invariant-culture double.Parse, and passes them to a list or info
 * object on the DataManager, reached through the "Game" object or DataManager.Instance(). Most
 * list handlers follow the same pattern: Init or Clear the target, read a count, add that many
 * records, read one closing field, then sometimes call an End or sort step. Some levels and stats
 * are stored as the value plus a random offset kept in a paired CheckSum field. A few handlers,
 * such as Process_GameRecord, call other handlers on the same packet, so the order of reads across
 * handlers must match the wire layout.
 */
using UnityEngine;
using System;
using System.Globalization;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Xml.Serialization;







public partial class CSDataProcessor : BaseObject
{
	/// <summary>
	/// Builds a bitmask of gun book bonuses in which each received index sets bit (index &amp;
	/// 0x1F); the mask keeps the shift within 0..31. For example, indices 2 and 5 give 4 | 32 = 36,
	/// and index 33 lands on bit 1. A count of 0 stores a mask of 0.
	/// </summary>
	void Process_GunBookBonusInfo(RecvPacket packet)
	{
		int count = int.Parse(packet.Read());
		
		if(count == 0)
		{
			GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyUserInfo.SetGunBookBonusInfo(0);
		}
		else
		{
			int gunBookInfo = 0;
			for(int i = 0; i < count; i++)
			{
				int gunBookBonusIndex = int.Parse(packet.Read());
				gunBookInfo = gunBookInfo | (1 << (gunBookBonusIndex & 0x1F));
				// The mask is stored after every index, so the value from the last pass holds
				// every bit received.
				GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyUserInfo.SetGunBookBonusInfo(gunBookInfo);
			}
		}
	}

	/// <summary>
	/// Reads the current character type and the weapon inventory size.
	/// </summary>
	void Process_BasicInfo(RecvPacket packet)
	{
		int currentCharacterType = int.Parse(packet.Read());
		int invenCount = int.Parse(packet.Read());

		GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyWeaponList.SetMaxWeaponInvenCount(invenCount);
		// The current and original character types both start as the received value.
		GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyCharacterList.SetCurrentCharacterType(currentCharacterType);
		GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyCharacterList.SetOriginalCharacterType(currentCharacterType);

		// Two weapon slots are set here no matter what the packet says.
		GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyWeaponList.SetMaxWeaponSlotCount(2);
	}

	/// <summary>
	/// Rebuilds the character list from count records of thirteen fields each; Init clears it
	/// first, so the packet replaces the whole list.
	/// </summary>
	void Process_CharacterInfo(RecvPacket packet)
	{
		int count = int.Parse(packet.Read());

		GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyCharacterList.Init();
		for (int i = 0; i < count; i++)
		{
			MyCharacterList.CharacterInfo characterInfo = new MyCharacterList.CharacterInfo();
			// Every field must be read in this exact order, because packet.Read walks the packet
			// field by field and a skipped read would shift all later values.
			characterInfo.CharacterType = int.Parse(packet.Read());
			int purchaseType = int.Parse(packet.Read());
			int decreaseMoneyType = int.Parse(packet.Read());
			int price = int.Parse(packet.Read());
			characterInfo.Ability = (ECharacterAbility)(int.Parse(packet.Read()));
			int abilityLv = int.Parse(packet.Read());
			int Lv = int.Parse(packet.Read());
			double gettime = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
			int weaponIndex1 = int.Parse(packet.Read());
			int weaponIndex2 = int.Parse(packet.Read());
			int Weapons1EqupSlot1 = int.Parse(packet.Read());
			int Weapons1EqupSlot2 = int.Parse(packet.Read());
			int Weapons1EqupSlot3 = int.Parse(packet.Read());

			// The equipped weapons and equipment are applied only for the character whose type
			// matches the current type, which Process_BasicInfo sets, so that reply has to be
			// handled before this one.
			if (characterInfo.CharacterType == DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType())
			{
				DataManager.Instance().m_MyWeaponList.SetWeaponInfo(characterInfo.CharacterType, weaponIndex1, weaponIndex2);
				DataManager.Instance().m_MyCharacterList.SetCharacterEquip(characterInfo.CharacterType, Weapons1EqupSlot1, Weapons1EqupSlot2, Weapons1EqupSlot3);
				DataManager.Instance().m_MyEquipmentList.SetCharacterEquipInfo(characterInfo.CharacterType, Weapons1EqupSlot1, Weapons1EqupSlot2, Weapons1EqupSlot3);
			}
			GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyCharacterList.AddCharacterInfo(characterInfo.CharacterType, purchaseType, decreaseMoneyType, price, characterInfo, Lv, gettime, weaponIndex1, weaponIndex2, Weapons1EqupSlot1, Weapons1EqupSlot2, Weapons1EqupSlot3);
		}
		// Consumes the field that closes the list so that the packet position moves past this
		// section.
		int endMark = int.Parse(packet.Read());
	}

	/// <summary>
	/// Resets the owned-weapon list with Init2 and then records each owned weapon type in the order
	/// received.
	/// </summary>
	void Process_HadWeaponInfo(RecvPacket packet)
	{
		GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyWeaponList.Init2();
		int count = int.Parse(packet.Read());
		for (int i = 0; i < count; i++)
		{
			EWeaponName weaponType = (EWeaponName)(int.Parse(packet.Read()));
			DataManager.Instance().m_MyWeaponList.AddHadWeaponInfo(weaponType);
		}
		// The value after the loop is read into count only so that the packet moves past the
		// closing field.
		count = int.Parse(packet.Read());
	}

	/// <summary>
	/// Rebuilds the weapon inventory from count records, each holding index, type, level, exp,
	/// three ability slots, date, lock flag, three transcend values and four arcane values.
	/// </summary>
	void Process_WeaponInfo(RecvPacket packet)
	{
		GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyWeaponList.Init();
		int count = int.Parse(packet.Read());
		for (int i = 0; i < count; i++)
		{
			MyWeaponList.MYWeaponInfo tempWeaponInfo = new MyWeaponList.MYWeaponInfo();
			tempWeaponInfo.WeaponIndex = int.Parse(packet.Read());
			tempWeaponInfo.WeaponSN = (EWeaponName)(int.Parse(packet.Read()));
			// Random.Range on ints excludes its upper bound, so the offset is 10 to 9999. The
			// level is stored with this offset added; for level 7 and offset 500, WeaponLv2 holds
			// 507, and the real level is WeaponLv2 minus WeaponLvCheckSum.
			tempWeaponInfo.WeaponLvCheckSum = UnityEngine.Random.Range(10, 10000);
			tempWeaponInfo.WeaponLv2 = int.Parse(packet.Read()) + tempWeaponInfo.WeaponLvCheckSum;
			tempWeaponInfo.Exp = int.Parse(packet.Read());
			int abilityMaterialDetailIndex = int.Parse(packet.Read());
			// An ability index of -1 marks the slot as locked, with level 0. Slot 0 also sets its
			// star count to 0.
			if (abilityMaterialDetailIndex == -1)
			{
				tempWeaponInfo._AbilityStarCount[0] = 0;
				tempWeaponInfo.Ability[0] = EWeaponAbility.E_Lock;
				tempWeaponInfo.SetAbilityLv(0, 0);
			}
			else
			{
				// Otherwise star count, ability and level are all derived from the same material
				// detail index through MYWeaponInfo's static lookups.
				tempWeaponInfo._AbilityStarCount[0] = MyWeaponList.MYWeaponInfo.GetStarCountFromAbilityMaterialDetailIndex(abilityMaterialDetailIndex);
				tempWeaponInfo.Ability[0] = MyWeaponList.MYWeaponInfo.GetAbilityFromAbilityMaterialDetailIndex(abilityMaterialDetailIndex);
				tempWeaponInfo.SetAbilityLv(0, MyWeaponList.MYWeaponInfo.GetLvFromAbilityMaterialDetailIndex(abilityMaterialDetailIndex));
			}
			// Slot 1 uses the same -1 lock rule as slot 0.
			abilityMaterialDetailIndex = int.Parse(packet.Read());
			if (abilityMaterialDetailIndex == -1)
			{
				tempWeaponInfo.Ability[1] = EWeaponAbility.E_Lock;
				tempWeaponInfo.SetAbilityLv(1, 0);
			}
			else
			{
				tempWeaponInfo._AbilityStarCount[1] = MyWeaponList.MYWeaponInfo.GetStarCountFromAbilityMaterialDetailIndex(abilityMaterialDetailIndex);
				tempWeaponInfo.Ability[1] = MyWeaponList.MYWeaponInfo.GetAbilityFromAbilityMaterialDetailIndex(abilityMaterialDetailIndex);
				tempWeaponInfo.SetAbilityLv(1, MyWeaponList.MYWeaponInfo.GetLvFromAbilityMaterialDetailIndex(abilityMaterialDetailIndex));
			}
			// Slot 2 uses the same -1 lock rule.
			abilityMaterialDetailIndex = int.Parse(packet.Read());
			if (abilityMaterialDetailIndex == -1)
			{
				tempWeaponInfo.Ability[2] = EWeaponAbility.E_Lock;
				tempWeaponInfo.SetAbilityLv(2, 0);
			}
			else
			{
				tempWeaponInfo._AbilityStarCount[2] = MyWeaponList.MYWeaponInfo.GetStarCountFromAbilityMaterialDetailIndex(abilityMaterialDetailIndex);
				tempWeaponInfo.Ability[2] = MyWeaponList.MYWeaponInfo.GetAbilityFromAbilityMaterialDetailIndex(abilityMaterialDetailIndex);
				tempWeaponInfo.SetAbilityLv(2, MyWeaponList.MYWeaponInfo.GetLvFromAbilityMaterialDetailIndex(abilityMaterialDetailIndex));
			}
			tempWeaponInfo.GetDate = int.Parse(packet.Read());
			int isLock = int.Parse(packet.Read());
			// Only the value 1 means locked; any other number unlocks.
			if (isLock == 1)
			{
				tempWeaponInfo.IsLock = true;
			}
			else
			{
				tempWeaponInfo.IsLock = false;
			}
			tempWeaponInfo.transcendLv = int.Parse(packet.Read());
			tempWeaponInfo.transcendValue = int.Parse(packet.Read());
			tempWeaponInfo.transcendCount = int.Parse(packet.Read());

			tempWeaponInfo.ArcaneType = int.Parse(packet.Read());
			tempWeaponInfo.ArcaneLv = int.Parse(packet.Read());
			tempWeaponInfo.ArcaneGrantTryCount = int.Parse(packet.Read());
			tempWeaponInfo.ArcaneExtraDamagePercent = int.Parse(packet.Read());

			// Each weapon is added both to the owned-type list and to the inventory, and End runs
			// after every single add rather than once after the loop.
			GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyWeaponList.AddHadWeaponInfo(tempWeaponInfo.WeaponSN);
			GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyWeaponList.AddMyWeaponInfo(tempWeaponInfo);
			GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyWeaponList.End();
		}
		int endMark = int.Parse(packet.Read());
		// After all weapons are added, the inventory is sorted by date with the flag set to true.
		GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyWeaponList.SortByDate(true);
	}

	/// <summary>
	/// Rebuilds the item inventory from count records. Each record has code, amount, expire date
	/// and lock flag; only code and amount go into InventoryItemInfo.
	/// </summary>
	void Process_ItemList(RecvPacket packet)
	{
		int count = int.Parse(packet.Read());

		GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyItemInentory.Init();
		for (int i = 0; i < count; i++)
		{
			MyItemInentory.InventoryItemInfo invenItemInfo = new MyItemInentory.InventoryItemInfo();
			invenItemInfo.ItemCode = int.Parse(packet.Read());
			invenItemInfo.Amount = int.Parse(packet.Read());
			int itemExpireDate = int.Parse(packet.Read());
			int isLock = int.Parse(packet.Read());
			GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyItemInentory.AddItem(invenItemInfo);
		}
		int endMark = int.Parse(packet.Read());
		// EndItem runs once, after the closing field and after all items have been added.
		GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyItemInentory.EndItem();
	}

	/// <summary>
	/// Replaces the daily quest records with count pairs of quest type and value, then finishes
	/// with EndQuestDayRecord.
	/// </summary>
	void Process_QuestDayRecord(RecvPacket packet)
	{
		int count = int.Parse(packet.Read());
		GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyQuestList.InitQuestDayRecord();
		for (int i = 0; i < count; i++)
		{
			int questType = int.Parse(packet.Read());
			int questValue = int.Parse(packet.Read());
			// The type number is cast straight to QuestType without any range check.
			GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyQuestList.AddQuestDayRecord((MyQuestList.QuestType)questType, questValue);
		}
		int endMark = int.Parse(packet.Read());
		DataManager.Instance().m_MyQuestList.EndQuestDayRecord();
	}

	/// <summary>
	/// Same layout as the daily records, but it fills the total records and ends with
	/// EndQuestTotalRecord.
	/// </summary>
	void Process_QuestTotalRecord(RecvPacket packet)
	{
		int count = int.Parse(packet.Read());
		GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyQuestList.InitQuestTotalRecord();
		for (int i = 0; i < count; i++)
		{
			int questType = int.Parse(packet.Read());
			int questValue = int.Parse(packet.Read());
			GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyQuestList.AddQuestTotalRecord((MyQuestList.QuestType)questType, questValue);
		}
		int endMark = int.Parse(packet.Read());
		DataManager.Instance().m_MyQuestList.EndQuestTotalRecord();
	}


	/// <summary>
	/// Same type and value pairs again, stored as event records after InitQuestEventRecord; no End
	/// step follows the closing field here.
	/// </summary>
	void Process_QuestEventRecord(RecvPacket packet)
	{
		int count = int.Parse(packet.Read());
		GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyQuestList.InitQuestEventRecord();
		for (int i = 0; i < count; i++)
		{
			int questType = int.Parse(packet.Read());
			int questValue = int.Parse(packet.Read());
			GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyQuestList.AddQuestEventRecord((MyQuestList.QuestType)questType, questValue);
		}
		int endMark = int.Parse(packet.Read());
	}

	/// <summary>
	/// Rebuilds the dog search list. Each entry holds region, dog index, state and start and
	/// complete times, with the times parsed as invariant-culture doubles so that the decimal point
	/// does not depend on the device locale.
	/// </summary>
	void Process_DogSearchInfo(RecvPacket packet)
	{
		int count = int.Parse(packet.Read());

		DataManager.Instance().m_MyDogSearchInfo.Init();
		for (int i = 0; i < count; i++)
		{
			MyDogSearchInfo.DogSearchInfo searchInfo = new MyDogSearchInfo.DogSearchInfo();
			searchInfo.SearchRegion = int.Parse(packet.Read());
			searchInfo.DogIndex = int.Parse(packet.Read());
			searchInfo.State = int.Parse(packet.Read());
			searchInfo.StartTime = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
			searchInfo.CompleteTime = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
			DataManager.Instance().m_MyDogSearchInfo.AddSearchInfo(searchInfo);
		}
		int endMark = int.Parse(packet.Read());
		// End is called once, after the closing field.
		DataManager.Instance().m_MyDogSearchInfo.End();
	}

	/// <summary>
	/// Rebuilds the dog inventory. Each dog has index, serial, level, exp, three default ability
	/// values, three packed special abilities, a date and a lock flag.
	/// </summary>
	void Process_DogInventoryInfo(RecvPacket packet)
	{
		int count = int.Parse(packet.Read());
		DataManager.Instance().m_MyDogList.Init();
		for (int i = 0; i < count; i++)
		{
			MyDogList.MYDogInfo tempDogInfo = new MyDogList.MYDogInfo();
			tempDogInfo.DogIndex = int.Parse(packet.Read());
			tempDogInfo.DogSN = int.Parse(packet.Read());
			// The level and the three default ability values are stored with their own random
			// offset of 10 to 9999 added, and the offset is kept in the matching CheckSum field so
			// the real value can be recovered by subtracting it.
			tempDogInfo.LvCheckSum = UnityEngine.Random.Range(10, 10000);
			tempDogInfo.Lv2 = int.Parse(packet.Read()) + tempDogInfo.LvCheckSum;
			int exp = int.Parse(packet.Read());
			tempDogInfo.Exp = exp;
			int equipStausDefaultAbilityValue01 = int.Parse(packet.Read());
			int equipStausDefaultAbilityValue02 = int.Parse(packet.Read());
			int equipStausDefaultAbilityValue03 = int.Parse(packet.Read());
			int equipStausSpecialAbility01 = int.Parse(packet.Read());
			int equipStausSpecialAbility02 = int.Parse(packet.Read());
			int equipStausSpecialAbility03 = int.Parse(packet.Read());
			tempDogInfo.DefaultAbilityValue01CheckSum = UnityEngine.Random.Range(10, 10000);
			tempDogInfo.DefaultAbilityValue01 = equipStausDefaultAbilityValue01 + tempDogInfo.DefaultAbilityValue01CheckSum;
			tempDogInfo.DefaultAbilityValue02CheckSum = UnityEngine.Random.Range(10, 10000);
			tempDogInfo.DefaultAbilityValue02 = equipStausDefaultAbilityValue02 + tempDogInfo.DefaultAbilityValue02CheckSum;
			tempDogInfo.DefaultAbilityValue03CheckSum = UnityEngine.Random.Range(10, 10000);
			tempDogInfo.DefaultAbilityValue03 = equipStausDefaultAbilityValue03 + tempDogInfo.DefaultAbilityValue03CheckSum;
			// A packed special ability holds the ability type in the millions and the value below
			// them; for 3000250, the ability is 3000250 / 1000000 = 3 and the value is 3000250 %
			// 1000000 = 250. A value of 0 or less leaves the slot at its default.
			if (equipStausSpecialAbility01 > 0)
			{
				tempDogInfo.SpecialAbility01 = (EDogAbility)(equipStausSpecialAbility01 / 1000000);
				tempDogInfo.SpecialAbilityValue01CheckSum = UnityEngine.Random.Range(10, 10000);
				int temp = equipStausSpecialAbility01 % 1000000;
				tempDogInfo.SpecialAbilityValue01 = temp + tempDogInfo.SpecialAbilityValue01CheckSum;
			}
			// Second special ability, split the same way.
			if (equipStausSpecialAbility02 > 0)
			{
				tempDogInfo.SpecialAbility02 = (EDogAbility)(equipStausSpecialAbility02 / 1000000);
				tempDogInfo.SpecialAbilityValue02CheckSum = UnityEngine.Random.Range(10, 10000);
				int temp = equipStausSpecialAbility02 % 1000000;
				tempDogInfo.SpecialAbilityValue02 = temp + tempDogInfo.SpecialAbilityValue02CheckSum;
			}
			// Third special ability, split the same way.
			if (equipStausSpecialAbility03 > 0)
			{
				tempDogInfo.SpecialAbility03 = (EDogAbility)(equipStausSpecialAbility03 / 1000000);
				tempDogInfo.SpecialAbilityValue03CheckSum = UnityEngine.Random.Range(10, 10000);
				int temp = equipStausSpecialAbility03 % 1000000;
				tempDogInfo.SpecialAbilityValue03 = temp + tempDogInfo.SpecialAbilityValue03CheckSum;
			}
			// Unlike the weapon date, which is read as an int, the dog date is parsed as an
			// invariant-culture double.
			tempDogInfo.GetDate = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
			int isLock = int.Parse(packet.Read());
			if (isLock == 1)
			{
				tempDogInfo.IsLock = true;
			}
			else
			{
				tempDogInfo.IsLock = false;
			}
			DataManager.Instance().m_MyDogList.AddMyDogInfo(tempDogInfo);
		}
		// Closes the list; this handler has no End step.
		int endMark = int.Parse(packet.Read());
	}

	/// <summary>
	/// Sets the maximum dog inventory size from one field.
	/// </summary>
	void Process_DogSlotInfo(RecvPacket packet)
	{
		int dogInvenCount = int.Parse(packet.Read());
		DataManager.Instance().m_MyDogList.SetMaxInvenCount(dogInvenCount);
	}


	//강화재료
	void Process_WeaponMaterialInfo(RecvPacket packet)
	{
		// The nine counts arrive in this order: one low tier for all weapons, then mid and high
		// tiers for SMG, AR, SG and SR.
		int low_Count = int.Parse(packet.Read());
		int mid_SMG_Count = int.Parse(packet.Read());
		int mid_AR_Count = int.Parse(packet.Read());
		int mid_SG_Count = int.Parse(packet.Read());
		int mid_SR_Count = int.Parse(packet.Read());
		int high_SMG_Count = int.Parse(packet.Read());
		int high_AR_Count = int.Parse(packet.Read());
		int high_SG_Count = int.Parse(packet.Read());
		int high_SR_Count = int.Parse(packet.Read());

		DataManager.Instance().m_ServiceInfo.SetWeaponMaterialInfo(CommonDefine.EWeaponMaterialType.Low_All, low_Count);
		DataManager.Instance().m_ServiceInfo.SetWeaponMaterialInfo(CommonDefine.EWeaponMaterialType.Mid_SMG, mid_SMG_Count);
		DataManager.Instance().m_ServiceInfo.SetWeaponMaterialInfo(CommonDefine.EWeaponMaterialType.Mid_AR, mid_AR_Count);
		DataManager.Instance().m_ServiceInfo.SetWeaponMaterialInfo(CommonDefine.EWeaponMaterialType.Mid_SG, mid_SG_Count);
		DataManager.Instance().m_ServiceInfo.SetWeaponMaterialInfo(CommonDefine.EWeaponMaterialType.Mid_SR, mid_SR_Count);
		// The high-tier setters run AR before SMG, unlike the wire order; this is harmless because
		// each call is keyed by its material type.
		DataManager.Instance().m_ServiceInfo.SetWeaponMaterialInfo(CommonDefine.EWeaponMaterialType.High_AR, high_AR_Count);
		DataManager.Instance().m_ServiceInfo.SetWeaponMaterialInfo(CommonDefine.EWeaponMaterialType.High_SMG, high_SMG_Count);
		DataManager.Instance().m_ServiceInfo.SetWeaponMaterialInfo(CommonDefine.EWeaponMaterialType.High_SG, high_SG_Count);
		DataManager.Instance().m_ServiceInfo.SetWeaponMaterialInfo(CommonDefine.EWeaponMaterialType.High_SR, high_SR_Count);
	}

	//'강화 석'인벤
	void Process_AwakenPortion(RecvPacket packet)
	{
		// Reads count pairs of awaken type and amount. Nothing is cleared first, and no closing
		// field is read.
		int count = int.Parse(packet.Read());
		for (int i = 0; i < count; i++)
		{
			int type = int.Parse(packet.Read());
			int portionCount = int.Parse(packet.Read());
			DataManager.Instance().m_ServiceInfo.SetWeaponAwakenPosionInfo((CommonDefine.EWeaponAwakenType)type, portionCount);
		}
	}


	//건 애빌리티(초월아이템)
	void Process_GunAbilityInfo(RecvPacket packet)
	{
		// Reads exactly three blocks with no count field. Each block is a master index followed by
		// seventeen counts.
		for (int i = 0; i < 3; i++)
		{
			int abilityMaterialMasterIndex = int.Parse(packet.Read());
			int abilityCount01 = int.Parse(packet.Read());
			int abilityCount02 = int.Parse(packet.Read());
			int abilityCount03 = int.Parse(packet.Read());
			int abilityCount04 = int.Parse(packet.Read());
			int abilityCount05 = int.Parse(packet.Read());
			int abilityCount06 = int.Parse(packet.Read());
			int abilityCount07 = int.Parse(packet.Read());
			int abilityCount08 = int.Parse(packet.Read());
			int abilityCount09 = int.Parse(packet.Read());
			int abilityCount10 = int.Parse(packet.Read());
			int abilityCount11 = int.Parse(packet.Read());
			int abilityCount12 = int.Parse(packet.Read());
			int abilityCount13 = int.Parse(packet.Read());
			int abilityCount14 = int.Parse(packet.Read());
			int abilityCount15 = int.Parse(packet.Read());
			int abilityCount16 = int.Parse(packet.Read());
			int abilityCount17 = int.Parse(packet.Read());

			// The seventeen counts map by position to the abilities listed below, so the wire
			// order and this mapping must stay in step.
			DataManager.Instance().m_MyWeaponList.SetAbilityMaterialInfo(EWeaponAbility.E_Training, abilityMaterialMasterIndex, abilityCount01);
			DataManager.Instance().m_MyWeaponList.SetAbilityMaterialInfo(EWeaponAbility.E_LastFever, abilityMaterialMasterIndex, abilityCount02);
			DataManager.Instance().m_MyWeaponList.SetAbilityMaterialInfo(EWeaponAbility.E_CloseCritical, abilityMaterialMasterIndex, abilityCount03);
			DataManager.Instance().m_MyWeaponList.SetAbilityMaterialInfo(EWeaponAbility.E_AdvancedRemainBullet, abilityMaterialMasterIndex, abilityCount04);
			DataManager.Instance().m_MyWeaponList.SetAbilityMaterialInfo(EWeaponAbility.E_AdvancedFirstBullet, abilityMaterialMasterIndex, abilityCount05);
			DataManager.Instance().m_MyWeaponList.SetAbilityMaterialInfo(EWeaponAbility.E_AdvancedBulletShell, abilityMaterialMasterIndex, abilityCount06);
			DataManager.Instance().m_MyWeaponList.SetAbilityMaterialInfo(EWeaponAbility.E_Penetration, abilityMaterialMasterIndex, abilityCount07);
			DataManager.Instance().m_MyWeaponList.SetAbilityMaterialInfo(EWeaponAbility.E_HeadShot, abilityMaterialMasterIndex, abilityCount08);
			DataManager.Instance().m_MyWeaponList.SetAbilityMaterialInfo(EWeaponAbility.E_Adrenaline, abilityMaterialMasterIndex, abilityCount09);
			DataManager.Instance().m_MyWeaponList.SetAbilityMaterialInfo(EWeaponAbility.E_RegenerateAmmo, abilityMaterialMasterIndex, abilityCount10);
			DataManager.Instance().m_MyWeaponList.SetAbilityMaterialInfo(EWeaponAbility.E_FireShot, abilityMaterialMasterIndex, abilityCount11);
			DataManager.Instance().m_MyWeaponList.SetAbilityMaterialInfo(EWeaponAbility.E_BodyShot, abilityMaterialMasterIndex, abilityCount12);
			DataManager.Instance().m_MyWeaponList.SetAbilityMaterialInfo(EWeaponAbility.E_RegenerateMagazine, abilityMaterialMasterIndex, abilityCount13);
			DataManager.Instance().m_MyWeaponList.SetAbilityMaterialInfo(EWeaponAbility.E_FrostPillar, abilityMaterialMasterIndex, abilityCount14);
			DataManager.Instance().m_MyWeaponList.SetAbilityMaterialInfo(EWeaponAbility.E_LightningShot, abilityMaterialMasterIndex, abilityCount15);
			DataManager.Instance().m_MyWeaponList.SetAbilityMaterialInfo(EWeaponAbility.E_Critical, abilityMaterialMasterIndex, abilityCount16);
			DataManager.Instance().m_MyWeaponList.SetAbilityMaterialInfo(EWeaponAbility.E_CorpseExplosion, abilityMaterialMasterIndex, abilityCount17);
		}
	}

	//일 구매제한
	void Process_DayLimitProductInfo(RecvPacket packet)
	{
		// Adds count pairs of product code and bought count to the day-limit list. The list is not
		// cleared first.
		int count = int.Parse(packet.Read());
		for (int i = 0; i < count; i++)
		{
			GameServiceInfo.DayLimitProductInfo leftBuyCount = new GameServiceInfo.DayLimitProductInfo();
			leftBuyCount.ProductCode = int.Parse(packet.Read());
			leftBuyCount.BuyCount = int.Parse(packet.Read());
			DataManager.Instance().m_ServiceInfo.AddDayLimitProductInfo(leftBuyCount);
		}
		int endMark = int.Parse(packet.Read());
	}

	/// <summary>
	/// Replaces the friend gun use list with count pairs of weapon index and invariant-culture use
	/// time.
	/// </summary>
	void Process_FriendGunUseInfo(RecvPacket packet)
	{
		DataManager.Instance().m_FriendGunUseInfoList.Init();
		int count = int.Parse(packet.Read());
		for (int i = 0; i < count; i++)
		{
			int weaponIndex = int.Parse(packet.Read());
			double useTime = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
			DataManager.Instance().m_FriendGunUseInfoList.AddFriendGunUseInfo(weaponIndex, useTime);
		}
		int endMark = int.Parse(packet.Read());
	}

	/// <summary>
	/// Replaces the hunter list with count pairs of hunter code and invariant-culture time.
	/// </summary>
	void Process_HunterUseInfo(RecvPacket packet)
	{
		int count = int.Parse(packet.Read());

		DataManager.Instance().m_HunterList.Init();
		for (int i = 0; i < count; i++)
		{
			int hunterCode = int.Parse(packet.Read());
			double hunterTime = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
			DataManager.Instance().m_HunterList.AddHunter(hunterCode, hunterTime);
		}
		int endMark = int.Parse(packet.Read());
	}

	/// <summary>
	/// Type 1 means the packet carries the mission record followed by the survival record; they
	/// must be read in that order because both read from the same packet.
	/// </summary>
	void Process_GameRecord(RecvPacket packet)
	{
		int type = int.Parse(packet.Read());
		if (type == 1)
		{
			Process_MissionRecord(packet);
			// Reports the game record loading step as done between the two nested reads.
			GameObject.Find("Game").SendMessage("SetGameLoadingCheckInfo", GameManagerUI.GameLoadingCheckInfo.eGameRecord);
			Process_SurvivalRecord(packet);
		}
		// These three steps run for any type, including when the records were not sent.
		RequestSurvivalChampRecordList();

		DataManager.Instance().m_MyQuestList.UpdateMissionClearInfo();
		DataManager.Instance().m_MyDogSearchInfo.CheckCurrentEnableRegion();
	}

	/// <summary>
	/// Type 1 carries today's dungeon index, push time, try count and retry cost; any other type is
	/// treated as an error code. The JustGetDungeonInfo flag picks between opening the adventure
	/// screen and only updating the loading screen.
	/// </summary>
	void Process_DungeonInfo(RecvPacket packet)
	{
		int type = int.Parse(packet.Read());
		if (type == 1)
		{
			if (DataManager.Instance().m_MyGameInfo.JustGetDungeonInfo == false)
			{
				int todayIndex = int.Parse(packet.Read());
				DataManager.Instance().m_MyGameInfo.m_DungeonTodayIndex = todayIndex;
				DataManager.Instance().m_MyGameInfo.m_DungeonIndex = todayIndex;
				double dungeonPushTime = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
				// The push time is turned into time left by subtracting the local game time; for a
				// push time of 5000 and a local time of 4200, 800 is passed to SetHostRemainTime.
				double locatime = GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game);
				double pushtime = dungeonPushTime - locatime;
				int tryCount = int.Parse(packet.Read());
				DataManager.Instance().m_MyGameInfo.m_DungeonTryCount = tryCount;
				int retryCost = int.Parse(packet.Read());
				// The dungeon counts as paid only when tries exceed the retry cost; with cost 2, a
				// try count of 3 sets true and 2 sets false.
				if (tryCount > retryCost)
				{
					DataManager.Instance().m_MyGameInfo.m_DungeonPay = true;
				}
				else
				{
					DataManager.Instance().m_MyGameInfo.m_DungeonPay = false;
				}
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Close_WaitLoading(true);
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetHostRemainTime(pushtime);
				// The auto mode request is used once: it opens the adventure screen in auto mode
				// with the stored type and is then reset to off and type 0.
				if (m_IsAutoMode)
				{
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Open_AdventureOpen(true, m_AutoModeType, true);
					m_IsAutoMode = false;
					m_AutoModeType = 0;
				}
				else
				{
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Open_AdventureOpen(false, -1, true);
				}
			}
			else
			{//초기화 하지 않으면 게임 도중에 상관 없는 패킷을 받아서 게임이 깨짐 문제발생
				DataManager.Instance().m_MyGameInfo.JustGetDungeonInfo = false;
				int todayIndex = int.Parse(packet.Read());
				DataManager.Instance().m_MyGameInfo.m_DungeonTodayIndex = todayIndex;
				DataManager.Instance().m_MyGameInfo.m_DungeonIndex = todayIndex;
				double dungeonPushTime = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
				int tryCount = int.Parse(packet.Read());
				DataManager.Instance().m_MyGameInfo.m_DungeonTryCount = tryCount;
				int retryCost = int.Parse(packet.Read());
				if (tryCount > retryCost)
				{
					DataManager.Instance().m_MyGameInfo.m_DungeonPay = true;
				}
				else
				{
					DataManager.Instance().m_MyGameInfo.m_DungeonPay = false;
				}
				// This branch passes the absolute push time without subtracting local time, and it
				// raises the new host alarm instead of opening the adventure screen.
				ObjectManagerScript.UIManagerScript.EventHandlerLoadingScript.SetHostPush(dungeonPushTime);
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetNewAlarmHost();
			}
		}
		else
		{
			// On an error, the flag is reset too, and the type value is shown as the error code.
			DataManager.Instance().m_MyGameInfo.JustGetDungeonInfo = false;
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(type);
		}
	}

	/// <summary>
	/// Result 1 carries the full dungeon result; any other value opens an error popup with that
	/// code and marks the result as an error.
	/// </summary>
	void Process_UpdateDungeonResult(RecvPacket packet)
	{
		int resultType = int.Parse(packet.Read());
		if (resultType == 1)
		{
			//매치가 완료될 경우 1 아닐경우 0
			int matchResult = int.Parse(packet.Read());
			//매치 완료된 경우 승리 1, 패배 0 
			int clearResult = int.Parse(packet.Read());
			int dungeonTryCount = int.Parse(packet.Read());

			// The heart box count is read and applied directly, before the drop items.
			GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyUserInfo.SetHeartBoxCount(int.Parse(packet.Read()));

			bool additional = false;
			// The extra reward flag is set only for a win, when clearResult is 1.
			if (clearResult == 1)
			{
				additional = true;
			}

			int dropItemCount = int.Parse(packet.Read());
			if (dropItemCount > 0)
			{
				// Each drop item is read by ItemDataParsor from the same packet, so it must
				// consume exactly that item's fields, and the whole parser is then passed to the
				// result manager.
				ItemDataParsor parsor = new ItemDataParsor();
				for (int i = 0; i < dropItemCount; i++)
				{
					parsor.Process_ItemInfo(packet, true);
				}
				GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyGameResultManager.SetGameReward(parsor);
			}
			int batCount = int.Parse(packet.Read());
			// A bat count of -1 means there is no update, and the stored amount stays unchanged.
			if (batCount > -1)
			{
				DataManager.Instance().m_MyItemInentory.SetItemAmount(CommonDefine.InGameItem_Bat_Code, batCount);
			}
			int losslessCost = 0;
			int beforeTranseLv = 0;
			// Lossless cost and the transcend level are always passed as 0 here.
			GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyGameResultManager.SetDungeonGameResult(additional, losslessCost, beforeTranseLv);

			//캐릭터
			//그전의 levExp 정보
			int beforeCharacterLv = int.Parse(packet.Read());
			int characterLv = int.Parse(packet.Read());
			int beforeCharacterExp = int.Parse(packet.Read());
			int characterExp = int.Parse(packet.Read());

			// A character level of 0 or less skips the level and exp update. The level-up check
			// must run before UpdateLvExp, because it compares the new level against the stored
			// one.
			if (characterLv > 0)
			{
				bool isLevelUp = false;
				if (DataManager.Instance().m_MyCharacterList.GetCurrentCharacterInfo().Lv2.MyVar != characterLv)
				{
					if (characterLv > 1)//인덱스가 0일때(1레벨) 처리를 해줌으로 새로 탐색 시작화면에서 레벨증가 처리되지 않음
					{
						isLevelUp = true;
					}
				}
				DataManager.Instance().m_MyCharacterList.UpdateLvExp(characterLv, characterExp);
				DataManager.Instance().m_MyGameResultManager.SetCharacterInfo(isLevelUp, beforeCharacterExp, beforeCharacterLv, characterLv);
			}
			DataManager.Instance().m_MyQuestList.UpdateCharacterLvQuest();

			//무기2개 처리
			//만약 빈슬롯이 있다면 인덱스가 -1로 넘어옴
			int[] WeaponIndex = new int[2];
			int[] WeaponBeforeLv = new int[2];
			int[] WeaponExp = new int[2];
			int[] WeaponAfterLv = new int[2];

			// Both slots start at 0, so a slot that gets no matching weapon reports 0 exp to the
			// result screen.
			for (int i = 0; i < 2; ++i)
			{
				WeaponIndex[i] = 0;
				WeaponBeforeLv[i] = 0;
				WeaponExp[i] = 0;
				WeaponAfterLv[i] = 0;
			}

			int weaponCnt = int.Parse(packet.Read());

			// Each weapon entry is matched against the current character's first and then second
			// weapon index to fill the result arrays. Every entry, matched or not, updates that
			// weapon's level.
			for (int i = 0; i < weaponCnt; i++)
			{
				int myWeaponIndex = int.Parse(packet.Read());		// weapon inven index 
				int myWeaponBeforeLv = int.Parse(packet.Read());
				int myWeaponAddExp = int.Parse(packet.Read());
				int myWeaponAfterLv = int.Parse(packet.Read());

				//------------------------ 게임 결과창으로 넘길 무기 정보 수집 ------------------------//
				MyCharacterList.CharacterInfo charInfo = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterInfo();
				if (charInfo.WeaponIndex1 == myWeaponIndex)
				{
					WeaponIndex[0] = myWeaponIndex;
					WeaponBeforeLv[0] = myWeaponBeforeLv;
					WeaponExp[0] = myWeaponAddExp;
					WeaponAfterLv[0] = myWeaponAfterLv;
				}
				else if (charInfo.WeaponIndex2 == myWeaponIndex)
				{
					WeaponIndex[1] = myWeaponIndex;
					WeaponBeforeLv[1] = myWeaponBeforeLv;
					WeaponExp[1] = myWeaponAddExp;
					WeaponAfterLv[1] = myWeaponAfterLv;
				}

				DataManager.Instance().m_MyWeaponList.UpdateWeaponLv(myWeaponIndex, myWeaponBeforeLv, myWeaponAddExp, myWeaponAfterLv);
			}

			// Passes the two-slot exp array to the result screen, with slot 0 for the first weapon
			// and slot 1 for the second.
			DataManager.Instance().m_MyWeaponList.SetResultWeaponAddExp(WeaponExp);

			int[] EquipmentIndex = new int[3];
			int[] EquipmentBeforeLv = new int[3];
			int[] EquipmentExp = new int[3];
			int[] EquipmentAfterLv = new int[3];

			for (int i = 0; i < 3; ++i)
			{
				EquipmentIndex[i] = 0;
				EquipmentBeforeLv[i] = 0;
				EquipmentExp[i] = 0;
				EquipmentAfterLv[i] = 0;
			}

			//장비 배치
			int equipCount = int.Parse(packet.Read());
			// Each equipment entry has seven fields. The result slot comes from the category of
			// the stored equipment found by gunIndex, not from the category field read here, so
			// that stored category must be 0, 1 or 2 for the three-slot arrays.
			for (int i = 0; i < equipCount; i++)
			{
				int gunIndex = int.Parse(packet.Read());
				int beforeLv = int.Parse(packet.Read());
				int acheiveExp = int.Parse(packet.Read());
				int afterLv = int.Parse(packet.Read());
				int equipBeforeSPGage = int.Parse(packet.Read());
				int equipAfterSPGage = int.Parse(packet.Read());
				int equipCategory = int.Parse(packet.Read());

				MyEquipmentList.MYEquipmentInfo info = DataManager.Instance().m_MyEquipmentList.GetMyEquipmentInfoByIndex(gunIndex);
				int CategoryParts = info.Category;
				EquipmentIndex[CategoryParts] = gunIndex;
				EquipmentBeforeLv[CategoryParts] = beforeLv;
				EquipmentExp[CategoryParts] = acheiveExp;
				EquipmentAfterLv[CategoryParts] = afterLv;

				DataManager.Instance().m_MyEquipmentList.SetMyEquipmentLv(gunIndex, beforeLv, afterLv, equipBeforeSPGage, equipAfterSPGage, equipCategory);
			}
			DataManager.Instance().m_MyEquipmentList.SetResultEquipAddExp(EquipmentExp);
			// The dungeon try count from the start of the result is applied only after all reads
			// succeed, and then the loading screen is updated.
			DataManager.Instance().m_MyGameInfo.m_DungeonTryCount = dungeonTryCount;
		
			ObjectManagerScript.UIManagerScript.EventHandlerLoadingScript.SetHostPush();
		}
		else
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(resultType);
			GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyGameResultManager.SetResultError();
		}
	}

	/// <summary>
	/// Clears the mission info and reads count worlds. Each world has world id and completion, then
	/// ten stages of three scores followed by three records, then ten repeat counts, which makes 72
	/// fields per world.
	/// </summary>
	void Process_MissionRecord(RecvPacket packet)
	{
		DataManager.Instance().m_MyMissionInfo.Clear();
		int count = int.Parse(packet.Read());
		for (int i = 0; i < count; i++)
		{
			int world = int.Parse(packet.Read());
			int complete = int.Parse(packet.Read());
			for (int j = 0; j < 10; j++)
			{
				int[] score = new int[3];
				int[] record = new int[3];
				for (int nZ = 1; nZ < 4; nZ++)
				{
					score[nZ - 1] = int.Parse(packet.Read());
				}
				for (int nZ = 1; nZ < 4; nZ++)
				{
					record[nZ - 1] = int.Parse(packet.Read());
				}

				// score, record 1 이 가장 첫 STAGE로보내줌
				for (int nZ = 1; nZ < 4; nZ++)
				{
					// Stages and the three score slots are passed 1-based, so the first stage of a
					// world is stage 1 with slot 1.
					DataManager.Instance().m_MyMissionInfo.AddMissionDetailScore(world, j + 1, nZ, score[nZ - 1], record[nZ - 1]);
				}
			}
			//던전 반복 횟수
			for (int j = 0; j < 10; ++j)
			{
				int repeatCount = int.Parse(packet.Read());//j번째 던전의 반복 횟수 받기
				DataManager.Instance().m_MyMissionInfo.AddRepeatClearMissionInfo(world, j + 1, repeatCount);
			}
			// The completion state is set only after all of that world's stages and repeat counts
			// are stored.
			DataManager.Instance().m_MyMissionInfo.SetCompleteState(world, complete);
		}
		// Once all worlds are read, the world map is set to world 1.
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().SetWorldNum(1);
	}
	/// <summary>
	/// Resets the survival record, then reads the gold, silver and wood counts and the maximum
	/// unlocked round. After that come round and score pairs, each stored as locked.
	/// </summary>
	void Process_SurvivalRecord(RecvPacket packet)
	{
		DataManager.Instance().m_MySurvivalRecord.Init();

		int nGold = int.Parse(packet.Read());
		int nSilver = int.Parse(packet.Read());
		int nWood = int.Parse(packet.Read());
		int nLockCount = int.Parse(packet.Read());
		DataManager.Instance().m_MySurvivalRecord.SetRecord(nGold, nSilver, nWood);
		DataManager.Instance().m_MySurvivalRecord.SetMaxUnlockRound(nLockCount);
		int NSecondCount = int.Parse(packet.Read());
		for (int i = 0; i < NSecondCount; ++i)
		{
			int Round = int.Parse(packet.Read());
			int Score = int.Parse(packet.Read());
			MySurvivalRecord.SurvivalRecordInfo info = new MySurvivalRecord.SurvivalRecordInfo();
			info.Score = Score;
			info.Unlocked = false;
			DataManager.Instance().m_MySurvivalRecord.AddRoundRecord(Round, info);
		}
	}

	/// <summary>
	/// Rebuilds the event mission list with count entries, but no per-entry fields are read, so
	/// each added MissionOpenInfo keeps its default values, and the closing field directly follows
	/// the count.
	/// </summary>
	void Process_EventMissionOpenInfo(RecvPacket packet)
	{
		int count = int.Parse(packet.Read());

		DataManager.Instance().m_EventMissionInfo.Init();
		for (int i = 0; i < count; i++)
		{
			EventMissionInfo.MissionOpenInfo missionInfo = new EventMissionInfo.MissionOpenInfo();

			DataManager.Instance().m_EventMissionInfo.AddEventMissionInfo(missionInfo);
		}
		int endMark = int.Parse(packet.Read());
	}
}
