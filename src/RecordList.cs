/*
 * Keeps player score records ordered by maxscore from highest to lowest and gives them 1-based
 * ranks. AddRecord inserts each new record before the first record with a strictly lower maxscore,
 * so records with equal scores keep the order they arrived in. Ranks are written only by End or
 * ReRank. UpdateMyRecord updates a record in place or adds a new one, then calls ReRank to re-sort
 * and re-rank the whole list. The class also keeps a drop level and the last score passed to
 * SetMaxDropLevel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class RecordList
{
    /// <summary>
    /// A row in the ranking; rank stays 0 until End or ReRank runs after the record is added.
    /// </summary>
    public class Record
    {
        public int UserSN;
        public string UserID;
        public int lastscore;
        public int maxscore;
        public int maxLevel;
        public int maxDistance;
        public int maxDropLevel;

        public int rank;
    };

    private int m_PrevScore;
    
    /// <summary>
    /// Kept in descending maxscore order, so index 0 holds the highest score.
    /// </summary>
    private List<Record> m_RecordList = new List<Record>();
    /// <summary>
    /// Starts at 1 and changes only through SetMaxDropLevel.
    /// </summary>
    private int m_MaxDropLevel = 1;

    public RecordList()
    {
    }

    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// Insertion keeps the descending order without a full sort. For example, with maxscores [500,
    /// 300, 100], adding 300 scans past 500 and 300 (not strictly greater) and goes in before 100,
    /// giving [500, 300, 300, 100].
    /// </summary>
    public void AddRecord(int UserSN, string UserID, int lastscore, int maxscore, int maxLevel, int maxDistance, int maxDropLevel)
    {
        Record data = new Record();
        data.UserSN = UserSN;
        data.UserID = UserID;

        data.lastscore = lastscore;
        data.maxscore = maxscore;
        data.maxLevel = maxLevel;
        data.maxDistance = maxDistance;
        data.maxDropLevel = maxDropLevel;

        if (m_RecordList.Count == 0)
        {
            m_RecordList.Add(data);
            return;
        }

        int i = 0;
        for (; i < m_RecordList.Count; i++)
        {
            if (maxscore > m_RecordList[i].maxscore)
            {
                m_RecordList.Insert(i, data);
                break;
            }
        }

        // The loop reached the end without inserting, so the score is not above any stored one and
        // goes last.
        if (i == m_RecordList.Count)
        {
            m_RecordList.Add(data);
        }
    }

    /// <summary>
    /// Writes ranks from the current list order without sorting, so it depends on AddRecord having
    /// kept the order.
    /// </summary>
    public void End()
    {
        for (int i = 0; i < m_RecordList.Count; i++)
        {
            m_RecordList[i].rank = i + 1;
        }
    }

    public Record GetRecord(int index)
    {
        if (index < 0 || index >= m_RecordList.Count)
            return null;

        return m_RecordList[index];
    }

    /// <summary>
    /// Linear scan that returns the first record with this serial number, or null.
    /// </summary>
    public Record GetRecordByUserSN(int UserSN)
    {
        for (int i = 0; i < m_RecordList.Count; i++)
        {
            if (m_RecordList[i].UserSN == UserSN)
            {
                return m_RecordList[i];
            }
        }
        return null;    
    }

    public int GetRecordCount()
    {
        return m_RecordList.Count;
    }

    /// <summary>
    /// Scans from the top and stops at the first record whose maxscore is above score; that record
    /// is returned in data, and Count - i is the result. With maxscores [500, 300, 100] and score
    /// 200, i stops at 0, data is the 500 record and the result is 3. Returns 0 when no record
    /// beats score and -1 when the list is empty.
    /// </summary>
    public int FindNextHighRecord(int score, out Record data)
    {
        int i = 0;
        data = null;

        if (m_RecordList.Count == 0)
        {
            return -1;
        }

        for (; i < m_RecordList.Count; i++)
        {
            if (score < m_RecordList[i].maxscore)
            {
                data = m_RecordList[i];
                return m_RecordList.Count - i;
            }
        }

        if (i == m_RecordList.Count)
        {
            return 0;
        }

        return -1;
    }

    public void Reset()
    {
        m_RecordList.Clear();
    }

    public int GetFriendHunter()
    {
        return 0;
    }

    public bool GetUserMaxLevelAndDistance(int UserSN, out int Level, out int Distance)
    {
        Level = 0;
        Distance = 0;

        for (int i = 0; i < m_RecordList.Count; i++)
        {
            if (m_RecordList[i].UserSN == UserSN)
            {
                Level = m_RecordList[i].maxLevel;
                Distance = m_RecordList[i].maxDistance;
                return true;
            }
        }
        return false;
    }

    public int GetMaxDropLevel()
    {
        return m_MaxDropLevel;
    }

    /// <summary>
    /// Only levels 2 through 5 replace the stored drop level; any other value leaves it unchanged.
    /// Score is always stored as the previous score.
    /// </summary>
    public void SetMaxDropLevel(int Level, int Score)
    {
        int gap = Score - m_PrevScore;
        m_PrevScore = Score;

           
        if (Level == 2)
        {
            m_MaxDropLevel = Level;
        }
        else if (Level == 3)
        {
            m_MaxDropLevel = Level;
        }
        else if (Level == 4)
        {
            m_MaxDropLevel = Level;
        }
        else if (Level == 5)
        {
            m_MaxDropLevel = Level;
        }

    }

    public void ReRank()
    {
        // List.Sort is not stable, so records with equal maxscore may swap places, unlike the
        // order AddRecord keeps.
        m_RecordList.Sort(RankSort);

        for (int i = 0; i < m_RecordList.Count; i++)
        {
            m_RecordList[i].rank = i + 1;
        }
    }

    private void Sort()
    {
        
    }

    /// <summary>
    /// Orders by maxscore descending; equal scores compare as 0.
    /// </summary>
    private int RankSort(Record a, Record b)
    {
        if (a.maxscore > b.maxscore) return -1;
        if (a.maxscore < b.maxscore) return 1;
        return 0;
    }

    /// <summary>
    /// Matches by UserSN only; an existing record keeps its old UserID. ReRank runs on both paths,
    /// so ranks are always current afterwards.
    /// </summary>
    public void UpdateMyRecord(int UserSN, string UserID, int Record, int MaxRecord, int MaxLevel, int MaxDistance, int MaxDropLevel)
    {
        Record data = GetRecordByUserSN(UserSN);
        if (data != null)
        {
            data.lastscore = Record;
            data.maxscore = MaxRecord;
            data.maxLevel = MaxLevel;
            data.maxDistance = MaxDistance;
            data.maxDropLevel = MaxDropLevel;
        }
        else
        {
            AddRecord(UserSN, UserID, Record, MaxRecord, MaxLevel, MaxDistance, MaxDropLevel);
        }
        ReRank();
    }
}
