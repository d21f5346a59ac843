/*
 * Feeds reward entries to a pooled scroll list of UISurvivalReward rows. Each entry is a reward
 * index paired with its round number, held in two parallel lists. SetItem fills both after Init
 * clears them, and SetItemInfo reads both at the same position.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class UISurvivalRewardList : UIScrollItemList {

	private List<int> m_ItemList = null;
	/// <summary>
	/// Kept the same length as m_ItemList by SetItem, since GetItemCount counts only m_ItemList.
	/// </summary>
	private List<int> m_RoundNum = null;
	private int m_Type;

	void Awake() {
		base.Awake();
	}

	void Start() { }

	void Update() {
		base.Update();
	}

	public void Initialize() {
		if(m_Instantiate == false) {
			Initialize(10, 0);
			m_ItemList = new List<int>();
			m_RoundNum = new List<int>();
			m_Type = -1;
		}
	}

	protected override GameObject LoadItemPrefab() {
		return GameObject.Instantiate(Resources.Load("Prefabs/UI/Main/DragItem/UIDropItem_Inner_Sv", typeof(GameObject))) as GameObject;
	}

	protected override int GetItemCount() {
		return m_ItemList.Count;
	}

	public void Init(int Count) {
		base.Init(Count);
		m_ItemList.Clear();
		// Both lists are cleared together so positions stay paired for the next SetItem calls.
		m_RoundNum.Clear();
	}

	public void SetItem(int Index, int RoundNum) {
		m_ItemList.Add(Index);
		m_RoundNum.Add(RoundNum);
	}

	public override void End() {
		base.End();
	}

	protected override void SetItemInfo(GameObject obj, int index) {
		obj.GetComponent<UISurvivalReward>().SetItemInfo(m_ItemList[index], m_RoundNum[index]);
	}
}
