/*
 * Scroll list of friend IDs. Initialize creates the list once, Init clears it for a new fill, and
 * SetItem appends one ID per row. The base class takes the row count from the list and hands each
 * ID, by row position, to that row's WeekRankFriend component.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeekRankFriendList : UIScrollItemList 
{
	List<string> m_ItemList;
	
	public WeekRankFriendList()
	{
		
	}
	
	void Awake()
	{
		
		base.Awake();
	}

	// Use this for initialization
	void Start() 
	{
		
	}
	
	// Update is called once per frame
	void Update() 
	{
		base.Update();
	}
	
	public void Initialize() 
	{
		// Guarded so that repeat calls keep the existing list; Init and SetItem need this to have
		// run first.
		if(m_Instantiate == false)
		{
			Initialize(10, 0);
			m_ItemList = new List<string>();
		}
	}

	protected override GameObject LoadItemPrefab() 
	{
		return Instantiate(Resources.Load("Prefabs/UI/Main/DragItem/WeekRankFriend", typeof(GameObject))) as GameObject;
	}
	
	protected override int GetItemCount()
	{
		return m_ItemList.Count;
	}
	
	public void Init(int  Count)
	{
		base.Init(Count);
		
		m_ItemList.Clear();
	}
	
	public void SetItem(string friend)
	{
		m_ItemList.Add(friend);
	}

    public override void End()
    {
		base.End();
    }
	
	protected override void SetItemInfo(GameObject obj, int index)
	{
		obj.GetComponent<WeekRankFriend>().SetFriendInfo(m_ItemList[index]);
	}
}
