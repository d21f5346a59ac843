/*
 * Notice popup for returning users. On open, it writes localized text 25082 with the value from
 * the service info's GetComebackUserWeapon into the content label. Its only button plays a click
 * sound, asks the popup manager to close the popup, and then deactivates the GameObject itself.
 */
using UnityEngine;


public class UIEHPopupComebackUser : UIEventHandler 
{
    //---------------------------------------
    //--생성자
    //---------------------------------------
    public UIEHPopupComebackUser()
    {

    }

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

    //---------------------------------------
    //--팝업 초기화
    //---------------------------------------
    public override void Initialize()
    {
        base.Initialize();
    }

    //---------------------------------------
    //--팝업 열기 콜백함수
    //---------------------------------------
    public override void Open()
    {
        // The value is read each time the popup opens, so it reflects the service info at that
        // moment.
        transform.FindChild("Base/InfoVip/02/Icon_Content").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25082, 0, DataManager.Instance().m_ServiceInfo.GetComebackUserWeapon().ToString());
    }

    //---------------------------------------
    //--팝업 닫기 콜백함수
    //---------------------------------------
    public override void Close()
    {

    }

    //---------------------------------------
    //--버튼 집성 - '무시' 버튼
    //---------------------------------------
    public void On_Close()
    {
        // 효과음 - 버튼 클릭
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
        m_PopupManger.ClosePopup(gameObject, true, false);
        // The GameObject is deactivated explicitly after ClosePopup, the same way the other popups
        // in this set do it when they pass false as the last argument.
        gameObject.SetActive(false);
    }


    //---------------------------------------
    //--Response 패킷 처리
    //---------------------------------------
    public override void Process_Packet(RecvPacket packet)
    {
        
    }
}
