/*
 * A popup that fills a child friend list when opened and closes on either button. SetFriendList
 * drives the list in a fixed order: Init with the item count, one SetItem per entry, then End. In
 * guest mode it passes zero items and shows the no-friend label with localized text. Otherwise it
 * adds five generated names. The list panel's depth is kept one above the popup's so the list
 * draws on top of it.
 */
using UnityEngine;

public class UIEHPopupHeartGift : UIEventHandler
{
	public GameObject m_FriendList;
	public GameObject m_BaseInfo;
	string m_SendUserID;

	protected override void Awake ()
	{
		base.Awake ();
		// Both status labels start hidden, and SetFriendList shows the no-friend label only in
		// guest mode.
		transform.Find("Base/Label_NotConntect").gameObject.SetActive(false);
		transform.Find("Base/Label_NoFriend").gameObject.SetActive(false);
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
		m_FriendList.GetComponent<UIHeartFriendList>().Initialize();
	}
	
	public override void Open ()
	{
		SetFriendList();
	}
		
		
	
	public override void Close ()
	{
		
	}

	public override void SetOpenDepth(int CurrentDepth)
	{
		gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
		m_FriendList.GetComponent<UIPanel>().depth = CurrentDepth+1;

	}

	public void SetFriendList()
	{
		if(GameScript.GuestMode)
		{
			m_FriendList.GetComponent<UIHeartFriendList>().Init(0);
			m_FriendList.GetComponent<UIHeartFriendList>().End();
			transform.Find("Base/Label_NotConntect").gameObject.SetActive(false);
			transform.Find("Base/Label_NoFriend").gameObject.SetActive(true);
			transform.Find("Base/Label_NoFriend").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25019);
		}
		else
		{
				// The count is fixed at 5, so the items get the fixed prefix with index 0 to 4.
				int Count = 5;
				m_FriendList.GetComponent<UIHeartFriendList>().Init(Count);
				
				for(int i=0;i<Count;i++)
				{
					string str = "친구 " + i.ToString();
					m_FriendList.GetComponent<UIHeartFriendList>().SetItem(str);
				}
				m_FriendList.GetComponent<UIHeartFriendList>().End();
		}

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

	public override void Process_Packet(RecvPacket packet)
	{
	}

}
