/*
 * Yes-or-no popup with an optional confirm callback. SetDelegate stores the callback. Yes closes
 * the popup and then calls it, while No and Close only close.
 */
using UnityEngine;

public class UIEHPopupMissionDiffculty : UIEventHandler {
	public delegate void delegateResult();

	/// <summary>
	/// Called by On_Yes only. It is never cleared here, so it stays in place across openings until
	/// SetDelegate replaces it.
	/// </summary>
	delegateResult okResult;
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
	}

	////////////////////////////////////////////
	// Open, Close
	////////////////////////////////////////////
	public override void Open(){
		
	}
	
	public override void Close() {
	}

	public void SetDelegate(delegateResult result)
	{
		okResult = result;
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
	// On_No
	////////////////////////////////////////////
	public void On_No(){
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick , false);			
		m_PopupManger.ClosePopup(gameObject, true, false);
		gameObject.SetActive(false);
	}
	
	////////////////////////////////////////////
	// On_Yes
	////////////////////////////////////////////
	public void On_Yes(){
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick , false);			
		// The popup is closed and deactivated before the callback runs, so the callback may open
		// another popup without this one staying on screen.
		m_PopupManger.ClosePopup(gameObject, true, false);
		gameObject.SetActive(false);
		if(okResult != null)
			okResult();
	}

	public override void Process_Packet(RecvPacket packet)
	{
		
	}
}
