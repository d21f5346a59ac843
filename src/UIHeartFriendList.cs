/*
 * A scroll list of friend rows. Friend IDs are collected in m_ItemList through SetItem, the base
 * list asks GetItemCount how many rows to show, and SetItemInfo hands each row its ID by index.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class UIHeartFriendList : UIScrollItemList
{
	private List<string> m_ItemList;
	private void Awake()
	{
		base.Awake();
	}
	private void Start()
	{
	}
	private void Update()
	{
		base.Update();
	}
	public void Initialize()
	{
		// The base flag guards this so the pool and the list are created once. Init and SetItem
		// need it to have run first, since m_ItemList starts null.
		if (!this.m_Instantiate)
		{
			this.Initialize(10, 0);
			this.m_ItemList = new List<string>();
		}
	}
	protected override GameObject LoadItemPrefab()
	{
		return UnityEngine.Object.Instantiate(Resources.Load("Prefabs/UI/Popup/DragItem/UIHeartFriend", typeof(GameObject))) as GameObject;
	}
	protected override int GetItemCount()
	{
		return this.m_ItemList.Count;
	}
	public void Init(int Count)
	{
		base.Init(Count);
		this.m_ItemList.Clear();
	}
	public void SetItem(string friend)
	{
		this.m_ItemList.Add(friend);
	}
	public override void End()
	{
		base.End();
	}
	protected override void SetItemInfo(GameObject obj, int index)
	{
		obj.GetComponent<UIHeartFriend>().SetFriendInfo(this.m_ItemList[index]);
	}
}
