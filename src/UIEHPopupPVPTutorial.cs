/*
 * Runs a four-page tutorial popup. Open resets the page counter to the first page and fixes the
 * total at four, and On_Prev and On_Next move the counter. Each of them ends by calling
 * SetTutorial, which shows the child object for the current page and adjusts the buttons. Stepping
 * past the last page closes the popup through the popup manager.
 */
using UnityEngine;

public class UIEHPopupPVPTutorial : UIEventHandler
{
	private int m_CurrentPage; // 현재 보여지는 튜토리얼 페이지 번호
	private int m_TotalPage; // 전체 보여지는 튜토리얼의 페이지수
	
    // Awake function of Unity Script
    protected override void Awake()
    {
        // base
		base.Awake();
    }
    void Start()
    {
    }
    void Update()
    {
    }
	public override void Initialize()
	{
		// Base
		base.Initialize();
	}
	
	public override void Open()
	{
		// Reset on every Open so a reopened popup starts from the first page rather than where it
		// was last closed.
		m_CurrentPage = 0;
		m_TotalPage = 4;
		
		// GameObject
		transform.Find( "Base/Button/No/Font" ).GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25131, 0);
		transform.Find( "Base/Button/Yes/Font" ).GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25132, 0);
		
		SetTutorial();
	}
	
	public override void Close()
	{
	}
	
	public void On_Yes()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		ClosePopup();
	}
	
	/// <summary>
	/// Deactivates the object before handing it to the popup manager; both On_Yes and a step past
	/// the last page in On_Next come through here.
	/// </summary>
	private void ClosePopup()
	{
		gameObject.SetActive( false );
		m_PopupManger.ClosePopup(gameObject, true, true);
	}
	
	public void On_Prev()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		
		m_CurrentPage--;
		// Clamps at the first page, so Prev on page 0 just redraws page 0.
		if(m_CurrentPage < 0)
		{
			m_CurrentPage = 0;
		}
		
		SetTutorial();
	}
	
	public void On_Next()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		
		m_CurrentPage++;

		if(m_CurrentPage == ( m_TotalPage - 1 ) )
		{
		}
		
		// From page 3 the increment gives 4, which equals m_TotalPage, so the popup closes;
		// SetTutorial then still runs with 4, which matches none of its branches and leaves every
		// object as it was.
		if(m_CurrentPage >= m_TotalPage)
		{
			ClosePopup();
		}
		SetTutorial();
	}
	
	/// <summary>
	/// Each branch turns on exactly one of Base/01 to Base/04 for pages 0 to 3. The No button is
	/// hidden on page 0 and shown on page 1. Pages 2 and 3 leave it as it was and set the Yes label
	/// instead, page 3 to a different text than page 2, so going back from 3 to 2 restores the text
	/// Open set.
	/// </summary>
	private void SetTutorial()
	{
		if(m_CurrentPage == 0)
		{
			transform.Find( "Base/01" ).gameObject.SetActive(true);
			transform.Find( "Base/02" ).gameObject.SetActive(false);
			transform.Find( "Base/03" ).gameObject.SetActive(false);
			transform.Find( "Base/04" ).gameObject.SetActive(false);

			transform.Find( "Base/Button/No" ).gameObject.SetActive( false );
		}
		else if(m_CurrentPage == 1)
		{
			transform.Find( "Base/01" ).gameObject.SetActive(false);
			transform.Find( "Base/02" ).gameObject.SetActive(true);
			transform.Find( "Base/03" ).gameObject.SetActive(false);
			transform.Find( "Base/04" ).gameObject.SetActive(false);

			transform.Find( "Base/Button/No" ).gameObject.SetActive( true );
		}
		else if(m_CurrentPage == 2)
		{
			transform.Find( "Base/01" ).gameObject.SetActive(false);
			transform.Find( "Base/02" ).gameObject.SetActive(false);
			transform.Find( "Base/03" ).gameObject.SetActive(true);
			transform.Find( "Base/04" ).gameObject.SetActive(false);
			
			transform.Find( "Base/Button/Yes/Font" ).GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25132, 0);
		}
		else if(m_CurrentPage == 3)
		{
			transform.Find( "Base/01" ).gameObject.SetActive(false);
			transform.Find( "Base/02" ).gameObject.SetActive(false);
			transform.Find( "Base/03" ).gameObject.SetActive(false);
			transform.Find( "Base/04" ).gameObject.SetActive(true);
			
			transform.Find( "Base/Button/Yes/Font" ).GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(4015, 0);
		}
	}
}
