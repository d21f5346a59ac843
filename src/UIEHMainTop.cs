/*
 * Controls the main screen's top bar. It forwards Initialize and Open to the goods and menu child
 * handlers and fills the account info block with nickname, level progress and grade sprite. Point,
 * water and heart updates go to the first active popup in a fixed check order, and the goods bar
 * is updated alongside it. Other public methods pass requests on to the menu, the goods bar or the
 * event manager, or toggle the close button and the lamp tooltip.
 */
using UnityEngine;

public class UIEHMainTop : UIEventHandler
{
	public GameObject UI_Goods;
	public GameObject UI_Menu;
	public GameObject UI_AccountInfo;
	
	public GameObject UI_ServerEvent;
	public GameObject UI_ServerEvent2;
	public GameObject UI_ServerEvent3;
	public GameObject UI_ServerEventExitButton;

	public GameObject UI_CancelButton;
	
	protected override void Awake()
	{
		base.Awake();
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public override void Initialize()
	{
		base.Initialize();
		
		// Both children are looked up as UIEventHandler components, and their Initialize runs
		// after the base class's.
		UI_Goods.GetComponent<UIEventHandler>().Initialize();	
		UI_Menu.GetComponent<UIEventHandler>().Initialize();	
	}
	
	/// <summary>
	/// Shows exactly one of the Button and Button_off children. The default argument true shows the
	/// active Button, which is what the survival screen requests on open.
	/// </summary>
	public void SetCloseButtonState(bool b = true)
	{
		if(b)
		{
			UI_CancelButton.transform.FindChild("Button").gameObject.SetActive(true);
			UI_CancelButton.transform.FindChild("Button_off").gameObject.SetActive(false);
		}
		if(!b)
		{
			UI_CancelButton.transform.FindChild("Button").gameObject.SetActive(false);
			UI_CancelButton.transform.FindChild("Button_off").gameObject.SetActive(true);		
		}
	}

	public void RefreshAccountInfo()
	{
		int Lv = DataManager.Instance().m_MyUserInfo.GetAccountLV();
		int Exp = DataManager.Instance().m_MyUserInfo.GetAccountEXP();
		// Progress through the current level as a whole percentage: (Exp - MinExp) / (MaxExp -
		// MinExp) * 100, truncated by the int cast. For example, MinExp 100, MaxExp 300 and Exp
		// 250 give 150 / 200 * 100 = 75. The float cast keeps the division from truncating to 0.
		int tempExp = (int)((Exp - ObjectManagerScript.AccountTableScript.GetAccountExpInfo(Lv).MinExp) / (float)(ObjectManagerScript.AccountTableScript.GetAccountExpInfo(Lv).MaxExp - ObjectManagerScript.AccountTableScript.GetAccountExpInfo(Lv).MinExp) * 100);
		
		// An empty nickname is displayed as Guest.
		if(DataManager.Instance().m_MyUserInfo.GetUserNickName() == string.Empty)
		{
			UI_AccountInfo.transform.FindChild("Bar/Labels/Label_tag").GetComponent<UILabel>().text = "Guest";
		}
		else
		{
			UI_AccountInfo.transform.FindChild("Bar/Labels/Label_tag").GetComponent<UILabel>().text = DataManager.Instance().m_MyUserInfo.GetUserNickName();
		}
		
		// At level 30 or above the label shows MAX, and the computed percentage is not displayed.
		if(Lv >= 30)
		{
			UI_AccountInfo.transform.FindChild("Bar/Exp/Label_percent").GetComponent<UILabel>().text = "MAX";
		}
		else
		{
			UI_AccountInfo.transform.FindChild("Bar/Exp/Label_percent").GetComponent<UILabel>().text = tempExp.ToString() + "%";
		}
		UI_AccountInfo.transform.FindChild("Bar/Grade_icon/IconSprite").GetComponent<UISprite>().spriteName = DataManager.Instance().m_MyUserInfo.GetAccountGradeSprite();
	}
	
	public override void Open()
	{
		// Every open reopens both children and refreshes the account block.
		UI_Goods.GetComponent<UIEventHandler>().Open();	
		UI_Menu.GetComponent<UIEventHandler>().Open();
		
		RefreshAccountInfo();
	}
	
	public override void Close()
	{
	}
	
    /// <summary>
    /// Popups are checked in this order: WeaponUpgrade, Buys, GunTranscend, GameStart,
    /// WeaponUpgrade_Global. Only the first active one gets the value with true. The goods bar gets
    /// false, except under WeaponUpgrade, where it also gets true. With no popup active, the goods
    /// bar alone gets true.
    /// </summary>
    public void SetPoint(int Point)
	{
		// 화폐 버그 수정
		if( m_PopupManger.Pop_WeaponUpgrade != null
		 && m_PopupManger.Pop_WeaponUpgrade.activeSelf )
		{
			m_PopupManger.Pop_WeaponUpgrade.GetComponent<UIEHPopupWeaponUpgrade>().SetPoint(Point, true);
			UI_Goods.GetComponent<UIEHMainGoods>().SetPoint(Point, true);
		}
		// 화폐 버그 수정
		else if( m_PopupManger.Pop_Buys != null
		 && m_PopupManger.Pop_Buys.activeSelf )
		{
			m_PopupManger.Pop_Buys.GetComponent<UIEHPopupBuys>().SetPoint(Point, true);
			UI_Goods.GetComponent<UIEHMainGoods>().SetPoint(Point, false);
		}
		// 화폐 버그 수정
		else if( m_PopupManger.Pop_GunTranscend != null
		 && m_PopupManger.Pop_GunTranscend.activeSelf )
		{
			m_PopupManger.Pop_GunTranscend.GetComponent<UIEHPopupGunTranscend>().SetPoint(Point, true);
			UI_Goods.GetComponent<UIEHMainGoods>().SetPoint(Point, false);
		}
		// 화폐 버그 수정
		// Survival 한정 버그 : Game Start 중에 캐릭터 개화/무장개방 수정시 Point 화폐 변경시 불일치
		else if( m_PopupManger.Pop_GameStart != null
		 && m_PopupManger.Pop_GameStart.activeSelf )
		{
			m_PopupManger.Pop_GameStart.GetComponent<UIEHPopupGameStart>().SetPoint(Point, true);
			UI_Goods.GetComponent<UIEHMainGoods>().SetPoint(Point, false);
		}
		// 화폐 버그 수정
		else if( m_PopupManger.Pop_WeaponUpgrade_Global != null
		 && m_PopupManger.Pop_WeaponUpgrade_Global.activeSelf )
		{
			m_PopupManger.Pop_WeaponUpgrade_Global.GetComponent<UIEHPopupWeaponUpgradeGlobal>().SetPoint(Point, true);
			UI_Goods.GetComponent<UIEHMainGoods>().SetPoint(Point, false);
		}
		else
		{
			UI_Goods.GetComponent<UIEHMainGoods>().SetPoint(Point, true);
		}
	}
	
	/// <summary>
	/// Uses the same popup order as SetPoint, but every active-popup branch passes false to the
	/// goods bar, WeaponUpgrade included.
	/// </summary>
	public void SetWater(int Water)
	{
		// 화폐 버그 수정
		if( m_PopupManger.Pop_WeaponUpgrade != null
		 && m_PopupManger.Pop_WeaponUpgrade.activeSelf )
		{
			m_PopupManger.Pop_WeaponUpgrade.GetComponent<UIEHPopupWeaponUpgrade>().SetWater(Water, true);
			UI_Goods.GetComponent<UIEHMainGoods>().SetWater(Water, false);
		}
		// 화폐 버그 수정
		else if( m_PopupManger.Pop_Buys != null
		 && m_PopupManger.Pop_Buys.activeSelf )
		{
			m_PopupManger.Pop_Buys.GetComponent<UIEHPopupBuys>().SetWater(Water, true);
			UI_Goods.GetComponent<UIEHMainGoods>().SetWater(Water, false);
		}
		// 화폐 버그 수정
		else if( m_PopupManger.Pop_GunTranscend != null
		 && m_PopupManger.Pop_GunTranscend.activeSelf )
		{
			m_PopupManger.Pop_GunTranscend.GetComponent<UIEHPopupGunTranscend>().SetWater(Water, true);
			UI_Goods.GetComponent<UIEHMainGoods>().SetWater(Water, false);
		}
		// 화폐 버그 수정
		else if( m_PopupManger.Pop_GameStart != null
		 && m_PopupManger.Pop_GameStart.activeSelf )
		{
			m_PopupManger.Pop_GameStart.GetComponent<UIEHPopupGameStart>().SetWater(Water, true);
			UI_Goods.GetComponent<UIEHMainGoods>().SetWater(Water, false);
		}
		// 화폐 버그 수정
		else if( m_PopupManger.Pop_WeaponUpgrade_Global != null
		 && m_PopupManger.Pop_WeaponUpgrade_Global.activeSelf )
		{
			m_PopupManger.Pop_WeaponUpgrade_Global.GetComponent<UIEHPopupWeaponUpgradeGlobal>().SetWater(Water, true);
			UI_Goods.GetComponent<UIEHMainGoods>().SetWater(Water, false);
		}
		else
		{
			UI_Goods.GetComponent<UIEHMainGoods>().SetWater(Water, true);
		}
	}
	
    /// <summary>
    /// Hearts check only WeaponUpgrade, Buys and GameStart. While any other popup is open, the
    /// goods bar alone receives the value with true.
    /// </summary>
    public void SetHeart(int Heart)
	{
		// 화폐 버그 수정
		if( m_PopupManger.Pop_WeaponUpgrade != null
		 && m_PopupManger.Pop_WeaponUpgrade.activeSelf )
		{
			m_PopupManger.Pop_WeaponUpgrade.GetComponent<UIEHPopupWeaponUpgrade>().SetHeart(Heart, true);
			UI_Goods.GetComponent<UIEHMainGoods>().SetHeart(Heart, false);
		}
		// 화폐 버그 수정
		else if( m_PopupManger.Pop_Buys != null
		 && m_PopupManger.Pop_Buys.activeSelf )
		{
			m_PopupManger.Pop_Buys.GetComponent<UIEHPopupBuys>().SetHeart(Heart, true);
			UI_Goods.GetComponent<UIEHMainGoods>().SetHeart(Heart, false);
		}
		// 화폐 버그 수정
		else if( m_PopupManger.Pop_GameStart != null
		 && m_PopupManger.Pop_GameStart.activeSelf )
		{
			m_PopupManger.Pop_GameStart.GetComponent<UIEHPopupGameStart>().SetHeart(Heart, true);
			UI_Goods.GetComponent<UIEHMainGoods>().SetHeart(Heart, false);
		}
		else
		{
			UI_Goods.GetComponent<UIEHMainGoods>().SetHeart(Heart, true);
		}
	}
	
	public override void Process_Packet(RecvPacket packet)
	{
	}

    public void RefechSetMenuItemCount()
	{
		// These pass-through methods rely on UI_Menu carrying UIEHMainMenu and UI_Goods carrying
		// UIEHMainGoods.
		UI_Menu.GetComponent<UIEHMainMenu>().SetCountInfo();
	}

	// 크리스피 이벤트 Reward 추가 및 현재 상태 표시
	public void SetState(int State)
	{
		UI_Goods.GetComponent<UIEHMainGoods>().SetState(State);
	}
	
	public void RefechSetSetWaterEvent()
	{
		UI_Menu.GetComponent<UIEHMainMenu>().SetWaterEvent();
	}
    
    public void EnableWaterEvent(bool Enable)
    {
        UI_Menu.GetComponent<UIEHMainMenu>().EnableWaterEvent(Enable);
    }
    
    public void SetQuestStatus()
    {
        UI_Menu.GetComponent<UIEHMainMenu>().SetQuestNewAlarm();
    }
    
    public void SetShowPVPTicket(bool Enable)
    {
        UI_Goods.GetComponent<UIEHMainGoods>().SetShowPVPTicket(Enable);
    }
    
	void On_ClickAccountInfo()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		m_PopupManger.Open_AccountInfo();
	}
	
