using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Scroll list of friend IDs for the invite and boast popups; each row shows one ID and reports
/// its friend by the list's type (UIInviteFriend).
/// </summary>
public class UIInviteFriendList : UIScrollItemList
{
	private List<string>	m_ItemList = new List<string>();

	private int				m_Type;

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

	protected override GameObject LoadItemPrefab()
	{
		return Instantiate(Resources.Load("Prefabs/UI/Popup/DragItem/UIInviteFriend", typeof(GameObject))) as GameObject;
	}

	protected override void SetItemInfo(GameObject obj, int index)
	{
		obj.transform.FindChild("Label_ID").GetComponent<UILabel>().text = m_ItemList[index];
		obj.GetComponent<UIInviteFriend>().SetItemInfo(m_Type, m_ItemList[index]);
	}

	/// <summary>
	/// Type is the popup's purpose (0 box invite, 1-6 boasts); SetItem must follow.
	/// </summary>
	public void Init(int Count, int Type)
	{
		m_Type = Type;

		Init(Count);

		m_ItemList.Clear();
	}

	public void SetItem(string FriendID)
	{
		m_ItemList.Add(FriendID);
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
