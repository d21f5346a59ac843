/*
 * Manages a pool of product rows under the first child of this panel. Init creates twelve rows on
 * the first call and hides every row on each call, and SetItem then shows and fills rows one index
 * at a time, adding a row when the index passes the pool. Init also clears m_Reposition, so the
 * next Update lays out the grid once. End scrolls the panel back to where Awake found it.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIBuyItemList : MonoBehaviour {
	
	GameObject m_CurrentSelectItem;
	bool m_Instantiate;
	
	List<GameObject> m_ItemList;
	int m_Type;
	bool m_Reposition;
	Vector3 m_InitPos;
	Vector4 m_ClipRange;
	
	void Awake()
	{
		// Awake stores the starting local position, which End later returns the panel to.
		m_InitPos = this.gameObject.transform.localPosition;
		
		m_ClipRange = Vector4.zero;
		Vector4 ClipRange = this.gameObject.GetComponent<UIPanel>().clipRange;
		
		m_ClipRange.x = ClipRange.x;
		m_ClipRange.y = ClipRange.y;
		m_ClipRange.z = ClipRange.z;
		m_ClipRange.w = ClipRange.w;		
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// Runs once after each Init, and only after that frame's SetItem calls, so the grid lays
		// out the rows that are active by then.
		if(m_Reposition == false)
		{
			this.gameObject.transform.GetChild(0).GetComponent<UIGrid>().Reposition();
			m_Reposition = true;
		}
	}
	
	public void Init(int Count)
	{
		m_Reposition = false;
		
		// Rows are made only once and reused; later calls just hide them.
		if(m_Instantiate == false)
		{
			m_ItemList = new List<GameObject>();
			
			for(int i=0;i<12;i++)
			{
				GameObject obj = Instantiate(Resources.Load("Prefabs/UI/Popup/DragItem/UIBuyItem", typeof(GameObject))) as GameObject;
				m_ItemList.Add(obj);
				
				obj.transform.parent = this.gameObject.transform.GetChild(0);
				obj.transform.localPosition = Vector3.zero;
				obj.transform.localScale = Vector3.one;
				
				obj.GetComponent<UIBuyItem>().SetItemList(this, i);
				// Dragging a row scrolls the UIScrollView on this object's parent.
				obj.GetComponent<UIDragScrollView>().scrollView = this.gameObject.transform.parent.gameObject.GetComponent<UIScrollView>();
				// Takes the prefab's own UIPanel off the row, so it draws inside this list's
				// panel.
				DestroyImmediate(obj.GetComponent<UIPanel>());
			}
			
			m_Instantiate = true;
		}
		
		for(int i=0;i<m_ItemList.Count;i++)
		{
			m_ItemList[i].SetActive(false);
		}
	}
	
	public void SetItem(int ProductCode, int index, int Type)
	{
		GameObject Object = null;
		
		// An index at the end of the pool adds one more row, set up the same way as in Init.
		if(index >= m_ItemList.Count)
		{
			Object = Instantiate(Resources.Load("Prefabs/UI/Popup/DragItem/UIBuyItem", typeof(GameObject))) as GameObject;
			m_ItemList.Add(Object);
			
			Object.transform.parent = this.gameObject.transform.GetChild(0);
			Object.transform.localPosition = Vector3.zero;
			Object.transform.localScale = Vector3.one;
			
			Object.GetComponent<UIBuyItem>().SetItemList(this, index);
			Object.GetComponent<UIDragScrollView>().scrollView = this.gameObject.transform.parent.gameObject.GetComponent<UIScrollView>();
			DestroyImmediate(Object.GetComponent<UIPanel>());
		}
		
		Object = m_ItemList[index];
		
		Object.SetActive(true);
		
		Object.GetComponent<UIBuyItem>().SetType(Type);
		
		Object.GetComponent<UIBuyItem>().SetItemInfo(ProductCode);
		
		// The row filled last is kept as the current selection.
		m_CurrentSelectItem = Object;
	}
	
	public void End()
	{
		// Moves the panel back to its start and shifts the clip offset by the same amount, so the
		// clip area stays in place. For example, with a start y of 0, a position y of 120 and a
		// clip offset y of -120, DeltaPosition.y is -120, and the offset becomes 0 as y returns to
		// 0.
		Vector3 DeltaPosition = m_InitPos - this.gameObject.transform.localPosition;
		
		this.gameObject.transform.localPosition = m_InitPos;

		Vector2 ClipOffset = this.gameObject.GetComponent<UIPanel>().clipOffset;
		ClipOffset.x -= DeltaPosition.x;
		ClipOffset.y -= DeltaPosition.y;
		
		this.gameObject.GetComponent<UIPanel>().clipOffset = ClipOffset;
	}
}
