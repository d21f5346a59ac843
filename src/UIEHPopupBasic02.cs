/*
 * Two-button confirm popup whose Yes and No labels are set by SetButtonMsg. Yes closes the popup
 * and then runs okResult. No and the close button both close it and run cancelResult, so closing
 * counts as a refusal. Both callbacks stay set until SetDelegate is called again, and a null
 * callback is skipped.
 */
using UnityEngine;
using System;

public class UIEHPopupBasic02 : UIEventHandler
{
	public delegate void	delegateResult();
	private delegateResult	okResult = null;
	/// <summary>
	/// Run by both the No button and the close button.
	/// </summary>
	private delegateResult	cancelResult = null;

	// Use this for initialization
	protected override void Awake()
	{
		base.Awake();
	}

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
	}

	public override void Close()
	{
	}

	// 표시되는 텍스트 설정
	public void SetTitle( string Title )
	{
		transform.FindChild( "Base/Label" ).GetComponent<UILabel>().text = Title;
	}
	
	// 표시되는 텍스트 설정
	public void SetContents( string Contents )
	{
		transform.FindChild( "Base/Label_Content" ).GetComponent<UILabel>().text = Contents;
	}
	
	// 버튼 텍스트 설정.
	public void SetButtonMsg( string NoMsg, string YesMsg )
	{
		// Button01 carries the No text and Button02 the Yes text, in the same order as the
		// parameters.
		transform.FindChild( "Button01/Font" ).GetComponent<UILabel>().text = NoMsg;
		transform.FindChild( "Button02/Font" ).GetComponent<UILabel>().text = YesMsg;
	}
	
	// 버튼 설정
	public void SetDelegate( delegateResult result, delegateResult result2 )
	{
		// The first argument is for Yes, the second for No and close; pass null to make a button
		// only close the popup.
		okResult = result;
		cancelResult = result2;
	}
	
	// 표시되는 아이콘
	public void SetIcon( int Type )
	{
	}
	
	// 닫기버튼
	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
	
		// Closed and deactivated before the callback runs, so the callback sees the popup already
		// gone.
		m_PopupManger.ClosePopup( gameObject, true, false );
		gameObject.SetActive(false);
		
		if( cancelResult != null )
		{
			cancelResult();
		}
	}
	
	// NO버튼.
	public void On_No()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
	
		m_PopupManger.ClosePopup( gameObject, true, false );
		gameObject.SetActive(false);
		
		if( cancelResult != null )
		{
			cancelResult();
		}
	}

	// YES버튼.
	public void On_Yes()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
	
		m_PopupManger.ClosePopup( gameObject, true, false );
		gameObject.SetActive(false);
		
		if( okResult != null )
		{
			okResult();
		}
	}
	
	public override void Process_Packet(RecvPacket packet)
	{
	}

	public void SetInvisibleClose( bool InvisibleClose )
	{
		// true hides the close icon, false shows it.
		if( InvisibleClose == true)
		{
			transform.FindChild( "Base/Icon_Close" ).gameObject.SetActive(false);
		}
		else
		{
			transform.FindChild( "Base/Icon_Close" ).gameObject.SetActive(true);
		}
	}
}
