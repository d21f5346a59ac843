/*
 * Keeps a pool of ten weapon rows from the UI manager, placed under the grid on the first child.
 * Init creates them hidden, once. Reset shows the first Count rows and hides the rest. SetItem
 * fills and shows one row. Reset2 turns the first Count rows on or off. End moves the panel back
 * and realigns its clip window. OnReleaseItem returns the rows so that Init can build them again.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

public class TakeGun_ItemList : BaseBehaviour
{
	private	List<GameObject> m_ItemList = new List<GameObject>();
	
	private GameObject m_CurrentSelectItem = null;
	private bool m_Instantiate = false;

	
	private int m_Type;
	
	private int m_Count;
	
	private bool m_Reposition = false;
	
	private Vector3 m_InitPos;
	
	private Vector4 m_ClipRange;
	
	// Use this for initialization
	void	Awake()
	{
		base.Awake();
		// The starting position and a component-wise copy of the panel's clip range are captured
		// once, at Awake.
		m_InitPos = gameObject.transform.localPosition;
		m_ClipRange = new Vector4();
		Vector4 temp = 	gameObject.GetComponent<UIPanel>().clipRange;
		m_ClipRange.x = temp.x;
		m_ClipRange.y = temp.y;
		m_ClipRange.z = temp.z;
		m_ClipRange.w = temp.w;
	}
	
	void	Start()
	{
	}
	
	// Update is called once per frame
	void	Update ()
	{
		// After each Reset the flag is false, so the next frame runs one grid Reposition and then
		// sets the flag again.
		if(m_Reposition == false)
		{
			gameObject.transform.GetChild(0).GetComponent<UIGrid>().Reposition();
			m_Reposition = true;
		}
	}
	
	void	OnDestroy()
	{
		for(int i = 0; i < m_ItemList.Count; i++)
		{
			m_ItemList[i].SetActive(false);
			ObjectManagerScript.UIManagerScript.ReleaseDragItem(m_ItemList[i]);
		}
		m_Instantiate = false;
	}	

	/// <summary>
	/// After release the pool list is cleared, so a second Init fills it with ten fresh rows.
	/// </summary>
	public void OnReleaseItem()
	{
		for(int i = 0; i < m_ItemList.Count; i++)
		{
			m_ItemList[i].SetActive(false);
			ObjectManagerScript.UIManagerScript.ReleaseDragItem(m_ItemList[i]);
		}
		m_ItemList.Clear();
		m_Instantiate = false;
	}
	
	public		void	Init()
	{
		
		if(m_Instantiate == false)
		{
			// The pool size is always ten, so Reset and Reset2 need Init to have run and Count to
			// be at most 10. A larger Count indexes past the list.
			for(int i = 0; i < 10; i++)
			{
				GameObject Item;
				
				Item = ObjectManagerScript.UIManagerScript.GetDragItem("UITakeGuns_global");
				
				m_ItemList.Add(Item);
				Item.transform.parent = gameObject.transform.GetChild(0);
				Item.transform.localPosition = new Vector3(0,0,0);
				Item.transform.localScale = new Vector3(1,1,1);
				
				Item.GetComponent<TakeGun_Item>().SetItemList(this,i);
				
				
				// Rows start hidden. Reset and SetItem decide later which ones appear.
				Item.SetActive(false);
				Item.GetComponent<UIDragScrollView>().scrollView = gameObject.transform.parent.gameObject.GetComponent<UIScrollView>();
				DestroyImmediate(Item.GetComponent<UIPanel>());
			}
			
			m_Instantiate = true;
		}
		
		
	}
	
	public		void	Reset(int Count , int Type)
	{
	
	m_Reposition = false;
		
		m_Type = Type;
		
		m_Count = Count;
		
		for(int i = 0;i < Count;++i )
		{
			m_ItemList[i].SetActive(true);
		}
		// Rows from Count up to the tenth are hidden.
		for(int i = Count;i < 10;++i )
		{
			m_ItemList[i].SetActive(false);
		}
	}
	
	public		void	Reset2(bool Enable)
	{
		// The row count here comes from the last Reset, not from a parameter.
		for(int i = 0;i < m_Count;++i )
		{
			m_ItemList[i].SetActive(Enable);
		}
	}
	
	public		void	SetItem(int WeaponSN,int index)		
	{
		GameObject Item = m_ItemList[index];
		// SetItem shows its row even when index is at or above the last Reset's Count.
		Item.SetActive(true);
			
		Item.GetComponent<TakeGun_Item>().SetItemInfo(WeaponSN);	
	}
	
	public		void	End()
	{
		
		//clip reset		
		Vector3 pos = m_InitPos - gameObject.transform.localPosition;
		// This undoes the drag. If the panel sits 200 units below its start, it moves back up and
		// the clip offset shifts by the same 200, so the clip window stays over the content.
		gameObject.transform.localPosition = m_InitPos;
		
		Vector2 a = 	gameObject.GetComponent<UIPanel>().clipOffset;
		a.x -= pos.x;
		a.y -= pos.y;
		
		gameObject.GetComponent<UIPanel>().clipOffset = a;
		
		
	}
	
}
