/*
 * Scroll list of weapon upgrade rows, each built from a pair of weapon indices held in two
 * parallel lists. Init resets the lists and sets the row type, and SetItem appends pairs. The base
 * class calls GetItemCount and SetItemInfo to fill rows made from the prefab. End restores the
 * panel position and clip range saved by SetPosition.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class WeaponUpgrade_ItemList : UIScrollItemList
{
	private int m_Type;
	private List<int> m_Weapon01List;
	private List<int> m_Weapon02List;
	private Vector3 m_InitPos2;
	private Vector4 m_ClipRange2;

    // class methods
    void Awake()
    {
        base.Awake();
    }

	// Use this for initialization
	void Start ()
    {
		
	}

    void Update()
    {
        base.Update();

        // Rows are updated from this list's Update, and only while they are active in the
        // hierarchy.
        for (int i = 0; i < m_ScrollItemShowList.Count; i++)
        {
            if (m_ScrollItemShowList[i].activeInHierarchy)
                m_ScrollItemShowList[i].GetComponent<WeaponUpgrade_Item>().Update();
        }
    }
	
    public void Initialize()
    {
        // Creates the lists only once. Init and SetItem need Initialize to have run first, because
        // the lists are null before it.
        if(m_Instantiate == false)
        {
		    Initialize(10);
		    m_Weapon01List = new List<int>();
		    m_Weapon02List = new List<int>();
        }
	}

    protected override GameObject LoadItemPrefab()
    {
        return Instantiate(Resources.Load("Prefabs/UI/Popup/DragItem/UIWeaponUpgrade_global", typeof(GameObject))) as GameObject;
    }

    protected override void SetItemInfo(GameObject obj, int index)
    {
        obj.GetComponent<WeaponUpgrade_Item>().enabled = true;
		obj.GetComponent<WeaponUpgrade_Item>().SetType(m_Type);
		// Reads both lists at the same index, so they must grow together through SetItem to stay
		// aligned.
		obj.GetComponent<WeaponUpgrade_Item>().SetItemInfo(m_Weapon01List[index], m_Weapon02List[index]);
		obj.GetComponent<WeaponUpgrade_Item>().SetItemList(this, index);
	}

    public void SetItem(int WeaponIndex1, int WeaponIndex2)
    {
		m_Weapon01List.Add(WeaponIndex1);
		m_Weapon02List.Add(WeaponIndex2);
	}

    protected override int GetItemCount()
    {
        return m_Weapon01List.Count;
    }

    public void Init(int Count, int Type)
    {
		m_Type = Type;
		Init(Count);
		m_Weapon01List.Clear();
		m_Weapon02List.Clear();
	}

    public override void End()
    {
        base.End();

        // Shifting clipOffset opposite to the panel's move keeps the same content in view. E.g.
        // moving the panel from y=-50 back to 0 gives moveOffset.y = 50, so clipOffset.y drops by
        // 50.
        Vector3 moveOffset = m_InitPos2 - gameObject.transform.localPosition;

        gameObject.transform.localPosition = m_InitPos2;
        gameObject.GetComponent<UIPanel>().clipRange = m_ClipRange2;

        Vector2 clipOffset = gameObject.GetComponent<UIPanel>().clipOffset;
        clipOffset.x -= moveOffset.x;
        clipOffset.y -= moveOffset.y;

        gameObject.GetComponent<UIPanel>().clipOffset = clipOffset;

        ResetScrollItemBounds();
    }

    public void SetPosition(Vector3 InitPos, Vector4 ClipRange, Vector3 GridPos)
    {
        m_InitPos2 = InitPos;
        m_ClipRange2 = ClipRange;

        gameObject.transform.GetChild(0).GetComponent<UIGrid>().transform.localPosition = GridPos;
    }

    public void OnSelectFirstWeapon_ForGuide()
    {
        m_ScrollItemShowList[0].GetComponent<WeaponUpgrade_Item>().On_ClickSelect01();
    }

    public GameObject GetItemListObj(int Index)
    {
        return m_ScrollItemShowList[Index];
    }
}
