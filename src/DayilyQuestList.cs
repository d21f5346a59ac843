/*
 * Keeps daily quest entries in a dictionary keyed by MissionNo. Init empties it, and AddQuestInfo
 * inserts one entry at a time.
 */
using UnityEngine;
using System.Collections.Generic;

public class DayilyQuestList : BaseObject 
{
	private Dictionary <int, DayilyQuestInfo> m_QuestList = new Dictionary<int, DayilyQuestInfo>();

	public DayilyQuestList()
	{
		Awake();
	}
	
	public void Init()
	{
		m_QuestList.Clear();
	}


	#region Function
	/// <summary>
	/// Adds the quest info.
	/// </summary>
	/// <param name="Info">Info.</param>
	public void AddQuestInfo(DayilyQuestInfo Info)
	{
		// Dictionary.Add throws ArgumentException when the MissionNo is already present, so clear
		// the list with Init before adding the same set again.
		m_QuestList.Add( Info.MissionNo , Info);
	}

	public void UpdateQuestInfo(DayilyQuestInfo Info)
	{
	}

	public void CheckCompleteQuest()
	{
	}
	#endregion

	#region Data Class
	public class DayilyQuestInfo
	{
		public int MissionNo;
		public int MissionScore;
	}
	#endregion
}
