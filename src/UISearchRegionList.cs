/*
 * Supplies region numbers to a pooled scroll list of UISearchRegion rows and forwards refresh and
 * completion events to the visible rows. Initialize must run once before Init, because it creates
 * m_ItemList. Init then clears the list and SetItem appends one region number per row. The base
 * class uses GetItemCount and SetItemInfo to fill each row.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class UISearchRegionList : UIScrollItemList {

	private List<int> m_ItemList = null;
	private int m_Type;

	void Awake() {
		base.Awake();
	}

	void Start() { }

	void Update() {
		base.Update();
	}

	public void Initialize() {
		// Runs only while m_Instantiate is false, so a repeated call does not allocate a new list.
		if(m_Instantiate == false) {
			Initialize(10, 0);
			m_ItemList = new List<int>();
		}
	}

	protected override GameObject LoadItemPrefab() {
		return GameObject.Instantiate(Resources.Load("Prefabs/UI/Popup/DragItem/UISearchRegion", typeof(GameObject))) as GameObject;
	}

	protected override int GetItemCount() {
		return m_ItemList.Count;
	}

	public void Init(int Count, int Type) {
		m_Type = Type;
		Init(Count);
		// The list is cleared after the base Init, so SetItem calls must come after Init.
		m_ItemList.Clear();
	}

	public void SetItem(int Index) {
		m_ItemList.Add(Index);
	}

	public override void End() {
		base.End();
	}

	protected override void SetItemInfo(GameObject obj, int index) {
		obj.GetComponent<UISearchRegion>().SetType(m_Type);
		obj.GetComponent<UISearchRegion>().SetItemInfo(m_ItemList[index]);
	}

	public void RefreshRegion(int RegionNo) {

		// Only active rows are checked, and the loop stops at the first one bound to RegionNo; if
		// no such row is visible, nothing is redrawn.
		for(int i=0; i<m_ScrollItemShowList.Count; i++) {
			if(m_ScrollItemShowList[i].activeInHierarchy == true) {
				if(m_ScrollItemShowList[i].GetComponent<UISearchRegion>().GetRegionNo() == RegionNo) {
					m_ScrollItemShowList[i].GetComponent<UISearchRegion>().SetItemInfo(RegionNo);
					break;
				}
			}
		}
	}

	public void CompleteSearch(int RegionNo) {
		for(int i=0; i<m_ScrollItemShowList.Count; i++) {
			if(m_ScrollItemShowList[i].activeInHierarchy == true) {
				// Same search as RefreshRegion, but the matching row also opens the completion
				// popup and clears its request flag.
				if(m_ScrollItemShowList[i].GetComponent<UISearchRegion>().GetRegionNo() == RegionNo) {
					m_ScrollItemShowList[i].GetComponent<UISearchRegion>().CompleteSearch();
					break;
				}
			}
		}
	}

	public void UpdateState() {
		for(int i=0; i<m_ScrollItemShowList.Count; i++) {
			if(m_ScrollItemShowList[i].activeInHierarchy == true) {
				m_ScrollItemShowList[i].GetComponent<UISearchRegion>().UpdateState();
			}
		}
	}
}
