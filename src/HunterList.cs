/*
 * Keeps hunter serial numbers with the time each was last used and checks whether a hunter was
 * used within a fixed window before the current game time. UseHunter updates an existing entry or
 * appends a new one, while AddHunter always appends, so duplicates can occur and lookups act on
 * the first match.
 */
using System.Collections.Generic;

public class HunterList : BaseObject
{
    private string m_HunterID;

    public struct HunterInfo
    {
        public int HunterSN;
        public double LastUseTime;

        public void SetUseTime(double LastUseTime)
        {
            this.LastUseTime = LastUseTime;
        }
    }

    private List<HunterInfo> m_HunterList = new List<HunterInfo>();

    //WAS ÀúÀå ¡æ ÇÁ·ÎÁ§Æ® ÀúÀå 
    public HunterList()
    {
        Awake();
    }

    public void Init()
    {
        m_HunterList.Clear();
    }

    public void AddHunter(int HunterSN, double LastUseTime)
    {
        HunterInfo info;
        info.HunterSN = HunterSN;
        info.LastUseTime = LastUseTime;

        m_HunterList.Add(info);
    }

    /// <summary>
    /// Ignores StartLevel: it clears m_HunterID and always returns -1, after which GetHunterID
    /// returns an empty string.
    /// </summary>
    public int FindHunter(int StartLevel)
    {
        m_HunterID = string.Empty;
        return -1;
    }

    /// <summary>
    /// Returns false only when the first entry for HunterSN was used after game time minus 43200;
    /// an older use or an unknown hunter returns true. For example, game time 100000 gives a
    /// StartTime of 56800, so a LastUseTime of 60000 returns false.
    /// </summary>
    private bool CheckHunter(int HunterSN)
    {
        //SNds ³»À§Ä¡°¡ ÀÖÀ¸¸é »ç¿ëÀÚ
        //±×·¸ÁöjNno Àº »ç¿ëÀÚ·Î »ÌÁö ¾Ê´Â´Ù.
        double StartTime = GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game) - 43200d;
        int Count = m_HunterList.Count;
        for (int i = 0; i < Count; ++i)
        {
            if (m_HunterList[i].HunterSN == HunterSN)
            {
                //»ç¿ëÀÚ
                if (m_HunterList[i].LastUseTime > StartTime)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        return true;
    }

    public void UseHunter(int HunterSN, double LastUseTime)
    {
        bool NewHunter = false;
        int Count = m_HunterList.Count;
        for (int i = 0; i < Count; ++i)
        {
            if (m_HunterList[i].HunterSN == HunterSN)
            {
                // HunterInfo is a struct, so the list hands back a copy, which must be written
                // back for the new time to stick.
                HunterInfo found = m_HunterList[i];
                found.SetUseTime(LastUseTime);
                m_HunterList[i] = found;
                // The flag records that an existing entry was updated, which stops the append
                // below.
                NewHunter = true;
                break;
            }
        }

        if (NewHunter == false)
        {
            HunterInfo info;
            info.HunterSN = HunterSN;
            info.LastUseTime = LastUseTime;
            m_HunterList.Add(info);
        }
    }

    public string GetHunterID()
    {
        return m_HunterID;
    }
}
