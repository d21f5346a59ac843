/*
 * Keeps the player's owned equipment and the three equipped slots, and turns them into stat
 * totals, display strings and sort orders. Each owned item is a MYEquipmentInfo whose level and
 * three ability values are stored with a random amount added, and read back through getters that
 * subtract it. The slots in m_EquipAttachList hold equipment indices. Lookups, per-ability sums
 * and defence totals all go from slot to index to list entry to getter. m_AllAbilityValue is a
 * shared scratch buffer that each summary call zeroes and refills, and each sort method sets a
 * direction flag that its comparator then reads.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The parameterless constructor sets up the slot arrays, the inventory-limit wrapper and the
/// 17-entry ability buffer. Init later empties only the owned list.
/// </summary>
public class MyEquipmentList : BaseObject
{
	// Equipment slots (m_EquipAttachList index).
	public enum ESlotType { Slot_Weapon = 0, Slot_Armor = 1, Slot_Attachment = 2 }
	/// <summary>
	/// One owned item. Level and ability values are not meant to be read directly: EquipLv2 holds
	/// level plus EquipLvCheckSum, and each AbilityValueNN holds its value plus
	/// AbilityValueNNCheckSum, so callers go through GetEquipLv and the GetAbilityValue getters.
	/// </summary>
	public class MYEquipmentInfo
	{
		/// <summary>
		/// AddMyEquipmentInfo looks this up in the equipment table, and GetComposeEquipment
		/// compares it to find two copies of the same item. EquipIndex, not this, identifies a
		/// single owned entry.
		/// </summary>
		public int EquipnSN;
		public int EquipIndex;
		/// <summary>
		/// Holds level plus EquipLvCheckSum: for level 5 and an offset of 1234 it holds 1239. Every
		/// writer must add the current offset, as SetMyEquipmentLv and UpdateEquipLv do.
		/// </summary>
		public int EquipLv2;
		public int EquipLvCheckSum;
		public int Exp;
		public int Quality;
		/// <summary>
		/// Type of the first ability. AbilityValue01 holds its value plus AbilityValue01CheckSum,
		/// and the 02 and 03 fields repeat the same layout.
		/// </summary>
		public EEquipmentAbility Ability01;
		public float AbilityValue01;
		public int AbilityValue01CheckSum;
		public EEquipmentAbility Ability02;
		public float AbilityValue02;
		public int AbilityValue02CheckSum;
		public EEquipmentAbility Ability03;
		public float AbilityValue03;
		public int AbilityValue03CheckSum;
		
		/// <summary>
		/// All three sort comparators compare this as a plain integer, and a larger value ranks as
		/// newer.
		/// </summary>
		public int GetDate;
		
		/// <summary>
		/// AddMyEquipmentInfo overwrites Category and Grade from the equipment table, whatever the
		/// caller set.
		/// </summary>
		public int Category;
		public int Grade;
		
		/// <summary>
		/// SetMyEquipmentLv sets this to true when a level rises, and this class never clears it.
		/// </summary>
		public bool IsLevelUp;
		public bool IsNew;
		public bool IsLock;
		
		public MYEquipmentInfo()
		{
		}
		
		/// <summary>
		/// Copies every field except IsLevelUp, which keeps this instance's own value. The offsets
		/// are copied along with their stored values, so the getters on the copy return the same
		/// results.
		/// </summary>
		public void Set(MYEquipmentInfo info)
		{
			EquipnSN = info.EquipnSN;
			EquipIndex = info.EquipIndex;
			EquipLvCheckSum = info.EquipLvCheckSum;
			EquipLv2 = info.EquipLv2;
			Exp = info.Exp;
			Quality = info.Quality;
			Ability01 = info.Ability01;
			AbilityValue01 = info.AbilityValue01;
			AbilityValue01CheckSum = info.AbilityValue01CheckSum;
			Ability02 = info.Ability02;
			AbilityValue02 = info.AbilityValue02;
			AbilityValue02CheckSum = info.AbilityValue02CheckSum;
			Ability03 = info.Ability03;
			AbilityValue03 = info.AbilityValue03;
			AbilityValue03CheckSum = info.AbilityValue03CheckSum;
			GetDate = info.GetDate;
			Category = info.Category;
			Grade = info.Grade;
			IsNew = info.IsNew;
			IsLock = info.IsLock;
		}
		
		/// <summary>
		/// Removes the offset. For example, EquipLv2 1239 minus EquipLvCheckSum 1234 gives 5.
		/// </summary>
		public int GetEquipLv()
		{
			return EquipLv2 - EquipLvCheckSum;
		}
		
		public EEquipmentAbility GetAbility01()
		{
			return Ability01;
		}
		
		/// <summary>
		/// Only the first ability is scaled. Its raw value goes through GetAbilityLimitValue on the
		/// DataManager's list, which multiplies it by a percentage from the account table. The 02
		/// and 03 getters return raw values.
		/// </summary>
		public float GetAbilityValue01()
		{
			return DataManager.Instance().m_MyEquipmentList.GetAbilityLimitValue(AbilityValue01-AbilityValue01CheckSum, EquipIndex);
		}
		
		/// <summary>
		/// Raw first-ability value without the account-grade scaling, used by
		/// GetDefenceAbility_Original.
		/// </summary>
		public float GetAbilityValue01_Original()
		{
			return (AbilityValue01-AbilityValue01CheckSum);
		}
		
		public EEquipmentAbility GetAbility02()
		{
			return Ability02;
		}
		
		public float GetAbilityValue02()
		{
			return (AbilityValue02-AbilityValue02CheckSum);
		}
		
		public EEquipmentAbility GetAbility03()
		{
			return Ability03;
		}
		
		public float GetAbilityValue03()
		{
			return (AbilityValue03-AbilityValue03CheckSum);
		}
		
		/// <summary>
		/// Returns the raw value of the first ability, checked in 01, 02, 03 order, that is
		/// E_eDefensivePower or E_eEtcDefensivePower. Later matches are ignored, 0 comes back when
		/// none match, and E_eExtraDefensivePower is not counted here.
		/// </summary>
		public float GetDefenceAbility_Original()
		{
			if ( Ability01 == EEquipmentAbility.E_eDefensivePower || Ability01 == EEquipmentAbility.E_eEtcDefensivePower ) {
				return GetAbilityValue01_Original();
			} else if ( Ability02 == EEquipmentAbility.E_eDefensivePower || Ability02 == EEquipmentAbility.E_eEtcDefensivePower ) {
				return GetAbilityValue02();
			} else if ( Ability03 == EEquipmentAbility.E_eDefensivePower || Ability03 == EEquipmentAbility.E_eEtcDefensivePower ) {
				return GetAbilityValue03();
			}
			
			return 0;
		}
		
		/// <summary>
		/// Same search as GetDefenceAbility_Original, except that a match in the first ability uses
		/// the scaled value. The float is then cast to int, which truncates toward zero, so 12.9
		/// becomes 12.
		/// </summary>
		public int GetDefenceAbility()
		{
			if ( Ability01 == EEquipmentAbility.E_eDefensivePower || Ability01 == EEquipmentAbility.E_eEtcDefensivePower ) {
				return (int)GetAbilityValue01();
			} else if ( Ability02 == EEquipmentAbility.E_eDefensivePower || Ability02 == EEquipmentAbility.E_eEtcDefensivePower ) {
				return (int)GetAbilityValue02();
			} else if ( Ability03 == EEquipmentAbility.E_eDefensivePower || Ability03 == EEquipmentAbility.E_eEtcDefensivePower ) {
				return (int)GetAbilityValue03();
			}
			
			return 0;
		}
	}
	
	/// <summary>
	/// Owned items in display order. The sort methods reorder this list in place, so the positions
	/// passed to GetMyEquipmentInfo change after a sort.
	/// </summary>
	public List<MYEquipmentInfo> m_EquipmentList = new List<MYEquipmentInfo>();
	
	public int m_CurrentEquipCount = 0;
	
	/// <summary>
	/// Inventory limit, held in a MyVar_int wrapper and read or written through its MyVar member.
	/// It is created in the constructor and released in the finalizer.
	/// </summary>
	private MyVar_int m_MaxEquipInvenCount;
	
	/// <summary>
	/// Equipment index for each slot, indexed by ESlotType. A value of 0 or below means empty:
	/// SetCharacterEquipInfo writes -1 for an empty slot, and the lookups only follow values above
	/// 0.
	/// </summary>
	private int[] m_EquipAttachList = new int[3];
	/// <summary>
	/// Snapshot taken in SetCharacterEquipInfo. IsEquipChange compares the live slots against it.
	/// </summary>
	private int[] m_OriginalEquipAttachList = new int[3];
	
	private bool m_AddFlag = false;
	
	private const int MAX_EQUIP_NUM		= 3;
	private const int MAX_EQUIP_ABILITY_NUM = 16;
	/// <summary>
	/// Experience gain per slot. SetResultEquipAddExp replaces the whole array, and GetEquipAddExp
	/// returns the stored array itself, not a copy.
	/// </summary>
	private int[] m_EquipAddExp = new int[MAX_EQUIP_NUM];
	
	private MYEquipmentInfo m_ReturnInfo = new MYEquipmentInfo();
	
	/// <summary>
	/// Each Sort method writes its flag just before calling List.Sort, and the matching comparator
	/// reads it on every comparison. Calling a comparator directly uses whatever direction was set
	/// last.
	/// </summary>
	private bool MyEquipSortDateDesc;
	private bool MyEquipSortQualityDesc;
	private bool MyEquipSortLevelDesc;
	
	private MYEquipmentInfo m_GuideBaseWeaponInfo;
	private MYEquipmentInfo m_GuideMaterialWeaponInfo;
	
	/// <summary>
	/// Scratch totals indexed by bucket number, 17 entries. GetAllAbility2 fills buckets 1 to 9 and
	/// 12 to 16, and buckets 0, 10 and 11 stay 0.
	/// </summary>
	List<float> m_AllAbilityValue;

	public MyEquipmentList()
	{
		Awake();
		m_MaxEquipInvenCount = new MyVar_int();
		
		for ( int i = 0; i < MAX_EQUIP_NUM; ++i )
		{
			m_EquipAttachList[i] = 0;
		}
		
		for ( int i = 0; i < MAX_EQUIP_NUM; ++i )
		{
			m_OriginalEquipAttachList[i] = 0;
		}
		
		m_AllAbilityValue = new List<float>();
		// Fills the list with 17 zeros so the summary methods can index into it and add to it
		// without growing it.
		for ( int i = 0; i < 17; ++i ) {
			m_AllAbilityValue.Add(0);
		}
	}
	
	/// <summary>
	/// Releases the inventory-limit wrapper through its RemoveValue when the garbage collector
	/// finalizes this list.
	/// </summary>
	~MyEquipmentList()
	{
		if ( m_MaxEquipInvenCount != null )
		{
			m_MaxEquipInvenCount.RemoveValue();
			m_MaxEquipInvenCount = null;
		}
	}
	
	/// <summary>
	/// Empties the owned list only. The slot arrays, the inventory limit and the experience array
	/// keep their values.
	/// </summary>
	public void Init()
	{
		m_EquipmentList.Clear();
	}
	
	/// <summary>
	/// Clears the flag on every owned item, so GetNewCount returns 0 afterwards.
	/// </summary>
	public void ClearNew()
	{
		for ( int i = 0; i < m_EquipmentList.Count; ++i )
		{
			m_EquipmentList[i].IsNew = false;
		}
	}
	
	public int GetNewCount()
	{
		int NewCount = 0;
		for ( int i = 0; i < m_EquipmentList.Count; ++i )
		{
			if ( m_EquipmentList[i].IsNew ) NewCount++;
		}
		
		return NewCount;
	}
	
	/// <summary>
	/// Looks up the item's EquipnSN in the equipment table and silently drops the item if there is
	/// no entry. On success, Category and Grade come from the table and the item is appended with
	/// no duplicate check. Adding the same EquipIndex twice leaves two entries, and index lookups
	/// return the first.
	/// </summary>
	public void AddMyEquipmentInfo(MYEquipmentInfo info)
	{
		EquipmentTable.EquipmentInfo data = ObjectManagerScript.EquipmentTableScript.GetEquipmentInfoByID(info.EquipnSN);
		if ( data != null ) {
			info.Category = data.Category;
			info.Grade = data.Grade;
			m_EquipmentList.Add(info);
			// m_AddFlag stays true until End is called.
			m_AddFlag = true;
		}
	}
	
	public void End()
	{
		m_AddFlag = false;
	}
	
	/// <summary>
	/// Same effect as SetMaxEquipInvenCount.
	/// </summary>
	public void SetEquipInfo(int MaxEquipInvenCount)
	{
		m_MaxEquipInvenCount.MyVar = MaxEquipInvenCount;
	}
	
	/// <summary>
	/// Loads a character's three equipped items. A zero becomes -1 so an empty slot is stored as
	/// -1. The result is copied into m_OriginalEquipAttachList, so IsEquipChange returns false
	/// right after this call.
	/// </summary>
	public void SetCharacterEquipInfo(int CharacterType, int Equip01, int Equip02, int Equip03)
	{
		if ( Equip01 == 0 ) Equip01 = -1;
		if ( Equip02 == 0 ) Equip02 = -1;
		if ( Equip03 == 0 ) Equip03 = -1;
		
		m_EquipAttachList[0] = Equip01;
		m_EquipAttachList[1] = Equip02;
		m_EquipAttachList[2] = Equip03;
		
		for ( int i = 0; i < m_EquipAttachList.Length; ++i )
		{
			m_OriginalEquipAttachList[i] = m_EquipAttachList[i];
		}
	}
	
	/// <summary>
	/// Counts owned items that the character list reports as not used by any character. It makes
	/// one query through GameScript.GetDataManager per item.
	/// </summary>
	public int GetMyNonEquipedEquipmentCount()
	{
		int nCount = 0;
		
		for ( int i = 0; i < m_EquipmentList.Count; ++i )
		{
			if ( !GameScript.GetDataManager().m_MyCharacterList.IsUseEquipInMyCharacter(m_EquipmentList[i].EquipIndex) )
				nCount++;
		}
		
		return nCount;
	}
	
	public int GetMaxEquipInvenCount()
	{
		return m_MaxEquipInvenCount.MyVar;
	}
	
	public void SetMaxEquipInvenCount(int MaxEquipInvenCount)
	{
		m_MaxEquipInvenCount.MyVar = MaxEquipInvenCount;
	}
	
	public int GetMyEquipmentCount()
	{
		return m_EquipmentList.Count;
	}
	
	/// <summary>
	/// Access by position. Like any List indexing, it throws ArgumentOutOfRangeException when index
	/// is outside 0..Count-1.
	/// </summary>
	public MYEquipmentInfo GetMyEquipmentInfo(int index)
	{
		return m_EquipmentList[index];
	}
	
	/// <summary>
	/// Linear search by EquipIndex that returns the first match, or null when nothing matches. Most
	/// lookups in this class go through here.
	/// </summary>
	public MYEquipmentInfo GetMyEquipmentInfoByIndex(int EquipIndex)
	{
		for ( int i = 0; i < m_EquipmentList.Count; ++i )
		{
			if ( m_EquipmentList[i].EquipIndex == EquipIndex ) {
				return m_EquipmentList[i];
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Counts every owned item with the given Category, equipped ones included.
	/// </summary>
	public int GetWeaponCountByCategory( int Category)
	{
		int nCount = 0;
		

		for ( int i = 0; i < m_EquipmentList.Count; ++i )
		{
			if ( m_EquipmentList[i].Category == Category ) {
				nCount++;
			}
		}
		
		return nCount;
	}
	
	/// <summary>
	/// Slot is not range-checked, so a value outside 0..2 throws IndexOutOfRangeException. A slot
	/// holding 0 or -1 returns null without a search, and so does a slot whose index is no longer
	/// in the owned list.
	/// </summary>
	public MYEquipmentInfo GetMyEquipmentInfoBySlot(int Slot)
	{
		if ( m_EquipAttachList[Slot] > 0 ) {
			return GetMyEquipmentInfoByIndex(m_EquipAttachList[Slot]);
		}
		
		return null;
	}
	
	/// <summary>
	/// When the index is unknown, info is null and List.Remove finds nothing, so the call does
	/// nothing. Slots that refer to the removed index keep it, and GetMyEquipmentInfoBySlot then
	/// returns null for them.
	/// </summary>
	public void DeleteMyEquipment(int EquipIndex)
	{
		MYEquipmentInfo info = GetMyEquipmentInfoByIndex(EquipIndex);

		m_EquipmentList.Remove(info);
	}
	
	/// <summary>
	/// Applies a level and ability update to the first item with this EquipIndex. Each call draws a
	/// fresh offset for the level, and a fresh offset for each ability whose code is above 0. A
	/// code of 0 or less leaves that ability unchanged.
	/// </summary>
	public void SetMyEquipmentLv(int EquipIndex, int Lv, int Exp, int Ability01, int Ability02, int Ability03)
	{
		for ( int i = 0; i < m_EquipmentList.Count; ++i ) {
			if ( m_EquipmentList[i].EquipIndex == EquipIndex ) {
				// This comparison runs before the offset changes, while GetEquipLv still returns
				// the old level. IsLevelUp is only ever turned on here, never off.
				if ( m_EquipmentList[i].GetEquipLv() < Lv ) m_EquipmentList[i].IsLevelUp = true;
				// Unity's integer Random.Range excludes its maximum, so the offset is in 10..9999.
				m_EquipmentList[i].EquipLvCheckSum = Random.Range(10, 10000);
				m_EquipmentList[i].EquipLv2 = Lv + m_EquipmentList[i].EquipLvCheckSum;
				m_EquipmentList[i].Exp = Exp;
				
				if ( Ability01 > 0 ) {
					// Each ability code packs a type and a value: the millions give the enum value
					// and the remainder gives the value in hundredths. For 5012345, the type is
					// enum value 5 and the remainder 12345 gives 123 + 45*0.01 = 123.45. The
					// offset is added before storing.
					m_EquipmentList[i].Ability01 = (EEquipmentAbility)(Ability01/1000000);
					m_EquipmentList[i].AbilityValue01CheckSum = Random.Range(10, 10000);
					int AbilityValue = Ability01%1000000;
					m_EquipmentList[i].AbilityValue01 = (AbilityValue / 100)+(AbilityValue%100)*0.01f+m_EquipmentList[i].AbilityValue01CheckSum;
				}
				
				if ( Ability02 > 0 ) {
					m_EquipmentList[i].Ability02 = (EEquipmentAbility)(Ability02/1000000);
					m_EquipmentList[i].AbilityValue02CheckSum = Random.Range(10, 10000);
					int AbilityValue = Ability02%1000000;
					m_EquipmentList[i].AbilityValue02 = (AbilityValue / 100)+(AbilityValue%100)*0.01f+m_EquipmentList[i].AbilityValue02CheckSum;
				}
				
				if ( Ability03 > 0 ) {
					m_EquipmentList[i].Ability03 = (EEquipmentAbility)(Ability03/1000000);
					m_EquipmentList[i].AbilityValue03CheckSum = Random.Range(10, 10000);
					int AbilityValue = Ability03%1000000;
					m_EquipmentList[i].AbilityValue03 = (AbilityValue / 100)+(AbilityValue%100)*0.01f+m_EquipmentList[i].AbilityValue03CheckSum;
				}
				
				break;
			}
		}
	}
	
	/// <summary>
	/// Returns the slot's stored index, which may be -1 for an empty slot. A channel outside 0..2
	/// returns 0.
	/// </summary>
	public int GetSelectEquipment(int Channel)
	{
		if ( Channel >= 0 && Channel < MAX_EQUIP_NUM ) {
			return m_EquipAttachList[Channel];
		}
			
		return 0;
	}
	
	/// <summary>
	/// Ignores out-of-range channels, unlike SetEquipToSlot, which indexes the array directly.
	/// </summary>
	public void SetEquipmentSelect(int Channel, int EquipIndex)
	{
		if ( Channel >= 0 && Channel < MAX_EQUIP_NUM ) {
			m_EquipAttachList[Channel] = EquipIndex;
		}
	}
	
	/// <summary>
	/// Counts slots holding an index above 0, so both 0 and -1 count as empty.
	/// </summary>
	public int GeTotalUsedSlotSize()
	{
		int SlotSize = 0;
		for(int uslot = 0; uslot < m_EquipAttachList.Length; uslot++)
		{
			if(0 < m_EquipAttachList[uslot])
				SlotSize++;
		}
		return SlotSize;
	}
	
	
	
	/// <summary>
	/// Returns the first slot holding EquipIndex, but only if that index is also in the owned list.
	/// Otherwise it returns -1, even when a slot still holds the index.
	/// </summary>
	public int GetEquipSlotByIndex(int EquipIndex)
	{
		for ( int i = 0; i < m_EquipmentList.Count; ++i ) {
			if ( m_EquipmentList[i].EquipIndex == EquipIndex ) {
				for ( int j = 0; j < m_EquipAttachList.Length; ++j ) {
					if ( m_EquipAttachList[j] == EquipIndex ) return j;
				}
			}
		}
		
		return -1;
	}
	
	/// <summary>
	/// No range check, so a Slot outside 0..2 throws IndexOutOfRangeException. It does not update
	/// m_OriginalEquipAttachList, so IsEquipChange will report the change.
	/// </summary>
	public void SetEquipToSlot(int Slot, int EquipIndex)
	{
		m_EquipAttachList[Slot] = EquipIndex;
	}
	
	/// <summary>
	/// Returns true as soon as any slot differs from the snapshot taken by SetCharacterEquipInfo,
	/// so moving an item to another slot also counts as a change.
	/// </summary>
	public bool IsEquipChange()
	{
		for ( int i = 0; i < m_EquipAttachList.Length; ++i )
		{
			if ( m_EquipAttachList[i] != m_OriginalEquipAttachList[i] ) {
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Total defence over the three slots, with empty slots adding nothing. Unlike
	/// GetDefenceAbility, each item contributes every matching ability, including
	/// E_eExtraDefensivePower. For example, a first ability E_eDefensivePower of 10 scaled to 8,
	/// plus a third ability E_eExtraDefensivePower of 3, gives 11 for that item.
	/// </summary>
	public float GetAllDefenceAbilityValue()
	{
		float AllDefenceAbility = 0;
		
		MYEquipmentInfo EquipmentInfo = GetMyEquipmentInfoBySlot(0);
		if ( EquipmentInfo != null ) {
			AllDefenceAbility += GetAllDefenceAbilityValue2(EquipmentInfo);
		}
		
		EquipmentInfo = GetMyEquipmentInfoBySlot(1);
		if ( EquipmentInfo != null ) {
			AllDefenceAbility += GetAllDefenceAbilityValue2(EquipmentInfo);
		}
		
		EquipmentInfo = GetMyEquipmentInfoBySlot(2);
		if ( EquipmentInfo != null ) {
			AllDefenceAbility += GetAllDefenceAbilityValue2(EquipmentInfo);
		}
	
		
		return AllDefenceAbility;
	}
	
	/// <summary>
	/// Sums every ability position that holds one of the three defence types. The first position
	/// uses the account-scaled value and the other two use raw values.
	/// </summary>
	private float GetAllDefenceAbilityValue2(MYEquipmentInfo EquipmentInfo)
	{
		float AllDefenceAbility = 0;
		
		if ( EquipmentInfo != null ) {
			if ( EquipmentInfo.GetAbility01() == EEquipmentAbility.E_eDefensivePower	|| 
				 EquipmentInfo.GetAbility01() == EEquipmentAbility.E_eEtcDefensivePower ||
				 EquipmentInfo.GetAbility01() == EEquipmentAbility.E_eExtraDefensivePower ) {
				AllDefenceAbility += EquipmentInfo.GetAbilityValue01();
			}
			
			if ( EquipmentInfo.GetAbility02() == EEquipmentAbility.E_eDefensivePower ||
				 EquipmentInfo.GetAbility02() == EEquipmentAbility.E_eEtcDefensivePower ||
				 EquipmentInfo.GetAbility02() == EEquipmentAbility.E_eExtraDefensivePower ) {
				AllDefenceAbility += EquipmentInfo.GetAbilityValue02();
			}
			
			if ( EquipmentInfo.GetAbility03() == EEquipmentAbility.E_eDefensivePower ||
				 EquipmentInfo.GetAbility03() == EEquipmentAbility.E_eEtcDefensivePower ||
				 EquipmentInfo.GetAbility03() == EEquipmentAbility.E_eExtraDefensivePower ) {
				AllDefenceAbility += EquipmentInfo.GetAbilityValue03();
			}
		}
		
		return AllDefenceAbility;
	}
	
	/// <summary>
	/// Builds a name column and a value column for the equipped items, with one row per bucket
	/// above 0, rows separated by blank lines, and no defence row. The buffer must be zeroed first
	/// because GetAllAbility2 only adds to it; without that, totals from the previous call would
	/// carry over.
	/// </summary>
	public void GetAllAbilityForEquipInfoMini(out string AllName, out string AllInfo)
	{
		AllName = string.Empty;
		AllInfo = string.Empty;
		
		for ( int i = 0; i < 17; ++i ) {
			m_AllAbilityValue[i] = 0;
		}
		
		MYEquipmentInfo EquipmentInfo = GetMyEquipmentInfoBySlot(0);
		if ( EquipmentInfo != null ) {
			GetAllAbility2(EquipmentInfo);
		}
		
		EquipmentInfo = GetMyEquipmentInfoBySlot(1);
		if ( EquipmentInfo != null ) {
			GetAllAbility2(EquipmentInfo);
		}
		
		EquipmentInfo = GetMyEquipmentInfoBySlot(2);
		if ( EquipmentInfo != null ) {
			GetAllAbility2(EquipmentInfo);
		}
		
		// Buckets are emitted in the fixed order 1 to 9, 12, 13, 16, 14, 15. Both strings get the
		// same separator, so names and values line up row for row.
		if ( m_AllAbilityValue[1] > 0 ) {
			AllName += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(EEquipmentAbility.E_eAttackBoost);
			AllName += "\n\n";
			AllInfo += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(EEquipmentAbility.E_eAttackBoost, m_AllAbilityValue[1]);
			AllInfo += "\n\n";
		}
		
		if ( m_AllAbilityValue[2] > 0 ) {	
			AllName += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(EEquipmentAbility.E_eFireRateBoost);
			AllName += "\n\n";
			AllInfo += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(EEquipmentAbility.E_eFireRateBoost, m_AllAbilityValue[2]);
			AllInfo += "\n\n";
		}
		
		if ( m_AllAbilityValue[3] > 0 ) {	
			AllName += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(EEquipmentAbility.E_eLightningAttack);
			AllName += "\n\n";
			AllInfo += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(EEquipmentAbility.E_eLightningAttack, m_AllAbilityValue[3]);
			AllInfo += "\n\n";
		}
		
		if ( m_AllAbilityValue[4] > 0 ) {	
			AllName += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(EEquipmentAbility.E_eFireAttack);
			AllName += "\n\n";
			AllInfo += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(EEquipmentAbility.E_eFireAttack, m_AllAbilityValue[4]);
			AllInfo += "\n\n";
		}
		
		if ( m_AllAbilityValue[5] > 0 ) {	
			AllName += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(EEquipmentAbility.E_ePenetrationRate);
			AllName += "\n\n";
			AllInfo += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(EEquipmentAbility.E_ePenetrationRate, m_AllAbilityValue[5]);
			AllInfo += "\n\n";
		}
		
		if ( m_AllAbilityValue[6] > 0 ) {	
			AllName += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(EEquipmentAbility.E_eReloadSpeed);
			AllName += "\n\n";
			AllInfo += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(EEquipmentAbility.E_eReloadSpeed, m_AllAbilityValue[6]);
			AllInfo += "\n\n";
		}
		
		if ( m_AllAbilityValue[7] > 0 ) {	
			AllName += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(EEquipmentAbility.E_eExtraScore);
			AllName += "\n\n";
			AllInfo += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(EEquipmentAbility.E_eExtraScore, m_AllAbilityValue[7]);
			AllInfo += "\n\n";
		}
		
		if ( m_AllAbilityValue[8] > 0 ) {	
			AllName += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(EEquipmentAbility.E_eExtraGold);
			AllName += "\n\n";
			AllInfo += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(EEquipmentAbility.E_eExtraGold, m_AllAbilityValue[8]);
			AllInfo += "\n\n";
		}
		
		if ( m_AllAbilityValue[9] > 0 ) {	
			AllName += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(EEquipmentAbility.E_eExtraBullet);
			AllName += "\n\n";
			AllInfo += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(EEquipmentAbility.E_eExtraBullet, m_AllAbilityValue[9]);
			AllInfo += "\n\n";
		}	
		
		if ( m_AllAbilityValue[12] > 0 ) {
			AllName += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(EEquipmentAbility.E_eExtraDefensivePower);
			AllName += "\n\n";
			AllInfo += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(EEquipmentAbility.E_eExtraDefensivePower, m_AllAbilityValue[12]);
			AllInfo += "\n\n";
		}
		
		if ( m_AllAbilityValue[13] > 0 ) {
			AllName += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(EEquipmentAbility.E_eAbsorbHP);
			AllName += "\n\n";
			AllInfo += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(EEquipmentAbility.E_eAbsorbHP, m_AllAbilityValue[13]);
			AllInfo += "\n\n";
		}
		
		if ( m_AllAbilityValue[16] > 0 ) {
			AllName += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(EEquipmentAbility.E_eAddDamageToHost);
			AllName += "\n\n";
			AllInfo += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(EEquipmentAbility.E_eAddDamageToHost, m_AllAbilityValue[16]);
			AllInfo += "\n\n";
		}
		
		if ( m_AllAbilityValue[14] > 0 ) {
			AllName += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(EEquipmentAbility.E_eFireSkillDamageIncrease);
			AllName += "\n\n";
			AllInfo += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(EEquipmentAbility.E_eFireSkillDamageIncrease, m_AllAbilityValue[14]);
			AllInfo += "\n\n";
		}
		
		if ( m_AllAbilityValue[15] > 0 ) {
			AllName += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(EEquipmentAbility.E_eShieldAtCollision);
			AllName += "\n\n";
			AllInfo += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(EEquipmentAbility.E_eShieldAtCollision, m_AllAbilityValue[15]);
			AllInfo += "\n\n";
		}
	}
	
	/// <summary>
	/// Same as GetAllAbilityForEquipInfoMini, but rows are separated by single newlines and a
	/// leading row always shows the total from GetAllDefenceAbilityValue, even when it is 0.
	/// </summary>
	public void GetAllAbility(out string AllName, out string AllInfo)
	{
		AllName = string.Empty;
		AllInfo = string.Empty;
		
		for ( int i = 0; i < 17; ++i ) {
			m_AllAbilityValue[i] = 0;
		}
		
		MYEquipmentInfo EquipmentInfo = GetMyEquipmentInfoBySlot(0);
		if ( EquipmentInfo != null ) {
			GetAllAbility2(EquipmentInfo);
		}
		
		EquipmentInfo = GetMyEquipmentInfoBySlot(1);
		if ( EquipmentInfo != null ) {
			GetAllAbility2(EquipmentInfo);
		}
		
		EquipmentInfo = GetMyEquipmentInfoBySlot(2);
		if ( EquipmentInfo != null ) {
			GetAllAbility2(EquipmentInfo);
		}
		
		{
			// The label comes from the localization table, and the value beside it is the float
			// total written with ToString.
			AllName += LocalizationTable.GetLocalizationText(2136, 0);
			AllName += "\n";
			AllInfo += GetAllDefenceAbilityValue().ToString();
			AllInfo += "\n";
		}
		
		if ( m_AllAbilityValue[1] > 0 ) {
			AllName += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(EEquipmentAbility.E_eAttackBoost);
			AllName += "\n";
			AllInfo += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(EEquipmentAbility.E_eAttackBoost, m_AllAbilityValue[1]);
			AllInfo += "\n";
		}
		
		if ( m_AllAbilityValue[2] > 0 ) {	
			AllName += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(EEquipmentAbility.E_eFireRateBoost);
			AllName += "\n";
			AllInfo += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(EEquipmentAbility.E_eFireRateBoost, m_AllAbilityValue[2]);
			AllInfo += "\n";
		}
		
		if ( m_AllAbilityValue[3] > 0 ) {	
			AllName += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(EEquipmentAbility.E_eLightningAttack);
			AllName += "\n";
			AllInfo += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(EEquipmentAbility.E_eLightningAttack, m_AllAbilityValue[3]);
			AllInfo += "\n";
		}
		
		if ( m_AllAbilityValue[4] > 0 ) {	
			AllName += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(EEquipmentAbility.E_eFireAttack);
			AllName += "\n";
			AllInfo += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(EEquipmentAbility.E_eFireAttack, m_AllAbilityValue[4]);
			AllInfo += "\n";
		}
		
		if ( m_AllAbilityValue[5] > 0 ) {	
			AllName += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(EEquipmentAbility.E_ePenetrationRate);
			AllName += "\n";
			AllInfo += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(EEquipmentAbility.E_ePenetrationRate, m_AllAbilityValue[5]);
			AllInfo += "\n";
		}
		
		if ( m_AllAbilityValue[6] > 0 ) {	
			AllName += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(EEquipmentAbility.E_eReloadSpeed);
			AllName += "\n";
			AllInfo += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(EEquipmentAbility.E_eReloadSpeed, m_AllAbilityValue[6]);
			AllInfo += "\n";
		}
		
		if ( m_AllAbilityValue[7] > 0 ) {	
			AllName += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(EEquipmentAbility.E_eExtraScore);
			AllName += "\n";
			AllInfo += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(EEquipmentAbility.E_eExtraScore, m_AllAbilityValue[7]);
			AllInfo += "\n";
		}
		
		if ( m_AllAbilityValue[8] > 0 ) {	
			AllName += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(EEquipmentAbility.E_eExtraGold);
			AllName += "\n";
			AllInfo += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(EEquipmentAbility.E_eExtraGold, m_AllAbilityValue[8]);
			AllInfo += "\n";
		}
		
		if ( m_AllAbilityValue[9] > 0 ) {	
			AllName += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(EEquipmentAbility.E_eExtraBullet);
			AllName += "\n";
			AllInfo += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(EEquipmentAbility.E_eExtraBullet, m_AllAbilityValue[9]);
			AllInfo += "\n";
		}
		
		if ( m_AllAbilityValue[12] > 0 ) {
			AllName += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(EEquipmentAbility.E_eExtraDefensivePower);
			AllName += "\n";
			AllInfo += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(EEquipmentAbility.E_eExtraDefensivePower, m_AllAbilityValue[12]);
			AllInfo += "\n";
		}
		
		if ( m_AllAbilityValue[13] > 0 ) {
			AllName += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(EEquipmentAbility.E_eAbsorbHP);
			AllName += "\n";
			AllInfo += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(EEquipmentAbility.E_eAbsorbHP, m_AllAbilityValue[13]);
			AllInfo += "\n";
		}
		
		if ( m_AllAbilityValue[16] > 0 ) {
			AllName += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(EEquipmentAbility.E_eAddDamageToHost);
			AllName += "\n";
			AllInfo += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(EEquipmentAbility.E_eAddDamageToHost, m_AllAbilityValue[16]);
			AllInfo += "\n";
		}
		
		if ( m_AllAbilityValue[14] > 0 ) {
			AllName += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(EEquipmentAbility.E_eFireSkillDamageIncrease);
			AllName += "\n";
			AllInfo += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(EEquipmentAbility.E_eFireSkillDamageIncrease, m_AllAbilityValue[14]);
			AllInfo += "\n";
		}
		
		if ( m_AllAbilityValue[15] > 0 ) {
			AllName += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(EEquipmentAbility.E_eShieldAtCollision);
			AllName += "\n";
			AllInfo += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(EEquipmentAbility.E_eShieldAtCollision, m_AllAbilityValue[15]);
			AllInfo += "\n";
		}
	}
	
	/// <summary>
	/// Adds each of the item's three abilities into its bucket in m_AllAbilityValue. Types with no
	/// bucket, such as E_eDefensivePower, are skipped. Only the first ability is account-scaled,
	/// and two equipped items with the same ability sum into one bucket.
	/// </summary>
	private void GetAllAbility2(MYEquipmentInfo EquipmentInfo)
	{
		if ( EquipmentInfo != null ) {
			// Each ability type maps to exactly one bucket, so the else-if chain stops at the
			// first match. These bucket numbers must match the ones the display methods read.
			if ( EquipmentInfo.GetAbility01() == EEquipmentAbility.E_eAttackBoost ) {
				m_AllAbilityValue[1] += EquipmentInfo.GetAbilityValue01();
			} else if (  EquipmentInfo.GetAbility01() == EEquipmentAbility.E_eFireRateBoost ) {
				m_AllAbilityValue[2] += EquipmentInfo.GetAbilityValue01();
			} else if (  EquipmentInfo.GetAbility01() == EEquipmentAbility.E_eLightningAttack ) {
				m_AllAbilityValue[3] += EquipmentInfo.GetAbilityValue01();
			} else if (  EquipmentInfo.GetAbility01() == EEquipmentAbility.E_eFireAttack ) {
				m_AllAbilityValue[4] += EquipmentInfo.GetAbilityValue01();
			} else if (  EquipmentInfo.GetAbility01() == EEquipmentAbility.E_ePenetrationRate ) {
				m_AllAbilityValue[5] += EquipmentInfo.GetAbilityValue01();
			} else if (  EquipmentInfo.GetAbility01() == EEquipmentAbility.E_eReloadSpeed ) {
				m_AllAbilityValue[6] += EquipmentInfo.GetAbilityValue01();
			} else if (  EquipmentInfo.GetAbility01() == EEquipmentAbility.E_eExtraScore ) {
				m_AllAbilityValue[7] += EquipmentInfo.GetAbilityValue01();
			} else if (  EquipmentInfo.GetAbility01() == EEquipmentAbility.E_eExtraGold ) {
				m_AllAbilityValue[8] += EquipmentInfo.GetAbilityValue01();
			} else if (  EquipmentInfo.GetAbility01() == EEquipmentAbility.E_eExtraBullet ) {
				m_AllAbilityValue[9] += EquipmentInfo.GetAbilityValue01();
			} else if (  EquipmentInfo.GetAbility01() == EEquipmentAbility.E_eExtraDefensivePower ) {
				m_AllAbilityValue[12] += EquipmentInfo.GetAbilityValue01();
			} else if (  EquipmentInfo.GetAbility01() == EEquipmentAbility.E_eAbsorbHP ) {
				m_AllAbilityValue[13] += EquipmentInfo.GetAbilityValue01();
			} else if (  EquipmentInfo.GetAbility01() == EEquipmentAbility.E_eAddDamageToHost ) {
				m_AllAbilityValue[16] += EquipmentInfo.GetAbilityValue01();
			} else if (  EquipmentInfo.GetAbility01() == EEquipmentAbility.E_eShieldAtCollision ) {
				m_AllAbilityValue[15] += EquipmentInfo.GetAbilityValue01();
			} else if (  EquipmentInfo.GetAbility01() == EEquipmentAbility.E_eFireSkillDamageIncrease ) {
				m_AllAbilityValue[14] += EquipmentInfo.GetAbilityValue01();
			}
			
			if ( EquipmentInfo.GetAbility02() == EEquipmentAbility.E_eAttackBoost ) {
				m_AllAbilityValue[1] += EquipmentInfo.GetAbilityValue02();
			} else if (  EquipmentInfo.GetAbility02() == EEquipmentAbility.E_eFireRateBoost ) {
				m_AllAbilityValue[2] += EquipmentInfo.GetAbilityValue02();
			} else if (  EquipmentInfo.GetAbility02() == EEquipmentAbility.E_eLightningAttack ) {
				m_AllAbilityValue[3] += EquipmentInfo.GetAbilityValue02();
			} else if (  EquipmentInfo.GetAbility02() == EEquipmentAbility.E_eFireAttack ) {
				m_AllAbilityValue[4] += EquipmentInfo.GetAbilityValue02();
			} else if (  EquipmentInfo.GetAbility02() == EEquipmentAbility.E_ePenetrationRate ) {
				m_AllAbilityValue[5] += EquipmentInfo.GetAbilityValue02();
			} else if (  EquipmentInfo.GetAbility02() == EEquipmentAbility.E_eReloadSpeed ) {
				m_AllAbilityValue[6] += EquipmentInfo.GetAbilityValue02();
			} else if (  EquipmentInfo.GetAbility02() == EEquipmentAbility.E_eExtraScore ) {
				m_AllAbilityValue[7] += EquipmentInfo.GetAbilityValue02();
			} else if (  EquipmentInfo.GetAbility02() == EEquipmentAbility.E_eExtraGold ) {
				m_AllAbilityValue[8] += EquipmentInfo.GetAbilityValue02();
			} else if (  EquipmentInfo.GetAbility02() == EEquipmentAbility.E_eExtraBullet ) {
				m_AllAbilityValue[9] += EquipmentInfo.GetAbilityValue02();
			} else if (  EquipmentInfo.GetAbility02() == EEquipmentAbility.E_eExtraDefensivePower ) {
				m_AllAbilityValue[12] += EquipmentInfo.GetAbilityValue02();
			} else if (  EquipmentInfo.GetAbility02() == EEquipmentAbility.E_eAbsorbHP ) {
				m_AllAbilityValue[13] += EquipmentInfo.GetAbilityValue02();
			} else if (  EquipmentInfo.GetAbility02() == EEquipmentAbility.E_eAddDamageToHost ) {
				m_AllAbilityValue[16] += EquipmentInfo.GetAbilityValue02();
			} else if (  EquipmentInfo.GetAbility02() == EEquipmentAbility.E_eShieldAtCollision ) {
				m_AllAbilityValue[15] += EquipmentInfo.GetAbilityValue02();
			} else if (  EquipmentInfo.GetAbility02() == EEquipmentAbility.E_eFireSkillDamageIncrease ) {
				m_AllAbilityValue[14] += EquipmentInfo.GetAbilityValue02();
			}
			
			if ( EquipmentInfo.GetAbility03() == EEquipmentAbility.E_eAttackBoost ) {
				m_AllAbilityValue[1] += EquipmentInfo.GetAbilityValue03();
			} else if (  EquipmentInfo.GetAbility03() == EEquipmentAbility.E_eFireRateBoost ) {
				m_AllAbilityValue[2] += EquipmentInfo.GetAbilityValue03();
			} else if (  EquipmentInfo.GetAbility03() == EEquipmentAbility.E_eLightningAttack ) {
				m_AllAbilityValue[3] += EquipmentInfo.GetAbilityValue03();
			} else if (  EquipmentInfo.GetAbility03() == EEquipmentAbility.E_eFireAttack ) {
				m_AllAbilityValue[4] += EquipmentInfo.GetAbilityValue03();
			} else if (  EquipmentInfo.GetAbility03() == EEquipmentAbility.E_ePenetrationRate ) {
				m_AllAbilityValue[5] += EquipmentInfo.GetAbilityValue03();
			} else if (  EquipmentInfo.GetAbility03() == EEquipmentAbility.E_eReloadSpeed ) {
				m_AllAbilityValue[6] += EquipmentInfo.GetAbilityValue03();
			} else if (  EquipmentInfo.GetAbility03() == EEquipmentAbility.E_eExtraScore ) {
				m_AllAbilityValue[7] += EquipmentInfo.GetAbilityValue03();
			} else if (  EquipmentInfo.GetAbility03() == EEquipmentAbility.E_eExtraGold ) {
				m_AllAbilityValue[8] += EquipmentInfo.GetAbilityValue03();
			} else if (  EquipmentInfo.GetAbility03() == EEquipmentAbility.E_eExtraBullet ) {
				m_AllAbilityValue[9] += EquipmentInfo.GetAbilityValue03();
			} else if (  EquipmentInfo.GetAbility03() == EEquipmentAbility.E_eExtraDefensivePower ) {
				m_AllAbilityValue[12] += EquipmentInfo.GetAbilityValue03();
			} else if (  EquipmentInfo.GetAbility03() == EEquipmentAbility.E_eAbsorbHP ) {
				m_AllAbilityValue[13] += EquipmentInfo.GetAbilityValue03();
			} else if (  EquipmentInfo.GetAbility03() == EEquipmentAbility.E_eAddDamageToHost ) {
				m_AllAbilityValue[16] += EquipmentInfo.GetAbilityValue03();
			} else if (  EquipmentInfo.GetAbility03() == EEquipmentAbility.E_eShieldAtCollision ) {
				m_AllAbilityValue[15] += EquipmentInfo.GetAbilityValue03();
			} else if (  EquipmentInfo.GetAbility03() == EEquipmentAbility.E_eFireSkillDamageIncrease ) {
				m_AllAbilityValue[14] += EquipmentInfo.GetAbilityValue03();
			}
		}
	}
	
	/// <summary>
	/// Total of one ability type over all equipped slots. For example, E_eExtraGold of 5 on slot 0
	/// and 2.5 on slot 2 gives 7.5. Returns 0 when nothing equipped has the ability.
	/// </summary>
	public float GetAbilityValue(EEquipmentAbility Ability)
	{
		float value = 0.0f;
		
		MYEquipmentInfo EquipmentInfo = GetMyEquipmentInfoBySlot(0);
		if ( EquipmentInfo != null ) {
			value += GetAbilityValue2(EquipmentInfo, Ability);
		}
		
		EquipmentInfo = GetMyEquipmentInfoBySlot(1);
		if ( EquipmentInfo != null ) {
			value += GetAbilityValue2(EquipmentInfo, Ability);
		}
		
		EquipmentInfo = GetMyEquipmentInfoBySlot(2);
		if ( EquipmentInfo != null ) {
			value += GetAbilityValue2(EquipmentInfo, Ability);
		}
		
		return value;
	}
	
	/// <summary>
	/// Multiplies the unscaled value by a percentage from the account table, keyed by the user's
	/// account grade and the item's Grade. With a table value of 80, 12.34 becomes 9.872. The item
	/// is looked up by EquipIndex in the DataManager's list, so it must be present there.
	/// </summary>
	private float GetAbilityLimitValue(float EquipAbility, int EquipIndex)
	{
		float LimitPercent = ObjectManagerScript.AccountTableScript.GetAccountEquipmentLimitValue(DataManager.Instance().m_MyUserInfo.GetAccountGradeValue(), DataManager.Instance().m_MyEquipmentList.GetMyEquipmentInfoByIndex(EquipIndex).Grade) * 0.01f;
		return EquipAbility * LimitPercent;
	}
	
	/// <summary>
	/// Checks all three positions independently, so an item that carries the same ability twice
	/// counts both.
	/// </summary>
	private float GetAbilityValue2(MYEquipmentInfo EquipmentInfo, EEquipmentAbility Ability)
	{
		float value = 0.0f;
		
		if ( EquipmentInfo != null ) {
			if ( EquipmentInfo.GetAbility01() == Ability ) {
				value += EquipmentInfo.GetAbilityValue01();
			}
			if ( EquipmentInfo.GetAbility02() == Ability ) {
				value += EquipmentInfo.GetAbilityValue02();
			}
			if ( EquipmentInfo.GetAbility03() == Ability ) {
				value += EquipmentInfo.GetAbilityValue03();
			}
		}
		
		return value;
	}
	
	/// <summary>
	/// Sets the direction flag before sorting because the comparator reads it on every comparison.
	/// SortByQuality and SortByLevel follow the same pattern.
	/// </summary>
	public void SortByDate(bool desc)
	{
		MyEquipSortDateDesc = desc;
		m_EquipmentList.Sort(SortWeaponByDate);
	}

	public void SortByQuality(bool desc)
	{
		MyEquipSortQualityDesc = desc;
		m_EquipmentList.Sort(SortWeaponByQuality);
	}

	public void SortByLevel(bool desc)
	{
		MyEquipSortLevelDesc = desc;
		m_EquipmentList.Sort(SortWeaponByLevel);
	}
	
	/// <summary>
	/// Equal dates return 0 in both directions. List.Sort does not keep the original order of
	/// such items.
	/// </summary>
	public int SortWeaponByDate(MYEquipmentInfo a, MYEquipmentInfo b)
	{
		// Returning 1 places a after b, so in descending mode larger GetDate values come first.
		if(MyEquipSortDateDesc) {
			if(a.GetDate < b.GetDate) {
				return 1;
			} else if(a.GetDate == b.GetDate) {
				return 0;
			} else {
				return -1;
			}
		} else {
			if(a.GetDate > b.GetDate) 
	        {
	            return 1;
	        }
			else if(a.GetDate == b.GetDate) return 0;
			else return -1;
		}
	}
	
	/// <summary>
	/// Orders by Grade, then Quality, then GetDate. The direction flag flips Grade and Quality, but
	/// the GetDate tie-break puts larger values first in both directions.
	/// </summary>
	public int SortWeaponByQuality(MYEquipmentInfo a, MYEquipmentInfo b)
	{
		if(MyEquipSortQualityDesc) {
			if(a.Grade < b.Grade) {
				return 1;
			} else if(a.Grade == b.Grade) {
				if(a.Quality < b.Quality) {
					return 1;
				} else if(a.Quality == b.Quality) {
					if (a.GetDate < b.GetDate) {
						return 1;
					} else if (a.GetDate == b.GetDate) {
						return 0;
					} else {
						return -1;
					}
				} else {
					return -1;
				}
			} else {
				return -1;
			}
		} else {
			if(a.Grade > b.Grade) {
				return 1;
			} else if(a.Grade == b.Grade) {
				if(a.Quality > b.Quality) {
					return 1;
				} else if(a.Quality == b.Quality) {
					if (a.GetDate < b.GetDate) {
						return 1;
					} else if (a.GetDate == b.GetDate) {
						return 0;
					} else {
						return -1;
					}
				} else {
					return -1;
				}
			} else {
				return -1;
			}
		}
	}
	
	/// <summary>
	/// Orders by the level from GetEquipLv, then Grade, then Quality, then GetDate. As in
	/// SortWeaponByQuality, only the first three keys follow the direction flag, and a larger
	/// GetDate always comes first.
	/// </summary>
	public int SortWeaponByLevel(MYEquipmentInfo a, MYEquipmentInfo b)
	{
		if(MyEquipSortLevelDesc) {
			if(a.GetEquipLv() < b.GetEquipLv()) {
				return 1;
			} else if(a.GetEquipLv() == b.GetEquipLv()) {
				if(a.Grade < b.Grade) {
					return 1;
				} else if(a.Grade == b.Grade) {
					if(a.Quality < b.Quality) {
						return 1;
					} else if(a.Quality == b.Quality) {
						if (a.GetDate < b.GetDate) {
							return 1;
						} else if (a.GetDate == b.GetDate) {
							return 0;
						} else {
							return -1;
						}
					} else {
						return -1;
					}
				} else {
					return -1;
				}
			} else {
				return -1;
			}
		} else {
			if(a.GetEquipLv() > b.GetEquipLv()) {
				return 1;
			} else if(a.GetEquipLv() == b.GetEquipLv()) {
				if(a.Grade > b.Grade) {
					return 1;
				} else if(a.Grade == b.Grade) {
					if(a.Quality > b.Quality) {
						return 1;
					} else if(a.Quality == b.Quality) {
						if (a.GetDate < b.GetDate) {
							return 1;
						} else if (a.GetDate == b.GetDate) {
							return 0;
						} else {
							return -1;
						}
					} else {
						return -1;
					}
				} else {
					return -1;
				}
			} else {
				return -1;
			}
		}
	}
	
	/// <summary>
	/// Any non-zero IsLock locks and 0 unlocks. Unknown indices are ignored.
	/// </summary>
	public void SetEquipLock(int EquipIndex, int IsLock)
	{
		MYEquipmentInfo EquipmentInfo = GetMyEquipmentInfoByIndex(EquipIndex);
		
		if ( EquipmentInfo != null ) {
			if ( IsLock == 0 ) {
				EquipmentInfo.IsLock = false;
			} else {
				EquipmentInfo.IsLock = true;
			}
		}
	}
	
	public int[] GetEquipAddExp()
	{
		return m_EquipAddExp;
	}
	
	public void SetResultEquipAddExp(int[] EquipAddExp)
	{
		m_EquipAddExp = EquipAddExp;
	}
	
	/// <summary>
	/// Writes the new level using the item's existing offset rather than drawing a new one, and
	/// sets Exp to the total experience. Unlike SetMyEquipmentLv, it does not set IsLevelUp.
	/// Unknown indices are ignored.
	/// </summary>
	public void UpdateEquipLv(int EquipIndex, int EquipLv, int EquipAddExp, int EquipTotalExp)
	{
		MYEquipmentInfo EquipmentInfo = GetMyEquipmentInfoByIndex(EquipIndex);
		
		if ( EquipmentInfo != null ) {
			EquipmentInfo.EquipLv2 = EquipLv + EquipmentInfo.EquipLvCheckSum;
			EquipmentInfo.Exp = EquipTotalExp;
		}
	}
	
	/// <summary>
	/// Scans in list order for the first pair of owned items that share an EquipnSN but have
	/// different EquipIndex values. Both must be unattached and unlocked, and the first one must
	/// have a Grade below 6. Outputs 0 and 0 when no pair exists. For example, items (EquipIndex
	/// 11, EquipnSN 7), (12, 9) and (13, 7) give 11 and 13.
	/// </summary>
	public void GetComposeEquipment(ref int EquipmentIndex1, ref int EquipmentIndex2)
	{
		EquipmentIndex1 = 0;
		EquipmentIndex2 = 0;
		
		// Runs in quadratic time over the list, with an attachment query for each candidate, and
		// returns on the first pair found.
		for ( int p1 = 0; p1 < m_EquipmentList.Count; ++p1 ) {
			
			int EquipIndex1 = m_EquipmentList[p1].EquipIndex;
			
			if ( !IsAttachedEquipment(EquipIndex1) && !m_EquipmentList[p1].IsLock && m_EquipmentList[p1].Grade < 6 ) {
				int EquipSn1 = m_EquipmentList[p1].EquipnSN;
				
				for ( int p2 = 0; p2 < m_EquipmentList.Count; ++p2 ) {
					int EquipIndex2_ = m_EquipmentList[p2].EquipIndex;
					int EquipSn2 = m_EquipmentList[p2].EquipnSN;
			
					if ( !IsAttachedEquipment(EquipIndex2_) && !m_EquipmentList[p2].IsLock && m_EquipmentList[p1].Grade < 6 && EquipIndex1 != EquipIndex2_ && EquipSn1 == EquipSn2 ) {
						EquipmentIndex1 = EquipIndex1;
						EquipmentIndex2 = EquipIndex2_;
						return;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Asks the character list whether any character uses this index. The character name that the
	/// call fills in is discarded.
	/// </summary>
	public bool IsAttachedEquipment(int EquipmentIndex)
	{
		string CharacterName = string.Empty;
		bool bEquiped = GameScript.GetDataManager().m_MyCharacterList.GetIsEquipUseByIndex(EquipmentIndex, ref CharacterName);
		
		return bEquiped;
	}
}
