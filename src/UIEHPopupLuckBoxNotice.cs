/*
 * Lists the luck box contents from the product table, two entries per row, through
 * UILuckBoxItemList; the list is re-initialized and refilled on every Open.
 */
using UnityEngine;
using System.Collections.Generic;
using static CommonDefine;

public class UIEHPopupLuckBoxNotice : UIEventHandler 
{
	public GameObject LuckBoxItemList;
	List<int> m_LuckBoxItemList = new List<int>();

	// Use this for initialization
	protected override void Awake () 
	{
		base.Awake();
	}
	
	// Use this for initialization
	void Start () {
	    
	}

	// Update is called once per frame
	void Update () {
	
	}

	public override void Initialize () 
	{
		base.Initialize();
	}

	public override void Open ()
	{
		LuckBoxItemList.GetComponent<UILuckBoxItemList> ().Initialize ();
		SetLuckBoxItemList ();
	}

	public override void Close()
	{
		
	}
	
	public override void SetOpenDepth(int CurrentDepth)
	{
		gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
		LuckBoxItemList.GetComponent<UIPanel>().depth = CurrentDepth + 1;
	}

	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		ClosePopup ();
	}

	void ClosePopup()
	{
		m_PopupManger.ClosePopup(gameObject, true, false);
		gameObject.SetActive(false);
	}

	void SetLuckBoxItemList()
	{
		m_LuckBoxItemList.Clear();
		
		int ItemTotCnt = ObjectManagerScript.ProductTableScript.m_LuckBoxInfoList.Length;
		// Row count is the entry count halved and rounded up: 6 entries give 3 rows, and 5 entries
		// also give 3.
		if (ItemTotCnt % 2 == 0)
		{
			ItemTotCnt /= 2;
		}
		else
		{
			ItemTotCnt = ItemTotCnt / 2 + 1;
		}
		
		int FirstStartIndex = 0;
		
		for (int i = 0; i < ItemTotCnt; i++)
		{
			m_LuckBoxItemList.Add(i);
		}
		
		LuckBoxItemList.GetComponent<UILuckBoxItemList> ().Init (ItemTotCnt);
		
		// Row k receives table indices 2k and 2k+1, so with 5 entries the rows get 0 and 1, 2 and
		// 3, then 4 and 5, the last second index being one past the final entry.
		for (int i = 0; i < ItemTotCnt; i++)
		{
			LuckBoxItemList.GetComponent<UILuckBoxItemList> ().SetItem (m_LuckBoxItemList [i], FirstStartIndex, (FirstStartIndex + 1));
			FirstStartIndex += 2;
		}			
		LuckBoxItemList.GetComponent<UILuckBoxItemList> ().End ();
	}
}
