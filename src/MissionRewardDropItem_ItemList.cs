/*
 * Fills a scroll list with the weapons a mission can drop. Initialize builds the list once, Init
 * clears the stored ids, and SetItem appends weapon serial numbers. SetItemInfo sets each row's
 * icon from GunAbilityTable by that id.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Scroll list of the weapons a mission can drop; each row shows the weapon's sprite.
/// </summary>
public class MissionRewardDropItem_ItemList : UIScrollItemList
{
	private List<int>	m_ItemList;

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
		return Instantiate(Resources.Load("Prefabs/UI/Popup/DragItem/UIMissionRewardDropItem", typeof(GameObject))) as GameObject;
	}

	protected override void SetItemInfo(GameObject obj, int index)
	{
		// Each stored int is cast to EWeaponName, so 101, for example, gives the sprite of
		// E_Gun_S55.
		obj.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = ObjectManagerScript.GunAbilityTableScript.GetGunSpriteName((EWeaponName)m_ItemList[index]);
	}

	public void Init(int Count)
	{
		base.Init(Count);

		// The ids are cleared after base.Init, so SetItem calls belong after Init.
		m_ItemList.Clear();
	}

	public void SetItem(int WeaponIndex)
	{
		m_ItemList.Add(WeaponIndex);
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
