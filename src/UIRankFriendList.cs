/*
 * Feeds RankFriendInfo rows to a scroll list. Initialize must run first to create the list; Init
 * then clears it, SetItem appends entries, and End lays them out. The base class calls
 * GetItemCount and SetItemInfo to build each row from LoadItemPrefab.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("UI/Component/UIRankFriendList")]
public class UIRankFriendList : UIScrollItemList
{
	void Awake()
	{
		base.Awake();
	}
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		base.Update();	
	}
	
	public void Initialize()
	{
		// Runs the base setup with arguments 10 and 0; the info list is created once and kept
		// across later calls.
		Initialize(10, 0);
		
		if(m_RankInfoList == null)
			m_RankInfoList = new List<RankFriendInfo>();
	}
	
	public void Reload()
	{
		base.Reload();
	}
	
		
	protected override GameObject LoadItemPrefab()
	{
		return Instantiate(Resources.Load("Prefabs/UI/Main/DragItem/UIRankFriend_global",typeof(GameObject))) as GameObject;
	}
	
	/// <summary>
	/// Each shown row is hidden and handed to the UI manager before the list is emptied.
	/// </summary>
	public virtual void ReleaseDragItem()
	{
		for(int i = 0; i < m_ScrollItemShowList.Count; i++)
		{
			m_ScrollItemShowList[i].SetActive(false);
			ObjectManagerScript.UIManagerScript.ReleaseDragItem(m_ScrollItemShowList[i]);
		}
		
		m_ScrollItemShowList.Clear();
	}
	
	protected override int GetItemCount()
	{
		return m_RankInfoList.Count;
	}
	
	public void Init(int Count)
	{
		base.Init(Count);
		m_RankInfoList.Clear();
	}
	
	public void SetItem(RankFriendInfo info)
	{
		m_RankInfoList.Add(info);
	}
	
	public override void End()
	{
		base.End();
		ResetScrollItemBounds();
		ResetDragScrollList();
	}
	
	public override void End(int StartIndex)
	{
		base.End(StartIndex);
		ResetScrollItemBounds();
		ResetDragScrollList();
	}
	
	public void SetType(int Type)
	{
		m_Type = Type;
	}
	
	/// <summary>
	/// Types 0 and 1 put the row on layer 20 and type 2 on layer 21; any other type keeps the
	/// prefab's layer.
	/// </summary>
	protected override void SetItemInfo(GameObject obj, int index)
	{
		if(m_Type == 0 || m_Type == 1)
			obj.layer = 20;
		else
		if(m_Type == 2)
			obj.layer = 21;
		
		obj.GetComponent<UIRankFriend>().SetType(m_Type);
		obj.GetComponent<UIRankFriend>().SetRankFriendInfo(m_RankInfoList[index]);
	}
	
	private List<RankFriendInfo> m_RankInfoList;
	private GameObject m_LoadObject;
	private int m_Type;
}
