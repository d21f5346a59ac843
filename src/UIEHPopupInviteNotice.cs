/*
 * Shows an invite notice for one friend ID, which SetFriendID stores. On_Close and On_GetWater
 * each close the popup, show a wait-loading overlay and send the same invite-reward request with
 * that ID. On_OpenBox closes it and opens the luck-box popup with the ID instead.
 */
using UnityEngine;

public class UIEHPopupInviteNotice : UIEventHandler 
{
	/// <summary>
	/// Null until SetFriendID is called; each action forwards it unchanged.
	/// </summary>
	string m_FriendID;
	
	//==============================================================================================
	// 시스템 함수
	//==============================================================================================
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
	
	//==============================================================================================
	// Open Close 함수
	//==============================================================================================
	
	public override void Open()
	{
	}
	
	public override void Close()
	{
	}
	
	public override void SetOpenDepth(int CurrentDepth)
	{
		// The panel depth is set to exactly the given value.
		gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
	}
	
	//==============================================================================================
	// UI 버튼 함수
	//==============================================================================================	
	
	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		
		ClosePopup();
		
		// The loading overlay is shown before the request is sent.
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, null);
		
		CSDataProcessor.Instance().RequestInviteIdleFriendReward(m_FriendID, 1);
	}
	
	void ClosePopup()
	{
		// After the manager call, the GameObject itself is also deactivated.
		m_PopupManger.ClosePopup(gameObject, true, false);
		
		gameObject.SetActive(false);
	}
	
	void On_OpenBox()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

		ClosePopup();
		
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopLuckBox(1, m_FriendID);
	}
	
	void On_GetWater()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		
		ClosePopup();
		
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, null);
		
		CSDataProcessor.Instance().RequestInviteIdleFriendReward(m_FriendID, 1);
	}
	
	public void SetFriendID(string FriendID)
	{
		m_FriendID = FriendID;
	}
}
