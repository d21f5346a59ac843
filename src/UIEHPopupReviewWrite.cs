/*
 * Review prompt popup whose shown text and No-button effect depend on the type set through SetType
 * before Open. Types 0 and 1 each show a different content label. On_No stores 1 or 2 in the local
 * WriteReview value and writes it to storage. On_WriteReview closes the popup and opens the market
 * page.
 */
using UnityEngine;


public class UIEHPopupReviewWrite : UIEventHandler 
{
	private bool m_Request;
	private int m_Type;
	private int m_Retry;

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

	public void SetType(int Type)
	{
		m_Type = Type;
	}
	
	public override void Open()
	{
		m_Request = false;
		
		// Only types 0 and 1 change the labels. Any other type leaves them as they were after the
		// last Open.
		if(m_Type == 0)
		{
			m_Retry = 0;

			transform.FindChild("Base/Label_Content01").gameObject.SetActive(true);
			transform.FindChild("Base/Label_Content02").gameObject.SetActive(false);
			transform.FindChild("Base/Label_Content03").gameObject.SetActive(false);

			transform.FindChild("Base/Button_Yes/Font").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25141);

		}
		else if(m_Type == 1)
		{
			transform.FindChild("Base/Label_Content01").gameObject.SetActive(false);
			transform.FindChild("Base/Label_Content02").gameObject.SetActive(false);
			transform.FindChild("Base/Label_Content03").gameObject.SetActive(true);
			
			transform.FindChild("Base/Button_Yes/Font").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25141);
		}
	}
	
	public override void Close()
	{
	}
	
	public void SetTitle(string Title)
	{
		transform.FindChild("Base/Label").GetComponent<UILabel>().text = Title;
	}
	
	public void SetContents(string Contents)
	{
		transform.FindChild("Base/Label_Content").GetComponent<UILabel>().text = Contents;
	}
	
	public void SetIcon(int Type)
	{
	}
	
	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		ClosePopup();
	}
	
	public void On_No()
	{
		// For types other than 0 and 1 this does nothing, and the popup stays open.
		if(m_Type == 0)
		{
			ClosePopup();
			DataManager.Instance().m_MyLocalData.m_Data.WriteReview = 1;
			DataManager.Instance().m_MyLocalData.Write();
		}
		else if(m_Type == 1)
		{
			ClosePopup();
			DataManager.Instance().m_MyLocalData.m_Data.WriteReview = 2;
			DataManager.Instance().m_MyLocalData.Write();
		}
	}

	public void ClosePopup()
	{
		m_PopupManger.ClosePopup(this.gameObject,true,true);
	}

	public void On_WriteReview()
	{
		// m_Request stops a second tap from opening the market page again. It is cleared on the
		// next Open or by RequestTimeOver.
		if(m_Request == false)
		{
			m_Request = true;
			m_PopupManger.ClosePopup(this.gameObject,true,true);
			GameScript.OpenMarketURL();
		}
	}

	private void RequestTimeOver(bool Success)
	{
		m_Request = false;
	}
}
