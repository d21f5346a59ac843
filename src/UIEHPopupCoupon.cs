/*
 * Coupon entry popup. Open clears the input and error labels, focuses the input field, resets the
 * flags and starts CheckCursor. CheckCursor uppercases the typed code once each time it reaches 16
 * characters. On_Yes rejects codes shorter than 12 characters with an error; longer codes are
 * passed to the Igaworks coupon plugin and the popup closes. A server coupon response is handled
 * after the loading indicator closes: success refreshes the mail list and shows a notice, and
 * failure clears the input and shows the error.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class UIEHPopupCoupon : UIEventHandler 
{
    private int m_Type;

    private bool m_Error;
    /// <summary>
    /// Cleared on open, on a coupon response and in RequestTimeOver.
    /// </summary>
    private bool m_Request;
    /// <summary>
    /// Records that the current 16-character text has already been uppercased, so the input is not
    /// rewritten every frame while it stays at that length.
    /// </summary>
    private bool m_Flag01;

    //---------------------------------------
    //--생성자
    //---------------------------------------
    public UIEHPopupCoupon()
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
        if (m_Error == true)
        {
        }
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
        // Each call to Open starts this loop, and it runs every frame until the object's
        // coroutines stop.
        StartCoroutine(CheckCursor());
        transform.FindChild("Base/Input1/Label").gameObject.GetComponent<UILabel>().text = string.Empty;
        transform.FindChild("Base/Input1").gameObject.GetComponent<UIInput>().isSelected = true;
        transform.FindChild("Base/Label_Error").gameObject.GetComponent<UILabel>().text = string.Empty;
        m_Flag01 = false;
        m_Request = false;
    }

    //---------------------------------------
    //--팝업 닫기 콜백함수
    //---------------------------------------
    public override void Close()
    {

    }

    public void SetTitle(string Title)
    {
        transform.FindChild("Base/Title").GetComponent<UILabel>().text = Title;
    }


    public void SetType(int Type)
    {
        m_Type = Type;
    }

    //---------------------------------------
    //--Type에 따른 아이콘 설정(현재 사용 안함)
    //---------------------------------------
    public void SetIcon(int Type)
    {
    }

    IEnumerator CheckCursor()
    {
        while (true)
        {
            // For example, when the 16th character is typed, the text is uppercased once. If a
            // character is deleted, the flag resets, and the text is uppercased again when it
            // reaches 16 characters.
            if (transform.FindChild("Base/Input1").gameObject.GetComponent<UIInput>().text.Length == 16)
            {
                if (m_Flag01 == false)
                {
                    transform.FindChild("Base/Input1").gameObject.GetComponent<UIInput>().text = transform.FindChild("Base/Input1").gameObject.GetComponent<UIInput>().text.ToUpper();
                    m_Flag01 = true;
                }
            }
            
            if (transform.FindChild("Base/Input1").gameObject.GetComponent<UIInput>().text.Length != 16)
            {
                m_Flag01 = false;
            }

            yield return null;
        }
    }

    //---------------------------------------
    //--버튼 집성 - 오른쪽 상단 '닫기' 버튼
    //---------------------------------------
    public void On_Close()
    {
        // 효과음 - 버튼 클릭
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
        m_PopupManger.ClosePopup(gameObject, true, true);
    }

    //---------------------------------------
    //--버튼 집성 - '확인' 버튼
    //---------------------------------------
    public void On_Yes()
    {
        // 효과음 - 버튼 클릭
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

        // The code is read from the input's label and uppercased here as well, so a code shorter
        // than 16 characters is also sent in upper case.
        string Money = transform.FindChild("Base/Input1/Label").gameObject.GetComponent<UILabel>().text.ToUpper();
        // Fewer than 12 characters shows error text 25083 and keeps the popup open. Twelve or more
        // clears the error and sends the code.
        if (Money.Length < 12)
        {
            transform.FindChild("Base/Label_Error").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25083, 0);
        }
        else
        {
            transform.FindChild("Base/Label_Error").gameObject.GetComponent<UILabel>().text = string.Empty;
            IgaworksUnityAOS.IgaworksUnityPluginAOS.Coupon.checkCoupon(Money);
            // The popup closes right after the code is handed to the plugin, without waiting for
            // any result.
            On_Close();
        }
    }

    public void OnSubmit(string inputstring)
    {

    }

    public void OnInputChanged()
    {

    }

    private void RequestTimeOver(bool Success)
    {
        // The Success argument is ignored, and the flag is cleared either way.
        m_Request = false;
    }

    //---------------------------------------
    //--Response 패킷 처리
    //---------------------------------------
    public override void Process_Packet(RecvPacket packet)
    {
        StartCoroutine(Process_Packet2(packet));
    }

    //---------------------------------------
    //--Response 패킷 처리
    //---------------------------------------
    IEnumerator Process_Packet2(RecvPacket packet)
    {
        if (packet.GetPacketCommand() == EPacketNum.S2C_ENTER_EVENT_COUPON_RES)
        {
            // The reply waits out the remaining loading time before it is applied.
            float remainTime = m_PopupManger.Close_WaitLoading(true);
            yield return new WaitForSeconds(remainTime);

            Process_EnterCouponRes(packet);
        }
    }

    //---------------------------------------
    //--Coupon 결과 확인
    //---------------------------------------
    private void Process_EnterCouponRes(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());
        // Result 1 means success. Any other value goes to the error popup as its error code.
        if (Result == 1)
        {
            // On success, the mail list is requested again, this popup closes and notice 25243 is
            // shown with no callback.
            CSDataProcessor.Instance().RequestMailList();
            m_PopupManger.ClosePopup(gameObject, true, true);
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25243, 0), null, false);
        }
        else
        {
            // On failure, the typed code is cleared so the user must enter it again while the
            // popup stays open.
            transform.FindChild("Base/Input1/Label").gameObject.GetComponent<UILabel>().text = string.Empty;
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Result);
        }
        m_Request = false;
    }
}
