/*
 * Guide popup shown after a mission failure. The caller fills the title and text, can hide the
 * close icon and can register a callback for Yes. Yes runs the callback and then closes. Close
 * only closes. Both buttons play the click sound only when a sound manager exists.
 */
using UnityEngine;

public class UIEHPopupMissionFailGuide : UIEventHandler {
	public delegate void delegateResult();

	/// <summary>
	/// Run by On_Yes before the popup closes. It is never cleared here, so it stays in place until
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

	public void SetTitle(string Title)
	{
		transform.FindChild("Base/Label").GetComponent<UILabel>().text = Title;
	}

	public void SetContents(string Contents)
	{
		transform.FindChild("Base/Label_Content").GetComponent<UILabel>().text = Contents;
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
		// The null check lets the popup close even when no sound manager is present.
		if(ObjectManagerScript.SoundManagerScript != null)
			ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick , false);			
		ClosePopup();
	}

	
	////////////////////////////////////////////
	// On_Yes
	////////////////////////////////////////////
	public void On_Yes(){
		if(ObjectManagerScript.SoundManagerScript != null)
			ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick , false);			
		// Unlike the difficulty popup, the callback runs while this popup is still open, and
		// ClosePopup follows it.
		if(okResult != null)
			okResult();
		ClosePopup();
	}

	void ClosePopup()
	{
		m_PopupManger.ClosePopup(gameObject, true, false);
		gameObject.SetActive(false);
	}

	public override void Process_Packet(RecvPacket packet)
	{
		
	}

	public void SetInvisibleClose(bool InvisibleClose)
	{
		// When true, the close icon is hidden so that only the Yes button can dismiss the popup.
		// It must be set again on each showing, since nothing resets it.
		if(InvisibleClose)
		{
			transform.FindChild("Base/Icon_Close").gameObject.SetActive(false);
		}
		else
		{
			transform.FindChild("Base/Icon_Close").gameObject.SetActive(true);
		}
	}
}
