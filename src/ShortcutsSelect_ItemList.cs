/*
 * Shows shortcut entries in a UIScrollItemList. Init clears three parallel lists: type, detail
 * type and lock flag. SetItem appends one value to each list. The base class then calls
 * GetItemCount and SetItemInfo to fill each "UIItemLink" row it receives from LoadItemPrefab.
 * ReleaseDragItem hands the shown rows back to the UI manager's pool. Hide and HideAll switch
 * shown rows off.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class ShortcutsSelect_ItemList : UIScrollItemList
{
	int m_Type;
	int m_DetailType;
	public	GameObject		m_CurrentItem;
	private List<bool> m_IsLockList = new List<bool>();
	private List<int> m_ShortcutsList = new List<int>();
	private List<int> m_ShortcutsList2 = new List<int>();

	// Use this for initialization
	void	Awake()
	{
		base.Awake();
	}
	
	void	Start()
	{
	}
	
	// Update is called once per frame
	void	Update ()
	{
		base.Update();
	}

	protected override	GameObject		LoadItemPrefab()
	{
		return ObjectManagerScript.UIManagerScript.GetDragItem("UIItemLink");
	}
	public virtual void ReleaseDragItem()
	{
		for(int i = 0; i < m_ScrollItemShowList.Count; i++)
		{
			m_ScrollItemShowList[i].SetActive(false);
			ObjectManagerScript.UIManagerScript.ReleaseDragItem(m_ScrollItemShowList[i]);
		}

		// The list is cleared so that later loops do not reach rows that have already gone back to
		// the pool.
		m_ScrollItemShowList.Clear();
	}

	
	protected override	void	SetItemInfo(GameObject obj, int index)
	{
		obj.GetComponent<Shortcuts_Item>().SetType(m_Type);
		obj.GetComponent<Shortcuts_Item>().SetItemList(this,index);
		// All three lists are read at the same index. SetItem grows them together, which keeps
		// them the same length.
		obj.GetComponent<Shortcuts_Item>().SetItemInfo(m_ShortcutsList[index],m_ShortcutsList2[index], m_IsLockList[index]);
	}
	protected override	int		GetItemCount()
	{
		// The row count comes from the type list alone, which is valid because all three lists
		// share one length.
		return m_ShortcutsList.Count;;
	}
	
	public		void	Init(int Count, int Type)
	{
		m_Type = Type;
		base.Init(Count);
		m_ShortcutsList.Clear();
		m_ShortcutsList2.Clear();
		m_IsLockList.Clear();
	}
	
	public		void	SetItem(int Type,int DetailType ,bool IsLock)
	{ 
		m_ShortcutsList.Add(Type);
		m_ShortcutsList2.Add(DetailType);
		m_IsLockList.Add(IsLock);
	}

	public		override	void	End()
	{
		base.End();
	}

	public		override	void	End2()
	{
		base.End2();
	}

	public		void	RefreshItemInfo(int WeaponIndex)
	{
	}

	public	void	SetCurrentItem(GameObject CurrentItem)
	{
		m_CurrentItem = CurrentItem;
	}

	public	void	Hide(int index, bool Hide)
	{
		// index counts positions in the shown-row list.
		m_ScrollItemShowList[index].SetActive(!Hide);
	}

	public	void	HideAll()
	{
		for(int i = 0;i < m_ScrollItemShowList.Count;++i)
		{
			m_ScrollItemShowList[i].SetActive(false);
		}
	}
}
