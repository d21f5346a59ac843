/*
 * A friend invite popup with two tabs, invite and revival, which share the InviteList child and
 * each have a progress area. Open resets the count and the tab and runs LoadUI. On the first open
 * LoadUI waits 0.1 seconds and initializes the list with 10, and on every open it selects the
 * invite tab. Server replies come in through Process_Packet, which waits out the loading popup's
 * remaining time before handling them. A successful invite reply stores the new count, shows
 * rewards, sends an AdBrix event at 10, 20, 30 and 40, refreshes the progress marks and requests
 * the mail list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIEHPopupInvite : UIEventHandler
{

	public GameObject InviteList;
	/// <summary>
	/// Rebuilt on each tab switch and cleared before filling, so entries never pile up across
	/// switches.
	/// </summary>
	public List<string> m_FriendList = new List<string>();

	/// <summary>
	/// Reset to 0 on each Open and raised by one per onInviteComplete call.
	/// </summary>
	private int m_InviteCount = 0;
	/// <summary>
	/// Records the selected tab and is set by Open and by each tab handler.
	/// </summary>
	int	m_Tab = (int)CommonDefine.ETabType.INVITE;

	protected override void Awake ()
	{
		base.Awake ();
		// All status labels and the five Complete marks of the invite tab start hidden. The count
		// methods later only switch marks on.
		transform.Find("Base/Label_NotConntect").gameObject.SetActive(false);
		transform.Find("Base/Label_NoFriend").gameObject.SetActive(false);
		transform.Find("Base/Contents 01/Contents 01/Complete").gameObject.SetActive(false);
		transform.Find("Base/Contents 01/Contents 02/Complete").gameObject.SetActive(false);
		transform.Find("Base/Contents 01/Contents 03/Complete").gameObject.SetActive(false);
		transform.Find("Base/Contents 01/Contents 04/Complete").gameObject.SetActive(false);
		transform.Find("Base/Contents 01/Contents 05/Complete").gameObject.SetActive(false);
	}
	
	
	void Start ()
	{
			
	}
	
	
	void Update ()
	{
		
	}
	
	public override void Initialize ()
	{
		base.Initialize ();

	}
	
	public override void Open ()
	{
		m_InviteCount = 0;
		m_Tab = (int)CommonDefine.ETabType.INVITE;
		StartCoroutine(LoadUI());
	}
	
	
	
	
	IEnumerator LoadUI()
	{
		if(!m_LoadUI)
		{
			yield return new WaitForSeconds(0.1f);
			InviteList.GetComponent<UIInviteFriendList>().Initialize(10);
			
			m_LoadUI = true;
			
		}
		// Runs on every open, not only the first, so the list and the progress marks refresh each
		// time.
		On_TabInvite();
	}
	
	public override void Close ()
	{
		
	}

	public override void SetOpenDepth(int CurrentDepth)
	{
		gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
		// The list panel sits one depth above the popup so it draws on top.
		InviteList.GetComponent<UIPanel>().depth = CurrentDepth +1;
	}

	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		m_PopupManger.ClosePopup(this.gameObject, true);
		this.gameObject.SetActive(false);
	}

	public void On_Yes()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		m_PopupManger.ClosePopup(this.gameObject, true);
		this.gameObject.SetActive(false);
	}


	/// <summary>
	/// Non-friends come first, then friends, from two passes over the same 50 generated names, and
	/// each group keeps index order. For example, if only names 3 and 7 are friends, they end the
	/// list as 3 then 7.
	/// </summary>
	void SetFriendList()
	{
		if(GameScript.GuestMode)
		{
			InviteList.GetComponent<UIInviteFriendList>().Init(0, (int)CommonDefine.ETabType.INVITE);
			InviteList.GetComponent<UIInviteFriendList>().End();
			transform.Find("Base/Label_NotConntect").gameObject.SetActive(false);
			transform.Find("Base/Label_NoFriend").gameObject.SetActive(true);
			transform.Find("Base/Label_NoFriend").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25109);
		}
		else
		{
				int Count = 50;
				InviteList.GetComponent<UIInviteFriendList>().Init(Count, (int)CommonDefine.ETabType.INVITE);
				
				m_FriendList.Clear();

				for(int i=0;i<Count;i++)
				{
					if(DataManager.Instance().m_MyKakaoMessage.IsFriend("친구" + i.ToString()) == false)
					{
						m_FriendList.Add("친구" + i.ToString());
					}
					
				}
				
				for(int i=0;i<Count;i++)
				{
					if(DataManager.Instance().m_MyKakaoMessage.IsFriend("친구" + i.ToString()) == true)
					{
						m_FriendList.Add("친구" + i.ToString());
					}
				}
				
				for(int i=0;i<m_FriendList.Count;i++)
				{
					InviteList.GetComponent<UIInviteFriendList>().SetItem(m_FriendList[i]);
				}
				
				InviteList.GetComponent<UIInviteFriendList>().End();
		}
	}


	/// <summary>
	/// Lists all 50 generated names in index order, with no friend check.
	/// </summary>
	void SetRevivalFriendList()
	{
		if(GameScript.GuestMode)
		{
			InviteList.GetComponent<UIInviteFriendList>().Init(0, (int)CommonDefine.ETabType.REVIVAL);
			InviteList.GetComponent<UIInviteFriendList>().End();
			transform.Find("Base/Label_NotConntect").gameObject.SetActive(false);
			transform.Find("Base/Label_NoFriend").gameObject.SetActive(true);
			transform.Find("Base/Label_NoFriend").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25109);
		}
		else
		{
				int Count = 50;
				InviteList.GetComponent<UIInviteFriendList>().Init(Count, (int)CommonDefine.ETabType.REVIVAL);
				m_FriendList.Clear();
				
				for(int i=0;i<Count;i++)
				{
					m_FriendList.Add("친구" + i.ToString());
					
				}
				for(int i=0;i<m_FriendList.Count;i++)
				{
					InviteList.GetComponent<UIInviteFriendList>().SetItem(m_FriendList[i]);
				}
				
				InviteList.GetComponent<UIInviteFriendList>().End();
		}
	}
	
	
	/// <summary>
	/// Lights the Complete marks of Contents 02 to 05 at 10, 20, 30 and 40 invites, so a count of
	/// 25 lights 02 and 03. Marks are only switched on, so a lower count on a later call leaves
	/// earlier marks showing.
	/// </summary>
	void SetInviteFriendCount()
	{
		int Count = DataManager.Instance().m_MyUserInfo.GetInviteCount();
		transform.Find("Base/Contents 01/Label_Current").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25112, 0, Count.ToString());
		// 초대된 숫자는 0~  5번의 버튼을 체크해준다.
		if(Count >= 10)
		{
			transform.Find("Base/Contents 01/Contents 02/Complete").gameObject.SetActive(true);
		}
		if(Count >= 20)
		{
			transform.Find("Base/Contents 01/Contents 03/Complete").gameObject.SetActive(true);
		}
		if(Count >= 30)
		{
			transform.Find("Base/Contents 01/Contents 04/Complete").gameObject.SetActive(true);
		}
		if(Count >= 40)
		{
			transform.Find("Base/Contents 01/Contents 05/Complete").gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// The revival tab uses the idle friend count from the message data and has only two
	/// thresholds, 10 and 20.
	/// </summary>
	void SetRevivalFriendCount()
	{
		int Count = DataManager.Instance().m_MyKakaoMessage.GetIdleFriendCount();
		transform.Find("Base/Contents 02/Label_Current").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25114, 0, Count.ToString());
		// 초대된 숫자는 0~  5번의 버튼을 체크해준다.
		if(Count >= 10)
		{
			transform.Find("Base/Contents 02/Contents 02/Complete").gameObject.SetActive(true);
		}
		if(Count >= 20)
		{
			transform.Find("Base/Contents 02/Contents 03/Complete").gameObject.SetActive(true);
		}

	}

	public void onInviteComplete()
	{
		m_InviteCount++;		
	}

	
	/// <summary>
	/// Handled in a coroutine so the reply can wait for the loading popup to close.
	/// </summary>
	public override void Process_Packet(RecvPacket packet)
	{
		StartCoroutine(Process_Packet2(packet));
	}

	IEnumerator Process_Packet2(RecvPacket packet)
	{

			
		
		if(packet.GetPacketCommand() == EPacketNum.S2C_INVITE_FRIEND_RES)
		{
			// Close_WaitLoading returns a delay in seconds, and the reply is processed only after
			// that delay.
			float remainTime = m_PopupManger.Close_WaitLoading();			
			yield return new WaitForSeconds(remainTime);
			Process_InviteFriend(packet);
		}
		else if(packet.GetPacketCommand() == EPacketNum.S2C_INVITE_IDLE_FRIEND_RES)
		{
			float remainTime = m_PopupManger.Close_WaitLoading();
			yield return new WaitForSeconds(remainTime);
			Process_InviteIdleFriendReward(packet);
		}

	}

	/// <summary>
	/// Reads fields in order: the error code first, then, for code 1, the new invite count and an
	/// item list. Any other code opens the error popup with that code. Only the first item's type
	/// picks the reward popup: a weapon opens the box-open popup and a weapon box opens a basic
	/// message.
	/// </summary>
	void Process_InviteFriend(RecvPacket packet)
	{
		int errorcode = int.Parse(packet.Read());
		
		if(errorcode == 1)
		{
			int InviteCount = int.Parse(packet.Read());
			
			ItemDataParsor ItemList = new ItemDataParsor();
			
			ItemList.Process_ItemInfo(packet,true);
			
			if(ItemList.GetTotalCount() > 0)
			{
				if(ItemList.GetItemInfo(0).Type == CommonDefine.ItemTypeDef.WEAPON)
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopInviteBoxOpen(ItemList, 0); // Arg0: Type '0'
				}
				else if(ItemList.GetItemInfo(0).Type == CommonDefine.ItemTypeDef.WEAPON_BOX)
				{				
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002),LocalizationTable.GetLocalizationText(25261));
				}
			}
			
			// Stored before SetInviteFriendCount reads it back, so the marks show the new count.
			DataManager.Instance().m_MyUserInfo.SetInviteCount(InviteCount);
			
			// Events fire only when the count equals exactly 10, 20, 30 or 40, so 25 sends none.
			if(InviteCount == 10)
			{
				GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Accumulation, "Invite_10");
			}
			else if(InviteCount == 20)
			{
				GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Accumulation, "Invite_20");
			}
			else if(InviteCount == 30)
			{
				GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Accumulation, "Invite_30");
			}
			else if(InviteCount == 40)
			{
				GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Accumulation, "Invite_40");
			}

			SetInviteFriendCount();
			CSDataProcessor.Instance().RequestMailList();

			// This confirmation opens after any reward popup shown above.
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25262));
		}
		else
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(errorcode);
		}
	}
	
	void Process_InviteIdleFriendReward(RecvPacket packet)
	{
		
	}
	



	/// <summary>
	/// Moves the tab highlight and swaps the visible content panel, then rebuilds the list and the
	/// progress area for this tab. On_TabRevival mirrors it for the revival tab.
	/// </summary>
	void On_TabInvite()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		m_Tab = (int)CommonDefine.ETabType.INVITE;
		transform.Find("Base/Tab Button/Button01/Selected").gameObject.SetActive(true);
		transform.Find("Base/Tab Button/Button02/Selected").gameObject.SetActive(false);
		transform.Find("Base/Contents 01").gameObject.SetActive(true);
		transform.Find("Base/Contents 02").gameObject.SetActive(false);
		
		SetFriendList();

		SetInviteFriendCount();
	}

	void On_TabRevival()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		m_Tab = (int)CommonDefine.ETabType.REVIVAL;
		transform.Find("Base/Tab Button/Button01/Selected").gameObject.SetActive(false);
		transform.Find("Base/Tab Button/Button02/Selected").gameObject.SetActive(true);
		transform.Find("Base/Contents 01").gameObject.SetActive(false);
		transform.Find("Base/Contents 02").gameObject.SetActive(true);
		
		SetRevivalFriendList();

		SetRevivalFriendCount();
	}
	
}
