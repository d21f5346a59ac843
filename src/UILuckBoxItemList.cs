/*
 * Shows luck box contents in rows of two. Each SetItem call after Init adds one row holding two
 * indexes into the product table's luck box list. SetItemInfo then fills the row's Item1 and Item2
 * halves from those indexes through SetBoxItem.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Scroll list of the luck box contents, two ProductTable luck box entries per row.
/// </summary>
public class UILuckBoxItemList : UIScrollItemList
{
	private List<int>	m_ItemList;
	private List<int>	m_FirstIndexList;
	private List<int>	m_SecondIndexList;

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
		// The three lists are created only while m_Instantiate is false, so Initialize has to run
		// before Init or SetItem, which use them.
		if (!m_Instantiate)
		{
			Initialize(10, 0);

			m_ItemList = new List<int>();
			m_FirstIndexList = new List<int>();
			m_SecondIndexList = new List<int>();
		}
	}

	protected override GameObject LoadItemPrefab()
	{
		return Instantiate(Resources.Load("Prefabs/UI/Popup/DragItem/UILuckBoxItem", typeof(GameObject))) as GameObject;
	}

	protected override void SetItemInfo(GameObject obj, int index)
	{
		SetBoxItem(obj.transform.FindChild("Item1").gameObject, m_FirstIndexList[index]);
		SetBoxItem(obj.transform.FindChild("Item2").gameObject, m_SecondIndexList[index]);
	}

	/// <summary>
	/// The second index of the last row of an odd count is past the end; that half stays hidden.
	/// </summary>
	void SetBoxItem(GameObject Item, int LuckBoxIndex)
	{
		// Any index at or past the table length, such as 5 in a table of 5 entries, hides that
		// half instead of reading the table.
		if (LuckBoxIndex >= ObjectManagerScript.ProductTableScript.m_LuckBoxInfoList.Length)
		{
			Item.SetActive(false);
			return;
		}

		ProductTable.LuckBoxInfo Info = ObjectManagerScript.ProductTableScript.m_LuckBoxInfoList[LuckBoxIndex];
		Item.SetActive(true);
		Item.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = Info.Icon;
		Item.transform.FindChild("Label").GetComponent<UILabel>().text = Info.Desc;
		Item.transform.FindChild("Count").GetComponent<UILabel>().text = Info.Count.ToString();
	}

	public void Init(int Count)
	{
		base.Init(Count);

		m_ItemList.Clear();
		m_FirstIndexList.Clear();
		m_SecondIndexList.Clear();
	}

	public void SetItem(int ItemIndex, int FirstIndex, int SecondIndex)
	{
		// The three lists grow together, one entry per row, so row n reads the nth entry of each
		// while the count comes from m_ItemList.
		m_ItemList.Add(ItemIndex);
		m_FirstIndexList.Add(FirstIndex);
		m_SecondIndexList.Add(SecondIndex);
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
