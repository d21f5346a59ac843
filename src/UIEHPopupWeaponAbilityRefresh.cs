/*
 * Asks the player to confirm a weapon ability refresh, showing the price of the product whose code
 * was set with SetProductCode. It then runs the ok or cancel callback, depending on the button
 * pressed. SetProductCode must come before Open, since Open reads the price at once.
 */
using UnityEngine;

public class UIEHPopupWeaponAbilityRefresh : UIEventHandler
{
    public delegate void delegateResult();
    delegateResult okResult;
    delegateResult cancelResult;
    int m_ProductCode;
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
        SetPriceInfo();
    }

    public override void Close()
    {

    }

    public void SetProductCode(int ProductCode)
    {
        m_ProductCode = ProductCode;
    }
    /// <summary>
    /// This overload sets only the ok callback and leaves any earlier cancel callback in place.
    /// </summary>
    public void SetDelegate(delegateResult result)
    {
        okResult = result;
    }
    public void SetPriceInfo()
    {
        ProductList.ProductInfo product = DataManager.Instance().m_ProductList.GetProductInfoByProductCode(m_ProductCode);
        // An unknown product code leaves Label_Price with its previous text.
        if (product != null)
        {
            transform.FindChild("Base/Label_Price").gameObject.GetComponent<UILabel>().text = product.Price.ToString();
        }
    }
    public void SetDelegate(delegateResult result, delegateResult result2)
    {
        okResult = result;
        cancelResult = result2;
    }
    public void SetIcon(int Type)
    {

    }
    public void On_Close()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
        // Closes without running either callback.
        m_PopupManger.ClosePopup(gameObject, true, false);
        gameObject.SetActive(false);
    }
    public void On_No()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
        m_PopupManger.ClosePopup(gameObject, true, false);
        gameObject.SetActive(false);
        if (cancelResult != null)
        {
            cancelResult();
        }
    }
    public void On_Yes()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
        m_PopupManger.ClosePopup(gameObject, true, false);
        gameObject.SetActive(false);
        // The popup is already closed and deactivated by the time the ok callback runs.
        if (okResult != null)
        {
            okResult();
        }
    }
    public override void Process_Packet(RecvPacket packet)
    {

    }
    public void SetInvisibleClose(bool InvisibleClose)
    {
        // true hides Base/Icon_Close; false shows it again.
        if (InvisibleClose)
        {
            transform.FindChild("Base/Icon_Close").gameObject.SetActive(false);
        }
        else
        {
            transform.FindChild("Base/Icon_Close").gameObject.SetActive(true);
        }
    }
}
