/*
 * Shows a yes/no confirmation for weapon composition whose title, button texts and body are set by
 * the caller, and runs the matching callback when a button is pressed. SetContents builds the body
 * from localization entries. It uses a fixed entry when the category is -1; otherwise it uses
 * sub-entries of an id offset from 3018 by the category, with the price line chosen by the price
 * type.
 */
using UnityEngine;

public class UIEHPopupWeaponComposeDecision : UIEventHandler
{
    public delegate void delegateResult();
    delegateResult okResult;
    delegateResult cancelResult;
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

    }

    public override void Close()
    {

    }
    public void SetTitle(string Title)
    {
        transform.FindChild("Base/Label").GetComponent<UILabel>().text = Title;
    }
    public void SetContents(int Category, int Level, int PriceType, int Price)
    {
        // Worked example: Category 2 gives id 3020. Its sub-entries 1 and 2 fill the header and
        // content lines, and sub-entry 3 or 4 fills the cost line.
        int labelStartId = 3018;
        // Category -1 blanks the header and cost lines and puts the price into entry 3023 as the
        // second of its two arguments.
        if (Category == -1)
        {
            transform.FindChild("Base/Label_None").GetComponent<UILabel>().text = string.Empty;
            transform.FindChild("Base/Label_Content").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(3023,0,new string[] {"1",Price.ToString()});
            transform.FindChild("Base/Label_Cost").GetComponent<UILabel>().text = string.Empty;
        }
        else 
        {
            labelStartId = labelStartId + Category;
            transform.Find("Base/Label_None").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText2(labelStartId, 1, 1);
            transform.FindChild("Base/Label_Content").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText2(labelStartId, 1, 2,"1");

            // A price type other than 0 or 1 leaves Label_Cost with its previous text.
            if (PriceType == 0)
            {
                transform.FindChild("Base/Label_Cost").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText2(labelStartId, 1, 3, Price.ToString());
            }
            else if (PriceType == 1)
            {
                transform.FindChild("Base/Label_Cost").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText2(labelStartId, 1, 4, Price.ToString());
            }
        }
    }
    public void SetButtonMsg(string NoMsg, string YesMsg)
    {
        // The button labels sit outside Base; Button01 takes the no text and Button02 the yes
        // text.
        transform.FindChild("Button01/Font").GetComponent<UILabel>().text = NoMsg;
        transform.FindChild("Button02/Font").GetComponent<UILabel>().text = YesMsg;
    }
    /// <summary>
    /// When called with one argument, the cancel callback becomes null, so On_No then only closes
    /// the popup.
    /// </summary>
    public void SetDelegate(delegateResult result, delegateResult result2 = null)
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
        m_PopupManger.ClosePopup(gameObject, true, false);
        // Closes without running either callback.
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
        // Close and deactivate happen before the callback, so the popup is already hidden when the
        // callback runs.
        m_PopupManger.ClosePopup(gameObject, true, false);
        gameObject.SetActive(false);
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
