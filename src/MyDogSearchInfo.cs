/*
 * Tracks the player's dog searches, one record per region, together with the reward from a
 * finished search. Records enter through AddSearchInfo, which keeps only regions that the search
 * table can resolve. UpdateSearchInfo then changes records in place. The count queries compare
 * each playing record's CompleteTime with the current game time. The reward side holds up to two
 * items, an experience gain and a snapshot of the rewarded dog's index, level and experience, all
 * set and read through paired setters and getters.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyDogSearchInfo : BaseObject
{
    private int m_DogAddExp = 0;
    private int m_RewardItemType = 0;
    private int m_RewardItemDetailType = 0;
    private int m_RewardItemAmount = 0;

    private int m_RewardItemType2 = 0;
    private int m_RewardItemDetailType2 = 0;
    private int m_RewardItemAmount2 = 0;

    private int m_RewardDogIndex = 0;
    private int m_DogLv = 0;
    private int m_DogExp = 0;

    private List<DogSearchInfo> m_DogSearchInfoList = new List<DogSearchInfo>();
    private string m_RewardItemName = string.Empty;
    private string m_RewardItemName2 = string.Empty;

    private List<int> m_CurrentRegionList = new List<int>();
    private List<int> m_EnableRegionList = new List<int>();

    /// <summary>
    /// State is compared against MyDogInfo.SearchState values. StartTime and CompleteTime share the
    /// clock of the game time manager's eTime_Game reading.
    /// </summary>
    public class DogSearchInfo
    {
        public int SearchRegion = 0;
        public int DogIndex = 0;
        public int State = 0;
        public double StartTime = 0.0f;
        public double CompleteTime = 0.0f;
    } // class DogSearchInfo

    public MyDogSearchInfo()
    {
        Awake();
    }

    ~MyDogSearchInfo()
    {
    }

    /// <summary>
    /// Empties only the search records; reward values and the dog snapshot are left as they are.
    /// </summary>
    public void Init()
    {
        m_DogSearchInfoList.Clear();
    }
    /// <summary>
    /// A record whose region the table cannot resolve is dropped without notice. Nothing checks for
    /// an existing record with the same region.
    /// </summary>
    public void AddSearchInfo(DogSearchInfo info)
    {
        SearchDogTable.DogRegionInfo searchRegion = ObjectManagerScript.SearchDogTableScript.GetRegionInfoByIndex(info.SearchRegion);
        if (searchRegion != null)
        {
            m_DogSearchInfoList.Add(info);
        }
    }
    public void End()
    {
    }

    /// <summary>
    /// Returns the first matching record itself rather than a copy, so changes to its fields show
    /// up in the list. Returns null when no region matches.
    /// </summary>
    public DogSearchInfo GetSearchInfoByRegionNo(int RegionNo)
    {
        for (int i = 0 ; i < m_DogSearchInfoList.Count ; ++i)
        {
            if (m_DogSearchInfoList[i].SearchRegion == RegionNo)
            {
                return m_DogSearchInfoList[i];
            }
        }
        return null;
    }
    
    /// <summary>
    /// Writes to every record with this region and adds nothing when none matches, so a region must
    /// be added before it can be updated.
    /// </summary>
    public void UpdateSearchInfo(int SearchRegion, int DogIndex, int State, double StartTime, double CompleteTime)
    {
        for (int i = 0; i < m_DogSearchInfoList.Count; ++i)
        {
            if (m_DogSearchInfoList[i].SearchRegion == SearchRegion)
            {
                m_DogSearchInfoList[i].DogIndex = DogIndex;
                m_DogSearchInfoList[i].State = State;
                m_DogSearchInfoList[i].StartTime = StartTime;
                m_DogSearchInfoList[i].CompleteTime = CompleteTime;
            }
        }
    }

    /// <summary>
    /// Counts playing records whose completion is still ahead. For example, CompleteTime 100 at
    /// game time 90 leaves 10, so that record counts.
    /// </summary>
    public int GetSearchNowInfo()
    {
        int nowSearching = 0;
        for (int i = 0; i < m_DogSearchInfoList.Count; ++i)
        {
            if (m_DogSearchInfoList[i].State == (int)MyDogInfo.SearchState.ePlaying)
            {
                double rstTime = m_DogSearchInfoList[i].CompleteTime - GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game);

                if (rstTime > 0)
                {
                    ++nowSearching;
                }
            }
        }

        return nowSearching;
    }

    /// <summary>
    /// Counts playing records whose time has run out, the counterpart of GetSearchNowInfo. A record
    /// exactly at CompleteTime (0 remaining) counts here.
    /// </summary>
    public int GetSearchCompleteInfo()
    {
        int nowSearching = 0;
        for (int i = 0; i < m_DogSearchInfoList.Count; ++i)
        {
            if (m_DogSearchInfoList[i].State == (int)MyDogInfo.SearchState.ePlaying)
            {
                double rstTime = m_DogSearchInfoList[i].CompleteTime - GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game);

                if (rstTime <= 0)
                {
                    ++nowSearching;
                }
            }
        }

        return nowSearching;
    }

    /// <summary>
    /// Looks only at the playing state and never at the clock, so a dog whose search time has
    /// passed still counts while its state stays ePlaying.
    /// </summary>
    public bool IsSeachingDog(int DogIndex)
    {
        for (int i = 0; i < m_DogSearchInfoList.Count; ++i)
        {
            if (m_DogSearchInfoList[i].DogIndex == DogIndex &&
                m_DogSearchInfoList[i].State == (int)MyDogInfo.SearchState.ePlaying)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// A type of zero or more counts as present. The second item counts only when the first does,
    /// so types 3 and -1 give 1, and -1 and 3 give 0.
    /// </summary>
    public int GetRewardItemCount()
    {
        if (m_RewardItemType > -1 &&
            m_RewardItemType2 > -1)
        {
            return 2;
        }

        if (m_RewardItemType > -1)
        {
            return 1;
        }

        return 0;
    }

    public void SetRewardItemInfo(int ItemType, int ItemDetailType, int ItemAmount, string ItemName)
    {
        m_RewardItemType = ItemType;
        m_RewardItemDetailType = ItemDetailType;
        m_RewardItemAmount = ItemAmount;
        m_RewardItemName = ItemName;
    }

    public void SetRewardItemInfo2(int ItemType, int ItemDetailType, int ItemAmount, string ItemName)
    {
        m_RewardItemType2 = ItemType;
        m_RewardItemDetailType2 = ItemDetailType;
        m_RewardItemAmount2 = ItemAmount;
        m_RewardItemName2 = ItemName;
    }

    public void GetRewardItemInfo(out int ItemType, out int ItemDetailType, out int ItemAmount, out string ItemName)
    {
        ItemType = m_RewardItemType;
        ItemDetailType = m_RewardItemDetailType;
        ItemAmount = m_RewardItemAmount;
        ItemName = m_RewardItemName;
    }

    public void GetRewardItemInfo2(out int ItemType, out int ItemDetailType, out int ItemAmount, out string ItemName)
    {
        ItemType = m_RewardItemType2;
        ItemDetailType = m_RewardItemDetailType2;
        ItemAmount = m_RewardItemAmount2;
        ItemName = m_RewardItemName2;
    }

    public void SetRewardDogExp(int DogAddExp)
    {
        m_DogAddExp = DogAddExp;
    }

    public int GetDogAddExp()
    {
        return m_DogAddExp;
    }

    /// <summary>
    /// Resets the first reward item, the experience and the dog snapshot; the second item's fields
    /// are not touched here.
    /// </summary>
    public void ClearRewardInfo()
    {
        m_DogAddExp = 0;
        m_RewardItemType = 0;
        m_RewardItemDetailType = 0;
        m_RewardItemAmount = 0;
        m_RewardItemName = string.Empty;

        m_RewardDogIndex = 0;
        m_DogLv = 0;
        m_DogExp = 0;
    }

    /// <summary>
    /// Stores the rewarded dog's index, level and experience as a snapshot for the getters below.
    /// </summary>
    public void SetCurrentDogInfo(int DogIndex, int Lv, int Exp)
    {
        m_RewardDogIndex = DogIndex;
        m_DogLv = Lv;
        m_DogExp = Exp;
    }

    public int GetRewardDogIndex()
    {
        return m_RewardDogIndex;
    }

    public int GetCurrentDogLv()
    {
        return m_DogLv;
    }
    public int GetCurrentDogExp()
    {
        return m_DogExp;
    }

    public void CheckCurrentEnableRegion()
    {
    }

    public bool IsNewRegionFound()
    {
        return false;
    }
}
