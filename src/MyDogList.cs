/*
 * Keeps the player's owned dogs as a list of MYDogInfo entries, with an inventory cap held in a
 * MyVar_int that starts at 10. Entries enter through AddMyDogInfo, which fills category and grade
 * from the dog table. They are then found, updated, locked or deleted by their DogIndex key. Level
 * and ability numbers are stored with a random offset added, and a companion field holds that
 * offset; the getters on MYDogInfo subtract it back, so each value and its offset must be written
 * together. Each sort method first sets a direction flag, then hands one of three comparators to
 * List.Sort.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyDogList : BaseObject 
{
	/// <summary>
	/// Direction flags read by the comparators. Each Sort method sets its flag just before sorting,
	/// so a comparator called directly uses whatever direction was last set.
	/// </summary>
	private bool SortDateDesc = false;
	private bool SortQualityDesc = false;
	private bool SortLevelDesc = false;


	/// <summary>
	/// Public and holding references. AddMyDogInfo stores the caller's object itself, so later
	/// edits by the caller show up here.
	/// </summary>
	public List<MYDogInfo> m_DogList = new List<MYDogInfo>();	
	private MyVar_int m_MaxInvenCount;

	public MyDogList()
	{
		// Awake runs before the cap is created, so it cannot rely on m_MaxInvenCount.
		Awake();
		
		//인벤최대개수
		m_MaxInvenCount = new MyVar_int();		
		m_MaxInvenCount.MyVar = 10;
	}
	
	~MyDogList() 
	{
		// The field is cleared after RemoveValue, so the null check makes a second pass do
		// nothing.
		if (m_MaxInvenCount != null)
		{
			m_MaxInvenCount.RemoveValue();
			m_MaxInvenCount = null;
		}
	}

	//-----------------------------------------------------------------------------------------------
	public void Init()
	{
		// Empties the owned list only; the inventory cap and sort flags keep their values.
		m_DogList.Clear();		
	}
	
	//-----------------------------------------------------------------------------------------------
	public void AddMyDogInfo(MYDogInfo info)
	{
		// Looks up the table row by serial number. A dog whose DogSN has no row is dropped without
		// notice, and the passed object is edited in place before being stored.
		SearchDogTable.DogInfo BaseInfo = ObjectManagerScript.SearchDogTableScript.GetDogInfoBySN(info.DogSN);
		if(BaseInfo != null)
		{
			info.Category = BaseInfo.Category; 
			info.Grade = BaseInfo.Grade;	
			m_DogList.Add(info);
		}		
	}
	
	//-----------------------------------------------------------------------------------------------
	public void End()
	{
	}

	//-----------------------------------------------------------------------------------------------
	public int  GetMaxInvenCount()
	{
		// Nothing in this class compares the cap with GetMyDogCount, so adding past it is not
		// blocked here.
		return m_MaxInvenCount.MyVar;
	}
	
	//-----------------------------------------------------------------------------------------------
	public void  SetMaxInvenCount(int MaxInvenCount)
	{
		m_MaxInvenCount.MyVar = MaxInvenCount;
	}
	

	/*******************************************************************************/
	/* 보유 */
	/*******************************************************************************/
	public int GetMyDogCount()
	{
		return m_DogList.Count;
	}
	
	public MYDogInfo GetMyDogInfo(int index)
	{
		// Position in the current list order, which changes after any sort; out-of-range positions
		// give null.
		if (index < 0 || index >= m_DogList.Count)
			return null;
		
		return m_DogList[index];
	}
	
	public MYDogInfo GetMyDogInfoByIndex(int DogIndex)
	{
		// Linear search on the DogIndex key; returns the first match, or null when none.
		for(int i=0; i< m_DogList.Count; ++i)
		{
			if(m_DogList[i].DogIndex == DogIndex)
				return m_DogList[i];
		}
		return null;
	}
	
	public void DeleteMyDog(int DogIndex)
	{
		MYDogInfo tempInfo = GetMyDogInfoByIndex(DogIndex);
		// When no dog matches, Remove receives null and removes nothing unless a null entry was
		// stored.
		m_DogList.Remove (tempInfo);
	}
	
	public void SetMyDogLv(int DogIndex, int Lv)
	{
		for(int i=0; i<m_DogList.Count; ++i)
		{
			if(m_DogList[i].DogIndex == DogIndex)
			{
				// Unity's integer Random.Range excludes the upper bound, so the offset is 10 to
				// 9999. Example: level 7 with offset 500 stores Lv2 507, and GetDogLv returns 507
				// - 500 = 7.
				int CheckSum = Random.Range(10, 10000);
				m_DogList[i].LvCheckSum = CheckSum;
				m_DogList[i].Lv2 = Lv + CheckSum;
				// Stops at the first match; a DogIndex that is not found changes nothing.
				break;
			}
		}
	}
	public void SetMyDogLvAndDefaultAbility(int DogIndex, int Lv, int Exp, int DefaultAbility01, int DefaultAbility02, int DefaultAbility03)
	{
		for(int i=0; i<m_DogList.Count; ++i)
		{
			if(m_DogList[i].DogIndex == DogIndex)
			{
				int CheckSum = Random.Range(10, 10000);
				m_DogList[i].LvCheckSum = CheckSum;
				m_DogList[i].Lv2 = Lv + CheckSum;				
				m_DogList[i].Exp = Exp;
				// Each ability gets its own offset. The int offset is added to the float value,
				// and the matching getter subtracts the same offset.
				m_DogList[i].DefaultAbilityValue01CheckSum =  Random.Range(10, 10000);
				m_DogList[i].DefaultAbilityValue01 = DefaultAbility01 + m_DogList[i].DefaultAbilityValue01CheckSum;
				m_DogList[i].DefaultAbilityValue02CheckSum =  Random.Range(10, 10000);
				m_DogList[i].DefaultAbilityValue02 = DefaultAbility02 + m_DogList[i].DefaultAbilityValue02CheckSum;
				m_DogList[i].DefaultAbilityValue03CheckSum =  Random.Range(10, 10000);
				m_DogList[i].DefaultAbilityValue03 = DefaultAbility03 + m_DogList[i].DefaultAbilityValue03CheckSum;
				break;
			}
		}
	}
	
	public void SetMyDogSpecialAbility(int DogIndex, int SpecialAbility01, int SpecialAbility02, int SpecialAbility03)
	{
		for(int i=0; i<m_DogList.Count; ++i)
		{
			if(m_DogList[i].DogIndex == DogIndex)
			{
				// A packed value holds the ability kind in the millions and its amount below.
				// Example: 3000025 gives kind 3 and amount 25, stored as 25 plus the new offset.
				// Zero or negative leaves that slot as it was.
				if(SpecialAbility01 > 0)
				{
					m_DogList[i].SpecialAbility01 = (EDogAbility)(SpecialAbility01 / 1000000);
					m_DogList[i].SpecialAbilityValue01CheckSum =  Random.Range(10, 10000);
					int tempValue = SpecialAbility01 % 1000000;
					m_DogList[i].SpecialAbilityValue01 = tempValue + m_DogList[i].SpecialAbilityValue01CheckSum; 
				}
				if(SpecialAbility02 > 0)
				{
					m_DogList[i].SpecialAbility02 = (EDogAbility)(SpecialAbility02 / 1000000);
					m_DogList[i].SpecialAbilityValue02CheckSum =  Random.Range(10, 10000);
					int tempValue = SpecialAbility02 % 1000000;
					m_DogList[i].SpecialAbilityValue02 = tempValue + m_DogList[i].SpecialAbilityValue02CheckSum; 
				}
				if(SpecialAbility03 > 0)
				{
					m_DogList[i].SpecialAbility03 = (EDogAbility)(SpecialAbility03 / 1000000);
					m_DogList[i].SpecialAbilityValue03CheckSum =  Random.Range(10, 10000);
					int tempValue = SpecialAbility03 % 1000000;
					m_DogList[i].SpecialAbilityValue03 = tempValue + m_DogList[i].SpecialAbilityValue03CheckSum; 
				}
				break;
			}
		}
	}

	//정렬 관련
	//-----------------------------------------------------------------------------------------------
	public void	SortByDate(bool desc)
	{
		// The flag must be set before Sort because the comparator reads it on every call.
		SortDateDesc = desc;
		m_DogList.Sort(SortWeaponByDate);
	}

	//-----------------------------------------------------------------------------------------------
	public void SortByQuality(bool desc)
	{
		SortQualityDesc = desc;
		m_DogList.Sort(SortWeaponByQuality);
	}

	//-----------------------------------------------------------------------------------------------
	public void	SortByLevel(bool desc)
	{
		SortLevelDesc = desc;
		m_DogList.Sort(SortWeaponByLevel);
	}

	//데이트 비교
	//-----------------------------------------------------------------------------------------------
	public int SortWeaponByDate(MYDogInfo a, MYDogInfo b)
	{
		if(SortDateDesc)
		{
			// Descending puts the larger GetDate first by answering 1 when a's date is smaller.
			if(a.GetDate < b.GetDate)		return 1;
			if(a.GetDate == b.GetDate) 		return 0;
			return -1;
		}		
		else
		{
			if(a.GetDate > b.GetDate)		return 1;		
			if(a.GetDate == b.GetDate) 		return 0;
			return -1;
		}
	}
	
	//퀄리티, 데이트 비교
	//-----------------------------------------------------------------------------------------------
	public int SortWeaponByQuality(MYDogInfo a, MYDogInfo b)
	{
		// Compares Grade, then Quality, then GetDate, following the direction flag for the first
		// two keys.
		if(SortQualityDesc)
		{
			if(a.Grade < b.Grade)			return 1;
			else if(a.Grade == b.Grade)
			{
				if(a.Quality < b.Quality)  		return 1;
				else if(a.Quality == b.Quality) 
				{
					if (a.GetDate < b.GetDate)		return 1;
					else if (a.GetDate == b.GetDate) return 0;
					return -1;
				}
				return -1;
			}
			return -1;
		}
		else
		{
			if(a.Grade > b.Grade)  		return 1;
			else if(a.Grade == b.Grade)
			{
				if(a.Quality > b.Quality)  		return 1;
				else if(a.Quality == b.Quality)
				{
					// The date tie-break is the same in both branches: the larger GetDate sorts
					// first even when Grade and Quality run ascending.
					if (a.GetDate < b.GetDate)		return 1;
					else if (a.GetDate == b.GetDate) return 0;
					return -1;
				}
				return -1;
			}
			return -1;
		}
	}
	
	//레벨, 퀄리티, 데이트 비교
	//-----------------------------------------------------------------------------------------------
	public int SortWeaponByLevel(MYDogInfo a, MYDogInfo b)
	{
		// Puts the decoded level first, ahead of Grade, Quality and GetDate; GetDogLv is
		// recomputed on each comparison.
		if(SortLevelDesc)
		{
			if(a.GetDogLv() < b.GetDogLv())	return 1;
			else if(a.GetDogLv() == b.GetDogLv())
			{
				if(a.Grade < b.Grade)			return 1;
				else if(a.Grade == b.Grade)
				{
					if(a.Quality < b.Quality)  		return 1;
					else if(a.Quality == b.Quality) 
					{
						if (a.GetDate < b.GetDate)		return 1;
						else if (a.GetDate == b.GetDate) return 0;
						return -1;
					}
					return -1;
				}
				return -1;
			}
			return -1;
		}
		else
		{
			if(a.GetDogLv() > b.GetDogLv())	return 1;
			else if(a.GetDogLv() == b.GetDogLv())
			{
				if(a.Grade > b.Grade)  			return 1;
				else if(a.Grade == b.Grade)
				{
					if(a.Quality > b.Quality)  		return 1;
					else if(a.Quality == b.Quality)
					{
						// As in SortWeaponByQuality, the final date key puts the larger GetDate
						// first in either direction.
						if (a.GetDate < b.GetDate)		return 1;
						else if (a.GetDate == b.GetDate) return 0;
						return -1;
					}
					return -1;
				}
				return -1;
			}
			return -1;
		}
	}

	//-----------------------------------------------------------------------------------------------
	public void SetDogLock(int DogIndex, int IsLock)
	{
		MYDogInfo tempInfo = GetMyDogInfoByIndex(DogIndex);
		if(tempInfo != null)
		{
			// Any nonzero IsLock locks; an unknown DogIndex is ignored.
			if(IsLock == 0)
				tempInfo.IsLock = false;
			else
				tempInfo.IsLock = true;
		}
	}

		//-----------------------------------------------------------------------------------------------
	// 애견 정보
	//-----------------------------------------------------------------------------------------------
	public class MYDogInfo
	{
		/// <summary>
		/// DogSN picks the table row in AddMyDogInfo; DogIndex is the key that each lookup by index
		/// in MyDogList matches on.
		/// </summary>
		public int		DogSN;		//	Dog_SN
		public int		DogIndex; 				// 키
		
		/// <summary>
		/// Lv2 holds level plus LvCheckSum; read the level through GetDogLv rather than Lv2.
		/// </summary>
		public int		Lv2;		//	Lv+LvCheckSum	
		public int		LvCheckSum;			//	LvChecksum
		public int		Exp;		//경험치
		public float 	DefaultAbilityValue01;	// 금탐색(%)
		public int		DefaultAbilityValue01CheckSum;
		public float 	DefaultAbilityValue02;	// 무기추가획득량(%)
		public int		DefaultAbilityValue02CheckSum;
		public float 	DefaultAbilityValue03;	// 아이템추가획득량(%)
		public int		DefaultAbilityValue03CheckSum;
		/// <summary>
		/// Filled by SetMyDogSpecialAbility from the millions part of a packed value; each value
		/// field pairs with the checksum below it.
		/// </summary>
		public EDogAbility SpecialAbility01;	 	// 속성 Enum
		public int	SpecialAbilityValue01;
		public int		SpecialAbilityValue01CheckSum;
		public EDogAbility SpecialAbility02;		// 속성 Enum
		public int	SpecialAbilityValue02;
		public int		SpecialAbilityValue02CheckSum;
		public EDogAbility SpecialAbility03;		// 속성 Enum
		public int	SpecialAbilityValue03;
		public int		SpecialAbilityValue03CheckSum;
		/// <summary>
		/// Compared as a plain double by all three sorts, with equal values treated as ties.
		/// </summary>
		public double	GetDate;	//	GET_DOG_DATE DOUBLE
		
		public int Quality;
		public int Category;
		public int Grade;
		
		public bool IsNew;
		public bool IsLock;
		
		public void Set(MYDogInfo info)
		{
			// Copies every field including the offsets, so the stored sums and their offsets stay
			// matched and the getters give the same results as on the source.
			DogSN 						= info.DogSN;
			DogIndex					= info.DogIndex;		
			LvCheckSum 					= info.LvCheckSum;
			Lv2 						= info.Lv2;
			Exp							= info.Exp;
			DefaultAbilityValue01 		= info.DefaultAbilityValue01; // 금탐색(%)
			DefaultAbilityValue01CheckSum = info.DefaultAbilityValue01CheckSum;
			DefaultAbilityValue02 		= info.DefaultAbilityValue02; // 무기추가획득량(%)
			DefaultAbilityValue02CheckSum = info.DefaultAbilityValue02CheckSum;
			DefaultAbilityValue03 		= info.DefaultAbilityValue03; // 아이템추가획득량(%)
			DefaultAbilityValue03CheckSum = info.DefaultAbilityValue03CheckSum;
			SpecialAbility01 			= info.SpecialAbility01;  // 속성 Enum
			SpecialAbilityValue01 		= info.SpecialAbilityValue01;
			SpecialAbilityValue01CheckSum = info.SpecialAbilityValue01CheckSum;
			SpecialAbility02 			= info.SpecialAbility02;  // 속성 Enum
			SpecialAbilityValue02 		= info.SpecialAbilityValue02;
			SpecialAbilityValue02CheckSum = info.SpecialAbilityValue02CheckSum;
			SpecialAbility03 			= info.SpecialAbility03;  // 속성 Enum
			SpecialAbilityValue03 		= info.SpecialAbilityValue03;
			SpecialAbilityValue03CheckSum = info.SpecialAbilityValue03CheckSum;
			GetDate 					= info.GetDate;	//	GET_DOG_DATE DOUBLE
			Quality						= info.Quality;
			Category 					= info.Category;	//	강아지 기호
			Grade						= info.Grade;	//	강아지 등급
			IsNew						= info.IsNew;
			IsLock						= info.IsLock;
		}



		public int GetDogLv()
		{
			return Lv2 - LvCheckSum;
		}	

		public float GetDefaultAbilityValue01()
		{
			return DefaultAbilityValue01 - DefaultAbilityValue01CheckSum;	
		}
		public float GetDefaultAbilityValue02()
		{
			return DefaultAbilityValue02 - DefaultAbilityValue02CheckSum;	
		}
		public float GetDefaultAbilityValue03()
		{
			return DefaultAbilityValue03 - DefaultAbilityValue03CheckSum;	
		}
		
		public EDogAbility	GetSpecialAbility01()
		{
			return SpecialAbility01;	
		}
		public float GetSpecialAbilityValue01()
		{
			return SpecialAbilityValue01 - SpecialAbilityValue01CheckSum;	
		}
		public EDogAbility	GetSpecialAbility02()
		{
			return SpecialAbility02;	
		}
		public float GetSpecialAbilityValue02()
		{
			return SpecialAbilityValue02 - SpecialAbilityValue02CheckSum;	
		}
		public EDogAbility	GetSpecialAbility03()
		{
			return SpecialAbility03;	
		}
		public float GetSpecialAbilityValue03()
		{
			return SpecialAbilityValue03 - SpecialAbilityValue03CheckSum;	
		}
		
		/// <summary>
		/// Adds the first default ability to each special ability that counts for gold (Type 0) in
		/// the given Region.
		/// </summary>
		public float GetAllGoldAbility(int Region)
		{
			float retValue = GetDefaultAbilityValue01();
			retValue += GetSpecialAbility(GetSpecialAbility01(), GetSpecialAbilityValue01(), 0, Region);
			retValue += GetSpecialAbility(GetSpecialAbility02(), GetSpecialAbilityValue02(), 0, Region);
			retValue += GetSpecialAbility(GetSpecialAbility03(), GetSpecialAbilityValue03(), 0, Region);
			return retValue;
		}
		public float GetAllWeaponAbility(int Region)
		{
			// Same sum as GetAllGoldAbility, using the second default ability and Type 1.
			float retValue = GetDefaultAbilityValue02();
			retValue += GetSpecialAbility(GetSpecialAbility01(), GetSpecialAbilityValue01(), 1, Region);
			retValue += GetSpecialAbility(GetSpecialAbility02(), GetSpecialAbilityValue02(), 1, Region);
			retValue += GetSpecialAbility(GetSpecialAbility03(), GetSpecialAbilityValue03(), 1, Region);
			return retValue;
		}
		public float GetAllEquipAbility(int Region)
		{
			// Same sum again, using the third default ability and Type 2.
			float retValue = GetDefaultAbilityValue03();
			retValue += GetSpecialAbility(GetSpecialAbility01(), GetSpecialAbilityValue01(), 2, Region);
			retValue += GetSpecialAbility(GetSpecialAbility02(), GetSpecialAbilityValue02(), 2, Region);
			retValue += GetSpecialAbility(GetSpecialAbility03(), GetSpecialAbilityValue03(), 2, Region);
			return retValue;
		}
		
		/// <summary>
		/// Returns Value when the ability is a chapter bonus matching Region or a search bonus
		/// matching Type, otherwise 0. Chapter bonuses ignore Type, so E_IncreaseChaptor02 with
		/// amount 5 and Region 2 adds 5 to the gold, weapon and equip totals alike. A Region
		/// outside 1 to 5 matches no chapter.
		/// </summary>
		private float GetSpecialAbility(EDogAbility Ability, float Value, int Type, int Region)
		{
			float retValue = 0f;
			if(Ability == EDogAbility.E_IncreaseChaptor01 && Region == 1)
				retValue += Value;
			else if(Ability == EDogAbility.E_IncreaseChaptor02 && Region == 2)
				retValue += Value;
			else if(Ability == EDogAbility.E_IncreaseChaptor03 && Region == 3)
				retValue += Value;
			else if(Ability == EDogAbility.E_IncreaseChaptor04 && Region == 4)
				retValue += Value;
			else if(Ability == EDogAbility.E_IncreaseChaptor05 && Region == 5)
				retValue += Value;
			else if(Ability == EDogAbility.E_IncreaseGoldSearch && Type == 0)
				retValue += Value;
			else if(Ability == EDogAbility.E_IncreaseWeaponSearch && Type == 1)
				retValue += Value;
			else if(Ability == EDogAbility.E_IncreaseEquipSearch && Type == 2)
				retValue += Value;
			return retValue;
		}		

	}
}
