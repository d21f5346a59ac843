using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Scroll list of survival start rounds under the parachute popup; each row is a RoundInfo_Item.
/// </summary>
public class RoundInfo_ItemList : UIScrollItemList
{
	private List<int>	m_ItemList = new List<int>();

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

	protected override GameObject LoadItemPrefab()
	{
		return Instantiate(Resources.Load("Prefabs/UI/Popup/DragItem/UIRoundInfo_Item", typeof(GameObject))) as GameObject;
	}

	protected override void SetItemInfo(GameObject obj, int index)
	{
		obj.GetComponent<RoundInfo_Item>().SetItemList(this, index);
		obj.GetComponent<RoundInfo_Item>().SetItemInfo(m_ItemList[index]);
	}

	public void Init(int Count, int Type)
	{
		m_Type = Type;

		Init(Count);

		m_ItemList.Clear();
	}

	public void SetItem(int Round)
	{
		m_ItemList.Add(Round);
	}

	protected override int GetItemCount()
	{
		return m_ItemList.Count;
	}

	/// <summary>
	/// The row now showing data index Index, or null when it is scrolled out.
	/// </summary>
	public GameObject GetItemListObj(int Index)
	{
		int ShowIndex = Index - m_CurrentShowTopIndex;
		if (ShowIndex < 0 || ShowIndex >= m_ScrollItemShowList.Count)
		{
			return null;
		}
		return m_ScrollItemShowList[ShowIndex];
	}

	/// <summary>
	/// A row was tapped: the popup that owns this list shows that round.
	/// </summary>
	public void SelectRound(GameObject Item, int Round, bool StartEnable)
	{
		transform.parent.GetComponent<UIEHPopupSurvivarParachute>().SelectRound(Item, Round, StartEnable);
	}
}
