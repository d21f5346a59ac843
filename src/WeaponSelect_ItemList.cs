/*
 * Holds a list of weapon indexes and hands them to WeaponSelect_Item rows. Callers run Initialize
 * once, then Init with a count and type, which empties the index list, then add entries with
 * SetItem. The base scroll list reads the count through GetItemCount and fills each shown row
 * through SetItemInfo. Rows are taken from and returned to the UI manager's drag-item pool under
 * UIWeaponEle. The refresh, type-change and hide methods walk only the rows in
 * m_ScrollItemShowList.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeaponSelect_ItemList : UIScrollItemList
{
	/// <summary>
	/// Row last opened for details, set by WeaponSelect_Item just before the info popup opens.
	/// </summary>
	public GameObject 	m_CurrentItem;

	List<int>	m_WeaponList;

	int 	m_Type = 0;

	// Use this for initialization
	void Awake()
	{
		base.Awake();
	}

	void Start ()
	{
	    
	}
	
	// Update is called once per frame
	void Update ()
	{
		base.Update();
	}

	public void Initialize()
	{
		// The index list is created only when m_Instantiate is false; until then m_WeaponList is
		// null and every list method that touches it fails.
		if(!m_Instantiate)
		{
			base.Initialize(10, 0);
			m_WeaponList = new List<int>();
		}
	}

    protected override GameObject LoadItemPrefab()
	{
		GameObject DragItem;
		
		DragItem = ObjectManagerScript.UIManagerScript.GetDragItem("UIWeaponEle");
        return DragItem;
    }

	public virtual void ReleaseDragItem()
	{
		for(int i = 0 ; i < m_ScrollItemShowList.Count ; ++i)
		{
			m_ScrollItemShowList[i].SetActive(false);
			// Each row is deactivated before going back to the pool, and the shown list is emptied
			// afterwards.
			ObjectManagerScript.UIManagerScript.ReleaseDragItem(m_ScrollItemShowList[i]);
		}
		
		m_ScrollItemShowList.Clear();
	}

	protected override void SetItemInfo(GameObject obj, int index)
	{
		obj.GetComponent<WeaponSelect_Item>().SetType(m_Type);
		obj.GetComponent<WeaponSelect_Item>().SetItemList(this, index);

		// Type and list reference are set on every row, but an index outside the list leaves the
		// row's content as it was.
		if(index < 0 || index > m_WeaponList.Count - 1)return;

		obj.GetComponent<WeaponSelect_Item>().SetItemInfo(m_WeaponList[index]);
	}

	protected override int GetItemCount()
	{
		return m_WeaponList.Count;
	}

	public void Init(int Count, int Type)
	{
		m_Type = Type;
		Init(Count);
		// Entries are cleared after the base Init, so they must be added with SetItem afterwards.
		m_WeaponList.Clear();
	}

	public void SetItem(int WeaponIndex)
	{
		m_WeaponList.Add(WeaponIndex);
	}

	public void RemoveItem(int WeaponIndex)
	{
		// Only the first matching index is removed when duplicates exist.
		m_WeaponList.Remove(WeaponIndex);
	}

	public override void End()
	{
		base.End();
	}

	public override void End2()
	{
		base.End2();
	}

	public void RefreshItemInfo(int WeaponIndex)
	{
		for(int i = 0 ; i < m_ScrollItemShowList.Count ; ++i)
		{
			// Every shown row holding that index is redrawn, duplicates included.
			if(m_ScrollItemShowList[i].GetComponent<WeaponSelect_Item>().GetWeaponID() == WeaponIndex)
			{
				m_ScrollItemShowList[i].GetComponent<WeaponSelect_Item>().SetItemInfo(WeaponIndex);
			}
		}
	}

	public void SetCurrentItem(GameObject CurrentItem)
	{
		m_CurrentItem = CurrentItem;
	}

	public void ChangeWeaponType(int Type)
	{
		m_Type = Type;

		for(int i = 0 ; i < m_ScrollItemShowList.Count ; ++i)
		{
			// Inactive rows are skipped and keep their old type until they are filled again.
			if(m_ScrollItemShowList[i].activeInHierarchy == true)
			{
				m_ScrollItemShowList[i].GetComponent<WeaponSelect_Item>().ChangeWeaponType(Type);
			}
		}
	}

	public void RefreshEquipWeaponInfo()
	{
		for(int i = 0 ; i < m_ScrollItemShowList.Count ; ++i)
		{
			if(m_ScrollItemShowList[i].activeInHierarchy == true)
			{
				m_ScrollItemShowList[i].GetComponent<WeaponSelect_Item>().RefreshEquipWeaponInfo();
			}
		}
	}

	public void Hide(int index, bool Hide)
	{
		// Passing true deactivates the row and false activates it; index must lie within the shown
		// rows.
		m_ScrollItemShowList[index].SetActive(Hide ? false : true);
	}

	public void HideAll()
	{
		for(int i = 0 ; i < m_ScrollItemShowList.Count ; ++i)
		{
			m_ScrollItemShowList[i].SetActive(false);
		}	
	}
}
