/*
 * Drives the main menu: button clicks open popups, and small "Alam" badges show or hide from
 * counts read from DataManager. Each click handler plays the UI click sound and then asks the
 * inherited popup manager to open a window. SetCountInfo, which Open runs, refreshes every badge
 * from the current data. Badge targets are children of the assigned UI objects and of the bottom
 * menu, found by path name, so the prefab hierarchy must keep those names. The two water-event
 * children of UI_Buys are shown or hidden separately, from the active cash events and the user's
 * charge state.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIEHMainMenu : UIEventHandler
{
    public GameObject UI_Setting;
    public GameObject UI_Notice;
    public GameObject UI_Msg;
    public GameObject UI_Heart;
    public GameObject UI_WeaponBook;
    public GameObject UI_Buys;
    public GameObject UI_GunMaterial;
    public GameObject UI_GiftBox;
    public GameObject UI_BottomMenu;

    protected override void Awake()
    {
        base.Awake();

        // FindChild returns null when no child is named "Charge", and the next line would then
        // throw. Hiding it here means the charge element starts hidden every time the menu wakes.
        Transform Charge_Transform = this.transform.FindChild("Charge");
        Charge_Transform.gameObject.SetActive(false);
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

    }

    /// <summary>
    /// Open does not call base.Open. Each time the menu opens it only recomputes the badges.
    /// </summary>
    public override void Open() 
    {
        SetCountInfo();
    }

    public override void Close()
    {
    }

    public void OnClick_Btn_Setting()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
        m_PopupManger.Open_Option();
    }

    public void OnClick_Btn_Msg()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
        m_PopupManger.Open_MailBox();
        
    }

    public void OnClick_Btn_Friends()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
        
        

        // The friends list needs a successful achievement login. Otherwise a two-button popup is
        // shown with AcheiveLogin as its callback, and the return keeps the friends window closed.
        if (ObjectManagerScript.LoginManagerScript.m_LoginSuccess_AcheieveID == false)
        {
            m_PopupManger.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002),
                                            LocalizationTable.GetLocalizationText(5058),
                                            AcheiveLogin, null,
                                            "취소", "확인", false);
            return;
        }

        m_PopupManger.Open_Friends();
    }

    void AcheiveLogin()
    {
        // GameObject.Find matches only active objects by name. If no active "Game" object exists,
        // the GetComponent call throws.
        GameObject.Find("Game").GetComponent<GameAchievementManager>().GooglePlayLogin();
    }

    public void OnClick_Btn_WeaponBook()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
        m_PopupManger.Open_GunBook();
    }

    public void OnClick_Btn_GiftBox()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
        m_PopupManger.Open_FriendBox();
    }

    public void OnClick_Btn_Buys()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
        m_PopupManger.Open_Buys(0);
    }

    /// <summary>
    /// No click sound plays here because On_CharacterSelectOpen plays its own.
    /// </summary>
    public void OnClick_Btn_CharacterInfo()
    {
        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Middle.GetComponent<UIEHMainMiddle>().
            UI_Info.GetComponent<UIEHMainMiddleInfo>().On_CharacterSelectOpen();
        
    }

    public void OnClick_Btn_GunMaterial()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
        

        // Alam 끄기
        UI_BottomMenu.transform.Find("GunMaterial/Alam_red").gameObject.SetActive(false);

        // The badge cleared above is the one SetStashNewAlarm drives. The next SetCountInfo turns
        // it back on if IsStashNew still returns true.
        m_PopupManger.Open_GunMaterial();
    }

    public void OnClick_Btn_GunArcane()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.JoinGunArcanePage();
    }

    public void On_Quest()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
        m_PopupManger.Open_PopQuest(0);
    }

    public void SetCountInfo()
    {
        SetMailNewAlarm();
        SetGiftBoxNewAlarm();
        SetFriendNewAlarm();
        

        // The bool cast is Unity's object check, which is false for an unassigned or destroyed
        // object. The setting badge is always turned off here and never turned on.
        if ((bool)UI_Setting)
        {
            UI_Setting.transform.FindChild("Alam").gameObject.SetActive(false);
        }

        // From here on the badges use UI_Buys, UI_BottomMenu and the top panel without null
        // checks, so those references must be assigned before Open.
        SetShopNewAlarm();
        SetCharacterPageNewAlarm();
        SetWeaponNewAlarm();
        SetStashNewAlarm();
        SetAccountNewAlarm();
        SetQuestNewAlarm();
        
    }

    /// <summary>
    /// The badges show when either cash event is active and GetCashChargeEvent returns 0. They hide
    /// when neither event is active. If an event is active but the charge value is nonzero, they
    /// keep whatever state they already had.
    /// </summary>
    public void SetWaterEvent()
    {
        if( DataManager.Instance().m_ServiceInfo.IsProductEventInfo( CommonDefine.CashEvent.FirstBuy ) == true
                || DataManager.Instance().m_ServiceInfo.IsProductEventInfo(CommonDefine.CashEvent.EventBuy) == true )
        {
            if(DataManager.Instance().m_MyUserInfo.GetCashChargeEvent() == 0)
            {
                UI_Buys.transform.FindChild("Water_Event").gameObject.SetActive(true);
                UI_Buys.transform.FindChild("Water_Label").gameObject.SetActive(true);
            }
        }
        else
        {
            UI_Buys.transform.FindChild("Water_Event").gameObject.SetActive(false);
            UI_Buys.transform.FindChild("Water_Label").gameObject.SetActive(false);
        }       
    }

    /// <summary>
    /// Passing false hides both water-event children no matter which events are active. Passing
    /// true re-applies the rules in SetWaterEvent.
    /// </summary>
    public void EnableWaterEvent(bool Enable)
    {
        if(Enable == true)
        {
            SetWaterEvent();
        }
        else
        {
            UI_Buys.transform.FindChild("Water_Event").gameObject.SetActive(false);
            UI_Buys.transform.FindChild("Water_Label").gameObject.SetActive(false);
        }
    }

    public void SetMailNewAlarm()
    {
        if ((bool)UI_Msg)
        {
            // Presents and hearts are summed, so either one alone lights the badge. For example, 0
            // presents and 2 hearts gives 2, which turns the badge on.
            int ChocoChipCount = DataManager.Instance().m_MyMailList.GetTotalPresentCount() + DataManager.Instance().m_MyMailList.GetTotalHeartCount();
            if (ChocoChipCount > 0)
            {
                UI_Msg.transform.FindChild("Alam").gameObject.SetActive(true);
            }
            else
            {
                UI_Msg.transform.FindChild("Alam").gameObject.SetActive(false);
            }
        }   
    }

    public void SetGiftBoxNewAlarm()
    {
        if ((bool)UI_GiftBox)
        {
            int MyFriendPoint = DataManager.Instance().m_MyUserInfo.GetFriendPoint();
            // Integer division means the badge needs at least 100 points. For example, 250 / 100 =
            // 2 turns it on, while 99 / 100 = 0 turns it off.
            int FriendPointCount = MyFriendPoint / 100;
            if (FriendPointCount > 0)
            {
                UI_GiftBox.transform.FindChild("Alam").gameObject.SetActive(true);
            }
            else
            {
                UI_GiftBox.transform.FindChild("Alam").gameObject.SetActive(false);
            }
        }
    }

    public void SetFriendNewAlarm()
    {
        if ((bool)UI_Heart)
        {
            int HeartCount = DataManager.Instance().m_GameFriendList.GetGameRecvFriendListCount();
            if (HeartCount > 0)
                UI_Heart.transform.Find("Alam").gameObject.SetActive(true);
            else
                UI_Heart.transform.Find("Alam").gameObject.SetActive(false);
        }
    }

    public void SetCharacterPageNewAlarm()
    {
        // New items in either the weapon list or the equipment list light the character badge.
        if (m_DataManager.m_MyWeaponList.GetNewCount() > 0 ||
            m_DataManager.m_MyEquipmentList.GetNewCount() > 0)
        {
            UI_BottomMenu.transform.Find("character/Alam_red").gameObject.SetActive(true);
        }
        else
        {
            UI_BottomMenu.transform.Find("character/Alam_red").gameObject.SetActive(false);
        }
            
    }

    public void SetWeaponNewAlarm()
    {
        // This badge uses GetNewCount2, a separate counter from the GetNewCount the character
        // badge reads.
        if (m_DataManager.m_MyWeaponList.GetNewCount2() > 0)
        {
            UI_BottomMenu.transform.Find("Gun List/Alam_red").gameObject.SetActive(true);
        }
        else
        {
            UI_BottomMenu.transform.Find("Gun List/Alam_red").gameObject.SetActive(false);
        }
    }

    public void SetStashNewAlarm()
    {
        if (m_DataManager.m_ServiceInfo.IsStashNew())
        {
            UI_BottomMenu.transform.Find("GunMaterial/Alam_red").gameObject.SetActive(true);
        }
        else
        {
            UI_BottomMenu.transform.Find("GunMaterial/Alam_red").gameObject.SetActive(false);
        }
    }

    public void SetAccountNewAlarm()
    {
        if (m_DataManager.m_MyUserInfo.IsNewSkill())
        {
            // This badge lives on the top panel's UIEHMainTop. If that component is missing,
            // GetComponent returns null and this line throws.
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().
                UI_AccountInfo.transform.Find("Alam_red").gameObject.SetActive(true);
        }
        else
        {
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().
                UI_AccountInfo.transform.Find("Alam_red").gameObject.SetActive(false);
        }
    }

    public void SetShopNewAlarm()
    {
        if (m_DataManager.m_MyGameInfo.GetShopNewAlarm())
        {
            UI_Buys.transform.Find("Alam").gameObject.SetActive(true);
        }
        else
        {
            UI_Buys.transform.Find("Alam").gameObject.SetActive(false);
        }
    }

    void On_FreeCharge()
    {
    }

    public void SetQuestNewAlarm()
    {
        // The quest list is updated before the reward count is read, so any change it makes is
        // counted in this refresh.
        DataManager.Instance().m_MyQuestList.UpdateGunLvFullQuest();

        int count = DataManager.Instance().m_MyQuestList.GetRewardEnableCount(0);
        if(count > 0)
        {
            UI_BottomMenu.transform.FindChild("Quest/Alam_red").gameObject.SetActive(true);
        }
        else
        {
            UI_BottomMenu.transform.FindChild("Quest/Alam_red").gameObject.SetActive(false);
        }     
    }

    /// <summary>
    /// The main menu ignores every packet it receives.
    /// </summary>
    public override void Process_Packet(RecvPacket packet)
    {

    }
}