    // 이벤트 통합 웹 및 각 페이지 제작, 배너 버튼 생성
    public void On_ClickServerEvent_N()
    {
        // The event type of slot 0 chooses the page: type 0 opens event web 0, and any other type
        // opens event web 1.
        int EventType = ObjectManagerScript.EventManagerScript.GetEventType(0);
        if(EventType == 0)
        {
            ObjectManagerScript.EventManagerScript.OpenEventWeb(0);
        }
        else
        {
            ObjectManagerScript.EventManagerScript.OpenEventWeb(1);
        }
    }
    
    public void On_ClickServerEvent_J()
    {
        // Same mapping as On_ClickServerEvent_N, but it reads the event type of slot 1.
        int EventType = ObjectManagerScript.EventManagerScript.GetEventType(1);
        if(EventType == 0)
        {
            ObjectManagerScript.EventManagerScript.OpenEventWeb(0);
        }
        else
        {
            ObjectManagerScript.EventManagerScript.OpenEventWeb(1);
        }
    }
    
    public void On_CloseEventWeb()
    {
        ObjectManagerScript.EventManagerScript.CloseEventWeb();
    }

	public void On_RolloverLamp()
	{
		// Rollover shows the lamp tooltip under this object's own hierarchy, and On_RolloutLamp
		// hides it again.
		transform.Find("Main_Player_info/Buf/tootltip").gameObject.SetActive(true);
	}
	
	public void On_RolloutLamp()
	{
		transform.Find("Main_Player_info/Buf/tootltip").gameObject.SetActive(false);
	}
}
