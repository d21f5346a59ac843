/*
 * Fills a scroll list with received friend requests. Initialize builds the list once and Init
 * clears it. SetItem appends indexes into GameFriendList. SetItemInfo looks each index up to set
 * the row's nickname and the UserSN that its accept and refuse buttons send.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Scroll list of received friend request indexes into GameFriendList.
/// </summary>
public class Friends_Inbound_ItemList : UIScrollItemList
{
	private List<int>	m_ItemList;

	private int			m_Type;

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

	public void Initialize()
	{
		if (!m_Instantiate)
		{
			Initialize(10, 0);

			m_ItemList = new List<int>();
		}
	}

	protected override GameObject LoadItemPrefab()
	{
		return Instantiate(Resources.Load("Prefabs/UI/Popup/DragItem/UIFriends_Inbound_Item", typeof(GameObject))) as GameObject;
	}

	protected override void SetItemInfo(GameObject obj, int index)
	{
		GameFriendList.GameRecvFriendInfo Info = DataManager.Instance().m_GameFriendList.GetRecvFriendByIndex(m_ItemList[index]);
		// A request missing from GameFriendList leaves the row's earlier nickname and UserSN in
		// place.
		if (Info != null)
		{
			obj.transform.FindChild("Nickname").GetComponent<UILabel>().text = Info.NickName;
			obj.GetComponent<Friends_Inbound_Item>().SetUserSN(Info.UserSN);
		}
	}

	public void Init(int Count, int Type)
	{
		m_Type = Type;

		Init(Count);

		// The indexes are cleared after the base Init, so every SetItem call must come after Init
		// or it is lost.
		m_ItemList.Clear();
	}

	public void SetItem(int ItemIndex)
	{
		m_ItemList.Add(ItemIndex);
	}

	public override void End()
	{
		base.End();
	}

	protected override int GetItemCount()
	{
		return m_ItemList.Count;
	}
}
