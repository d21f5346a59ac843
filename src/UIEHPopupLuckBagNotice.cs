/*
 * Shows the items received from a lucky bag as a result list, then briefly plays a white overlay
 * animation over the popup. SetItem rebuilds the list through UILuckBagResultList in Init,
 * SetItem, End order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static CommonDefine;

public class UIEHPopupLuckBagNotice : UIEventHandler 
{
	public GameObject LuckBagResultList;

	List<int> m_LuckBagResultList = new List<int>();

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
		LuckBagResultList.GetComponent<UILuckBagResultList> ().Initialize ();
	}

	public override void Close()
	{
		
	}
	
	/// <summary>
	/// The list panel is placed one depth above the popup so it draws over the popup's own panel.
	/// </summary>
	public override void SetOpenDepth(int CurrentDepth)
	{
		gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
		LuckBagResultList.GetComponent<UIPanel>().depth = CurrentDepth + 1;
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

	public void SetItem(ItemDataParsor ItemList)
	{
		// m_LuckBagResultList holds 0 to n-1, so row k shows parser item k; for three items, rows
		// 0, 1 and 2 get items 0, 1 and 2. With zero items, the list is initialized and ended
		// empty and the animation still plays.
		m_LuckBagResultList.Clear();
		
		int ItemTotCnt = ItemList.GetTotalCount ();	
		
		for (int i = 0; i < ItemTotCnt; i++)
		{
			m_LuckBagResultList.Add(i);
		}
		
		LuckBagResultList.GetComponent<UILuckBagResultList> ().Init (ItemTotCnt);
		
		for (int i = 0; i < ItemTotCnt; i++)
		{
			LuckBagResultList.GetComponent<UILuckBagResultList> ().SetItem (m_LuckBagResultList [i], ItemList.GetItemInfo (i));
		}			
		LuckBagResultList.GetComponent<UILuckBagResultList> ().End ();
		
		StartCoroutine(Show());
	}

	/// <summary>
	/// Hides Base behind the white overlay for exactly the length of the CharacterLvUp clip, then
	/// swaps them back.
	/// </summary>
	IEnumerator Show()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buy_gunability, false);
		transform.Find ("BGWhiteFULL").gameObject.SetActive(true);
		transform.Find ("Base").gameObject.SetActive(false);
		gameObject.animation.Play ("CharacterLvUp");
		float time = gameObject.animation["CharacterLvUp"].length;
		yield return new WaitForSeconds(time);
		transform.Find ("BGWhiteFULL").gameObject.SetActive(false);
		transform.Find ("Base").gameObject.SetActive(true);
	}
}
