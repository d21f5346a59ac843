/*
 * Scroll list feeding UIGunMaterial cells. Initialize sets it up once, Init(Count, TabIndex)
 * stores the tab as the cell type and clears the indices, and SetItem appends indices. SetItemInfo
 * gives each cell the type, then its index.
 */
using UnityEngine;
using System.Collections.Generic;
using static CommonDefine;

public class UIGunMaterialList : UIScrollItemList
{
	private List<int> 	m_ItemList;
	private int			m_Type;

	void Awake()
	{
		base.Awake();
	}

	public void Initialize()
	{
		// The m_Instantiate guard turns repeat calls into no-ops, so the lists are created only
		// once.
		if (false == m_Instantiate)
		{
			Initialize(10, 0);

			m_ItemList	= new List<int>();
			m_Type		= -1;
		}
	}

	protected override GameObject LoadItemPrefab()
	{
		return Instantiate(Resources.Load("Prefabs/UI/Popup/DragItem/UIGunMaterial", typeof(GameObject))) as GameObject;
	}

	protected override int GetItemCount()
	{
		return m_ItemList.Count;
	}

	public void Init(int Count,  int TabIndex)
	{
		m_Type = TabIndex;
		Init(Count);
		m_ItemList.Clear();
	}

	public void SetItem(int Index)
	{
		m_ItemList.Add(Index);
	}

	public override void End()
	{
		base.End();
	}

	/// <summary>
	/// SetType must come before SetItemInfo, because the cell picks its layout from the type while
	/// filling itself.
	/// </summary>
	protected override void SetItemInfo(GameObject obj, int index)
	{
		obj.GetComponent<UIGunMaterial>().SetType(m_Type);
		obj.GetComponent<UIGunMaterial>().SetItemInfo(m_ItemList[index]);
	}
	
	/// <summary>
	/// Only deactivates the shown cell objects; m_ItemList and the type stay as they were.
	/// </summary>
	public void HideAll()
	{
		for( int i = 0; i < m_ScrollItemShowList.Count; ++i )
		{
			m_ScrollItemShowList[i].SetActive( false );
		}
	}
}
