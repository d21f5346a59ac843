/*
 * Scroll list of character tabs built on UIScrollItemList. SetItem adds indices to m_ItemList
 * after Init clears it, and the GetItemCount and SetItemInfo overrides give row i the i-th index.
 * The select helpers reach the rows by their child order under the first child.
 */
using UnityEngine;
using System.Collections.Generic;

public class UICharacterTabItemList : UIScrollItemList {
	
	List<int> m_ItemList;
	int m_Type;
	
	void Awake()
	{
		base.Awake();
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		base.Update();
	}
	
	public void Initialize()
	{
		// Setup runs only while the base list has not yet built its rows, so m_ItemList is created
		// once.
		if(m_Instantiate == false)
		{
			Initialize(10, 0);
			m_ItemList = new List<int>();
			m_Type = -1;		
		}
	}
	protected override GameObject LoadItemPrefab()
	{
		return Instantiate(Resources.Load("Prefabs/UI/Popup/DragItem/UI_C_Tab", typeof(GameObject))) as GameObject;		
	}	
	
	public void Init(int Count)
	{
		base.Init (Count);
		
		// base.Init runs before the list is cleared.
		m_ItemList.Clear();
	}
	
	public void SetItem(int Index)
	{
		m_ItemList.Add(Index);
	}

	public override void End ()
	{
		base.End();
	}
	
	protected override int GetItemCount()
	{
		return m_ItemList.Count;
	}
	
	protected override void SetItemInfo(GameObject obj, int index)
	{
		obj.GetComponent<UICharacterTabItem>().SetItemInfo(m_ItemList[index]);
	}
	
	public void UnSelectCharacterTab()
	{		
		// Goes through one child for each queued index, so there must be at least that many rows
		// under the first child.
		for(int i=0;i<m_ItemList.Count;i++)
		{
			this.transform.GetChild(0).GetChild(i).GetComponent<UICharacterTabItem>().UnSelectCharacterTab();
		}
	}
	
	public void FristOpenCharacterTab(int CharacterType)
	{		
		// The character type is used directly as a child position, so type 2 is the third row.
		this.transform.GetChild(0).GetChild(CharacterType).GetComponent<UICharacterTabItem>().FristOpenCharacterTab();
	}
	
	public GameObject GetGameObject(int CharacterType)
	{
		return this.transform.GetChild(0).GetChild(CharacterType).gameObject;
	}
}
