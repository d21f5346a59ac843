/*
 * Holds a luck bag's results in two parallel lists that SetItem fills after Init. The row count
 * comes from the index list, and each row's label comes from the item data at the same position.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Scroll list of the items a luck bag gave; each row shows one item's name.
/// </summary>
public class UILuckBagResultList : UIScrollItemList
{
	private List<int>						m_ItemList;
	private List<ItemDataParsor.ItemData>	m_ItemDataList;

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
		// The lists are created only on this path, so Initialize has to run before Init or
		// SetItem, which use them.
		if (!m_Instantiate)
		{
			Initialize(10, 0);

			m_ItemList = new List<int>();
			m_ItemDataList = new List<ItemDataParsor.ItemData>();
		}
	}

	protected override GameObject LoadItemPrefab()
	{
		return Instantiate(Resources.Load("Prefabs/UI/Popup/DragItem/UILuckBagResultItem", typeof(GameObject))) as GameObject;
	}

	protected override void SetItemInfo(GameObject obj, int index)
	{
		obj.transform.FindChild("Label").GetComponent<UILabel>().text = m_ItemDataList[index].Name;
	}

	public void Init(int Count)
	{
		base.Init(Count);

		m_ItemList.Clear();
		m_ItemDataList.Clear();
	}

	public void SetItem(int ItemIndex, ItemDataParsor.ItemData Data)
	{
		m_ItemList.Add(ItemIndex);
		m_ItemDataList.Add(Data);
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
