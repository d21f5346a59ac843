/*
 * Holds the item-drop rule tables as five public lists, plus the nested data classes those lists
 * contain: time-cycle sets, distance-cycle sets, per-item time and distance entries, and
 * dead-zombie entries. Start assigns a fresh empty list to every field, so after Start the lists
 * hold only what other code adds. DistanceChecker is the only nested type with logic. The
 * distance-based entry classes inherit it, so each entry keeps its own running distance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ItemTable : BaseBehaviour
{
    public List<TimeCycleBaseItemInfoSet> m_CycleTimeBase_ItemList;
    public List<DistanceCycleBaseItemInfoSet> m_CycleDistanceBase_ItemList; 
    public List<ItemTimeBaseItemInfo> m_ItemTimeBase_ItemList; 
    public List<ItemDistanceBaseItemInfo> m_ItemDistanceBase_ItemList;
    public List<DeadZombieBaseItemInfo> m_DeadZombieBase_ItemList;

    void Start()
    {
        m_CycleTimeBase_ItemList = new List<TimeCycleBaseItemInfoSet>();
        m_CycleDistanceBase_ItemList = new List<DistanceCycleBaseItemInfoSet>();
        m_ItemTimeBase_ItemList = new List<ItemTimeBaseItemInfo>();
        m_ItemDistanceBase_ItemList = new List<ItemDistanceBaseItemInfo>();
        m_DeadZombieBase_ItemList = new List<DeadZombieBaseItemInfo>();
    }

    void Update()
    {

    }

    /// <summary>
    /// Counts travelled distance and reports when a cycle completes. The first cycle is shortened
    /// by m_DelayDistance; later cycles take the full m_CycleDistance.
    /// </summary>
    public class DistanceChecker
    {
        float m_ElapsedDistance = 0f;
        bool m_IsFirst = true;
        public float m_CycleDistance;
        public float m_DelayDistance;
        /// <summary>
        /// Makes the next trigger use the delayed first cycle again and drops any distance already
        /// counted.
        /// </summary>
        public void Reset()
        {
            m_IsFirst = true;
            m_ElapsedDistance = 0f;
        }
        /// <summary>
        /// Returns true and zeroes the counter when a cycle completes, discarding any overshoot.
        /// Example: with cycle 10, delay 4 and steps of 3, it returns false at 3 (4 + 3 &lt; 10)
        /// and true at 6 (4 + 6 &gt;= 10). After that it returns true again when the count reaches
        /// 12, the first multiple of 3 that is at least 10.
        /// </summary>
        public bool AddElapsedDistance(float Dist)
        {
            m_ElapsedDistance += Dist;
            if (m_IsFirst) {
                if (m_DelayDistance + m_ElapsedDistance >= m_CycleDistance)
                {
                    m_IsFirst = false;
                    m_ElapsedDistance = 0;
                    return true;
                }
            }
            else
            {
                if (m_ElapsedDistance >= m_CycleDistance)
                {
                    m_ElapsedDistance = 0;
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// A time-based set: one cycle time and one first delay shared by a group of weighted item
    /// choices. Unlike the distance sets, it carries no counter of its own.
    /// </summary>
    [Serializable]
    public class TimeCycleBaseItemInfoSet
    {
        public float m_CycleTime;
        public float m_DelayTime;
        public CycleBaseItemInfo[] ItemInfo;
    }

    /// <summary>
    /// Inherits DistanceChecker, so each set carries its own cycle, delay and running distance
    /// alongside its item choices.
    /// </summary>
    [Serializable]
    public class DistanceCycleBaseItemInfoSet : DistanceChecker
    {
        public CycleBaseItemInfo[] ItemInfo;
    }
    

    [Serializable]
    public class CycleBaseItemInfo 
    {
        public GameObject ItemType;
        public float PercentRatio;
    }

    [Serializable]
    public class ItemTimeBaseItemInfo 
    {
        public GameObject ItemType;
        public float CycleTime;
        public float Percent;
        public float DelayTime;
    }

    /// <summary>
    /// A single item with its own distance cycle and delay through DistanceChecker, plus the chance
    /// value Percent.
    /// </summary>
    [Serializable]
    public class ItemDistanceBaseItemInfo : DistanceChecker
    {
        public GameObject ItemType;
        public float Percent;
    }

    [Serializable]
    public class DeadZombieBaseItemInfo
    {
        public GameObject ItemType;
        public float PercentRatio;
    }

}
