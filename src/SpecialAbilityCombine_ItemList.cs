/*
 * Lists combine materials in a UIScrollItemList. Init clears the material indices and SetItem
 * appends one. The tab index is overwritten on every SetItem call, so all rows share the last one
 * given. The base class calls SetItemInfo for each row and hides rows past the data.
 * RecoverySpecialAbilityCount finds the shown row matching a tab and material pair and gives it
 * back one unit.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpecialAbilityCombine_ItemList : UIScrollItemList
{
	private int m_TabIndex;
	
	
	List<int> SpecialAbilityCombineInfoList = new List<int>();
	
	
	// Use this for initialization
	void	Awake()
	{
		base.Awake();
	}
	
	void	Start()
	{
	}
	
	// Update is called once per frame
	void	Update ()
	{
		base.Update();
	}
	
	public void	Initialize()
	{
		// The base Initialize runs only while m_Instantiate is false.
		if(!m_Instantiate)
		{
			Initialize(10,0);
		}
	}
	
	protected override	GameObject		LoadItemPrefab()
	{
		// Each row is a fresh instance loaded from Resources, not one taken from the UI manager's
		// pool.
		return GameObject.Instantiate(Resources.Load("Prefabs/UI/Popup/DragItem/UISpecialAbilityCombine",typeof(GameObject))) as GameObject;
	}
	
	public		void Init(int Count)
	{
		base.Init(Count);
		SpecialAbilityCombineInfoList.Clear();
	}
	
	public		void	SetItem(int TabIndex, int MaterialIndex)
	{
		m_TabIndex = TabIndex;
		SpecialAbilityCombineInfoList.Add(MaterialIndex);
	}
	
	protected override	void	SetItemInfo(GameObject obj, int index)
	{
		// The component is switched back on because rows are reused.
		obj.GetComponent<SpecialAbilityCombine_Item>().enabled = true;
		
		// Rows whose index has no data are hidden rather than filled.
		if(SpecialAbilityCombineInfoList.Count > index)
		{
			obj.GetComponent<SpecialAbilityCombine_Item>().SetItemInfo( m_TabIndex, SpecialAbilityCombineInfoList[index] );
			obj.GetComponent<SpecialAbilityCombine_Item>().SetItemList(this,index);
		}
		else
		{
			obj.SetActive(false);
		}
	}
	
	public		override	void	End()
	{
		base.End();
		
		// Both resets run after base.End has finished.
		ResetScrollItemBounds();
		ResetDragScrollList();
	}
	
	protected override	int		GetItemCount()
	{
		return SpecialAbilityCombineInfoList.Count;
	}

	public void RecoverySpecialAbilityCount(int TabIndex, int MaterialIndex)
	{
		for(int i = 0; i < m_ScrollItemShowList.Count; i++)
		{
			if(m_ScrollItemShowList[i].GetComponent<SpecialAbilityCombine_Item>().m_TabIndex == TabIndex && m_ScrollItemShowList[i].GetComponent<SpecialAbilityCombine_Item>().m_MaterialIndex == MaterialIndex)
			{
				m_ScrollItemShowList[i].GetComponent<SpecialAbilityCombine_Item>().RecoverySpecialAbilityCount();
				// Only the first matching row gets the unit back, even if several rows share the
				// pair.
				break;
			}
		}

	}
	
}
