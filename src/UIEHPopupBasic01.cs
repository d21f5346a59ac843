/*
 * One-button message popup: callers set the title, body text and an optional callback. The Yes
 * button closes the popup before running that callback, while the close button closes it without
 * running it.
 */
using UnityEngine;
using System;

public class UIEHPopupBasic01 : UIEventHandler
{
	public delegate void	delegateResult();
	/// <summary>
	/// Kept across opens until SetDelegate replaces it; null means Yes only closes the popup.
	/// </summary>
	private delegateResult	okResult = null;
	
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
	
	// 버튼 설정
	public void SetDelegate( delegateResult result)
	{
		okResult = result;
	}
	
	// 표시되는 아이콘
	public void SetIcon( int Type )
	{
	}
	
	// 닫기버튼
	public void On_Close()
	{
		// The click sound plays only when a sound manager object exists, so the popup still closes
		// without one.
		if( ObjectManagerScript.SoundManagerScript )
		{
			ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		}
	
		m_PopupManger.ClosePopup( gameObject, true, false );
		gameObject.SetActive(false);
	}
	
	// YES버튼.
	public void On_Yes()
	{
		if( ObjectManagerScript.SoundManagerScript )
		{
			ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		}
	
		m_PopupManger.ClosePopup( gameObject, true, false );
		gameObject.SetActive(false);
		
		// Runs after the popup is already closed and deactivated.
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
		// true hides the close icon, false shows it again.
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
