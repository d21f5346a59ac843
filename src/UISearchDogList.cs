/*
 * Keeps three parallel lists of slot codes with one entry per row, and fills each UISearchDog row
 * from the entries at its index. The lists exist only after Initialize, so Initialize must run
 * before Init and SetItem. Init stores the mode for all rows, runs the base Init and clears the
 * lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class UISearchDogList : UIScrollItemList  
{
	List<int>	m_ItemList1;
	List<int>	m_ItemList2;
	List<int>	m_ItemList3;

	int			m_Type;
	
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
		if(m_Instantiate == false)
		{
			Initialize(10, 0);

			m_ItemList1 = new List<int>();
			m_ItemList2 = new List<int>();
			m_ItemList3 = new List<int>();
		}
	}
	
	override protected GameObject LoadItemPrefab()
	{
		return Instantiate(Resources.Load("Prefabs/UI/Popup/DragItem/UISearchDogsSlot", typeof(GameObject))) as GameObject;
	}

	override protected int GetItemCount()
	{
		// The row count comes from the first list alone. SetItem keeps all three lists the same
		// length.
		return m_ItemList1.Count;
	}
	
	public void Init(int Count, int Type)
	{
		m_Type = Type;
		
		base.Init(Count);
		
		m_ItemList1.Clear();
		m_ItemList2.Clear();
		m_ItemList3.Clear();
	}
	
	public void SetItem(int Index1, int Index2, int Index3)
	{
		m_ItemList1.Add(Index1);
		m_ItemList2.Add(Index2);
		m_ItemList3.Add(Index3);
	}
	
	public override void End()
	{
		base.End();
	}

	override protected void SetItemInfo(GameObject obj, int index)
	{
		obj.GetComponent<UISearchDog>().SetItemList(this, index);
		obj.GetComponent<UISearchDog>().SetType(m_Type);

		// All three lists are read at the same index, so a row shows one entry from each list.
		obj.GetComponent<UISearchDog>().SetItemInfo(m_ItemList1[index], m_ItemList2[index], m_ItemList3[index]);
	}
}
