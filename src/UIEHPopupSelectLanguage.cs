/*
 * Runs a language-choice popup. Each language button stores its choice in m_Language and switches
 * Localization.language at once, so the popup's text shows in that language. SetButton then
 * redraws the check marks and swaps the start button between its on and off objects. On_Yes does
 * nothing until a language is chosen. After that it flags the game manager, records the selection
 * in local data and in the game option file, and destroys the popup.
 */
using UnityEngine;

public class UIEHPopupSelectLanguage : UIEventHandler
{
	public GameObject Button_Korean_Check;		// 한국어 체크
	public GameObject Button_English_Check;		// 영어 체크
    public GameObject Button_Spanish_Check;     // 스페니시 체크
    public GameObject Button_Japanese_Check;
    public GameObject Button_Chinese1_Check;
    public GameObject Button_Chinese2_Check;

    public GameObject Button_Start_On;			// 시작하기 버튼
	public GameObject Button_Start_Off;

	/// <summary>
	/// -1 means nothing has been chosen yet; any other value is a SystemLanguageType cast to int.
	/// SetButton and On_Yes both branch on -1.
	/// </summary>
	int m_Language = -1;						// 언어 -1:선택안함


	protected override void Awake()
	{
		base.Awake();
	}

	void Start()
	{
		// Resetting to -1 before the first SetButton makes the popup open with no check mark shown
		// and only Button_Start_Off active.
		m_Language = -1;

		// Default Button
		SetButton();
	}

	public override void Initialize()
	{
		base.Initialize();
	}

	public void On_Yes()
	{
		// With no choice made, nothing is saved and the popup stays open.
		if(m_Language == -1)
		{
			// 언어를 하나 선택 하십시요
			
			return;
		}

		// GameManager.
		GameManagerUI kGameManager = GameObject.Find("Game").GetComponent<Game2>().GetGameManagerUI();
		kGameManager.m_SelectLanguage = true;

        // 선택을 한 상태로 만든다.
        DataManager.Instance().m_MyLocalData.m_Data.SelectLanguage = 1;
		// The local data is written here, and then the language index is stored in the option file
		// and saved separately. Both saves finish before the popup is destroyed.
		DataManager.Instance().m_MyLocalData.Write();

		// Option File
		DataManager.Instance().m_MyGameOption.m_GameOption.m_Language = m_Language;

		// Save
		DataManager.Instance().m_MyGameOption.SaveGameOption();


		// Destroying the object ends the popup, so none of its handlers can run again after the
		// choice is saved.
		ClosePopup();
	}

	void ClosePopup()
	{
		Destroy(this.gameObject);
	}

	//-19.09.03 : 버튼 클릭 이벤트 세팅
	public void On_Korean()
	{
		// Pressing the language that is already selected returns early, so the language and the
		// buttons are not set again.
		if(m_Language == (int)SystemLanguageType.Korean)
			return;
		
		m_Language = (int)SystemLanguageType.Korean;
		Localization.language = "Korean";
		SetButton();
	}
	
	public void On_English()
	{
		if(m_Language == (int)SystemLanguageType.English)
			return;
		
		m_Language = (int)SystemLanguageType.English;
		Localization.language = "English";
		SetButton();
	}

	public void On_Spanish()
	{
		if(m_Language == (int)SystemLanguageType.Spanish)
			return;
		
		m_Language = (int)SystemLanguageType.Spanish;
		Localization.language = "Spanish";
		SetButton();
	}

	public void On_Japanese()
	{
		if(m_Language == (int)SystemLanguageType.Japanese)
			return;
		m_Language = (int)SystemLanguageType.Japanese;
		Localization.language = "Japanese";
		SetButton();
	}

	public void On_Chinese1()
	{
		if(m_Language == (int)SystemLanguageType.Traditional)
			return;
		// Button_Chinese1 maps to the Traditional value and Button_Chinese2 maps to Simplified;
		// the Localization.language strings use the same two names.
		m_Language = (int)SystemLanguageType.Traditional;
		Localization.language = "Traditional";
		SetButton();
	}
	
	public void On_Chinese2()
	{
		if(m_Language == (int)SystemLanguageType.Simplified)
			return;
		m_Language = (int)SystemLanguageType.Simplified;
		Localization.language = "Simplified";
		SetButton();
	}
	
	void SetButton()
	{
		// 선택 체크를 모두 꺼주기
		Button_Korean_Check.SetActive(false);
		// Every check mark is turned off first, so at most one check is shown after the branches
		// below run.
		Button_English_Check.SetActive(false);
		Button_Spanish_Check.SetActive(false);
        Button_Japanese_Check.SetActive(false);
        Button_Chinese1_Check.SetActive(false);
        Button_Chinese2_Check.SetActive(false);

        //-19.09.03 : 각 언어 버튼 이벤트 따로 만들어줌...

        if (m_Language == -1)
		{
			// A value not covered by any branch leaves all checks off and does not touch either
			// start button.
			Button_Start_On.SetActive(false);
			Button_Start_Off.SetActive(true);
		}
		else if(m_Language == (int)SystemLanguageType.English)
		{
			Button_English_Check.SetActive(true);
			Button_Start_On.SetActive(true);
			Button_Start_Off.SetActive(false);
		}
		else if(m_Language == (int)SystemLanguageType.Korean)
		{
			Button_Korean_Check.SetActive(true);
			Button_Start_On.SetActive(true);
			Button_Start_Off.SetActive(false);
		}
		else if(m_Language == (int)SystemLanguageType.Spanish)
		{
			Button_Spanish_Check .SetActive(true);
			Button_Start_On.SetActive(true);
			Button_Start_Off.SetActive(false);
		}
		else if(m_Language == (int)SystemLanguageType.Japanese)
		{
			Button_Japanese_Check .SetActive(true);
			Button_Start_On.SetActive(true);
			Button_Start_Off.SetActive(false);
		}
		else if(m_Language == (int)SystemLanguageType.Simplified)
		{
			Button_Chinese2_Check .SetActive(true);
			Button_Start_On.SetActive(true);
			Button_Start_Off.SetActive(false);
		}
		else if(m_Language == (int)SystemLanguageType.Traditional)
		{
			Button_Chinese1_Check .SetActive(true);
			Button_Start_On.SetActive(true);
			Button_Start_Off.SetActive(false);
		}

	}
}
