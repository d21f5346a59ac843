/*
 * Keeps event mission open and close time strings keyed by mission number; Init clears the map,
 * and entries are then added one mission at a time.
 */
using System.Collections.Generic;
using UnityEngine;

public class EventMissionInfo
{
	private Dictionary<int, MissionOpenInfo> m_EventMissionInfo = new Dictionary<int, MissionOpenInfo>();
	
	public class MissionOpenInfo
	{
		public int MissionNo = 0;
		public string OpenTime;
		public string CloseTime;
	}
	
	public EventMissionInfo() {}

	public void	Init()
	{
		m_EventMissionInfo.Clear();
	}
	
	public void AddEventMissionInfo(MissionOpenInfo info)
	{
		// Dictionary.Add throws ArgumentException if this MissionNo is already present.
		m_EventMissionInfo.Add (info.MissionNo, info);
	}
	
	public MissionOpenInfo GetEventMissionInfo(int MissionNo)
	{
		// An unknown mission number yields null.
		if(m_EventMissionInfo.ContainsKey(MissionNo))
		{
			return m_EventMissionInfo[MissionNo];
		}
		else
		{
			return null;
		}
	}
	
	public int GetTotalCount()
	{		
		return m_EventMissionInfo.Count;
	}
}
