/*
 * Lays out a fixed set of shop rows, borrowed from the UI manager's drag-item pool, under this
 * object's first child, which carries a UIGrid. Init builds the rows once. Init2 empties the
 * recorded product codes. SetItem fills one row by index and records its code. End shows as many
 * rows as codes were recorded, then moves the panel back to where it started. SelectItem keeps a
 * single highlighted row, and OnDestroy returns every row to the pool.
 */
using UnityEngine;

using System;
using System.Linq;
using System.Collections.Generic;

public class Shop_ItemList:BaseBehaviour
{
	private List<GameObject> m_Shop_ItemList = new List<GameObject>();
	private GameObject m_CurrentSelectItem = null;
	private bool m_Instantiate = false;

	List<int> m_ProductList = new List<int>();

	private int m_Type;

	private bool m_Reposition = false;

	public Vector3 m_InitPos;


	// Use this for initialization
	void	Awake()
	{
		base.Awake();
		// The position captured here is the rest position that End moves the panel back to after
		// scrolling.
		m_InitPos = gameObject.transform.localPosition;
	}

	void	Start()
	{
	}

	// Update is called once per frame
	void	Update ()
	{
	}

	void	OnDestroy()
	{
	for(int i = 0; i < m_Shop_ItemList.Count; i++)
	{
		m_Shop_ItemList[i].SetActive(false);
		ObjectManagerScript.UIManagerScript.ReleaseDragItem(m_Shop_ItemList[i]);
	}
	 }	
	
	public void		Init(int Count,int Type)
	{
		m_Reposition = false;

		m_Type = Type;

		// Rows are built only on the first call, so the Count passed to later calls is ignored and
		// the number of rows stays fixed.
		if(m_Instantiate == false)
		{
			for(int i = 0; i < Count; i++)
			{
				GameObject Item;

				Item = ObjectManagerScript.UIManagerScript.GetDragItem("UIShopItem");
				
				m_Shop_ItemList.Add(Item);
				Item.transform.parent = gameObject.transform.GetChild(0);
				Item.transform.localPosition = new Vector3(0,0,0);
				Item.transform.localScale = new Vector3(1,1,1);

				Item.SetActive(true);

				Item.GetComponent<Shop_Item>().SetItemList(this,i);
				Item.GetComponent<UIDragScrollView>().scrollView = gameObject.transform.parent.gameObject.GetComponent<UIScrollView>();
				// Removing the row's own UIPanel lets its widgets be drawn and clipped by the
				// enclosing panel.
				DestroyImmediate(Item.GetComponent<UIPanel>());
			}
			gameObject.transform.GetChild(0).GetComponent<UIGrid>().Reposition();

			m_Instantiate = true;
		}

	}

		public void		Init2(int Count)
		{
		m_ProductList.Clear();
		}

		public void		SetItem(int ProductCode,int index)		
		{
		GameObject Item = m_Shop_ItemList[index];
		Item.GetComponent<Shop_Item>().SetItemInfo(ProductCode);	
		m_ProductList.Add(ProductCode);
		}

		public void		End()
		{

		for(int i = 0; i < m_Shop_ItemList.Count; i++)
		{
			// Visibility depends on the count of recorded codes, not on which indices were filled,
			// so SetItem must be called for indices 0, 1, 2 and so on. For example, with 8 rows
			// and 5 codes, rows 0 to 4 are shown and rows 5 to 7 are hidden.
			if(i < m_ProductList.Count)	
			{
				m_Shop_ItemList[i].SetActive(true);
	
			}else
			{
					m_Shop_ItemList[i].SetActive(false);
			
			}

		}

		//clip reset		
		Vector3 pos = m_InitPos - gameObject.transform.localPosition;
		// pos is how far the panel was dragged. With the panel at y = 150 and its rest position at
		// 0, pos.y is -150. Subtracting that from the clip offset turns (0, -150) back into (0,
		// 0), so the visible window lines up with the restored position.
		gameObject.transform.localPosition = m_InitPos;

		Vector2 a = 	gameObject.GetComponent<UIPanel>().clipOffset;
		a.x -= pos.x;
		a.y -= pos.y;

		gameObject.GetComponent<UIPanel>().clipOffset = a;


		}

		public void  SelectItem(GameObject Item)
		{
			
			// The previous row is unselected before the new one is selected, so at most one row is
			// highlighted. Item must not be null.
			if(m_CurrentSelectItem != null)
				m_CurrentSelectItem.GetComponent<Shop_Item>().UnSelect();
			m_CurrentSelectItem = Item;
			m_CurrentSelectItem.GetComponent<Shop_Item>().Select();
		}
}
