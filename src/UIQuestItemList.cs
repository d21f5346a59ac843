/*
 * Holds the quest numbers to show and the single quest type they share. It builds rows from the
 * UIQuestItem prefab and fills each one through SetQuestInfo. The quest list exists only after
 * Initialize or Load has run, so one of these must come before SetType, Init and SetItem.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIQuestItemList : UIScrollItemList  
{
	List<int>		m_QuestList;
	int				m_Type;
	
	// Use this for initialization
	void Awake () 
	{
		base.Awake();
	}
	
	void Start () 
	{
	
	}

	void Update()
	{
		base.Update();
	}
	
	public void Initialize()
	{
		// Creation happens only while the base class reports nothing instantiated, so a second
		// call keeps the existing list.
		if(m_Instantiate == false)
		{
			Initialize(10, 0);

			m_QuestList = new List<int>();
		}
	}
	
	public void Load()
	{
		if(m_Instantiate == false)
		{
			// Builds the rows in a coroutine. LoadComplete reports when the base class has
			// finished.
			StartCoroutine(Initialize2(10,0));

			m_QuestList = new List<int>();
		}
	}
	
	public bool LoadComplete()
	{
		return base.LoadComplete();
	}
	
	override protected GameObject LoadItemPrefab()
	{
		return Instantiate(Resources.Load("Prefabs/UI/Popup/DragItem/UIQuestItem", typeof(GameObject))) as GameObject;
	}

	override protected int GetItemCount()
	{
		return m_QuestList.Count;
	}
	
	public void SetType(int Type)
	{
		m_Type = Type;
	}
	
	public void Init(int Count)
	{
		base.Init(Count);
		
		m_QuestList.Clear();
	}
	
	public void SetItem(int QuestID)
	{
		m_QuestList.Add(QuestID);
	}
	
	public override void End()
	{
		base.End();
	}

	/// <summary>
	/// Every row gets the same m_Type. Only the quest number differs per index.
	/// </summary>
	override protected void SetItemInfo(GameObject obj, int index)
	{
		obj.GetComponent<UIQuestItem>().SetItemList(this, index);
		obj.GetComponent<UIQuestItem>().SetQuestInfo(m_Type, m_QuestList[index]);
	}
}
