/*
 * Result popup for a purchase that grants several items. SetBuyMultiItem fills the
 * UIResultWeaponList from the item data while the list is hidden, then starts the Show coroutine,
 * which reveals the list and the Got_Weapon02 view. On_Close clears the weapons queued by
 * AddWeapon, hides every view, plays a click sound and hands the popup back to the popup manager.
 * m_PlayCount is reset by Open and counted up by WeaponMoveEnd.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIBuyMultiItem : UIEventHandler {
	
	public GameObject UI_WeaponList;
	
	int m_PlayCount;
	List<int> m_WeaponList = new List<int>();
	
	protected override void Awake()
	{
		base.Awake();
		// Both result views and the item box start hidden, and the list's GameObject stays hidden
		// until Show runs.
		this.transform.Find("Got_Weapon01").gameObject.SetActive(false);
		this.transform.Find("Got_Weapon02").gameObject.SetActive(false);
		this.transform.Find("Item_Box").gameObject.SetActive(false);
	}
	

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public override void Initialize()
	{
		base.Initialize();
	}
	
	public override void Open()
	{
		m_PlayCount = 0;
	}
	
	public void SetBuyMultiItem(ItemDataParsor Item)
	{		
		SetWeaponInfo(Item);
		
		// The list stays hidden while it is filled, and Show turns it on.
		UI_WeaponList.SetActive(false);
		
		StartShowWeapon(Item);
		
	}
	
	public void On_Close()
	{		
		m_WeaponList.Clear();
		this.transform.Find("Got_Weapon01").gameObject.SetActive(false);
		this.transform.Find("Got_Weapon02").gameObject.SetActive(false);
		this.transform.Find("Item_Box").gameObject.SetActive(false);
		UI_WeaponList.SetActive(false);
		
		// The click sound plays only when a sound manager is present, but the popup closes either
		// way.
		if(ObjectManagerScript.SoundManagerScript)
		{
			ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		}
		
		// The popup manager is told about the close first, and then the object is turned off.
		m_PopupManger.ClosePopup(this.gameObject, true, true);
		this.gameObject.SetActive(false);
	}
	
	public override void Close()
	{
		
	}
	
	public void AddWeapon(int WeaponIndex)
	{
		m_WeaponList.Add(WeaponIndex);
	}
	
	void SetWeaponInfo(ItemDataParsor Item)
	{
		ItemDataParsor ItemList = Item;
		
		int cnt = ItemList.GetTotalCount();
		
		// Stopping the scroll view first ends any drag motion before the rows are rebuilt.
		UI_WeaponList.GetComponent<UIScrollView>().Stop();
		UI_WeaponList.GetComponent<UIResultWeaponList>().Init(cnt);
		
		for(int i=0;i<cnt;i++)
		{
			ItemDataParsor.ItemData Item1 = ItemList.GetItemInfo(i);
			
			UI_WeaponList.GetComponent<UIResultWeaponList>().SetItem(Item1, i);
		}
		// End is called only after every row from 0 to cnt-1 has been set.
		UI_WeaponList.GetComponent<UIResultWeaponList>().End();
	}
	
	
	void StartShowWeapon(ItemDataParsor Item)
	{
		StartCoroutine(Show(Item));
	}
	
	/// <summary>
	/// The coroutine ends with yield break and never waits, so StartCoroutine runs the whole body
	/// at once: the list and Got_Weapon02 appear in the same frame as SetBuyMultiItem.
	/// </summary>
	IEnumerator Show(ItemDataParsor Item)
	{
		ItemDataParsor ItemList = Item;
		int TotalCount = ItemList.GetTotalCount();
		
		
		
		UI_WeaponList.SetActive(true);
		
		this.transform.Find("Got_Weapon01").gameObject.SetActive(false);
		
		this.transform.Find("Got_Weapon02").gameObject.SetActive(true);
		
		yield break;
	}
	
	void SetWeaponDetail(int WeaponIndex)
	{
		MyWeaponList.MYWeaponInfo MyWeaponInfo = GameScript.GetDataManager().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(WeaponIndex);
		
		// If the player owns no weapon with this index, the view is left as it was.
		if(MyWeaponInfo != null)
		{
			WeaponList.WeaponInfo CurrWeaponInfo = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID(MyWeaponInfo.WeaponSN);			
			
			// Damage is rounded half away from zero before it is shown, so 12.5 shows as 13 and
			// 12.4 as 12.
			int Damage = (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIDamage(MyWeaponInfo.WeaponSN, MyWeaponInfo.GetWeaponLv(), MyWeaponInfo.Category, MyWeaponInfo.transcendLv, MyWeaponInfo.transcendValue), System.MidpointRounding.AwayFromZero);
			
			this.transform.Find("Got_Weapon01/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001, (int)MyWeaponInfo.WeaponSN);
			
			this.transform.Find("Got_Weapon01/Weapon").gameObject.SetActive(true);
			this.transform.Find("Got_Weapon01/Gold").gameObject.SetActive(false);
			
			this.transform.Find("Got_Weapon01/Weapon/BRARIVEL01").gameObject.GetComponent<UILabel>().text = Damage.ToString();
			this.transform.Find("Got_Weapon01/Weapon/M4A1").GetComponent<UISprite>().spriteName = CurrWeaponInfo.spriteName;
			this.transform.Find("Got_Weapon01/Weapon/M4A1").GetComponent<UISprite>().MakePixelPerfect();
		
		}
		
	}
	
	
	
	void SetGold(int GamePoint)
	{
		this.transform.Find("Got_Weapon01/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2004, 0);
		
		// Gold mode shows the Gold node and hides the weapon node inside Got_Weapon01.
		this.transform.Find("Got_Weapon01/Weapon").gameObject.SetActive(false);
		this.transform.Find("Got_Weapon01/Gold").gameObject.SetActive(true);
		
		this.transform.Find("Got_Weapon01/Gold/Value").gameObject.GetComponent<UILabel>().text = GamePoint.ToString();
	}
	
	void SetInGameItem(int InGameItem)
	{		
		ProductList.ProductInfo productInfo = DataManager.Instance().m_ProductList.GetProductInfoByProductCode(InGameItem);
		// If no product matches the code, a fixed localization key is used for the name.
		if(productInfo != null)
		{
			this.transform.Find("Got_Weapon01/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(productInfo.ProductCode, 0);			
		}
		else
		{
			this.transform.Find("Got_Weapon01/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25015, 0);
		}	
		
		this.transform.Find("Got_Weapon01/Weapon").gameObject.SetActive(false);
		this.transform.Find("Got_Weapon01/Gold").gameObject.SetActive(false);
		
		// The count passed into the localized text is always one.
		this.transform.Find("Got_Weapon01/Gold/Value").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25017, 0, 1.ToString());// 1is Number of Count
	}
	
	public void WeaponMoveEnd()
	{
		m_PlayCount += 1;
	}
	
	public override void Process_Packet(RecvPacket packet)
	{
		
	}
}
