/*
 * Scroll list of UIGunSellResult rows, kept as five parallel lists with one entry per row at the
 * same position. SetItem appends to all five together, Init clears them, and SetItemInfo hands the
 * entries at the row's index to the cell. Initialize creates the lists once behind m_Instantiate,
 * so it must run before Init or SetItem.
 */
using UnityEngine;
using System.Collections.Generic;
using static CommonDefine;

public class UIGunSellResultList : UIScrollItemList
{
	private List<int> 	m_ItemList;
	private List<int>	m_Value;
	private List<int> 	m_Type;
	private List<int>	m_Type2;
	private List<int> 	m_StarCount;

	void Awake()
	{
		base.Awake();
	}
	
	void Start ()
	{
	}
	
	void Update ()
	{
	    base.Update();
	}

	public void Initialize()
	{
		if (false == m_Instantiate)
		{
			Initialize(10, 0);
			
			m_ItemList	= new List<int>();
			m_Value		= new List<int>();
			m_Type		= new List<int>();
			m_Type2		= new List<int>();
			m_StarCount = new List<int>();
		}
	}

	protected override GameObject LoadItemPrefab()
	{
		return Instantiate(Resources.Load("Prefabs/UI/Popup/DragItem/UIGunSellResult", typeof(GameObject))) as GameObject;
	}

	protected override int GetItemCount()
	{
		// The row count comes from m_ItemList alone, which matches the other lists as long as they
		// only grow through SetItem.
		return m_ItemList.Count;
	}

	public void Init(int Count)
	{
		base.Init(Count);
		m_ItemList.Clear();
		m_Value.Clear();
		m_Type.Clear();
		m_Type2.Clear();
		m_StarCount.Clear();
	}

	/// <summary>
	/// The defaults suit count-only rows: SetItem(0, 500, 0) adds a Type 0 row showing 500, with
	/// Type2 0 and StarCount 1.
	/// </summary>
	public void SetItem(int Index, int Value, int Type, int Type2 = 0 , int StarCount = 1)
	{
		m_ItemList.Add(Index);
		m_Value.Add(Value);
		m_Type.Add(Type);
		m_Type2.Add(Type2);
		m_StarCount.Add(StarCount);
	}

	public override void End()
	{
		base.End();
	}

	protected override void SetItemInfo(GameObject obj, int index)
	{
		obj.GetComponent<UIGunSellResult>().SetItemInfo(m_ItemList[index], m_Value[index], m_Type[index], m_Type2[index], m_StarCount[index] );
	}
}
