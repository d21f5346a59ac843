/*
 * Keeps the indices of sent friend requests behind a scroll list and binds each shown row to one
 * entry. Initialize must run once before Init clears the data and SetItem adds entries. Rows are
 * new instances of the prefab from Resources, and ReleaseDragItem deactivates them and hands them
 * to the UI manager.
 */
using UnityEngine;
using System.Collections.Generic;

public class Friends_FindNewFriend_Request_ItemList : UIScrollItemList
{
	private List<int>	m_ItemList;
	
	private int			m_Type;	

	public Friends_FindNewFriend_Request_ItemList()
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
        if (!m_Instantiate)
		{
			Initialize(10, 0);
			
			m_ItemList = new List<int>();
		}
	}
	
	protected override GameObject LoadItemPrefab()
    {
		
        return Instantiate( Resources.Load( "Prefabs/UI/Popup/DragItem/UIFriends_FindNewFriend_Request_Item",
     
                    typeof(GameObject) ) ) as GameObject; 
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
	
	/// <summary>
	/// index is used directly on the data list and must be below its count.
	/// </summary>
	protected override void SetItemInfo( GameObject obj, int index ) //UIPanel clip
	{
		obj.GetComponent<Friends_FindNewFriend_Request_Item>().SetItemList(this, index);
		obj.GetComponent<Friends_FindNewFriend_Request_Item>().SetItemInfo( m_ItemList[index] );
	}
	
	public void Init( int Count, int Type )
	{
		m_Type = Type;
		
		Init( Count );
		
		m_ItemList.Clear();
	}
	
	public void SetItem( int ItemIndex )
	{
		m_ItemList.Add( ItemIndex );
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
