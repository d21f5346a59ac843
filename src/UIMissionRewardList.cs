/*
 * Keeps two parallel lists, a reward slot index and its mission number, and fills each
 * UIMissionReward row from one pair. Initialize creates the lists once, Init clears them and
 * SetItem appends a pair.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMissionRewardList : UIScrollItemList
{
	private List<int> m_ItemList;					
	private List<int> m_MissionNum;					
	private int m_Type;

	/////////////////////////////////////////////////////////////////////////////////
	// private
	/////////////////////////////////////////////////////////////////////////////////
	

	/////////////////////////////////////////////////////////////////////////////////
	// public
	/////////////////////////////////////////////////////////////////////////////////	


	/////////////////////////////////////////////////////////////////////////////////
	// base
	/////////////////////////////////////////////////////////////////////////////////
	void Awake()
	{
		base.Awake();
	}
	
	void Start()
	{
	}
	
	void Update()
	{
		base.Update();
	}
	/////////////////////////////////////////////////////////////////////////////////
	// End Function
	/////////////////////////////////////////////////////////////////////////////////
	public void Initialize()
	{
		// Runs once per object: it creates both lists and sets m_Type to -1. Init and SetItem
		// require it to have run first.
		if(!m_Instantiate)
		{
			base.Initialize(10, 0 );
			m_ItemList = new List<int>();
			m_MissionNum = new List<int>();
			m_Type = -1;
		}
	}

	protected override GameObject LoadItemPrefab()
	{
		GameObject itemPrefab = Instantiate(Resources.Load("Prefabs/UI/Main/DragItem/UIDropItem_Inner", typeof(GameObject))) as GameObject;
		
		return itemPrefab;
	}
	
	protected override int GetItemCount()
	{
		return m_ItemList.Count;
	}

	public void Init(int Count)
	{
		base.Init(Count);
		m_ItemList.Clear();
		m_MissionNum.Clear();
	}

	public void SetItem(int Index, int MissionDetailNum)
	{
		// Both lists grow together, so the same index reads a matching pair. The row count comes
		// from m_ItemList.
		m_ItemList.Add(Index);
		m_MissionNum.Add(MissionDetailNum);
	}

	public override void End()
	{
		base.End();
	}

	protected override void SetItemInfo(GameObject obj, int index)
	{
		obj.GetComponent<UIMissionReward>().SetItemInfo(m_ItemList[index], m_MissionNum[index]);
	}
}
