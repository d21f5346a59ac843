/*
 * Builds the scrolling result friend list once and fills its entries by index. Init creates the
 * entries under the first child's grid, SetItem passes a user ID to one of them, and Update
 * repositions the grid once on its first frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResultFriendList : BaseBehaviour 
{
	List<GameObject>				m_ItemList;
	int								m_Type;
	bool							m_Reposition = false;
	bool							m_Instantiate = false;

	// Use this for initialization
	void Awake () 
	{
		base.Awake();
	}
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(m_Reposition == false)
		{
			gameObject.transform.GetChild(0).GetComponent<UIGrid>().Reposition();
			m_Reposition = true;
		}
	}

	public void Init(int Count)
	{
		// Later calls are ignored, even with a different count, so Count from the first call
		// limits the indexes that SetItem accepts.
		if(m_Instantiate == true)	return;

		m_ItemList = new List<GameObject>();
		for(int i = 0; i < Count; ++i)
		{
			GameObject obj = Instantiate(Resources.Load("Prefabs/UI/InGame/DragItem/ResultFriend", typeof(GameObject))) as GameObject;
			m_ItemList.Add(obj);
			obj.transform.parent = gameObject.transform.GetChild(0);
			obj.transform.localPosition = Vector3.zero;
			obj.transform.localScale = Vector3.one;
			obj.GetComponent<ResultFriend>().SetItemList(this, i);
			obj.GetComponent<UIDragScrollView>().scrollView = gameObject.transform.parent.gameObject.GetComponent<UIScrollView>();
			// Each entry's own UIPanel is removed at once, so its widgets fall under a panel
			// further up instead.
			DestroyImmediate(obj.GetComponent<UIPanel>());
		}
		gameObject.transform.GetChild(0).GetComponent<UIGrid>().Reposition();
		m_Instantiate = true;
	}

	public void SetItem(string UserID, int index)
	{
		GameObject Obj = m_ItemList[index];
		Obj.GetComponent<ResultFriend>().SetItemInfo(UserID);
	}

	public void End()
	{
	}
}
