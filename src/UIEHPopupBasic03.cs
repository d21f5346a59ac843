/*
 * Confirm popup whose Yes button shows a price: SetPrice picks a water or gold icon, the amount
 * and the button text. Yes closes the popup and then runs okResult, and No closes it and then runs
 * cancelResult. The close button only closes it, with neither callback. Callbacks stay set until
 * SetDelegate replaces them.
 */
using UnityEngine;
using System;

public class UIEHPopupBasic03 : UIEventHandler
{
	public delegate void	delegateResult();
	private delegateResult	okResult = null;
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
		transform.FindChild( "Base/Label_Title" ).GetComponent<UILabel>().text = Title;
	}
	
	// 표시되는 텍스트 설정
	public void SetContents( string Contents )
	{
		transform.FindChild( "Base/Label_Content" ).GetComponent<UILabel>().text = Contents;
	}
	
	// 가격정보.
	public void SetPrice( int PriceType, int Price, string YesMsg )
	{
		// Both icons are hidden first, so a price type other than WATER or GOLD shows the amount
		// with no icon.
		transform.FindChild( "Button_Start/Cash" ).gameObject.SetActive(false);
		transform.FindChild( "Button_Start/Gold" ).gameObject.SetActive(false);

		if( PriceType == CommonDefine.ItemPriceTypeDef.WATER )
		{
			transform.FindChild( "Button_Start/Cash" ).gameObject.SetActive(true);
		}
		else if( PriceType == CommonDefine.ItemPriceTypeDef.GOLD )
		{
			transform.FindChild( "Button_Start/Gold" ).gameObject.SetActive(true);
		}

		// The amount is shown as a plain integer, e.g. 1500 appears as "1500".
		transform.FindChild( "Button_Start/Label_Price" ).GetComponent<UILabel>().text = Price.ToString();
		transform.FindChild( "Button_Start/Label" ).GetComponent<UILabel>().text = YesMsg;
	}
	
	// 버튼 설정
	public void SetDelegate( delegateResult result, delegateResult result2 )
	{
		// The first argument runs on Yes and the second on No; a null callback is skipped.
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
		// Unlike On_No, closing here runs no callback.
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
	
		m_PopupManger.ClosePopup( gameObject, true, false );
		gameObject.SetActive(false);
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
		
		// Runs only after the popup is closed and deactivated.
		if( okResult != null )
		{
			okResult();
		}
	}
	
	public override void Process_Packet(RecvPacket packet)
	{
	}
}
