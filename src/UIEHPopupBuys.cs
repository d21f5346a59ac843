/*
 * Runs a tabbed shop popup. Open refreshes the water, gold and heart balance labels, builds the
 * render-texture icons once, and starts LoadUI. On the first open LoadUI fills the item list; on
 * every open it places the event-pack buttons, lights the tab badges and selects the tab stored by
 * SetTab. Each Select method lights one tab marker, stores a tab index in m_CurrentType and
 * rebuilds the list through SetContents, which collects, filters and sorts the products. Purchases
 * go out through CSDataProcessor behind a wait popup. Gold and heart responses come back through
 * Process_Packet, update DataManager and the main screen labels, then release m_BuyRequest through
 * BuyComplete. While a box is opening, m_ShowOpenBox makes closing, tab switching and further box,
 * package and lamp purchases return early.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIEHPopupBuys : UIEventHandler 
{
	/// <summary>
	/// Carries both a UIBuyItemList and a UIPanel. SetOpenDepth puts its panel one depth above this
	/// popup's panel, and SetContents and LoadUI re-initialise its entries.
	/// </summary>
	public GameObject m_ItemList;

	/// <summary>
	/// Index of the shown tab. SetContents queries product tab category m_CurrentType + 1, so the
	/// water tab (0) asks for category 1 and the VIP tab (7) for category 8.
	/// </summary>
	int		m_CurrentType;

	/// <summary>
	/// The list row that started the last box purchase or registered through SetWeaponSlotItem. The
	/// BeginOpenBox methods, RefreshWeaponSlotInfo and SetDayLimitInfo call GetComponent on it, so
	/// it must be set before they run, or they throw.
	/// </summary>
	GameObject	UI_CurrentSelect;

	/// <summary>
	/// Set by any BeginOpenBox call and cleared by EndShowOpenBox or Open. While it is true,
	/// closing, the coupon popup, every Select method and the box, package and lamp requests return
	/// without acting.
	/// </summary>
	bool	m_ShowOpenBox;

	// Add to reset the revision of the cost
	Vector3		m_CashScale;
	/// <summary>
	/// These base scales let SetWater and SetPoint shrink a label from a fixed reference and return
	/// to it, so repeated large balances do not compound the reduction.
	/// </summary>
	Vector3		m_PointScale;
	
	// Add to the ban the re-buying the card continuously
	bool		m_BuyRequest;			// This is the UI to ban the closing if it is true

	/// <summary>
	/// Holds the six icon objects made by CreateRTImage. GetRTImage indexes into it, so valid
	/// indices are 0 to 5 after the first Open and none before it.
	/// </summary>
	List<GameObject> m_RTImage = new List<GameObject>();

	/// <summary>
	/// Guards CreateRTImage, so reopening the popup reuses the existing six icons instead of
	/// instantiating another set each time.
	/// </summary>
	bool		m_RTCreate		= false;
	bool		m_BuyEventUI	= false;

	/// <summary>
	/// Runs once per component, before any Open. It fixes the default visibility of the tab
	/// markers, badges and buttons that later code only switches on selectively.
	/// </summary>
	protected override void Awake()
	{
        base.Awake();

		// Add to reset the revision of the cost
		m_CashScale = transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale;
		m_PointScale = transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale;	

		// Add to the permant card
		transform.Find("Base/Button03").gameObject.SetActive(false);	
		// Button03 is hidden until LoadUI decides on the event-pack buttons. Button10 is hidden
		// here, and no code in this class sets it active again.
		transform.Find("Base/Tab Button/Button10").gameObject.SetActive(false);

		// Starts with no tab highlighted; the Select call at the end of LoadUI picks one.
		transform.Find("Base/Tab Button/Button01/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button02/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button03/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button04/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button05/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button06/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button07/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button08/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button09/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button10/Selected").gameObject.SetActive(false);

		// Clears every New badge so that only the checks below and in LoadUI can light them.
		transform.Find("Base/Tab Button/Button01/New").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button02/New").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button03/New").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button04/New").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button05/New").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button06/New").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button07/New").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button08/New").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button09/New").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button10/New").gameObject.SetActive(false);

		// Check the coupon
		if(DataManager.Instance().m_MyGameInfo.GetShopNewAlarm()) {
			// The first tab's badge follows the shop alarm flag from the player's game info.
			transform.Find("Base/Tab Button/Button01/New").gameObject.SetActive(true);	
		}

		// The coupon button's visibility follows the service coupon flag, evaluated each time
		// Awake runs.
		if(DataManager.Instance().m_ServiceInfo.IsCouponUse()) {
			transform.Find("Base/Button01").gameObject.SetActive(true);		
		} else {
			transform.Find("Base/Button01").gameObject.SetActive(false);	
		}
	}

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public override void Initialize()
	{
		base.Initialize();
	}

	/// <summary>
	/// Stores the tab to show on the next Open. It takes effect only when LoadUI reaches its
	/// selection chain. A value that matches none of the STORE_BUY_TYPE cases there selects no tab
	/// and leaves the list as it was.
	/// </summary>
	public void SetTab(int Tab)
	{
		m_CurrentType = Tab;
	}

	/// <summary>
	/// Clears the purchase and open-box flags left from an earlier session before anything else can
	/// test them. It then writes the three balances with AddShow false, so the labels are replaced
	/// without a signed delta, and hands the rest of the setup to the LoadUI coroutine.
	/// </summary>
	public override void Open()
	{
		// Reset Flag
		m_BuyRequest		= false;
		m_ShowOpenBox 		= false;

		if(!m_RTCreate) {
			CreateRTImage();
			m_RTCreate = true;
		}

		// Each of these setters parses the current label text as an int even when AddShow is
		// false, so the labels must already hold a number or int.Parse throws.
		SetWater(m_DataManager.m_MyUserInfo.GetGameCash(), false);
		SetPoint(m_DataManager.m_MyUserInfo.GetGamePoint(), false);
		SetHeart(m_DataManager.m_MyUserInfo.GetHeartBoxCount(), false);

		StartCoroutine(LoadUI());
	}

	/// <summary>
	/// On the first run it shows a wait popup and yields one fixed timestep so the popup can
	/// appear. It then primes the item list with the cash item count and closes the popup; m_LoadUI
	/// keeps later opens from repeating this step.
	/// </summary>
	IEnumerator LoadUI()
	{	
		if(!m_LoadUI) {
			m_PopupManger.Open_WaitLoading(3, false, null);

			yield return new WaitForSeconds(Time.fixedDeltaTime);

			m_ItemList.GetComponent<UIBuyItemList>().Init((int)CommonDefine.CashItemStartNum.CASH_ITEM_NUM);
			
			// Loading		
			m_PopupManger.Close_WaitLoading_Immediately();

			m_LoadUI = true;
		}

		// Show EventPack
		transform.Find("Base/Button03").gameObject.SetActive(false);
		// Both event-pack buttons are hidden and returned to fixed x positions on every run,
		// because a previous run may have moved Button04 onto Button03's spot.
		transform.Find("Base/Button04").gameObject.SetActive(false);
		Vector3 pos	= transform.Find("Base/Button03").gameObject.transform.localPosition;
		pos.x 		= -241.6449f;
		transform.Find("Base/Button03").gameObject.transform.localPosition = pos;
		pos.x 		= -79.62213f;
		transform.Find("Base/Button04").gameObject.transform.localPosition = pos;
		
		// When both the first-buy and event-buy offers are active, a cash charge event value of 0
		// shows both buttons. Any other value shows only Button04, moved into Button03's position
		// so no gap is left. When only first-buy is active, Button03 appears only for a value of
		// 0; in every other case both stay hidden.
		if(DataManager.Instance().m_ServiceInfo.IsProductEventInfo(CommonDefine.CashEvent.FirstBuy) &&
			DataManager.Instance().m_ServiceInfo.IsProductEventInfo(CommonDefine.CashEvent.EventBuy)) {
			// Show
			if(DataManager.Instance().m_MyUserInfo.GetCashChargeEvent() == 0) {
				transform.Find("Base/Button03").gameObject.SetActive(true);
				transform.Find("Base/Button04").gameObject.SetActive(true);
			}else {
				transform.Find("Base/Button04").gameObject.SetActive(true);
				transform.Find("Base/Button04").gameObject.transform.localPosition =  transform.Find("Base/Button03").gameObject.transform.localPosition;
			}			
		} else if(DataManager.Instance().m_ServiceInfo.IsProductEventInfo(CommonDefine.CashEvent.FirstBuy) &&
				DataManager.Instance().m_MyUserInfo.GetCashChargeEvent() == 0) {
			// Show
			transform.Find("Base/Button03").gameObject.SetActive(true);	
		}

		// Check New Alarm
		if(DataManager.Instance().m_ServiceInfo.IsBuyNew((int)CommonDefine.NewPackType.WEAPON)) {
			// For each pack type the service marks as new, this lights the matching tab's badge
			// and copies the service's new-state into local data.
			transform.Find("Base/Tab Button/Button04/New").gameObject.SetActive(true);	

			DataManager.Instance().m_MyLocalData.m_Data.BuyWeaponNew = 
				DataManager.Instance().m_ServiceInfo.GetBuyNewState((int)CommonDefine.NewPackType.WEAPON);
			// Each matching branch writes local data on its own, so one open can write several
			// times.
			DataManager.Instance().m_MyLocalData.Write();
		}

		if(DataManager.Instance().m_ServiceInfo.IsBuyNew((int)CommonDefine.NewPackType.EQUIP)) {
			transform.Find("Base/Tab Button/Button05/New").gameObject.SetActive(true);	

			DataManager.Instance().m_MyLocalData.m_Data.BuyEquipNew = 
				DataManager.Instance().m_ServiceInfo.GetBuyNewState((int)CommonDefine.NewPackType.EQUIP);
			DataManager.Instance().m_MyLocalData.Write();
		}

		if(DataManager.Instance().m_ServiceInfo.IsBuyNew((int)CommonDefine.NewPackType.ETC)) {
			transform.Find("Base/Tab Button/Button07/New").gameObject.SetActive(true);	

			DataManager.Instance().m_MyLocalData.m_Data.BuyEtcNew = 
				DataManager.Instance().m_ServiceInfo.GetBuyNewState((int)CommonDefine.NewPackType.ETC);
			DataManager.Instance().m_MyLocalData.Write();
		}

		if(DataManager.Instance().m_ServiceInfo.IsBuyNew((int)CommonDefine.NewPackType.DOG)) {
			transform.Find("Base/Tab Button/Button06/New").gameObject.SetActive(true);	

			DataManager.Instance().m_MyLocalData.m_Data.BuyEtcNew = 
				DataManager.Instance().m_ServiceInfo.GetBuyNewState((int)CommonDefine.NewPackType.ETC);
			DataManager.Instance().m_MyLocalData.Write();
		}


		// Because of the size problem, separate the logic
		if(m_CurrentType == (int)CommonDefine.STORE_BUY_TYPE.WATER) {
			// The list was primed above, so the chosen tab's SetContents can fill it. The open-box
			// guard inside every Select method passes here because Open has just cleared
			// m_ShowOpenBox.
			SelectWater();				
		}
		else if(m_CurrentType == (int)CommonDefine.STORE_BUY_TYPE.GOLD) {
			SelectGold();
		}
		else if(m_CurrentType == (int)CommonDefine.STORE_BUY_TYPE.HEART) {
			SelectHeart();
		}	
		else if(m_CurrentType == (int)CommonDefine.STORE_BUY_TYPE.WEAPON) {
			SelectWeapon();
		}	
		else if(m_CurrentType == (int)CommonDefine.STORE_BUY_TYPE.EQUIP) {
			SelectEquip();
		}
		else if(m_CurrentType == (int)CommonDefine.STORE_BUY_TYPE.DOG) {
			SelectDog();
		}
		else if(m_CurrentType == (int)CommonDefine.STORE_BUY_TYPE.ITEM) {
			SelectEtc();
		}
		else if(m_CurrentType == (int)CommonDefine.STORE_BUY_TYPE.VIP) {
			SelectVIP();
		}	
	}

    /// <summary>
    /// Hides both 3D preview boxes that the weapon, equip and dog tabs may have shown. Deactivating
    /// the popup itself happens in ClosePopup and On_Yes.
    /// </summary>
    public override void Close()
    {
		ObjectManagerScript.UIManagerScript.Show_3DWeaponBox(false);
		ObjectManagerScript.UIManagerScript.Show_3DDogBox(false);
	}

	/// <summary>
	/// Puts the list panel one level above the popup, for example depth 10 gives the list depth 11,
	/// so list rows draw over the popup body.
	/// </summary>
	public override void SetOpenDepth(int CurrentDepth)
	{
		gameObject.GetComponent<UIPanel>().depth = CurrentDepth;

		m_ItemList.GetComponent<UIPanel>().depth = CurrentDepth + 1;
	}

	// Close popup
	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

		ClosePopup();
	}
	
	// Close popup
	public void ClosePopup()
	{
		// Check
		if(m_ShowOpenBox) {
			return;
		}

		// This point is reached only when no box is opening. The popup manager is told to close
		// the popup, and the object is then deactivated directly.
		m_PopupManger.ClosePopup(gameObject, true, false);	
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Takes the same closing path as ClosePopup, except that the click sound plays even when the
	/// open-box guard makes the method return.
	/// </summary>
	public void On_Yes()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
	
		// Check
		if(m_ShowOpenBox) {
			return;
		}

		m_PopupManger.ClosePopup(gameObject, true, false);	
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Opens the coupon popup unless a box is opening; the click sound plays either way.
	/// </summary>
	public void On_CouponReg()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
	
		// Check
		if(m_ShowOpenBox) {
			return;
		}

		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopCoupon();
	}

	/// <summary>
	/// Each tab handler plays the click sound and then calls its Select method. That method's
	/// open-box guard can still ignore the tap after the sound has played.
	/// </summary>
	void On_SelectLamp()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		
		SelectLamp();
	}

	void On_SelectVIP()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		
		SelectVIP();
	}

	void On_SelectWater()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		
		SelectWater();
	}

	void On_SelectGold()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		
		SelectGold();
	}

	void On_SelectHeart()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		
		SelectHeart();
	}

	void On_SelectWeapon()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		
		SelectWeapon();
	}
	
	void On_SelectEquip()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		
		SelectEquip();
	}
	
	void On_SelectEtc()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		
		SelectEtc();
	}

	void On_SelectDog()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		
		SelectDog();
	}

	void On_SelectPakage()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

		SelectPakage();
	}

	/// <summary>
	/// Each Select method lights one of the ten Selected markers, stores a tab index and rebuilds
	/// the list. This one uses Button10 and index 9, which SetContents turns into category 10.
	/// </summary>
	void SelectPakage()
	{
		// Check
		if(m_ShowOpenBox) {
			return;
		}

		transform.Find("Base/Tab Button/Button01/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button02/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button03/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button04/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button05/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button06/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button07/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button08/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button09/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button10/Selected").gameObject.SetActive(true);

		m_CurrentType = 9;
		SetContents();
	}

	/// <summary>
	/// Uses Button09 and index 8, so the product query asks for category 9.
	/// </summary>
	void SelectLamp()
	{
		// Check
		if(m_ShowOpenBox) {
			return;
		}

		transform.Find("Base/Tab Button/Button01/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button02/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button03/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button04/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button05/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button06/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button07/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button08/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button09/Selected").gameObject.SetActive(true);	
		transform.Find("Base/Tab Button/Button10/Selected").gameObject.SetActive(false);

		m_CurrentType = 8;
		SetContents();
	}

	/// <summary>
	/// Lights Button06 but stores index 7, so the button order and the index order differ here. The
	/// dog tab (Button07) uses 5 and the etc tab (Button08) uses 6.
	/// </summary>
	void SelectVIP()
	{
		// Check
		if(m_ShowOpenBox) {
			return;
		}

		transform.Find("Base/Tab Button/Button01/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button02/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button03/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button04/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button05/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button06/Selected").gameObject.SetActive(true);	
		transform.Find("Base/Tab Button/Button07/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button08/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button09/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button10/Selected").gameObject.SetActive(false);

		m_CurrentType = 7;
		SetContents();
	}

	/// <summary>
	/// Uses Button01 and index 0, so SetContents asks for product category 1.
	/// </summary>
	void SelectWater()
	{
		// Check
		if(m_ShowOpenBox) {
			return;
		}

		transform.Find("Base/Tab Button/Button01/Selected").gameObject.SetActive(true);	
		transform.Find("Base/Tab Button/Button02/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button03/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button04/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button05/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button06/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button07/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button08/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button09/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button10/Selected").gameObject.SetActive(false);

		m_CurrentType = 0;
		SetContents();
	}

	void SelectGold()
	{
		// Check
		if(m_ShowOpenBox) {
			return;
		}

		transform.Find("Base/Tab Button/Button01/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button02/Selected").gameObject.SetActive(true);	
		transform.Find("Base/Tab Button/Button03/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button04/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button05/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button06/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button07/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button08/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button09/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button10/Selected").gameObject.SetActive(false);

		m_CurrentType = 1;
		SetContents();
	}

	void SelectHeart()
	{
		// Check
		if(m_ShowOpenBox) {
			return;
		}

		transform.Find("Base/Tab Button/Button01/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button02/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button03/Selected").gameObject.SetActive(true);	
		transform.Find("Base/Tab Button/Button04/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button05/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button06/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button07/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button08/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button09/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button10/Selected").gameObject.SetActive(false);

		m_CurrentType = 2;	
		SetContents();
	}

	/// <summary>
	/// Shows the weapon preview and hides the dog preview before re-initialising it, so only one 3D
	/// box is visible. Stores index 3.
	/// </summary>
	void SelectWeapon()
	{
		// Check
		if(m_ShowOpenBox) {
			return;
		}

		transform.Find("Base/Tab Button/Button01/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button02/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button03/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button04/Selected").gameObject.SetActive(true);	
		transform.Find("Base/Tab Button/Button05/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button06/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button07/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button08/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button09/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button10/Selected").gameObject.SetActive(false);

		ObjectManagerScript.UIManagerScript.Show_3DWeaponBox(true);
		ObjectManagerScript.UIManagerScript.Show_3DDogBox(false);

		ObjectManagerScript.UIManagerScript.UI_3DWeaponBoxScript.Init();

		m_CurrentType = 3;
		SetContents();
	}

	/// <summary>
	/// Reuses the weapon preview, re-initialised on every selection, and stores index 4.
	/// </summary>
	void SelectEquip()
	{
		// Check
		if(m_ShowOpenBox) {
			return;
		}

		transform.Find("Base/Tab Button/Button01/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button02/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button03/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button04/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button05/Selected").gameObject.SetActive(true);	
		transform.Find("Base/Tab Button/Button06/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button07/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button08/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button09/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button10/Selected").gameObject.SetActive(false);

		ObjectManagerScript.UIManagerScript.Show_3DWeaponBox(true);
		ObjectManagerScript.UIManagerScript.Show_3DDogBox(false);

		ObjectManagerScript.UIManagerScript.UI_3DWeaponBoxScript.Init();

		m_CurrentType = 4;
		SetContents();
	}

	/// <summary>
	/// Swaps to the dog preview and re-initialises it; Close hides it again when the popup closes.
	/// Stores index 5.
	/// </summary>
	void SelectDog()
	{
		// Check
		if(m_ShowOpenBox) {
			return;
		}

		transform.Find("Base/Tab Button/Button01/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button02/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button03/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button04/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button05/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button06/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button07/Selected").gameObject.SetActive(true);	
		transform.Find("Base/Tab Button/Button08/Selected").gameObject.SetActive(false);
		transform.Find("Base/Tab Button/Button09/Selected").gameObject.SetActive(false);
		transform.Find("Base/Tab Button/Button10/Selected").gameObject.SetActive(false);

		// Real render texture
		ObjectManagerScript.UIManagerScript.Show_3DWeaponBox(false);
		ObjectManagerScript.UIManagerScript.Show_3DDogBox(true);

		ObjectManagerScript.UIManagerScript.UI_3DDogBoxScript.Init();

		m_CurrentType = 5;
		SetContents();
	}

	/// <summary>
	/// Uses Button08 and index 6. Unlike the weapon, equip and dog tabs, it does not call the 3D
	/// box show or hide methods.
	/// </summary>
	void SelectEtc()
	{
		// Check
		if(m_ShowOpenBox) {
			return;
		}

		transform.Find("Base/Tab Button/Button01/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button02/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button03/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button04/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button05/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button06/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button07/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button08/Selected").gameObject.SetActive(true);	
		transform.Find("Base/Tab Button/Button09/Selected").gameObject.SetActive(false);	
		transform.Find("Base/Tab Button/Button10/Selected").gameObject.SetActive(false);

		m_CurrentType = 6;
		SetContents();
	}

	// 팝업 정보를 생성한다.
	public void SetContents()
	{
		// Hides every icon and returns it under this popup before the rows are rebuilt. The method
		// then gathers the tab's products, filters them, sorts them by SortOrder from high to low
		// and feeds the list in three steps: Init with the count, SetItem for each row, then End.
		ReleaseRTImageAll();

		List<ProductList.ProductInfo> PInfo = new List<ProductList.ProductInfo>();

		// 무기 슬롯의 구매 여부를 체크한다.
		if(m_CurrentType == (int)CommonDefine.STORE_BUY_TYPE.ITEM) {
			// 필요한 상품만 넘겨준다.
			DataManager.Instance().m_ProductList.GetProductInfoByTabCategory(m_CurrentType + 1, PInfo);

			// Keeps only the weapon-slot product for the next slot. With 3 slots owned it keeps
			// ItemDetailType 4. Once the owned count reaches the service maximum, for example 5 of
			// 5, the value drops to 4, so the product with detail 5 stays listed.
			int WeaponSlot = m_DataManager.m_MyWeaponList.GetMaxWeaponSlotCount();
			if(WeaponSlot >= DataManager.Instance().m_ServiceInfo.GetMaxWeaponSlotCount()) {
				WeaponSlot -= 1;
			}
		
			int ExtraCount = PInfo.Count;
			// Removing at i shifts later entries left, so i steps back and the bound is refreshed
			// to check the entry that moved into slot i.
			for(int i=0; i<ExtraCount; ++i) {
				if(PInfo[i].ItemType == (int)CommonDefine.ItemTypeDef.WEAPON_SLOT && 
				PInfo[i].ItemDetailType != WeaponSlot+1) {
					PInfo.RemoveAt(i);
					ExtraCount	= PInfo.Count;
					i--;
				}
			}

			// VIP 패키지 삭제
			if(GameScript.GuestMode) {
				DataManager.Instance().m_ProductList.GetProductInfoByItemType(CommonDefine.ItemTypeDef.VIP_PACKAGE, PInfo);
			}
		} else {
			// 필요한 상품만 넘겨준다.
			DataManager.Instance().m_ProductList.GetProductInfoByTabCategory(m_CurrentType + 1, PInfo);
		}

		// 정렬 
		PInfo.Sort(Sort);

		// Sorting happens before this filter. RemoveAt keeps the relative order of the remaining
		// entries, so the list stays ordered by SortOrder, and the same step-back pattern handles
		// removals.
		int Count = PInfo.Count;
		for(int i=0; i<Count; ++i) {
			if(!DataManager.Instance().m_ServiceInfo.IsEnableProductLimitSale(PInfo[i].ProductCode)) {
				PInfo.RemoveAt(i);
				Count = PInfo.Count;
				i--;
			}
		}

		Count = PInfo.Count;

		// 아이템 종류에 따라서 데이터 갱신 조절
		m_ItemList.GetComponent<UIScrollView>().Stop();
		m_ItemList.GetComponent<UIBuyItemList>().Init(Count);

		for(int i=0; i<Count; ++i)
		{
			// Row i receives the i-th product left after sorting and filtering, together with the
			// current tab index.
			m_ItemList.GetComponent<UIBuyItemList>().SetItem(PInfo[i].ProductCode, i, m_CurrentType);
		}

		m_ItemList.GetComponent<UIBuyItemList>().End();	
	}

	// 서버 패킷을 처리한다. (재화 충전)
	public override void Process_Packet(RecvPacket packet)
	{
        // Runs as a coroutine so the wait popup can finish closing before the result is applied.
        StartCoroutine(Process_Packet2(packet));
	}

    /// <summary>
    /// Acts only on buy-gold and buy-heart responses; any other command ends the coroutine without
    /// effect. For each handled response, Close_WaitLoading(true) returns a time, and the coroutine
    /// waits that long before processing.
    /// </summary>
    IEnumerator Process_Packet2(RecvPacket packet)
    {
		if(packet.GetPacketCommand() == EPacketNum.S2C_BUY_GOLD_RES) {
			float remainTime = m_PopupManger.Close_WaitLoading(true);
			yield return new WaitForSeconds(remainTime);

			Process_BuyGold(packet);
		} else if(packet.GetPacketCommand() == EPacketNum.S2C_BUY_HEART_RES) {
			float remainTime = m_PopupManger.Close_WaitLoading(true);
			yield return new WaitForSeconds(remainTime);

			Process_BuyHeart(packet);
		}
    }

	// 서버 패킷을 처리 (재화 충전)
	void Process_BuyGold(RecvPacket packet)
	{
		// Fields are read in wire order: a status, then on status 1 the new water balance and the
		// new gold balance. Any other status is passed to the error popup as its code. BuyComplete
		// runs in both cases so m_BuyRequest is released.
		int Success	= int.Parse(packet.Read());

		if(Success == 1) {
			int WaterBalance = int.Parse(packet.Read());
			int PointBalance = int.Parse(packet.Read());

			DataManager.Instance().m_MyUserInfo.SetGameCash(WaterBalance);
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(WaterBalance);

			DataManager.Instance().m_MyUserInfo.SetGamePoint(PointBalance);
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(PointBalance);
		}  else {
			// 팝업 처리 
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Success);
		}	

		BuyComplete(true);
	}

	// 서버 패킷 처리 (재화 충전)
	void Process_BuyHeart(RecvPacket packet)
	{
		// After status 1 the packet carries the paying currency type, the remaining balance in
		// that currency and the new heart count, read in that order. A currency other than GOLD or
		// WATER updates no balance, but the heart count is still read.
		int Success	= int.Parse(packet.Read());

		if(Success == 1) {
			// 특정 재화에 따른 처리
			int CurrencyType	= int.Parse(packet.Read());
			int BalAmount		= int.Parse(packet.Read());

			if(CurrencyType == CommonDefine.ItemPriceTypeDef.GOLD) {
				DataManager.Instance().m_MyUserInfo.SetGamePoint(BalAmount);

				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null) {
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(BalAmount);
				}
			} else if(CurrencyType == CommonDefine.ItemPriceTypeDef.WATER) {
				DataManager.Instance().m_MyUserInfo.SetGameCash(BalAmount);

				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null) {
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(BalAmount);
				}
			}

			// AdBrix
			int BeforeHeart = GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyUserInfo.GetHeartBoxCount();
			int CurrentHeart= int.Parse(packet.Read());
			GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Buy, "Heart Puchase_" + (CurrentHeart - BeforeHeart));

			// Add to send first time buy
			GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.FirstTime, "New_Pay");

			// The stored heart count and the main screen label are updated after both analytics
			// events; this popup's own heart label is not set here.
			GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyUserInfo.SetHeartBoxCount(CurrentHeart);
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetHeart(CurrentHeart);
		}  else {
			// 팝업 처리 
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Success);
		}

		BuyComplete(true);
	}

	/// <summary>
	/// Sends the request, opens a wait popup with BuyComplete as its callback and remembers obj, so
	/// a later BeginOpenBox call reaches the row that started the purchase. The equipment and dog
	/// box requests follow the same pattern. RequestBuyNewPackage and RequestBuyLamp store no row.
	/// </summary>
	public void RequestBuyWeaponBox(GameObject obj, int ProductCode)
	{
		// Check
		if(m_ShowOpenBox) {
			return;
		}

		CSDataProcessor.Instance().RequestBuyWeaponBox(ProductCode, 0);		
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, BuyComplete);

		UI_CurrentSelect = obj;
	}

	/// <summary>
	/// Sets the guard before starting the row's animation, so closing, tab switching and new box
	/// purchases wait for EndShowOpenBox.
	/// </summary>
	public void BeginOpenBox(int WeaponIndex, EWeaponName WeaponSN)
	{
		m_ShowOpenBox = true;

		UI_CurrentSelect.GetComponent<UIBuyItem>().BeginBoxOpen(WeaponIndex, WeaponSN);
	}

	/// <summary>
	/// The equipment and dog variants follow the same order: the flag is raised first, then the
	/// tracked row is told to open its box.
	/// </summary>
	public void BeginOpenBox2(int EquipIndex, int EquipSN)
	{
		m_ShowOpenBox = true;

		UI_CurrentSelect.GetComponent<UIBuyItem>().BeginBoxOpen2(EquipIndex, EquipSN);
	}

	public void BeginOpenBox3(int DogIndex, int DogSN)
	{
		m_ShowOpenBox = true;

		UI_CurrentSelect.GetComponent<UIBuyItem>().BeginBoxOpen3(DogIndex, DogSN);
	}

	/// <summary>
	/// Clears the guard and releases m_BuyRequest together, so closing, tabs and purchases become
	/// available again.
	/// </summary>
	public void EndShowOpenBox()
	{
		m_ShowOpenBox = false;

		BuyComplete(true);
	}

	public void RequestBuyEquipmentBox(GameObject obj, int ProductCode)
	{
		// Check
		if(m_ShowOpenBox) {
			return;
		}

		CSDataProcessor.Instance().RequestBuyEquipmentBox(ProductCode);
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, BuyComplete);

		UI_CurrentSelect = obj;
	}

	public void RequestBuyNewPackage(int ProductCode)
	{
		// Check
		if(m_ShowOpenBox) {
			return;
		}

		CSDataProcessor.Instance().RequestBuyNewPackage(ProductCode);
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, BuyComplete);
	}
	
	public void RequestBuyLamp(int ProductCode)
	{
		// Check
		if(m_ShowOpenBox) {
			return;
		}

		CSDataProcessor.Instance().RequestBuyLamp(ProductCode);
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, BuyComplete);
	}
	
	public void RequestBuyDogBox(GameObject obj, int ProductCode)
	{
		// Check
		if(m_ShowOpenBox) {
			return;
		}
		
		CSDataProcessor.Instance().RequestDogSearchBuyDog(ProductCode);
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, BuyComplete);

		UI_CurrentSelect = obj;
	}

	/// <summary>
	/// Writes the new balance. Above 9999 the label shrinks to 70% of its captured scale, so 10000
	/// gets 0.7x while 9999 stays at 1x. With AddShow set, the label shows the signed difference
	/// from the previous text, for example 120 to 100 shows -20 and 100 to 120 shows +20, then
	/// replays the fade tween.
	/// </summary>
	public void SetWater(int Water, bool AddShow = true)
	{
		int OldWater = int.Parse(transform.FindChild(
			"Base/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text);

		transform.FindChild(
			"Base/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text = Water.ToString();

		// Add to modify the cost 
		if(Water > 9999) {
			Vector3 Rate = m_CashScale * 0.7f;
			transform.FindChild(
				"Base/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = Rate;
		} else {
			transform.FindChild(
				"Base/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = m_CashScale;
		}

		if(AddShow) {
			int SubWater = Water - OldWater;

			if(SubWater < 0) {
				transform.FindChild(
				"Base/Goods/Water/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = SubWater.ToString();
			} else {
				transform.FindChild(
				"Base/Goods/Water/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = "+" + SubWater.ToString();
			}

			UITweener.Begin<TweenAlpha>(transform.FindChild(
				"Base/Goods/Water/Button (BUTTON PLUS)/Label_Add").gameObject, 
				transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label_Add").
				gameObject.GetComponent<TweenAlpha>().duration);
		} else {
			// With AddShow false, the delta label is emptied instead of animated.
			transform.FindChild(
				"Base/Goods/Water/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = string.Empty;
		}
	}

	/// <summary>
	/// Follows the same scheme as SetWater, with a threshold of 999999 and a 90% scale; for
	/// example, 1000000 is drawn at 0.9x.
	/// </summary>
	public void SetPoint(int Point, bool AddShow = true)
	{
		int OldPoint = int.Parse(transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text);
		transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text = Point.ToString();

		// Add to modify the cost 
		if(Point > 999999) {
			Vector3 Rate = m_PointScale * 0.9f;
			transform.FindChild(
				"Base/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = Rate;
		} else {
			transform.FindChild(
				"Base/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = m_PointScale;
		}
		
		if(AddShow) {
			int SubPoint = Point - OldPoint;

			if(SubPoint < 0) {
				transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = SubPoint.ToString();
			} else {
				transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = "+" + SubPoint.ToString();
			}

			UITweener.Begin<TweenAlpha>(transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add").gameObject, transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add").gameObject.GetComponent<TweenAlpha>().duration);
		}else {
			transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = string.Empty;
		}
	}

	/// <summary>
	/// The heart label has no scale change. Above 999 the text gets a leading plus, which the next
	/// call's int.Parse still reads as a positive number, so the delta stays correct.
	/// </summary>
	public void SetHeart(int Heart, bool AddShow = true)
	{
		int OldHeart = int.Parse(transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text);

		if(Heart > 999) {
			transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text = "+" + Heart.ToString();
		} else {
			transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text = Heart.ToString();
		}
		
		if(AddShow) {
			int SubHeart = Heart - OldHeart;

			if(SubHeart < 0) {
				transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = SubHeart.ToString();
			} else {
				transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = "+" + SubHeart.ToString();
			}

			UITweener.Begin<TweenAlpha>(transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label_Add").gameObject, transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label_Add").gameObject.GetComponent<TweenAlpha>().duration);
		}else {
			transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = string.Empty;
		}
	}
	
	/// <summary>
	/// Unlike the other request methods, this one has no open-box guard, no wait popup and no row
	/// tracking.
	/// </summary>
	public void RequestBuyWaterPayLoad(int ProductCode)
	{
		CSDataProcessor.Instance().RequestBuyWaterPayLoad(ProductCode);
	}



	/// <summary>
	/// m_BuyRequest is set here only through SetBuyRequest. It is cleared by Open, BuyComplete and
	/// EndShowOpenBox.
	/// </summary>
	public bool IsBuyRequest()
	{
		return m_BuyRequest;
	}

	public void SetBuyRequest(bool Enable)
	{
		m_BuyRequest	= Enable;
	}

	// Add to manage the acessing the UI continuously when it is too late to access after the connect
	public void BuyComplete(bool Success)
	{
		// Success is not read, so both outcomes release the flag. The signature matches the
		// wait-popup callback that the request methods pass it as.
		m_BuyRequest = false;
	}

	/// <summary>
	/// Lets a row register itself so that RefreshWeaponSlotInfo and SetDayLimitInfo reach it.
	/// </summary>
	public void SetWeaponSlotItem(GameObject obj)
	{
		UI_CurrentSelect = obj;
	}

	public void RefreshWeaponSlotInfo()
	{
		UI_CurrentSelect.GetComponent<UIBuyItem>().RefreshWeaponSlotInfo();
	}

	// Icon RenderTexture Creator
	void CreateRTImage()
	{
		// Loads the prefabs RTWeapon00 to RTWeapon05 in order, so list index i matches prefab
		// suffix i. Each copy starts hidden, with texture depth 201.
		for(int i=0; i<6; ++i) {
			GameObject obj = (GameObject)Resources.Load("Prefabs/UI/RenderTexture/RTWeapon0" + i, 
				typeof(GameObject));
			GameObject CurrentObj = (GameObject)Instantiate(obj) as GameObject;
			CurrentObj.SetActive(false);

			// Assigning transform.parent keeps the world transform, so the local position is then
			// set explicitly to the origin with z -1, and the prefab's scale is copied back.
			CurrentObj.transform.parent	= gameObject.transform;
			Vector3 pos	= CurrentObj.transform.localPosition;
			pos.x		= 0;
			pos.y		= 0;
			pos.z		= -1; 
			CurrentObj.transform.localPosition = pos;
			CurrentObj.transform.localScale	= obj.transform.localScale;
			CurrentObj.GetComponent<UITexture>().depth = 201;

			m_RTImage.Add(CurrentObj);
		}
	}
	
	/// <summary>
	/// The index must be in 0 to 5, and Open must already have created the icons, or the list
	/// indexer throws.
	/// </summary>
	public GameObject GetRTImage(int index)
	{
		return m_RTImage[index];
	}
	
	/// <summary>
	/// Hides every icon and puts it back under this popup, wherever it was placed before.
	/// </summary>
	public void ReleaseRTImageAll()
	{
		for(int i=0; i<m_RTImage.Count; ++i) {
			ReleaseRTImage(m_RTImage[i]);
		}
	}
	
	public void ReleaseRTImage(GameObject obj)
	{
		obj.SetActive(false);
		obj.transform.parent = gameObject.transform;
	}
	
	// 정렬방식 :  리턴값이 1로 반환되면 a,b를 서로 바꾼다. 큰값이 앞쪽으로 정렬된다. 
	int Sort(ProductList.ProductInfo a, ProductList.ProductInfo b) {
		// Puts higher SortOrder values first. With a=5 and b=3 it returns -1, so a stays ahead;
		// equal values return 1.
		if(a.SortOrder <= b.SortOrder) {
			return 1;
		} else {
			return -1;
		}
	}

	/// <summary>
	/// Applies a daily purchase count only when the tracked row holds the level-up package; for any
	/// other product the count is not stored. The service record is updated before the row is asked
	/// to refresh its label.
	/// </summary>
	public void SetDayLimitInfo(int DayBuyCount)
	{
		// 4단계 패키지 예외
		int ProductCode	= UI_CurrentSelect.GetComponent<UIBuyItem>().GetProductCode();

		if(ProductCode == (int)CommonDefine.PackageBuyNum.LEVEL_UP_PAKCAGE) {
			// 구매 가능?
			DataManager.Instance().m_ServiceInfo.SetDayLimitProductInfo(ProductCode, DayBuyCount);
			UI_CurrentSelect.GetComponent<UIBuyItem>().SetLabel();
		}
	}
}
