/*
 * Shows how the player's PVP grade for one stage changed. A caller stores the stage with SetInfo,
 * and Open then runs SetContents, which reads the previous and current grade from the player's PVP
 * rank data for that stage and chooses a title and state text by comparing the two. Each grade
 * from 1 to 6 maps to a label text and icon sprite for the before and after slots, and a footer
 * shows a number taken from the service's rank reset time. Both buttons play a click sound and
 * close the popup the same way.
 */
using UnityEngine;

public class UIEHPopupPVPLvUp : UIEventHandler
{
    /// <summary>
    /// Filled by SetContents; only values 1 to 6 have a label text and icon.
    /// </summary>
    private int m_PrevGrade;
    private int m_NextGrade;
    /// <summary>
    /// Set by SetInfo and read when Open runs, so SetInfo must be called first or stage 0 is used.
    /// </summary>
    private int m_StageNo;

    private void ClosePopup()
    {
        PopupManager popupManger = this.m_PopupManger;
        GameObject popup = base.gameObject;
        popupManger.ClosePopup(popup, true, false);
        base.gameObject.SetActive(false);
    }

    public override void Close()
    {
    }

    /// <summary>
    /// Both grades come from GetMyPVPRank for the stored stage: PrevGrade fills Icon1 and Grade
    /// fills Icon2.
    /// </summary>
    public void SetContents()
    {
        this.m_PrevGrade = DataManager.Instance().m_MyPVPGameInfo.GetMyPVPRank(this.m_StageNo).PrevGrade;
        this.m_NextGrade = DataManager.Instance().m_MyPVPGameInfo.GetMyPVPRank(this.m_StageNo).Grade;
        // The title shows the stage one-based, so m_StageNo 0 shows 1; equal, smaller and larger
        // previous grades each pick their own title and state text pair.
        if (this.m_PrevGrade == this.m_NextGrade)
        {
            base.transform.FindChild("Base/Label_Title").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25122, 0, new string[] { (this.m_StageNo + 1).ToString() });
            base.transform.FindChild("Base/Label_State").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25125, 0);
        }
        else if (this.m_PrevGrade < this.m_NextGrade)
        {
            base.transform.FindChild("Base/Label_Title").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25123, 0, new string[] { (this.m_StageNo + 1).ToString() });
            base.transform.FindChild("Base/Label_State").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25126, 0);
        }
        else if (this.m_PrevGrade > this.m_NextGrade)
        {
            base.transform.FindChild("Base/Label_Title").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25124, 0, new string[] { (this.m_StageNo + 1).ToString() });
            base.transform.FindChild("Base/Label_State").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25127, 0);
        }
        // Grade 1 uses text 25010 and its own sprite, while grades 2 to 6 use text 25011 at index
        // grade minus 2, so grade 4 reads index 2; a grade outside 1 to 6 leaves the icon and
        // label as they were.
        if (this.m_PrevGrade == 1)
        {
            base.transform.FindChild("Base/Change/Icon1/Label_Grade").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25010, 0);
            base.transform.FindChild("Base/Change/Icon1/Icon").GetComponent<UISprite>().spriteName = "icon_master01";
        }
        else if (this.m_PrevGrade == 2)
        {
            base.transform.FindChild("Base/Change/Icon1/Label_Grade").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25011, 0);
            base.transform.FindChild("Base/Change/Icon1/Icon").GetComponent<UISprite>().spriteName = "icon_diamond";
        }
        else if (this.m_PrevGrade == 3)
        {
            base.transform.FindChild("Base/Change/Icon1/Label_Grade").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25011, 1);
            base.transform.FindChild("Base/Change/Icon1/Icon").GetComponent<UISprite>().spriteName = "icon_ruby";
        }
        else if (this.m_PrevGrade == 4)
        {
            base.transform.FindChild("Base/Change/Icon1/Label_Grade").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25011, 2);
            base.transform.FindChild("Base/Change/Icon1/Icon").GetComponent<UISprite>().spriteName = "icon_sapphire";
        }
        else if (this.m_PrevGrade == 5)
        {
            base.transform.FindChild("Base/Change/Icon1/Label_Grade").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25011, 3);
            base.transform.FindChild("Base/Change/Icon1/Icon").GetComponent<UISprite>().spriteName = "icon_goldstone";
        }
        else if (this.m_PrevGrade == 6)
        {
            base.transform.FindChild("Base/Change/Icon1/Label_Grade").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25011, 4);
            base.transform.FindChild("Base/Change/Icon1/Icon").GetComponent<UISprite>().spriteName = "icon_silverstone";
        }
        // The same grade table is applied to the current grade in the second icon.
        if (this.m_NextGrade == 1)
        {
            base.transform.FindChild("Base/Change/Icon2/Label_Grade").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25010, 0);
            base.transform.FindChild("Base/Change/Icon2/Icon").GetComponent<UISprite>().spriteName = "icon_master01";
        }
        else if (this.m_NextGrade == 2)
        {
            base.transform.FindChild("Base/Change/Icon2/Label_Grade").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25011, 0);
            base.transform.FindChild("Base/Change/Icon2/Icon").GetComponent<UISprite>().spriteName = "icon_diamond";
        }
        else if (this.m_NextGrade == 3)
        {
            base.transform.FindChild("Base/Change/Icon2/Label_Grade").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25011, 1);
            base.transform.FindChild("Base/Change/Icon2/Icon").GetComponent<UISprite>().spriteName = "icon_ruby";
        }
        else if (this.m_NextGrade == 4)
        {
            base.transform.FindChild("Base/Change/Icon2/Label_Grade").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25011, 2);
            base.transform.FindChild("Base/Change/Icon2/Icon").GetComponent<UISprite>().spriteName = "icon_sapphire";
        }
        else if (this.m_NextGrade == 5)
        {
            base.transform.FindChild("Base/Change/Icon2/Label_Grade").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25011, 3);
            base.transform.FindChild("Base/Change/Icon2/Icon").GetComponent<UISprite>().spriteName = "icon_goldstone";
        }
        else if (this.m_NextGrade == 6)
        {
            base.transform.FindChild("Base/Change/Icon2/Label_Grade").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25011, 4);
            base.transform.FindChild("Base/Change/Icon2/Icon").GetComponent<UISprite>().spriteName = "icon_silverstone";
        }
        // Both icons are resized to the native size of their new sprites after the sprite names
        // change.
        base.transform.FindChild("Base/Change/Icon1/Icon").GetComponent<UISprite>().MakePixelPerfect();
        base.transform.FindChild("Base/Change/Icon2/Icon").GetComponent<UISprite>().MakePixelPerfect();
        // Only the last two decimal digits of the reset time are shown: 1530 % 100 gives 30.
        int pVPRankResetTime = DataManager.Instance().m_ServiceInfo.GetPVPRankResetTime();
        int num = pVPRankResetTime % 100;
        base.transform.FindChild("Base/Label_Alarm").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25128, 0, new string[] { num.ToString() });
    }

    public override void Open()
    {
        this.SetContents();
    }

    protected override void Awake()
    {
        base.Awake();
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    public override void Initialize()
    {
        base.Initialize();
    }

    /// <summary>
    /// Both buttons close with the same flags, and their last argument differs from the one the
    /// private ClosePopup passes; On_Yes takes no other action.
    /// </summary>
    public void On_Close()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
        PopupManager popupManger = this.m_PopupManger;
        GameObject popup = base.gameObject;
        popupManger.ClosePopup(popup, true, true);
    }

    public void On_Yes()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
        PopupManager popupManger = this.m_PopupManger;
        GameObject popup = base.gameObject;
        popupManger.ClosePopup(popup, true, true);
    }

    /// <summary>
    /// Only stores the stage; nothing is redrawn until Open runs SetContents.
    /// </summary>
    public void SetInfo(int StageNo)
    {
        this.m_StageNo = StageNo;
    }

    public override void Process_Packet(RecvPacket packet)
    {
    }
}
