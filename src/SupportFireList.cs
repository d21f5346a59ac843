/*
 * Keeps the users who sent support fire, sorted by LastSupportTime from earliest to latest. An
 * entry is added only when the user has a record in the data manager's RecordList, and its display
 * name comes from that record's UserID. FindSupportFireUser hands out the earliest entry, and
 * RemoveSupportFireUser takes one entry out of the list. A selected supporter's serial number and
 * name are stored separately.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SupportFireList : BaseObject
{
    /// <summary>
    /// A struct, so entries read from the list are copies; editing a copy does not change the
    /// stored entry.
    /// </summary>
    public struct SupportFireInfo
    {
        public int SupportUserSN;
        public int Count;
        public string LastSupportTime;
        
        public string Name;
    };

    private string m_SelectedSupporterName = string.Empty;
    private int m_SelectedSupporterSN;

    /// <summary>
    /// Sorted by parsed LastSupportTime; entries with equal times stay in the order they were
    /// added.
    /// </summary>
    List<SupportFireInfo> m_SupportFireList = new List<SupportFireInfo>();

    public SupportFireList()
    {
        Awake();
    }
    
    public void Init()
    {

    }

    /// <summary>
    /// A user without a record is silently ignored. Adding the same user twice stores two entries.
    /// DateTime.Parse throws on an unparsable time, both for the new entry and for any stored entry
    /// it is compared with.
    /// </summary>
    public void AddSupportFire(int SupportUserSN, int Count, string LastSupportTime)
    {
 
        RecordList.Record rec = GameScript.GetDataManager().m_RecordList.GetRecordByUserSN(SupportUserSN);
        if (rec != null)
        {
            SupportFireInfo info;
            info.SupportUserSN = SupportUserSN;
            info.Count = Count;
            info.LastSupportTime = LastSupportTime;
            info.Name = rec.UserID;

            DateTime CandiDate = DateTime.Parse(LastSupportTime);
            int i = m_SupportFireList.Count - 1;
            // Scans from the end for the last entry not later than the candidate and inserts after
            // it. If every stored entry is later, i ends at -1.
            for (; i >= 0; --i)
            {
                DateTime TagetDate = DateTime.Parse(m_SupportFireList[i].LastSupportTime);
                if (CandiDate >= TagetDate)
                {
                    m_SupportFireList.Insert(i + 1, info);
                    break;
                }
            }

            if (i == -1)
            {
                m_SupportFireList.Insert(0, info);
            }
        }
    }

    public void End()
    {
    }

    /// <summary>
    /// Returns the user with the earliest support time, or -1 when the list is empty.
    /// </summary>
    public int FindSupportFireUser()
    {
        if (m_SupportFireList.Count > 0)
        {
            return m_SupportFireList[0].SupportUserSN;
        }
        return -1;
    }

    /// <summary>
    /// Removes only the first entry with this serial number; later duplicates stay in the list.
    /// </summary>
    public void RemoveSupportFireUser(int SupportUserSN)
    {
        for (int i = 0; i < m_SupportFireList.Count; i++)
        {
            if (m_SupportFireList[i].SupportUserSN == SupportUserSN)
            {
                m_SupportFireList.RemoveAt(i);
                break;
            }
        }
    }

    public bool GetSupportFireUserInfo(int SupportUserSN, out string Name)
    {
        Name = string.Empty;
        for (int i = 0; i < m_SupportFireList.Count; i++)
        {
            if (m_SupportFireList[i].SupportUserSN == SupportUserSN)
            {
                Name = m_SupportFireList[i].Name;
                return true;
            }
        }
        return false;
    }
    
    /// <summary>
    /// The serial number is stored, but only the name has a getter.
    /// </summary>
    public void SetSelectedSupporter(int SN, string Name)
    {
        m_SelectedSupporterSN = (SN);
        m_SelectedSupporterName = (Name);
    }

    public string GetSelectedSupporterName()
    {
        return m_SelectedSupporterName;
    }
}
