/*
 * Guide popup that shows one of six content groups ("01" to "06") together with either the button
 * pair "Button 01"/"Button 02" or the single "Button 03", chosen by a type that SetType stores
 * before Open. Each navigation handler plays the click sound, closes this popup through
 * ClosePopup, and then sends the player to another screen or popup. ClosePopup also resets the
 * service info's mission buy event to 0 when it is positive. The weapon and equipment handlers
 * share one routine that either hands off to an open game-start popup or opens character
 * selection.
 */
using UnityEngine;

using Shop;

public class UIEHPopupGuide1 : UIEventHandler
{
	int m_Type;

    protected override void Awake()
    {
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
        base.Initialize();
    }

    public void SetType(int Type)
    {
		m_Type = Type;
    }

    public override void Open()
    {
		SetContents();
    }

    public override void Close()
    {
 
    }

    /// <summary>
    /// Closes without the mission buy event reset that ClosePopup performs.
    /// </summary>
    public void On_Close()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

        m_PopupManger.ClosePopup(this.gameObject, true, false);
    }
	
	/// <summary>
	/// Shared exit for every navigation handler; the mission buy event is cleared only when it is
	/// above zero, so a zero or negative value is left as it is.
	/// </summary>
	public void ClosePopup()
	{
        m_PopupManger.ClosePopup(this.gameObject, true, false);
        if(DataManager.Instance().m_ServiceInfo.GetMissionBuyEvent() > 0)
        {
            DataManager.Instance().m_ServiceInfo.SetMissionBuyEvent(0);
        }
	}
	
    /// <summary>
    /// Differs from On_Close only in the third argument passed to the popup manager.
    /// </summary>
    public void On_Yes()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

        m_PopupManger.ClosePopup(this.gameObject, true, true);
    }

    private UIEHPopupBasic02.delegateResult okResult;

    /// <summary>
    /// Each branch sets all six groups and all three buttons, so the layout does not depend on what
    /// an earlier type left active. A type outside 0 to 7 changes nothing and keeps the previous
    /// layout.
    /// </summary>
    void SetContents()
    {
		// Types 0 and 1 show groups 01 and 02 respectively, each with the single Button 03.
		if (m_Type == 0)
		{
			this.transform.Find("01").gameObject.SetActive(true);
			this.transform.Find("02").gameObject.SetActive(false);
			this.transform.Find("03").gameObject.SetActive(false);
			this.transform.Find("04").gameObject.SetActive(false);
			this.transform.Find("05").gameObject.SetActive(false);
			this.transform.Find("06").gameObject.SetActive(false);
			this.transform.Find("Base/Button 01").gameObject.SetActive(false);
			this.transform.Find("Base/Button 02").gameObject.SetActive(false);
			this.transform.Find("Base/Button 03").gameObject.SetActive(true);
		}
		else if (m_Type == 1)
		{
			this.transform.Find("01").gameObject.SetActive(false);
			this.transform.Find("02").gameObject.SetActive(true);
			this.transform.Find("03").gameObject.SetActive(false);
			this.transform.Find("04").gameObject.SetActive(false);
			this.transform.Find("05").gameObject.SetActive(false);
			this.transform.Find("06").gameObject.SetActive(false);
			this.transform.Find("Base/Button 01").gameObject.SetActive(false);
			this.transform.Find("Base/Button 02").gameObject.SetActive(false);
			this.transform.Find("Base/Button 03").gameObject.SetActive(true);
		}
		else if (m_Type == 2)
		{
			// Types 2 and 3 both show group 03 and differ in buttons and in which of its two
			// labels is visible. Type 2 uses Label_Content with the button pair, and type 3 uses
			// Label_Content2 with Button 03.
			this.transform.Find("01").gameObject.SetActive(false);
			this.transform.Find("02").gameObject.SetActive(false);
			this.transform.Find("03").gameObject.SetActive(true);
			this.transform.Find("04").gameObject.SetActive(false);
			this.transform.Find("05").gameObject.SetActive(false);
			this.transform.Find("06").gameObject.SetActive(false);
			this.transform.Find("Base/Button 01").gameObject.SetActive(true);
			this.transform.Find("Base/Button 02").gameObject.SetActive(true);
			this.transform.Find("Base/Button 03").gameObject.SetActive(false);
			this.transform.Find("03/Label_Content").gameObject.SetActive(true);
			this.transform.Find("03/Label_Content2").gameObject.SetActive(false);
		}
		else if (m_Type == 3)
		{
			this.transform.Find("01").gameObject.SetActive(false);
			this.transform.Find("02").gameObject.SetActive(false);
			this.transform.Find("03").gameObject.SetActive(true);
			this.transform.Find("04").gameObject.SetActive(false);
			this.transform.Find("05").gameObject.SetActive(false);
			this.transform.Find("06").gameObject.SetActive(false);
			this.transform.Find("Base/Button 01").gameObject.SetActive(false);
			this.transform.Find("Base/Button 02").gameObject.SetActive(false);
			this.transform.Find("Base/Button 03").gameObject.SetActive(true);
			this.transform.Find("03/Label_Content").gameObject.SetActive(false);
			this.transform.Find("03/Label_Content2").gameObject.SetActive(true);
		}
		else if (m_Type == 4)
		{
			// Type 4 shows group 04 with Button 03; type 5 shows group 05 with the button pair.
			this.transform.Find("01").gameObject.SetActive(false);
			this.transform.Find("02").gameObject.SetActive(false);
			this.transform.Find("03").gameObject.SetActive(false);
			this.transform.Find("04").gameObject.SetActive(true);
			this.transform.Find("05").gameObject.SetActive(false);
			this.transform.Find("06").gameObject.SetActive(false);
			this.transform.Find("Base/Button 01").gameObject.SetActive(false);
			this.transform.Find("Base/Button 02").gameObject.SetActive(false);
			this.transform.Find("Base/Button 03").gameObject.SetActive(true);
		}
		else if (m_Type == 5)
		{
			this.transform.Find("01").gameObject.SetActive(false);
			this.transform.Find("02").gameObject.SetActive(false);
			this.transform.Find("03").gameObject.SetActive(false);
			this.transform.Find("04").gameObject.SetActive(false);
			this.transform.Find("05").gameObject.SetActive(true);
			this.transform.Find("06").gameObject.SetActive(false);
			this.transform.Find("Base/Button 01").gameObject.SetActive(true);
			this.transform.Find("Base/Button 02").gameObject.SetActive(true);
			this.transform.Find("Base/Button 03").gameObject.SetActive(false);
		}
		else if (m_Type == 6)
		{
			// Type 6 shows group 05 like type 5 but with Button 03. It also switches group 03's
			// labels to Label_Content2 while group 03 itself stays hidden.
			this.transform.Find("01").gameObject.SetActive(false);
			this.transform.Find("02").gameObject.SetActive(false);
			this.transform.Find("03").gameObject.SetActive(false);
			this.transform.Find("04").gameObject.SetActive(false);
			this.transform.Find("05").gameObject.SetActive(true);
			this.transform.Find("06").gameObject.SetActive(false);
			this.transform.Find("Base/Button 01").gameObject.SetActive(false);
			this.transform.Find("Base/Button 02").gameObject.SetActive(false);
			this.transform.Find("Base/Button 03").gameObject.SetActive(true);
			this.transform.Find("03/Label_Content").gameObject.SetActive(false);
			this.transform.Find("03/Label_Content2").gameObject.SetActive(true);
		}
		else if (m_Type == 7)
		{
			// Type 7 shows group 06 with Button 03 and sets group 03's labels the same way as type
			// 6.
			this.transform.Find("01").gameObject.SetActive(false);
			this.transform.Find("02").gameObject.SetActive(false);
			this.transform.Find("03").gameObject.SetActive(false);
			this.transform.Find("04").gameObject.SetActive(false);
			this.transform.Find("05").gameObject.SetActive(false);
			this.transform.Find("06").gameObject.SetActive(true);
			this.transform.Find("Base/Button 01").gameObject.SetActive(false);
			this.transform.Find("Base/Button 02").gameObject.SetActive(false);
			this.transform.Find("Base/Button 03").gameObject.SetActive(true);
			this.transform.Find("03/Label_Content").gameObject.SetActive(false);
			this.transform.Find("03/Label_Content2").gameObject.SetActive(true);
		}
    }
	
    public override void Process_Packet(RecvPacket packet)
    {

    }
	
	/// <summary>
	/// Closes this popup first, which clears the mission buy event, then every other popup, and
	/// then opens character selection through the info widget of the main middle panel.
	/// </summary>
	void On_GoCharacterLvUp()
	{
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

		ClosePopup();

		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CloseAllPopup();
		
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Middle.GetComponent<UIEHMainMiddle>().UI_Info.GetComponent<UIEHMainMiddleInfo>().On_CharacterSelectOpen();
	}
	
	/// <summary>
	/// The weapon page, equipment page and equipment inventory handlers all run the same routine as
	/// On_GoWeaponInvenBuy.
	/// </summary>
	void On_GoWeaponPage()
	{
		On_GoWeaponInvenBuy();
	}
	
	/// <summary>
	/// Opens the purchase popup on the gun category without closing other popups first, unlike the
	/// dog purchase handler.
	/// </summary>
	void On_GoWeaponBuy()
	{
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		
		ClosePopup();

		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_Buys(CashBasketEnum.ECASHCART_CATEGORY.EGUN);
	}
	
	void On_GoWeaponInvenBuy()
	{
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		
		ClosePopup();

		// When the game-start popup exists and is active, the character page is opened from inside
		// it and nothing else is closed. Otherwise the purchase and mailbox popups are closed if
		// they are open. Character selection is then opened only when its panel is not already
		// active, so a repeated call does not reopen it.
		if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameStart != null && ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameStart.activeSelf)
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameStart.GetComponent<UIEHPopupGameStart>().On_ClickCharacterPage();
		}
		else
		{
			if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Buys != null && ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Buys.activeSelf)
			{
				m_PopupManger.ClosePopup(ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Buys, true, false);
			}
			
			if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_MailBox != null && ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_MailBox.activeSelf)
			{
				m_PopupManger.ClosePopup(ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_MailBox, true, false);
			}
			
			if (!ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Character_Select.activeSelf)
			{
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Middle.GetComponent<UIEHMainMiddle>().UI_Info.GetComponent<UIEHMainMiddleInfo>().On_CharacterSelectOpen();
			}
		}
	}
	
	void On_GoFriendInvite()
	{
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

		ClosePopup();

		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopInvite();
	}
	
	void On_GoFriendBox()
	{
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

		ClosePopup();

		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_FriendBox();
	}

	void On_Go()
	{
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

		ClosePopup();

        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().InventoryWarningIgnoreMissionStart();
	}
	
	void On_GoEquipPage()
	{
		On_GoWeaponInvenBuy();
	}
	
	void On_GoEquipInvenBuy()
	{
		On_GoWeaponInvenBuy();
	}

	void On_GoDogPage()
	{
        // Both dog handlers close all popups after this one. The page handler then opens the
        // searching popup, and the inventory handler opens the purchase popup on the dog category.
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		
		ClosePopup();
		
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CloseAllPopup();

        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopSearching();
    }

    void On_GoDogInvenBuy()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

        ClosePopup();

        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CloseAllPopup();
        
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_Buys(CashBasketEnum.ECASHCART_CATEGORY.EDOG);
    }

    public void SetDelegate(UIEHPopupBasic02.delegateResult result)
    {
        okResult = result;
    }
}
