/*
 * Holds the data for a scrolling list of mail rows and binds each row object to one entry.
 * Initialize creates the storage once, Init(Count, Type) resets it with a new mail type, and
 * SetItem appends one entry per mail. The overrides give the base list the entry count, the row
 * prefab and the per-row binding.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMessageList : UIScrollItemList 
{
	private List<UIMessage.MessageItemInfo> m_MessageItemList;					
	private int m_Type;
	/////////////////////////////////////////////////////////////////////////////////
	// private
	/////////////////////////////////////////////////////////////////////////////////


	/////////////////////////////////////////////////////////////////////////////////
	// public
	/////////////////////////////////////////////////////////////////////////////////	
	

	/////////////////////////////////////////////////////////////////////////////////
	// base
	/////////////////////////////////////////////////////////////////////////////////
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
	/////////////////////////////////////////////////////////////////////////////////
	// End Function
	/////////////////////////////////////////////////////////////////////////////////
	
	public void Initialize()
	{
	
		// m_Instantiate comes from the base class, and this guard stops a second call from
		// replacing the list. Init and SetItem need this to have run, or the list is null.
		if(!m_Instantiate)
		{
			base.Initialize(10, 0 );		
			m_MessageItemList = new List<UIMessage.MessageItemInfo>();
		}
	}
	
	protected override GameObject LoadItemPrefab()
	{
		GameObject itemPrefab = Instantiate(Resources.Load("Prefabs/UI/Popup/DragItem/UIMessageItem", typeof(GameObject))) as GameObject;
		
		return itemPrefab;
	}
	
	protected override int GetItemCount()
	{
		return m_MessageItemList.Count;
	}
	
	
	public void Init(int Count, int Type)
	{
		m_Type = Type;
		// The base Init runs before the entries are cleared, and callers then add rows with
		// SetItem.
		Init(Count);
		m_MessageItemList.Clear();
	}
	
	public void SetItem(UIMessage.MessageItemInfo MessageInfo)
	{
		m_MessageItemList.Add(MessageInfo);
	}
	
	public override void End()
	{
		base.End();
	}
	
	
	protected override void SetItemInfo(GameObject obj, int index)
	{
		// SetType must come first, because UIMessage.SetItemInfo chooses its branch from the
		// stored type.
		obj.GetComponent<UIMessage>().SetType(m_Type);
		obj.GetComponent<UIMessage>().SetItemInfo(m_MessageItemList[index]);
	}	
}
