/*
 * Treasure-box scroll list whose rows all share one grade. Call Initialize once, then Init with a
 * count and grade for each fill, then SetItem once per row. The base class then calls GetItemCount
 * and SetItemInfo to build each row from the three parallel lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class UITreasureBoxItemList : UIScrollItemList 
{
	int m_Grade;
	List<int> m_ItemList;
	List<int> m_TypeList1;
	List<int> m_TypeList2;
	
	public UITreasureBoxItemList()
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
		// The lists are created only on this first pass. Init and SetItem need Initialize to run
		// before them, or they would hit null lists.
		if(m_Instantiate == false)
		{
			Initialize(10, 0);
			m_Grade = 0;
			m_ItemList = new List<int>();
			m_TypeList1 = new List<int>();
			m_TypeList2 = new List<int>();
		}
	}

	protected override GameObject LoadItemPrefab() 
	{
		return Instantiate(Resources.Load("Prefabs/UI/Popup/DragItem/UITreasureBoxItem", typeof(GameObject))) as GameObject;
	}
	
	protected override int GetItemCount()
	{
		return m_ItemList.Count;
	}
	
	public void Init(int  Count, int Grade)
	{
		Init(Count);
		m_Grade = Grade;
		m_ItemList.Clear ();
		m_TypeList1.Clear ();
		m_TypeList2.Clear ();
	}
	
	public void SetItem(int Index,int Type1, int Type2)
	{
		// Only the count of m_ItemList is used. SetItemInfo reads the type lists by row position,
		// not by this Index.
		m_ItemList.Add(Index);
		m_TypeList1.Add (Type1);
		m_TypeList2.Add (Type2);
	}

    public override void End()
    {
		base.End();
    }
	
	protected override void SetItemInfo(GameObject obj, int index)
	{
		// For example, after SetItem(0,3,5), row 0 gets m_Grade with types 3 and 5.
		obj.GetComponent<UITreasureBoxItem>().SetItemInfo(m_Grade, m_TypeList1[index], m_TypeList2[index]);
	}
}
