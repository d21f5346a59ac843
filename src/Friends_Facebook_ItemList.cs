/*
 * Keeps the friend indices behind a scroll list of friend rows and binds each shown row to one of
 * them. Initialize must run once before Init, which clears the data; SetItem then adds entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class Friends_Facebook_ItemList : UIScrollItemList
{
	private List<int>	m_ItemList;
	
	private int			m_Type;	

	public Friends_Facebook_ItemList()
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
		
        // Each row is a new instance of the prefab loaded from Resources.
        return Instantiate( Resources.Load( "Prefabs/UI/Popup/DragItem/UIFriends_FacebookItem",
     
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
	/// index is used directly on the data list, so it must be below its count.
	/// </summary>
	protected override void SetItemInfo( GameObject obj, int index ) //UIPanel clip
	{
		obj.GetComponent<Friends_Facebook_Item>().SetItemList(this, index);
		obj.GetComponent<Friends_Facebook_Item>().SetItemInfo( m_ItemList[index] );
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
