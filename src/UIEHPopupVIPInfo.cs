/*
 * Fills a VIP information popup from two values set before it opens. The VIP booster type chooses
 * the title, the description line, which of the two info panels is shown and the per-row item
 * texts. A secondary type is used only for the free booster, where it chooses between two bottom
 * panels, one of which shows the boost expiry time. SetVIPType and SetType must be called before
 * Open, because Open runs SetVIPInfo at once and reads both fields. Closing the popup opens the
 * VIP reward popup when the service info still holds rewards.
 */
using UnityEngine;

public class UIEHPopupVIPInfo : UIEventHandler
{
    /// <summary>
    /// Secondary mode, read only for the free booster: 0 shows Base/Info1, and any other value
    /// shows Base/Info2 with the expiry text.
    /// </summary>
    int m_Type;
    /// <summary>
    /// Booster type, compared against the CommonDefine.ItemDetailTypeDef VIP constants and also
    /// passed as the key to the ProductTableScript row lookups.
    /// </summary>
    int m_VIPType;
    protected override void Awake()
    {
        base.Awake();
    }
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public override void Initialize()
    {
        base.Initialize();
    }

    public override void Open()
    {
        // Rebuilds all text and panel visibility on every opening, so values set since the last
        // opening take effect.
        SetVIPInfo();
    }

    public override void Close()
    {

    }
    public void SetVIPType(int VIPType)
    {
        m_VIPType = VIPType;
    }
    public void SetType(int Type)
    {
        m_Type = Type;
    }
    void SetVIPInfo()
    {
        if (m_VIPType == CommonDefine.ItemDetailTypeDef.VIP_BOOSTER_FREE)
        {
            transform.FindChild("Base/Title/Label").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25157);
        }
        else 
        {
            transform.FindChild("Base/Title/Label").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(1002);
        }
        // A booster type other than the three handled here leaves Label_Content01 with whatever
        // text it had before.
        if (m_VIPType == CommonDefine.ItemDetailTypeDef.VIP_BOOSTER_FREE)
        {
            transform.FindChild("Base/Title/Label_Content01").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25158);
        }
        else if (m_VIPType == CommonDefine.ItemDetailTypeDef.VIP_BOOSTER_LV1)
        {
            transform.FindChild("Base/Title/Label_Content01").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25159);
        }
        else if (m_VIPType == CommonDefine.ItemDetailTypeDef.VIP_BOOSTER_LV2)
        {
            transform.FindChild("Base/Title/Label_Content01").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25160);
        }

        // The free booster uses the InfoVip2 panel with rows 02 to 04, while the paid levels use
        // InfoVip1 with rows 01 to 04. The row number is passed as the second argument to
        // GetVIPItemInfo, so row 03 shows GetVIPItemInfo(m_VIPType, 3).
        if (m_VIPType == CommonDefine.ItemDetailTypeDef.VIP_BOOSTER_FREE)
        {
            transform.FindChild("Base/InfoVip1").gameObject.SetActive(false);
            transform.FindChild("Base/InfoVip2").gameObject.SetActive(true);
            transform.FindChild("Base/InfoVip2/02/Icon_Content").gameObject.GetComponent<UILabel>().text = ObjectManagerScript.ProductTableScript.GetVIPItemInfo(m_VIPType, 2);
            transform.FindChild("Base/InfoVip2/03/Icon_Content").gameObject.GetComponent<UILabel>().text = ObjectManagerScript.ProductTableScript.GetVIPItemInfo(m_VIPType, 3);
            transform.FindChild("Base/InfoVip2/04/Icon_Content").gameObject.GetComponent<UILabel>().text = ObjectManagerScript.ProductTableScript.GetVIPItemInfo(m_VIPType, 4);
            if (m_Type == 0) 
            {
                transform.FindChild("Base/Info1").gameObject.SetActive(true);
                transform.FindChild("Base/Info2").gameObject.SetActive(false);
            }
            else 
            {
                transform.FindChild("Base/Info1").gameObject.SetActive(false);
                transform.FindChild("Base/Info2").gameObject.SetActive(true);
                // The expiry time string from the service info is passed as the only format
                // argument of entry 25161.
                transform.FindChild("Base/Info2/Label_Content02").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25161, 0, new string[] { DataManager.Instance().m_ServiceInfo.GetVIPBoostExpireTime()});
            }
        }
        else
        {
            // Paid boosters always show Info2 and never Info1, whatever m_Type is. If the type is
            // neither level, the Info2 text is not rewritten.
            transform.FindChild("Base/Info1").gameObject.SetActive(false);
            transform.FindChild("Base/Info2").gameObject.SetActive(true);
            transform.FindChild("Base/InfoVip1").gameObject.SetActive(true);
            transform.FindChild("Base/InfoVip2").gameObject.SetActive(false);
            if (m_VIPType == CommonDefine.ItemDetailTypeDef.VIP_BOOSTER_LV1)
            {
                transform.FindChild("Base/Info2/Label_Content02").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25162, 0, new string[] { DataManager.Instance().m_ServiceInfo.GetVIPBoostExpireTime()});
            }
            else if (m_VIPType == CommonDefine.ItemDetailTypeDef.VIP_BOOSTER_LV2)
            {
                transform.FindChild("Base/Info2/Label_Content02").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25163, 0, new string[] { DataManager.Instance().m_ServiceInfo.GetVIPBoostExpireTime() });
            }
            
            transform.FindChild("Base/InfoVip1/01/Icon_Content").gameObject.GetComponent<UILabel>().text = ObjectManagerScript.ProductTableScript.GetVIPItemInfo(m_VIPType, 1);
            transform.FindChild("Base/InfoVip1/02/Icon_Content").gameObject.GetComponent<UILabel>().text = ObjectManagerScript.ProductTableScript.GetVIPItemInfo(m_VIPType, 2);
            transform.FindChild("Base/InfoVip1/03/Icon_Content").gameObject.GetComponent<UILabel>().text = ObjectManagerScript.ProductTableScript.GetVIPItemInfo(m_VIPType, 3);
            transform.FindChild("Base/InfoVip1/04/Icon_Content").gameObject.GetComponent<UILabel>().text = ObjectManagerScript.ProductTableScript.GetVIPItemInfo(m_VIPType, 4);
        }
    }
    public void On_Close()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
        m_PopupManger.ClosePopup(gameObject, true, false);
        gameObject.SetActive(false);
        // The popup is closed and deactivated first. The reward popup is then opened with type 0,
        // which lets its own close chain on to the survival mission popup.
        if (DataManager.Instance().m_ServiceInfo.GetVIPRewardCount() > 0)
        {
            m_PopupManger.Open_PopVIPReward(0);
        }
    }
    public override void Process_Packet(RecvPacket packet)
    {

    }
}
