/*
 * Scroll list of dungeon reward slots built on UIScrollItemList. SetItem adds a slot index and a
 * dungeon number to two parallel lists, and SetItemInfo hands the pair at the same position to a
 * UIDungeonReward.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIDungeonRewardList : UIScrollItemList {

	List<int> m_ItemList;
	List<int> m_DungeonNo;		

	int m_Type;
	
	void Awake()
	{
		base.Awake();
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		base.Update();
	}
	
	public void Initialize()
	{
		if(m_Instantiate == false)
		{
			// The lists are made only once, while the base list has not yet built its rows.
			Initialize(10, 0);
			m_ItemList = new List<int>();
			m_DungeonNo = new List<int>();
			m_Type = -1;		
		}
	}
	
	protected override GameObject LoadItemPrefab()
	{
		return Instantiate(Resources.Load("Prefabs/UI/Main/DragItem/UIDropItem_Inner_Host", typeof(GameObject))) as GameObject;		
	}
	
	protected override int GetItemCount()
	{
		return m_ItemList.Count;
	}
	
	public void Init(int Count)
	{
		base.Init (Count);
		
		m_ItemList.Clear();
		// Both lists are cleared together so their positions keep matching.
		m_DungeonNo.Clear();
	}
	
	public void SetItem(int Index, int DungeonNo)
	{		
		m_ItemList.Add(Index);
		m_DungeonNo.Add(DungeonNo);

	}

	public override void End ()
	{
		base.End();
	}
	
	protected override void SetItemInfo(GameObject obj, int index)
	{
		obj.GetComponent<UIDungeonReward>().SetItemInfo(m_ItemList[index], m_DungeonNo[index]);
	}
	
}
