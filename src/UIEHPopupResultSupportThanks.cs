/*
 * Shows the name and profile picture of the friend recorded as the helper in the current game
 * info. The player can send thanks or just close, and both paths return to the game result popup
 * through CheckNext.
 */
using UnityEngine;

public class UIEHPopupResultSupportThanks : UIEventHandler 
{
	private string m_FriendID;
	private int m_FriendSN;
	protected override void Awake()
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
	}

	public override void Initialize()
	{
		base.Initialize();
	}

	public override void Open()
	{
		SetContents();
	}
	
	public override void Close()
	{
	}
	
	public void SetContents()
	{
		// The helper's ID and SN are cached here, so On_SendThanks uses the values read at the
		// last Open.
		m_FriendID = m_DataManager.m_MyGameInfo.m_HelpFirerID;
		m_FriendSN = m_DataManager.m_MyGameInfo.m_HelpFirerSN;

		transform.Find("Base/Friend/Label_Name").gameObject.GetComponent<UILabel>().text = ObjectManagerScript.ImageManagerScript.GetKakaoNickName(m_FriendID);
		ObjectManagerScript.ImageManagerScript.GetKakaoProfileImage(m_FriendID, transform.FindChild("Base/Friend/Picture").gameObject, 50, 51, 51);
	}

	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		ClosePopup();
	}

	public void ClosePopup()
	{
		m_PopupManger.ClosePopup(this.gameObject);
		this.gameObject.SetActive(false);
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameResult.GetComponent<UIGameResult>().CheckNext();
	}

	public void On_SendThanks()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		// The thanks request is sent before the popup closes. The confirmation popup with text
		// 25264 opens only after ClosePopup has run CheckNext.
		CSDataProcessor.Instance().RequestHelpFireThanks(string.Empty, m_FriendSN);
		ClosePopup();
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002),
		                                                                           LocalizationTable.GetLocalizationText(25264),
		                                                                           null);
	}
	
	public override void Process_Packet(RecvPacket packet)
	{
	}
}
