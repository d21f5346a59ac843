/*
 * Feeds slot indices to a pooled scroll list of UISlotWeapon rows and can ask every visible row to
 * re-check its equipped weapon. Initialize creates the list once and Init clears it. SetItem
 * appends values that SetItemInfo hands to SetSlotGunInfo as slot indices.
 */
using UnityEngine;
using System.Collections.Generic;

public class UISlotWeaponList : UIScrollItemList {

	private List<int> m_SlotGunList = null;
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
			m_SlotGunList = new List<int>();
		}
	}

	protected override GameObject LoadItemPrefab() {
		return GameObject.Instantiate(Resources.Load("Prefabs/UI/Popup/DragItem/UISlotWeapon_global", typeof(GameObject))) as GameObject;
	}

	protected override int GetItemCount() {
		return m_SlotGunList.Count;
	}

	public void Init(int Count) {
		base.Init(Count);
		m_SlotGunList.Clear();
	}

	public void SetItem(int GunIndex) {
		m_SlotGunList.Add(GunIndex);
	}

	public override void End() {
		base.End();
	}

	protected override void SetItemInfo(GameObject obj, int index) {
		// The back-reference and position are set before drawing, so the row is bound to this list
		// when SetSlotGunInfo runs.
		obj.GetComponent<UISlotWeapon>().SetItemList(this, index);
		obj.GetComponent<UISlotWeapon>().SetSlotGunInfo(m_SlotGunList[index]);
	}

	public void RefreshEquipWeaponInfo() {

		// Only active rows are asked; each one decides for itself whether its slot changed enough
		// to redraw.
		for(int i=0; i<m_ScrollItemShowList.Count; i++) {
			if(m_ScrollItemShowList[i].activeInHierarchy == true) {
				m_ScrollItemShowList[i].GetComponent<UISlotWeapon>().RefreshEquipWeaponInfo();
			}
		}
	}
}
