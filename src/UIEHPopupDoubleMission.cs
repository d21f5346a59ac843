/*
 * Shows a two-button yes/no popup whose title, body text, button captions and close icon are set
 * from outside, and runs a caller-supplied callback when a button is pressed. Callers fill in the
 * text through the setters and register callbacks through SetDelegate before the player clicks.
 * On_Yes and On_No each play a click sound, hand the popup to the inherited popup manager,
 * deactivate it, and only then invoke okResult or cancelResult if one is set. On_Close dismisses
 * the popup the same way without invoking either callback.
 */
using UnityEngine;

public class UIEHPopupDoubleMission : UIEventHandler
{
	public delegate void delegateResult( );
	/// <summary>
	/// Callbacks are not cleared after they fire, so they stay registered across reuses of the
	/// popup until SetDelegate replaces them.
	/// </summary>
	delegateResult		okResult;
	delegateResult		cancelResult;

	public UIEHPopupDoubleMission()
	{
	}

	//---------------------------------------------------------------------------------------------------
	protected override void Awake()
	{
		base.Awake();
	}
	//---------------------------------------------------------------------------------------------------
	void Start()
	{

	}
	//---------------------------------------------------------------------------------------------------
	void Update()
	{
	}
	//---------------------------------------------------------------------------------------------------
	public override void Initialize()
	{
		base.Initialize();
	}
	//---------------------------------------------------------------------------------------------------
	public override void Open()
	{
	}
	//---------------------------------------------------------------------------------------------------
	public override void Close()
	{
	}
	//---------------------------------------------------------------------------------------------------
	public void SetDelegate( delegateResult result )
	{
		// Only the yes callback is replaced; a cancel callback registered by an earlier
		// two-argument call stays in place and still runs on No.
		okResult = result;
	}

	public void SetTitle(string Title)
	{
		this.transform.FindChild("Base/Label").GetComponent<UILabel>().text = Title;
	}

	public void SetContents(string Contents)
	{
		this.transform.FindChild("Base/Label_Content").GetComponent<UILabel>().text = Contents;
	}

	public void SetButtonMsg(string NoMsg, string YesMsg)
	{
		// Button01 carries the No caption and Button02 the Yes caption, matching the argument
		// order.
		this.transform.FindChild("Button01/Font").GetComponent<UILabel>().text = NoMsg;
		this.transform.FindChild("Button02/Font").GetComponent<UILabel>().text = YesMsg;
	}

	public void SetDelegate( delegateResult result, delegateResult result2 )
	{
		okResult = result;
		cancelResult = result2;
	}

	//---------------------------------------------------------------------------------------------------
	public void SetIcon( int Type)
	{
	}

	//---------------------------------------------------------------------------------------------------
	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		m_PopupManger.ClosePopup(this.gameObject);
		this.gameObject.SetActive(false);
	}

	//---------------------------------------------------------------------------------------------------
	public void On_No()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		m_PopupManger.ClosePopup(this.gameObject);
		this.gameObject.SetActive(false);
		// The callback runs after the popup is already closed and inactive, so it may open or
		// reconfigure this same popup.
		if( cancelResult != null )
		 {
			cancelResult();
		}
	}
	
	//---------------------------------------------------------------------------------------------------
	public void On_Yes()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		m_PopupManger.ClosePopup(this.gameObject);
		this.gameObject.SetActive(false);
		if( okResult != null )
			okResult();
	}

	//---------------------------------------------------------------------------------------------------
	public override void Process_Packet( RecvPacket packet )
	{
	}

	public void SetInvisibleClose( bool InvisibleClose )
	{
		if(InvisibleClose)
		{
			this.transform.FindChild("Base/Icon_Close").gameObject.SetActive(false);
		}
		else
		{
			this.transform.FindChild("Base/Icon_Close").gameObject.SetActive(true);
		}
	}
}
