/*
 * Scroll list of defence map rows built on UIScrollItemList. SetItem adds a row index and a
 * mission detail number to two parallel lists, and SetItemInfo hands the pair at the same position
 * to a UIDefenceMapItem. Selection helpers go through the rows under the first child.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIDefenceMapItemList : UIScrollItemList {

	List<int> m_ItemList;
	List<int> m_MissionNum;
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
			// Both lists are made only on the first setup, while the base list has not yet built
			// its rows.
			Initialize(30, 0);
			m_ItemList = new List<int>();
			m_MissionNum = new List<int>();
			m_Type = -1;		
		}
	}
	
	protected override GameObject LoadItemPrefab()
	{
		return Instantiate(Resources.Load("Prefabs/UI/Main/DragItem/UIDefStage", typeof(GameObject))) as GameObject;		
	}
	
	protected override int GetItemCount()
	{
		return m_ItemList.Count;
	}
	
	public void Init(int Count)
	{
		base.Init (Count);
		
		m_ItemList.Clear();
		// Both lists are cleared together so that their positions keep matching.
		m_MissionNum.Clear();
	}
	
	public void SetItem(int Index, int MissionDetailNum)
	{		
		m_ItemList.Add(Index);
		m_MissionNum.Add(MissionDetailNum);
	}

	public override void End ()
	{
		base.End();
	}
	
	protected override void SetItemInfo(GameObject obj, int index)
	{
		obj.GetComponent<UIDefenceMapItem>().SetItemInfo(m_ItemList[index], m_MissionNum[index]);
	}
	
	public void UnSelectDefenceMapList()
	{		
		// Loops over every child, not just the rows with data.
		for(int j=0;j<this.transform.GetChild(0).childCount;j++)
		{
			this.transform.GetChild(0).GetChild(j).GetComponent<UIDefenceMapItem>().UnSelectDefenceMapList();
		}
												
	}	
	
	public void SelectDefenceMapList(int Index)
	{
		// Only the child whose position equals Index is selected, so an Index outside the child
		// range selects nothing.
		for(int i=0;i<this.transform.GetChild(0).childCount;i++)
		{
			if(Index == i)
			{
				this.transform.GetChild(0).GetChild(Index).GetComponent<UIDefenceMapItem>().SelectDefenceMapList();
			}
		}
	}	
}
