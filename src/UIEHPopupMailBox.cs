/*
 * Shows the mailbox popup with two tabs, presents (tab 0) and hearts (tab 1), and handles claiming
 * all presents. SetMessageList rebuilds the list of the current tab from the shared mail list in
 * DataManager, updates the empty-list labels and tab counts, and refreshes the new-mail badges
 * here and on the main menu. On_RecvAll sends a present receive request. Its reply arrives through
 * Process_Packet and is applied by Process_RecvMailItem, which then chains a heart request through
 * Result_RecvAllItem. The m_Request and m_RecvAllPresent flags keep a second claim from starting
 * while that chain is still running.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class UIEHPopupMailBox : UIEventHandler{
	public GameObject MessageList;
	/// <summary>
	/// Selected tab, 0 for presents and 1 for hearts. SetMessageList builds the list from it, and
	/// the select handlers return early when it already matches the tab they would select.
	/// </summary>
	int						m_CurrentSelectTab;
	/// <summary>
	/// Scratch list for the heart tab. It is cleared and refilled on each rebuild so the entries
	/// can be sorted before they are handed to UIMessageList.
	/// </summary>
	List<UIMessage.MessageItemInfo> m_MessageItemList = new List<UIMessage.MessageItemInfo>();
	
	/// <summary>
	/// True from a receive-all request until SetRequest runs or a reply that is not a receive-all
	/// reply arrives. On_RecvAll ignores taps while it is set.
	/// </summary>
	bool m_Request;
	/// <summary>
	/// Set while the receive-all present request (type 1) is in flight; its reply goes on to
	/// Result_RecvAllItem.
	/// </summary>
	bool m_RecvAllPresent;
	float m_RequestKakaoMsgUpdateTime;

	//-------------------------------------------------------
	// PUBLIC METHODS.
	//-------------------------------------------------------

	////////////////////////////////////////////
	// default
	////////////////////////////////////////////
	protected override void Awake() {
		base.Awake ();
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}

	////////////////////////////////////////////
	// 초기화
	////////////////////////////////////////////
	public override void Initialize() {
		base.Initialize ();
		MessageList.GetComponent<UIMessageList>().Initialize();
	}

	////////////////////////////////////////////
	// Open, Close
	////////////////////////////////////////////
	public override void Open(){
		m_Request = false;
		m_RecvAllPresent = false;
		// Setting the tab to 1 first gets On_SelectPresent past its early return, so each Open
		// rebuilds the present tab and marks its button selected, even if presents were the last
		// tab shown.
		m_CurrentSelectTab = 1;
		On_SelectPresent();
	}

	public override void Close() {
		
	}

	////////////////////////////////////////////
	// SetOpenDepth
	////////////////////////////////////////////
	public override void SetOpenDepth(int CurrentDepth) {
		gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
		
		// The list panel sits one depth above the popup panel so the list draws over the popup
		// background.
		MessageList.GetComponent<UIPanel>().depth = CurrentDepth+1;

	}

	////////////////////////////////////////////
	// SetIcon
	////////////////////////////////////////////
	public void SetIcon(int Type){
	}

	////////////////////////////////////////////
	// On_Close
	////////////////////////////////////////////
	public void On_Close(){
		
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick , false);			
		m_PopupManger.ClosePopup(gameObject, true, false);
		gameObject.SetActive(false);
	}
	
	////////////////////////////////////////////
	// On_Yes
	////////////////////////////////////////////
	public void On_Yes(){
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick , false);			
		m_PopupManger.ClosePopup(gameObject, true, false);
		gameObject.SetActive(false);
	}

	void SetMessageList()
	{
		int PresentCount = DataManager.Instance().m_MyMailList.GetTotalPresentCount();
		int HeartCount = DataManager.Instance().m_MyMailList.GetTotalHeartCount();

		if(m_CurrentSelectTab==0)
		{
			// Present entries are added in mail list order with no sorting, between the Init and
			// End calls.
			MessageList.GetComponent<UIMessageList>().Init(PresentCount, 0);
			for(int index=0; index<PresentCount; index++)
			{
				MyMailList.MailItemInfo PresentInfo = DataManager.Instance().m_MyMailList.GetMailPresentInfoByIndex(index);
				UIMessage.MessageItemInfo MessageItem;
				MessageItem.Type = 1;
				MessageItem.MessageID = PresentInfo.Index.ToString();
				MessageItem.IsInfinite = false;
				//! 램프의 경우 유효기간없는 메시지로 처리. [5/26/2016]
				if(PresentInfo.Contents == "GAME_LAMP")
				{
					MessageItem.IsInfinite = true;
				}
				// RemainTime holds the game time elapsed since sending, not a countdown. For
				// example, with now 5000 and SendTime 4200 it is 800.
				MessageItem.RemainTime = GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game) - PresentInfo.SendTime;
				MessageList.GetComponent<UIMessageList>().SetItem(MessageItem);
			}
			MessageList.GetComponent<UIMessageList>().End();

			// On the present tab only Label_Nothing01 can show, and only when there are no
			// presents. Label_Nothing02 stays hidden here.
			if(PresentCount==0)
			{
				transform.Find("Base/Label_Nothing01").gameObject.SetActive(true);
				transform.Find("Base/Label_Nothing02").gameObject.SetActive(false);
			}
			else
			{
				transform.Find("Base/Label_Nothing01").gameObject.SetActive(false);
				transform.Find("Base/Label_Nothing02").gameObject.SetActive(false);
			}
		}
		//하트.
		else
		{
			//Sort
			int RealHeartCount = DataManager.Instance().m_MyMailList.GetTotalHeartCount();
			// Cleared before each rebuild so that repeated refreshes do not pile up entries.
			m_MessageItemList.Clear();
			for (int index = 0; index < RealHeartCount; index++)
			{
				MyMailList.MailItemInfo HeartInfo = DataManager.Instance().m_MyMailList.GetMailHeartInfoByIndex(index);
				UIMessage.MessageItemInfo MessageItem;
				MessageItem.Type = 1;
				MessageItem.MessageID = HeartInfo.Index.ToString();
				MessageItem.IsInfinite = false;
				//! 램프의 경우 유효기간없는 메시지로 처리. [5/26/2016]
				if(HeartInfo.Contents == "GAME_LAMP")
				{
					MessageItem.IsInfinite = true;
				}
				MessageItem.RemainTime = GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game) - HeartInfo.SendTime;

				m_MessageItemList.Add(MessageItem);
			}
			// MailSort puts the largest elapsed time first, so the oldest hearts lead the list.
			m_MessageItemList.Sort(MailSort);

			MessageList.GetComponent<UIMessageList>().Init(RealHeartCount, 1);
			for(int index=0; index<m_MessageItemList.Count; index++)
			{
				MessageList.GetComponent<UIMessageList>().SetItem(m_MessageItemList[index]);
			}
		
			MessageList.GetComponent<UIMessageList>().End();

			// On the heart tab only Label_Nothing02 can show, and only when the heart count is
			// zero.
			if(HeartCount==0)
			{
				transform.Find("Base/Label_Nothing01").gameObject.SetActive(false);
				transform.Find("Base/Label_Nothing02").gameObject.SetActive(true);
			}
			else
			{
				transform.Find("Base/Label_Nothing01").gameObject.SetActive(false);
				transform.Find("Base/Label_Nothing02").gameObject.SetActive(false);
			}
		}

		// Both tab labels are rewritten on every rebuild, whichever tab is selected. Each shows
		// its localized text followed by the count, such as " (3)".
		transform.Find("Base/Tab Button/Button01/Label").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2184) + " (" + PresentCount.ToString() + ")";
		transform.Find("Base/Tab Button/Button02/Label").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2172) + " (" + HeartCount.ToString() + ")";

		SetNewAlarm();
		m_EventHandlerMain.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_Menu.GetComponent<UIEHMainMenu>().SetMailNewAlarm();
	}

	//! 신규 알람 설정.[5/25/2016]
	void SetNewAlarm()
	{
		int PresentCount = DataManager.Instance().m_MyMailList.GetTotalPresentCount();
		int HeartCount = DataManager.Instance().m_MyMailList.GetTotalHeartCount();

		// Each tab's New badge is on exactly when that tab holds at least one mail.
		transform.Find("Base/Tab Button/Button01/New").gameObject.SetActive((PresentCount>0) ? true:false);
		transform.Find("Base/Tab Button/Button02/New").gameObject.SetActive((HeartCount>0) ? true:false);
	}

	public void RefreshList()
	{
		SetMessageList();
	}

	public void On_Present()
	{
	}

	public void On_Heart()
	{
	}

	public void On_RecvAll()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick , false);			

		// A claim already in flight swallows the tap, after the click sound has played.
		if(m_Request)
			return;

		if(m_CurrentSelectTab==0)
		{
			// Only the present tab starts a claim, and only when the mail list reports that
			// something can be received. Otherwise the tap does nothing.
			if(DataManager.Instance().m_MyMailList.IsRecvEnableMail() == true)
			{
				CSDataProcessor.Instance().RequestRecvMailItem(1, 0);
				// SetRequest is passed as the wait-loading callback, so when that popup ends it
				// clears m_Request as well.
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, SetRequest);
				m_Request = true;
				m_RecvAllPresent = true;
			}
		}
		else
		{
		}
	}

	public void On_SelectPresent()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick , false);			

		if(m_CurrentSelectTab==0)
			return;

		transform.Find("Base/Tab Button/Button01/Selected").gameObject.SetActive(true);
		transform.Find("Base/Tab Button/Button02/Selected").gameObject.SetActive(false);

		m_CurrentSelectTab = 0;

		SetMessageList();
	}

	public void On_SelectHeart()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick , false);			

		if(m_CurrentSelectTab==1)
			return;
		
		transform.Find("Base/Tab Button/Button01/Selected").gameObject.SetActive(false);
		transform.Find("Base/Tab Button/Button02/Selected").gameObject.SetActive(true);
		
		m_CurrentSelectTab = 1;

		SetMessageList();
	}

	/// <summary>
	/// Runs after the present reply has been applied. If hearts remain, it sends a type 2 request;
	/// that reply arrives with m_RecvAllPresent already false, so Process_RecvMailItem clears
	/// m_Request then. With no hearts left, it closes the loading popup and clears m_Request at
	/// once.
	/// </summary>
	public void Result_RecvAllItem(bool Success)
	{
		if(Success)
		{
		}

		if (DataManager.Instance().m_MyMailList.GetTotalHeartCount() > 0)
		{
			CSDataProcessor.Instance().RequestRecvMailItem(2, 0);
		}
		else
		{
			m_PopupManger.Close_WaitLoading(true);
			SetRequest(true);
		}
	}

	////////////////////////////////////////////
	// Packet
	////////////////////////////////////////////
	public override void Process_Packet(RecvPacket packet){
		// Handled in a coroutine so the receive reply can wait for the loading popup before it is
		// applied.
		StartCoroutine (Process_Packet2(packet));
	}

	IEnumerator Process_Packet2(RecvPacket packet){
		EPacketNum PacketNum = packet.GetPacketCommand();
		switch(PacketNum){
		case EPacketNum.S2C_RECV_MAIL_ITEM_RES:{
			// Close_WaitLoading returns a time in seconds, and the coroutine waits that long
			// before applying the reply.
			float remainTime = m_PopupManger.Close_WaitLoading(true);
			yield return new WaitForSeconds(remainTime);
			Process_RecvMailItem(packet);
		}break;
		}
	}

	void Process_RecvMailItem(RecvPacket packet)
	{
		// Fields are read strictly in order: result code, the deleted count and its indices, a
		// second count, the item total, then the item records. Changing the reads breaks every
		// field that follows.
		int RtnVal = int.Parse(packet.Read());

		if(RtnVal == 1)
		{
			bool IsExistHeart=false;
			int AddHeart = 0;

			int DelCount = int.Parse(packet.Read());
			for(int i=0; i<DelCount; i++)
			{
				int index = int.Parse(packet.Read());
				// Only indices found in the heart list add hearts, using AppendData2 as the
				// amount. For example, two removed hearts with 3 and 2 give AddHeart 5.
				MyMailList.MailItemInfo TempInfo = DataManager.Instance().m_MyMailList.GetMailHeartInfo(index);
				if(TempInfo != null)
				{
					AddHeart += TempInfo.AppendData2;
					IsExistHeart=true;
				}
				// Every returned index is removed from the mail list, whether it was a heart or a
				// present.
				DataManager.Instance().m_MyMailList.RemoveItem(index);
			}

			// Read here so that the next reads line up with the item total and the item records.
			DelCount = int.Parse(packet.Read());
			ItemDataParsor MailItemList = new ItemDataParsor();
			MailItemList.Init();
			int TotalCount = int.Parse(packet.Read());
			for(int i=0; i<TotalCount; i++)
			{
				// Each call reads one item record from the packet into MailItemList.
				MailItemList.Process_ItemInfo(packet, true);
			}

			bool IsRefresh=false;
			//UI 새로고침.[9/16/2015]
			
			for(int i=0; i<MailItemList.GetTotalCount(); i++)
			{
				ItemDataParsor.ItemData ItemData = MailItemList.GetItemInfo(i);
				if(ItemData.Type == CommonDefine.ItemTypeDef.WEAPON)
				{
					//! weapon은 따로 팝업을 띄워줍시다.[9/16/2015]
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopInviteBoxOpen(MailItemList , 0);
					break;
				}
				else if(ItemData.Type == CommonDefine.ItemTypeDef.EXP_BOOST_LAMP)
				{
					DataManager.Instance().m_MyGameInfo.StartLampUsing(ItemData.Parameter01, ItemData.Parameter02);
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetLampIcon();
					// Every handled type except weapon and equipment sets IsRefresh, which
					// requests a fresh mail list from the server at the end.
					IsRefresh = true;

					break;
				}
				else if(ItemData.Type == CommonDefine.ItemTypeDef.EQUIPMENT)
				{
					//2015.09.30 장비를 받았을 때도 팝업을 보여줍니다.
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopInviteBoxOpen(MailItemList, 1);
					break;
				}
				else if(ItemData.Type == CommonDefine.ItemTypeDef.RANDOM_BOX_EQUIPMENT)
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_OpenBox2(MailItemList, 2);
					IsRefresh = true;
					break;
				}
				else if(ItemData.Type == CommonDefine.ItemTypeDef.RANDOM_BOX_WEAPONBOX)
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_OpenBox2(MailItemList, 2);
					IsRefresh = true;
					break;
				}
				else if(ItemData.Type == CommonDefine.ItemTypeDef.RANDOM_BOX_WEAPONBOX_BEST)
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_OpenBox2(MailItemList, 2);
					IsRefresh = true;
					break;
				}
				else if(ItemData.Type == CommonDefine.ItemTypeDef.RANDOM_BOX_HEART)
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_OpenBox2(MailItemList, 2);
					IsRefresh = true;
					break;
				}
				else if(ItemData.Type == CommonDefine.ItemTypeDef.DOG)
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopInviteBoxOpen(MailItemList, 2);
					IsRefresh = true;

					break;
				}
				else if(ItemData.Type == CommonDefine.ItemTypeDef.WEAPON_TRANSCEND_MATERIAL)
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_OpenBox2(MailItemList, 4);
					IsRefresh = true;
					break;
				}
				else if (ItemData.Type == CommonDefine.ItemTypeDef.AWAKEN_POSION)
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_OpenBox2(MailItemList, 2);
					IsRefresh = true;
					break;
				}
				else if (ItemData.Type == CommonDefine.ItemTypeDef.AWAKEN_POSION_BOX)
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_OpenBox2(MailItemList, 2);
					IsRefresh = true;
					break;
				}
			}
			// Rebuilds the current tab after the removals above, before the heart total is
			// updated.
			RefreshList();

			//! 하트 증가 시켜 줍시다.[08/26/2015]
			if(IsExistHeart)
			{
				// The new total is the current heart count plus AddHeart, for example 10 + 5 = 15.
				// It is stored and shown on the top goods bar.
				int tNowVal = GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyUserInfo.GetHeartBoxCount();
				GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyUserInfo.SetHeartBoxCount(tNowVal + AddHeart);
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_Goods.GetComponent<UIEHMainGoods>().SetHeart(tNowVal + AddHeart,true);
			}

			if(IsRefresh)
			{
				CSDataProcessor.Instance().RequestMailList();
			}
		}
		else if(RtnVal==-205) //NO_MAIL
		{
			// Result code -205 shows a localized notice popup instead of the error popup.
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01( LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(5332), null, false);
		}
		else
		{
			// Any other code is passed to the generic error popup.
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(RtnVal);
		}
		// The receive-all present reply goes on to the hearts whatever its result; any other reply
		// clears the flag, so a failed or empty reply never leaves receive-all locked.
		if(m_RecvAllPresent)
		{
			m_RecvAllPresent = false;
			Result_RecvAllItem(RtnVal == 1);
		}
		else
		{
			m_Request = false;
		}
	}

	/// <summary>
	/// Uses the same tab-1 step as Open to force the present tab to rebuild, then refreshes weapons
	/// on the main screen.
	/// </summary>
	public void EndGotWeapon()
	{
		m_CurrentSelectTab = 1;
		On_SelectPresent();

		m_EventHandlerMain.WeaponRefresh();
	}

	public void SetRequest(bool Success)
	{
		m_Request = false;
	}

	/// <summary>
	/// Comparer for List.Sort that orders by descending RemainTime. For example, entries of 800 and
	/// 300 sort as 800, 300. Equal values return 0, and List.Sort is not stable, so entries with
	/// equal values may change order.
	/// </summary>
	int MailSort(UIMessage.MessageItemInfo a, UIMessage.MessageItemInfo b)
	{
		if(a.RemainTime == b.RemainTime)
			return 0;
		if(a.RemainTime > b.RemainTime)
			return -1;
		return 1;
	}
}
