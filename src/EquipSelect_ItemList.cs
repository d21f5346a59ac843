/*
 * Holds the equipment indices behind a scrolling equipment selection panel and binds each shown
 * row to one entry. Callers run Initialize once, then Init to set the count and type and clear the
 * data, then SetItem for each entry. Rows are taken from, and handed back to, the UI manager, and
 * each is bound through SetItemInfo. Other methods find shown rows by equipment index to refresh
 * them, and SetPosition with ResetPosition restores the panel's saved position and clip.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipSelect_ItemList : UIScrollItemList
{
	GameObject						m_CurrentItem;
	
	List<int>						m_Equip01List;
	
	private int						m_Type;
	
	Vector3							m_InitPos2;
	Vector4							m_ClipRange2;
	
	public EquipSelect_ItemList()
	{
	}
	
	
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
        // m_Instantiate guards the setup so the data list is created only once; Init and SetItem
        // need it to exist.
        if (!m_Instantiate)
		{
			Initialize(10, 0);
			
			m_Equip01List = new List<int>();
		}
	}
	
	protected override GameObject LoadItemPrefab()
    {
        return ObjectManagerScript.UIManagerScript.GetDragItem("UIEquipSelectItem");
    }
	
	public virtual void ReleaseDragItem()
	{
		for (int i = 0; i < m_ScrollItemShowList.Count; i++)
		{
            m_ScrollItemShowList[i].SetActive(false);
            ObjectManagerScript.UIManagerScript.ReleaseDragItem(m_ScrollItemShowList[i]);
		}
		
		m_ScrollItemShowList.Clear();
	}
	
	protected override void SetItemInfo( GameObject obj, int index ) //UIPanel clip
	{
		// An index outside the data list leaves the row unbound, for example index 5 with four
		// entries.
		if( index < 0 || index > m_Equip01List.Count - 1 )
			return;

        obj.GetComponent<EquipSelect_Item>().SetType(m_Type);
        obj.GetComponent<EquipSelect_Item>().SetItemList(this, index);
        obj.GetComponent<EquipSelect_Item>().SetItemInfo( m_Equip01List[index] );
	}
	
	protected override int GetItemCount()
	{
		return m_Equip01List.Count;
	}
	
	public void Init( int Count, int Type )
	{
		m_Type = Type;
		
		Init( Count );
		
		m_Equip01List.Clear();
	}

    public void SetItem( int EquipIndex1 )
    {
        m_Equip01List.Add( EquipIndex1 );
    }

    /// <summary>
    /// Replacement happens only when the old index is found, and the new one is appended rather
    /// than put in its place: [5, 7, 9] with ReplaceItem(7, 12) becomes [5, 9, 12].
    /// </summary>
    public void ReplaceItem( int EquipIndex1, int EquipIndex2 )
    {
        if (m_Equip01List.Remove(EquipIndex1))
        {
            m_Equip01List.Add(EquipIndex2);
        }
    }

	public override void End()
	{
		base.End();
	}

	public override void End2()
	{
		base.End2();
	}

	/// <summary>
	/// Only the first shown row whose slot-1 index matches is refreshed; rows not currently shown
	/// are not searched.
	/// </summary>
	public void RefreshItemInfo(int EquipIndex)
	{
		for (int i = 0; i < m_ScrollItemShowList.Count; i++)
		{
			if (m_ScrollItemShowList[i].GetComponent<EquipSelect_Item>().GetEquipID1() == EquipIndex)
			{
				m_ScrollItemShowList[i].GetComponent<EquipSelect_Item>().SetItemInfo01(EquipIndex);
				break;
			}
		}
	}
	
	public void SetUsedState(int EquipIndex)
	{
		for (int i = 0; i < m_ScrollItemShowList.Count; i++)
		{
			if (m_ScrollItemShowList[i].GetComponent<EquipSelect_Item>().GetEquipID1() == EquipIndex)
			{
				m_ScrollItemShowList[i].GetComponent<EquipSelect_Item>().SetUsedState(EquipIndex);
				break;
			}
		}
	}

	public void SetCurrentItem( GameObject CurrentItem )
	{
		m_CurrentItem = CurrentItem;
	}
	
	public void RefreshEquipEquipInfo()
	{
		for (int i = 0; i < m_ScrollItemShowList.Count; i++)
		{
			if( m_ScrollItemShowList[i].activeInHierarchy )
			{
				m_ScrollItemShowList[i].GetComponent<EquipSelect_Item>().RefreshEquipEquipInfo();
			}
		}
	}
	
	/// <summary>
	/// index is a position in the shown-row list, not in the data list.
	/// </summary>
	public void Hide( int index, bool Hide )
	{
		m_ScrollItemShowList[index].SetActive( !Hide );		
	}
	
	public void SetPosition( Vector3 InitPos, Vector4 ClipRange, Vector3 GridPos )
	{
		m_InitPos2 = InitPos;
		m_ClipRange2 = ClipRange;
		
		this.gameObject.transform.GetChild(0).GetComponent<UIGrid>().transform.localPosition = GridPos;
	}
	
	public void ResetPosition()
	{
		// The panel is moved back to its saved position and the clip offset is shifted by the
		// opposite amount: at y 60 with a saved y of 100 the offset is 40, so clipOffset.y drops
		// by 40.
		Vector3 Offset = m_InitPos2 - this.gameObject.transform.localPosition;
		this.gameObject.transform.localPosition = m_InitPos2;
		this.gameObject.GetComponent<UIPanel>().clipRange = m_ClipRange2;
		
		Vector2 ClipOffset = this.gameObject.GetComponent<UIPanel>().clipOffset;
		ClipOffset.x -= Offset.x;
		ClipOffset.y -= Offset.y;
		this.gameObject.GetComponent<UIPanel>().clipOffset = ClipOffset;
		
	}

	public void HideAll()
	{
		for (int i = 0; i < m_ScrollItemShowList.Count; i++)
		{
			m_ScrollItemShowList[i].SetActive( false );
		}
	}
}
