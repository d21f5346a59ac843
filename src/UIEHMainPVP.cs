/*
 * Drives a PVP screen with two panels: a stage list under "SelectStage" that holds three stage
 * cards and a treasure counter, and a stage detail view under "MainStage" that holds records,
 * grade, a scrolling two-row ranker ticker, weapon slots and reward items. Open either resets to
 * the stage list or, when SetType was given a nonzero value first, reopens the detail view for the
 * stage number kept from an earlier visit. The stage list caches the highest unlocked stage from
 * DataManager in m_MaxStageNo, and the detail view compares the selected stage against that cache
 * to choose between showing records and showing an unlock condition. m_SelectStageNo is shared by
 * every detail method, the ranker coroutine and the popup handlers, so it must be set before they
 * run.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Stage numbers are one-based in m_SelectStageNo (1 to 3) but zero-based in every DataManager,
/// table and popup call, which is why those calls pass m_SelectStageNo - 1; m_MaxStageNo and the
/// card loop index are zero-based too.
/// </summary>
public class UIEHMainPVP : UIEventHandler
{
    public UIEHMainPVP() {}

    /// <summary>
    /// 0 while the stage list is shown, 1 after a stage was entered; GoMainPage, OnSelectStage01
    /// and OnSelectStage02 set it and GetPage hands it out.
    /// </summary>
    int m_CurrentPage = 0;
    /// <summary>
    /// One-based selected stage; it stays 0 until a stage is entered, and with 0 OnSelectStage does
    /// nothing and SetSelectStageInfo shows no title or map icon.
    /// </summary>
    int m_SelectStageNo = 0;

    /// <summary>
    /// Zero-based index of the highest unlocked stage, refreshed only by SetInitInfo and
    /// GoMainPage; SetSelectStageInfo and the arrow handlers read this cached value rather than
    /// asking DataManager again.
    /// </summary>
    int m_MaxStageNo = 0;

    /// <summary>
    /// Leaves the hierarchy in its detail layout with both stage arrows hidden; no method in this
    /// class shows the arrows again, and Open with type 0 flips the view to the stage list.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        transform.Find("MainStage").gameObject.SetActive(true);
        transform.Find("SelectStage").gameObject.SetActive(false);
        transform.Find("MainStage/Arrow_Left").gameObject.SetActive(false);
        transform.Find("MainStage/Arrow_Right").gameObject.SetActive(false);
    }

	void Start () 
	{
       
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

    // Use this for initialization
    public override void Initialize()
    {
        base.Initialize();
    }

    /// <summary>
    /// Read by Open: 0 means a fresh entry onto the stage list, any other value means reopen the
    /// detail view for the stage already in m_SelectStageNo.
    /// </summary>
    int m_Type = 0;
    public void SetType(int Type)
    {
        m_Type = Type;
    }

    /// <summary>
    /// Resets per-card state before anything is shown: card 03 is the only card whose Label_Lock is
    /// turned on here, and SetStageChooseInfo later turns GunClass and Icon_Skull back on for
    /// unlocked cards but never touches Label_Lock.
    /// </summary>
    public override void Open()
    {
        transform.Find("SelectStage/Map/01/Label_Lock").gameObject.SetActive(false);
        transform.Find("SelectStage/Map/02/Label_Lock").gameObject.SetActive(false);
        transform.Find("SelectStage/Map/03/Label_Lock").gameObject.SetActive(true);

        transform.Find("SelectStage/Map/01/GunClass").gameObject.SetActive(false);
        transform.Find("SelectStage/Map/02/GunClass").gameObject.SetActive(false);
        transform.Find("SelectStage/Map/03/GunClass").gameObject.SetActive(false);

        transform.Find("SelectStage/Map/01/Icon_Skull").gameObject.SetActive(false);
        transform.Find("SelectStage/Map/02/Icon_Skull").gameObject.SetActive(false);
        transform.Find("SelectStage/Map/03/Icon_Skull").gameObject.SetActive(false);

        // The reward item list is initialised on every Open and released in Close, so each visit
        // is bracketed by these two calls.
        transform.Find("MainStage/Item/ItemList").GetComponent<TakeGun_ItemList>().Init();

        // A fresh entry clears the stage, the page, the ranker flag and the weapon-page flag; the
        // ranker index is set to -1 so OnRankerInfo opens nothing until the ticker has filled a
        // row.
        if (m_Type == 0)
        {
            m_CurrentPage = 0;
            m_SelectStageNo = 0;

            m_StartShowRank = false;
            m_CurrentShowRankIndex = -1;
            m_IsEnterWeaponPage = false;
            SetInitInfo(); 
        }
        else
        {
            // Keeps m_SelectStageNo as it was, so this returns to the last entered stage; if no
            // stage was ever entered it is still 0 and nothing changes on screen.
            OnSelectStage();
        }
    }

    public override void Close()
    {
        transform.Find("MainStage/Item/ItemList").GetComponent<TakeGun_ItemList>().OnReleaseItem();
    }

    /// <summary>
    /// m_MaxStageNo must be refreshed before SetStageChooseInfo, because that method decides from
    /// it which cards render as unlocked.
    /// </summary>
    void SetInitInfo()
    {
        transform.Find("SelectStage").gameObject.SetActive(true);
        transform.Find("MainStage").gameObject.SetActive(false);

        m_MaxStageNo = DataManager.Instance().m_MyPVPGameInfo.GetMaxStageNo();
        SetStageChooseInfo();         
    }

    public int GetPage()
    {
        return m_CurrentPage;
    }

    /// <summary>
    /// Returns from the detail view to the stage list, doing what SetInitInfo does plus resetting
    /// the page to 0 and giving the bottom panel's close button label value 4, where entering a
    /// stage gives 3. The ranker coroutine is not stopped here; it keeps running and writing to the
    /// now hidden MainStage rows.
    /// </summary>
    public void GoMainPage()
    {
        m_CurrentPage = 0;
        transform.Find("SelectStage").gameObject.SetActive(true);
        transform.Find("MainStage").gameObject.SetActive(false);
        m_EventHandlerMain.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetCloseButtonLabel(4);
        m_MaxStageNo = DataManager.Instance().m_MyPVPGameInfo.GetMaxStageNo();
        SetStageChooseInfo(); 
    }

    /// <summary>
    /// Fills the three cards; card i (zero-based, path suffix "0" + (i + 1), so 01 to 03) counts as
    /// unlocked when i &lt;= m_MaxStageNo. Example: m_MaxStageNo 1 unlocks cards 01 and 02 and
    /// locks card 03. The treasure counter is refreshed at the end of every pass.
    /// </summary>
    void SetStageChooseInfo()
    {
        for(int i = 0; i < 3; i++)
        {
            string StagePath = "SelectStage/Map/0" + (i + 1).ToString();

            // Key 25054 with index i is the same text the detail title uses for this stage, so
            // card and title stay in step.
            transform.Find(StagePath + "/Label").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25054, i);

            if(i <= m_MaxStageNo)
            {
                // Card 01's Lock child is never touched here; cards 02 and 03 get it hidden when
                // unlocked, but in the locked branch below only card 02 gets it shown.
                if(i == 1 || i == 2)
                {
                    transform.Find(StagePath + "/Lock").gameObject.SetActive(false);
                }

                transform.Find(StagePath + "/GunClass").gameObject.SetActive(true);
                transform.Find(StagePath + "/GunClass/Label").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25060, 0);
                transform.Find(StagePath + "/Icon_Lock").gameObject.SetActive(false);
                transform.Find(StagePath + "/Icon_Skull").gameObject.SetActive(true);

                MyPVPGameInfo.PVPStageInfo RecordInfo = DataManager.Instance().m_MyPVPGameInfo.GetMyPVPRecord(i);
                MyPVPGameInfo.PVPMyRankInfo RankInfo = DataManager.Instance().m_MyPVPGameInfo.GetMyPVPRank(i);

                // Rank and grade are written only when both a record and a rank exist; if either
                // is null the card still shows GunClass and the skull but keeps whatever rank and
                // grade text an earlier refresh left.
                if(RecordInfo != null && RankInfo != null)
                {
                    int Grade = DataManager.Instance().m_MyPVPGameInfo.GetMyPVPGrade(i);
                    transform.Find(StagePath + "/Icon_Grade").gameObject.SetActive(true);

                    // A rank of 0 means no placing yet and is shown as "-".
                    if(RankInfo.Rank == 0)
                    {
                        transform.Find(StagePath + "/Label_Rank").gameObject.GetComponent<UILabel>().text = "-";
                    }
                    else
                    {
                        transform.Find(StagePath + "/Label_Rank").gameObject.GetComponent<UILabel>().text = RankInfo.Rank.ToString();
                    }

                    // Grade 0 hides the icon and shows text 25009; grade 1 uses text 25010 with
                    // the master sprite; grades 2 to 6 use text 25011 with index Grade - 2 and one
                    // sprite each. Each branch also moves the icon to a fixed x for that sprite.
                    // Example: grade 4 gives 25011 index 2, icon_sapphire, x 2.95. Any other grade
                    // leaves the previous label and sprite in place while the icon stays active.
                    if(Grade == 0)
                    {
                        transform.Find(StagePath + "/Icon_Grade").gameObject.SetActive(false);
                        transform.Find(StagePath + "/Label_Grade").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25009, 0);  
                    }
                    else if(Grade == 1)
                    {
                        transform.Find(StagePath + "/Label_Grade").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25010, 0);  
                        transform.Find(StagePath + "/Icon_Grade").GetComponent<UISprite>().spriteName = "icon_master01";
                        Vector3 Pos = transform.Find(StagePath + "/Icon_Grade").transform.localPosition;
                        Pos.x = 20.95f;
                        transform.Find(StagePath + "/Icon_Grade").transform.localPosition = Pos;
                    }
                    else if(Grade == 2)
                    {
                        transform.Find(StagePath + "/Label_Grade").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25011, 0);  
                        transform.Find(StagePath + "/Icon_Grade").GetComponent<UISprite>().spriteName = "icon_diamond";
                        Vector3 Pos = transform.Find(StagePath + "/Icon_Grade").transform.localPosition;
                        Pos.x = -11.3f;
                        transform.Find(StagePath + "/Icon_Grade").transform.localPosition = Pos;
                    }
                    else if(Grade == 3)
                    {
                        transform.Find(StagePath + "/Label_Grade").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25011, 1);  
                        transform.Find(StagePath + "/Icon_Grade").GetComponent<UISprite>().spriteName = "icon_ruby";
                        Vector3 Pos = transform.Find(StagePath + "/Icon_Grade").transform.localPosition;
                        Pos.x = 34.02962f;
                        transform.Find(StagePath + "/Icon_Grade").transform.localPosition = Pos;
                    }
                    else if(Grade == 4)
                    {
                        transform.Find(StagePath + "/Label_Grade").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25011, 2);  
                        transform.Find(StagePath + "/Icon_Grade").GetComponent<UISprite>().spriteName = "icon_sapphire";
                        Vector3 Pos = transform.Find(StagePath + "/Icon_Grade").transform.localPosition;
                        Pos.x = 2.95f;
                        transform.Find(StagePath + "/Icon_Grade").transform.localPosition = Pos;
                    }
                    else if(Grade == 5)
                    {
                        transform.Find(StagePath + "/Label_Grade").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25011, 3);  
                        transform.Find(StagePath + "/Icon_Grade").GetComponent<UISprite>().spriteName = "icon_goldstone";
                        Vector3 Pos = transform.Find(StagePath + "/Icon_Grade").transform.localPosition;
                        Pos.x = 34.02962f;
                        transform.Find(StagePath + "/Icon_Grade").transform.localPosition = Pos;
                    }
                    else if(Grade == 6)
                    {
                        transform.Find(StagePath + "/Label_Grade").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25011, 4);  
                        transform.Find(StagePath + "/Icon_Grade").GetComponent<UISprite>().spriteName = "icon_silverstone";
                        Vector3 Pos = transform.Find(StagePath + "/Icon_Grade").transform.localPosition;
                        Pos.x = 34.02962f;
                        transform.Find(StagePath + "/Icon_Grade").transform.localPosition = Pos;
                    }

                    // Label_Grade2 is blanked in both the unlocked and the locked branch.
                    transform.Find(StagePath + "/Label_Grade2").gameObject.GetComponent<UILabel>().text = string.Empty;
                }
            }
            else
            {
                // Locked card: rank and grade fall back to "-" and text 25009, and the grade icon
                // is hidden, whatever data exists for that stage.
                if(i == 1)
                {
                    transform.Find(StagePath + "/Lock").gameObject.SetActive(true);
                }

                transform.Find(StagePath + "/Icon_Lock").gameObject.SetActive(true);

                transform.Find(StagePath + "/Label_Rank").gameObject.GetComponent<UILabel>().text = "-";
                transform.Find(StagePath + "/Label_Grade").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25009, 0);
                transform.Find(StagePath + "/Label_Grade2").gameObject.GetComponent<UILabel>().text = string.Empty;
                transform.Find(StagePath + "/Icon_Grade").gameObject.SetActive(false);
            }
        }

        SetTreasureCountInfo();
    }

    /// <summary>
    /// Fills the detail view for m_SelectStageNo. Every per-stage title piece and map icon is
    /// hidden first, so only the chosen stage's title label, skull and map icon end up visible;
    /// stage 3 turns on no skull, and stage 0 leaves them all hidden.
    /// </summary>
    void SetSelectStageInfo()
    {
        transform.Find("MainStage/Title/Sprite").gameObject.SetActive(false);
        transform.Find("MainStage/Title/Label_Grade01").gameObject.SetActive(false);
        transform.Find("MainStage/Title/Label_Grade02").gameObject.SetActive(false);
        transform.Find("MainStage/Title/Icon_Skull1").gameObject.SetActive(false);
        transform.Find("MainStage/Title/Icon_Skull2").gameObject.SetActive(false);

        transform.Find("MainStage/Map_Icon/Icon 01").gameObject.SetActive(false);
        transform.Find("MainStage/Map_Icon/Icon 02").gameObject.SetActive(false);
        transform.Find("MainStage/Map_Icon/Icon 03").gameObject.SetActive(false);

        if(m_SelectStageNo == 1)
        {
            transform.Find("MainStage/Title/Label_Title1").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25054, m_SelectStageNo - 1);
            transform.Find("MainStage/Title/Label_Title2").gameObject.GetComponent<UILabel>().text = string.Empty;
            transform.Find("MainStage/Title/Label_Title3").gameObject.GetComponent<UILabel>().text = string.Empty;
            transform.Find("MainStage/Title/Icon_Skull1").gameObject.SetActive(true);

            transform.Find("MainStage/Map_Icon/Icon 01").gameObject.SetActive(true);
        }
        else if(m_SelectStageNo == 2)
        {
            transform.Find("MainStage/Title/Label_Title1").gameObject.GetComponent<UILabel>().text = string.Empty;
            transform.Find("MainStage/Title/Label_Title2").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25054, m_SelectStageNo - 1);
            transform.Find("MainStage/Title/Label_Title3").gameObject.GetComponent<UILabel>().text = string.Empty;
            transform.Find("MainStage/Title/Icon_Skull2").gameObject.SetActive(true);
            transform.Find("MainStage/Map_Icon/Icon 02").gameObject.SetActive(true);
        }
        else if(m_SelectStageNo == 3)
        {
            transform.Find("MainStage/Title/Label_Title1").gameObject.GetComponent<UILabel>().text = string.Empty;
            transform.Find("MainStage/Title/Label_Title2").gameObject.GetComponent<UILabel>().text = string.Empty;
            transform.Find("MainStage/Title/Label_Title3").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25054, m_SelectStageNo - 1);
            transform.Find("MainStage/Map_Icon/Icon 03").gameObject.SetActive(true);
        }

        // Locked when the zero-based stage exceeds the cached maximum. Example: m_MaxStageNo 0 and
        // stage 2 gives 1 > 0, so records show dashes and Suvival_Info2 shows the unlock condition
        // from the PVP info table.
        if(m_SelectStageNo - 1 > m_MaxStageNo)
        {
            transform.Find("MainStage/Best/Label_RecordBest").gameObject.GetComponent<UILabel>().text = "-  :  -  :  -";
            transform.Find("MainStage/Best/Label_RecordPrev").gameObject.GetComponent<UILabel>().text = "-  :  -  :  -";

            transform.Find("MainStage/PVPInfo/Suvival_Info1").gameObject.SetActive(false);
            transform.Find("MainStage/PVPInfo/Suvival_Info2").gameObject.SetActive(true);

            int UnLockTime = ObjectManagerScript.PVPInfoTableScript.GetPVPInfo(m_SelectStageNo-1).UnlockCondition;

            // The unlock condition is split by 60 and padded to two digits with ":00" appended;
            // example: 125 gives 2 and 5, shown as "02:05:00".
            int RecTime0 = UnLockTime / 60;
            int RecTime1 = UnLockTime % 60;

            transform.Find("MainStage/PVPInfo/Suvival_Info2/Label_Record").gameObject.GetComponent<UILabel>().text = RecTime0.ToString("D2") + ":" + RecTime1.ToString("D2") + ":00";
        }
        else
        {
            MyPVPGameInfo.PVPStageInfo RecordInfo = DataManager.Instance().m_MyPVPGameInfo.GetMyPVPRecord(m_SelectStageNo - 1);
            MyPVPGameInfo.PVPMyRankInfo RankInfo = DataManager.Instance().m_MyPVPGameInfo.GetMyPVPRank(m_SelectStageNo - 1);

            if(RecordInfo != null && RankInfo != null)
            {
                // A stored record of 0 means none and is shown as the dash placeholder.
                if(RecordInfo.BestRecord == 0)
                {
                    transform.Find("MainStage/Best/Label_RecordBest").gameObject.GetComponent<UILabel>().text = "-  :  -  :  -";
                }
                else
                {
                    // A record is split by 100 and then by 60 and printed as Sec01:Min02:Min01
                    // without padding. Example: 12345 gives Sec 123 and Min01 45, then Sec01 2 and
                    // Min02 3, so the label reads "2:3:45". This differs from the zero-padded
                    // unlock time above.
                    int Sec = RecordInfo.BestRecord / 100;
                    int Min01 = RecordInfo.BestRecord % 100;
                    int Sec01 = Sec / 60;
                    int Min02 = Sec % 60;

                    transform.Find("MainStage/Best/Label_RecordBest").gameObject.GetComponent<UILabel>().text = Sec01 + ":" + Min02 + ":" + Min01;
                }


                if(RecordInfo.PrevRecord == 0)
                {
                    transform.Find("MainStage/Best/Label_RecordPrev").gameObject.GetComponent<UILabel>().text = "-  :  -  :  -";
                }
                else
                {
                    int Sec = RecordInfo.PrevRecord / 100;
                    int Min01 = RecordInfo.PrevRecord % 100;
                    int Sec01 = Sec / 60;
                    int Min02 = Sec % 60;

                    transform.Find("MainStage/Best/Label_RecordPrev").gameObject.GetComponent<UILabel>().text = Sec01 + ":" + Min02 + ":" + Min01;
                }

                transform.Find("MainStage/PVPInfo/Suvival_Info1").gameObject.SetActive(true);
                transform.Find("MainStage/PVPInfo/Suvival_Info2").gameObject.SetActive(false);

                // Rank 0 is shown as "- " with a trailing space, unlike the plain "-" on the
                // cards.
                if(RankInfo.Rank == 0)
                {
                    transform.Find("MainStage/PVPInfo/Suvival_Info1/Record/Best_score 01/Label_Score").gameObject.GetComponent<UILabel>().text = "- ";
                }
                else
                {
                    transform.Find("MainStage/PVPInfo/Suvival_Info1/Record/Best_score 01/Label_Score").gameObject.GetComponent<UILabel>().text = RankInfo.Rank.ToString();
                }
                    
                transform.Find("MainStage/PVPInfo/Suvival_Info1/Record/Best_score 02/Label_Score").gameObject.GetComponent<UILabel>().text = RecordInfo.WinPoint.ToString();

                // Same grade-to-text-and-sprite mapping as the stage cards, but with its own icon
                // x offsets for this layout; grade 0 hides the icon after it has been turned on.
                int Grade = DataManager.Instance().m_MyPVPGameInfo.GetMyPVPGrade(m_SelectStageNo - 1);
                transform.Find("MainStage/PVPInfo/Suvival_Info1/Record/Best_score 03/Icon_Grade").gameObject.SetActive(true);
                if(Grade == 0)
                {
                    transform.Find("MainStage/PVPInfo/Suvival_Info1/Record/Best_score 03/Icon_Grade").gameObject.SetActive(false);
                    transform.Find("MainStage/PVPInfo/Suvival_Info1/Record/Best_score 03/Label_Grade").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25009, 0);
                }
                else if(Grade == 1)
                {
                    transform.Find("MainStage/PVPInfo/Suvival_Info1/Record/Best_score 03/Label_Grade").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25010, 0);
                    transform.Find("MainStage/PVPInfo/Suvival_Info1/Record/Best_score 03/Icon_Grade").GetComponent<UISprite>().spriteName = "icon_master01";
                    Vector3 Pos = transform.Find("MainStage/PVPInfo/Suvival_Info1/Record/Best_score 03/Icon_Grade").transform.localPosition;
                    Pos.x = -5.8f;
                    transform.Find("MainStage/PVPInfo/Suvival_Info1/Record/Best_score 03/Icon_Grade").transform.localPosition = Pos;
                }
                else if(Grade == 2)
                {
                    transform.Find("MainStage/PVPInfo/Suvival_Info1/Record/Best_score 03/Label_Grade").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25011, 0);
                    transform.Find("MainStage/PVPInfo/Suvival_Info1/Record/Best_score 03/Icon_Grade").GetComponent<UISprite>().spriteName = "icon_diamond";
                    Vector3 Pos = transform.Find("MainStage/PVPInfo/Suvival_Info1/Record/Best_score 03/Icon_Grade").transform.localPosition;
                    Pos.x = -40.1f;
                    transform.Find("MainStage/PVPInfo/Suvival_Info1/Record/Best_score 03/Icon_Grade").transform.localPosition = Pos;
                }
                else if(Grade == 3)
                {
                    transform.Find("MainStage/PVPInfo/Suvival_Info1/Record/Best_score 03/Label_Grade").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25011, 1);
                    transform.Find("MainStage/PVPInfo/Suvival_Info1/Record/Best_score 03/Icon_Grade").GetComponent<UISprite>().spriteName = "icon_ruby";
                    Vector3 Pos = transform.Find("MainStage/PVPInfo/Suvival_Info1/Record/Best_score 03/Icon_Grade").transform.localPosition;
                    Pos.x = 6.999557f;
                    transform.Find("MainStage/PVPInfo/Suvival_Info1/Record/Best_score 03/Icon_Grade").transform.localPosition = Pos;
                }
                else if(Grade == 4)
                {
                    transform.Find("MainStage/PVPInfo/Suvival_Info1/Record/Best_score 03/Label_Grade").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25011, 2);
                    transform.Find("MainStage/PVPInfo/Suvival_Info1/Record/Best_score 03/Icon_Grade").GetComponent<UISprite>().spriteName = "icon_sapphire";
                    Vector3 Pos = transform.Find("MainStage/PVPInfo/Suvival_Info1/Record/Best_score 03/Icon_Grade").transform.localPosition;
                    Pos.x = -23.4f;
                    transform.Find("MainStage/PVPInfo/Suvival_Info1/Record/Best_score 03/Icon_Grade").transform.localPosition = Pos;
                }
                else if(Grade == 5)
                {
                    transform.Find("MainStage/PVPInfo/Suvival_Info1/Record/Best_score 03/Label_Grade").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25011, 3);
                    transform.Find("MainStage/PVPInfo/Suvival_Info1/Record/Best_score 03/Icon_Grade").GetComponent<UISprite>().spriteName = "icon_goldstone";
                    Vector3 Pos = transform.Find("MainStage/PVPInfo/Suvival_Info1/Record/Best_score 03/Icon_Grade").transform.localPosition;
                    Pos.x = 6.999557f;
                    transform.Find("MainStage/PVPInfo/Suvival_Info1/Record/Best_score 03/Icon_Grade").transform.localPosition = Pos;
                }
                else if(Grade == 6)
                {
                    transform.Find("MainStage/PVPInfo/Suvival_Info1/Record/Best_score 03/Label_Grade").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25011, 4);
                    transform.Find("MainStage/PVPInfo/Suvival_Info1/Record/Best_score 03/Icon_Grade").GetComponent<UISprite>().spriteName = "icon_silverstone";
                    Vector3 Pos = transform.Find("MainStage/PVPInfo/Suvival_Info1/Record/Best_score 03/Icon_Grade").transform.localPosition;
                    Pos.x = 6.999557f;
                    transform.Find("MainStage/PVPInfo/Suvival_Info1/Record/Best_score 03/Icon_Grade").transform.localPosition = Pos;
                }
                // The next-grade points lookup receives Grade - 1, so grade 0 passes -1 and grade
                // 1 passes 0; the result is printed as is.
                transform.Find("MainStage/PVPInfo/Suvival_Info1/Record/Best_score 04/Label_Score").gameObject.GetComponent<UILabel>().text = DataManager.Instance().m_MyPVPGameInfo.GetNextGradePoint(m_SelectStageNo - 1, Grade - 1).ToString();
            }
        }
    }

    /// <summary>
    /// Only stage numbers 1 to 3 do anything; Open with a nonzero type relies on this to re-enter
    /// the kept stage.
    /// </summary>
    public void OnSelectStage()
    {
        if(m_SelectStageNo == 1)
        {
            OnSelectStage01();
        }
        else if(m_SelectStageNo == 2)
        {
            OnSelectStage02();
        }
        else if(m_SelectStageNo == 3)
        {
            OnSelectStage03(); 
        }
    }

    /// <summary>
    /// Page and stage number are set before SetSelectStageInfo, SetRankerInfo and the reward
    /// coroutine, because all three read m_SelectStageNo. Stage 1 is entered without any unlock
    /// check.
    /// </summary>
    void OnSelectStage01()
    {
        transform.Find("SelectStage").gameObject.SetActive(false);
        transform.Find("MainStage").gameObject.SetActive(true);
        m_EventHandlerMain.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetCloseButtonLabel(3);
        m_CurrentPage = 1;
        m_SelectStageNo = 1;

        SetSelectStageInfo();
        SetRankerInfo();
        SetWeaponInfo();

        StartCoroutine(SetPVPRewardItemList());

        m_IsEnterWeaponPage = false;

         // When this stage's daily rank was reset, the level-up popup opens, the server is told
         // the check is done, and the local flag is cleared so the next entry does not open the
         // popup again.
         if(DataManager.Instance().m_MyPVPGameInfo.IsDayRankReset(m_SelectStageNo - 1) == true)
        {
            m_PopupManger.Open_PopPVPLvUp(m_SelectStageNo - 1);
            CSDataProcessor.Instance().RequestPVPDayRankCheckComplete(m_SelectStageNo - 1);
            DataManager.Instance().m_MyPVPGameInfo.ResetDayRankReset(m_SelectStageNo - 1);
        }
    }

    void OnSelectStage02()
    {
        // Stage 2 needs at least stage index 1 unlocked, read fresh from DataManager rather than
        // the cached m_MaxStageNo; otherwise the lock popup opens and page and stage number stay
        // unchanged.
        if(DataManager.Instance().m_MyPVPGameInfo.GetMaxStageNo() < 1)
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PVPLock(true);
            return;
        }
        transform.Find("SelectStage").gameObject.SetActive(false);
        transform.Find("MainStage").gameObject.SetActive(true);
        m_EventHandlerMain.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetCloseButtonLabel(3);

        m_CurrentPage = 1;

        m_SelectStageNo = 2;

        SetSelectStageInfo();
        SetRankerInfo();
        SetWeaponInfo();

        StartCoroutine(SetPVPRewardItemList());

        m_IsEnterWeaponPage = false;
        
        if(DataManager.Instance().m_MyPVPGameInfo.IsDayRankReset(m_SelectStageNo - 1) == true)
        {
            m_PopupManger.Open_PopPVPLvUp(m_SelectStageNo - 1);
            CSDataProcessor.Instance().RequestPVPDayRankCheckComplete(m_SelectStageNo - 1);
            DataManager.Instance().m_MyPVPGameInfo.ResetDayRankReset(m_SelectStageNo - 1);
        }
    }

    void OnSelectStage03()
    {
        // Stage 3 never opens the detail view; it only shows a basic popup with texts 1002 and
        // 25240, leaving page and stage number as they were.
        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0),  LocalizationTable.GetLocalizationText(25240, 0), null, false);    
    }

    void OnShowWeekReward()
    {
        m_PopupManger.Open_PVPRankReward();    
    }

    /// <summary>
    /// Index -1 means no ranker is shown, so no popup opens.
    /// </summary>
    void OnRankerInfo()
    {
        if(m_CurrentShowRankIndex >= 0)
        {
            m_PopupManger.Open_PVPRankUserInfo(m_SelectStageNo - 1, m_CurrentShowRankIndex);
        }
    }

    void OnRewardBox()
    {
        m_PopupManger.Open_PVPTreasureInfo(); 
    }

    /// <summary>
    /// Wraps below 1 to 3 (1 gives 0, which becomes 3). Only the title and record section is
    /// refreshed, so rankers, weapons and reward items keep showing the previous stage, and a
    /// locked stage is reached without the checks in OnSelectStage02 and shows its unlock
    /// condition.
    /// </summary>
    void On_ArrowLeft()
    {
        m_SelectStageNo--;
        
        if(m_SelectStageNo < 1)
        {
            m_SelectStageNo = 3;
        }

        SetSelectStageInfo();
    }

    /// <summary>
    /// Wraps above 3 to 1 (3 gives 4, which becomes 1), with the same partial refresh as the left
    /// arrow.
    /// </summary>
    void On_ArrowRight()
    {
        m_SelectStageNo++;

        if(m_SelectStageNo > 3)
        {
            m_SelectStageNo = 1;
        }

        SetSelectStageInfo();
    }

    public int GetSelectStageNo()
    {
        return m_SelectStageNo;
    }

    /// <summary>
    /// True once SetRankerInfo has started the ticker; it is not cleared when the coroutine
    /// finishes on its own with fewer than two rankers.
    /// </summary>
    bool m_StartShowRank = false;
    
    /// <summary>
    /// Ranker index in row 01, passed to the ranker popup; -1 when the stage has no rankers.
    /// </summary>
    int m_CurrentShowRankIndex = 0;

    /// <summary>
    /// After the first branch clears the flag the second always runs, so every call stops any
    /// running ticker and starts a new one for the current stage. The string form is used for both
    /// calls because Unity's StopCoroutine by name only stops coroutines started by that name;
    /// without the stop, two tickers would write the same rows.
    /// </summary>
    public void SetRankerInfo()
    {
        if(m_StartShowRank == true)
        {
            m_StartShowRank = false;
            StopCoroutine("ShowPVPRankerInfo");
        }

        if(m_StartShowRank == false)
        {
            m_StartShowRank = true;
            StartCoroutine("ShowPVPRankerInfo");
        }
    }

    /// <summary>
    /// Shows the current stage's rankers two rows at a time; row 01 holds Index01 and row 02 holds
    /// Index02. The ranker count is read once, so rankers added later are not seen until
    /// SetRankerInfo restarts this coroutine.
    /// </summary>
    IEnumerator ShowPVPRankerInfo()
    {
        int RankerCount = DataManager.Instance().m_MyPVPGameInfo.GetPVPRankerCount(m_SelectStageNo - 1);

        int CurrentState = 0;

        int Index01 = 0;
        int Index02 = 1;

        // Clamps the start indices to the ranker count: with one ranker both become 0, with none
        // Index01 becomes -1, which is never read because the zero-count branch below shows dashes
        // instead.
        if(Index01 >= RankerCount)
        {
            Index01 = (RankerCount - 1);
        }

        if(Index02 >= RankerCount)
        {
            Index02 = (RankerCount - 1);
        }
         
        if(RankerCount == 0)
        {
            transform.Find("MainStage/RankerInfo/RankerList/List/01/Label_Rank").gameObject.GetComponent<UILabel>().text = "-";
            transform.Find("MainStage/RankerInfo/RankerList/List/01/Label_NickName").gameObject.GetComponent<UILabel>().text = "-";
            transform.Find("MainStage/RankerInfo/RankerList/List/01/Label_Record").gameObject.GetComponent<UILabel>().text = "-";
            m_CurrentShowRankIndex = -1;
        }

        if(RankerCount > 0)
        {
            m_CurrentShowRankIndex = Index01;
            transform.Find("MainStage/RankerInfo/RankerList/List/01/Label_Rank").gameObject.GetComponent<UILabel>().text = DataManager.Instance().m_MyPVPGameInfo.GetPVPRankerInfo(m_SelectStageNo - 1, Index01).Rank.ToString();
            transform.Find("MainStage/RankerInfo/RankerList/List/01/Label_NickName").gameObject.GetComponent<UILabel>().text = DataManager.Instance().m_MyPVPGameInfo.GetPVPRankerInfo(m_SelectStageNo - 1, Index01).UserNick;
            transform.Find("MainStage/RankerInfo/RankerList/List/01/Label_Record").gameObject.GetComponent<UILabel>().text =LocalizationTable.GetLocalizationText(25061, 0, new string[]{DataManager.Instance().m_MyPVPGameInfo.GetPVPRankerInfo(m_SelectStageNo - 1, Index01).Win.ToString()}) + LocalizationTable.GetLocalizationText(25062, 0, new string[]{DataManager.Instance().m_MyPVPGameInfo.GetPVPRankerInfo(m_SelectStageNo - 1, Index01).WinPoint.ToString()});
        }

        // Row 02 is written only with two or more rankers; with one ranker it keeps whatever text
        // it had before.
        if(RankerCount > 1)
        {
            transform.Find("MainStage/RankerInfo/RankerList/List/02/Label_Rank").gameObject.GetComponent<UILabel>().text = DataManager.Instance().m_MyPVPGameInfo.GetPVPRankerInfo(m_SelectStageNo - 1, Index02).Rank.ToString();
            transform.Find("MainStage/RankerInfo/RankerList/List/02/Label_NickName").gameObject.GetComponent<UILabel>().text = DataManager.Instance().m_MyPVPGameInfo.GetPVPRankerInfo(m_SelectStageNo - 1, Index02).UserNick;
            transform.Find("MainStage/RankerInfo/RankerList/List/02/Label_Record").gameObject.GetComponent<UILabel>().text =  LocalizationTable.GetLocalizationText(25061, 0, new string[]{DataManager.Instance().m_MyPVPGameInfo.GetPVPRankerInfo(m_SelectStageNo - 1, Index02).Win.ToString()}) + LocalizationTable.GetLocalizationText(25062, 0, new string[]{DataManager.Instance().m_MyPVPGameInfo.GetPVPRankerInfo(m_SelectStageNo - 1, Index02).WinPoint.ToString()});
        }

        // Rows start at their rest position before any scrolling.
        transform.Find("MainStage/RankerInfo/RankerList/List").localPosition = Vector3.zero;

        // The scrolling loop runs only with two or more rankers. With exactly one, row 01 is
        // filled once, the coroutine ends, and m_CurrentShowRankIndex stays at that ranker's
        // index.
        if(RankerCount > 1)
        {
            // Row 01 holds ranker 0 here, so the index starts at 0.
            m_CurrentShowRankIndex = 0;

            Vector3 pos = Vector3.zero;

            float CheckTime = 0.0f;

            // Each cycle waits 3 seconds, then moves the list up 1 unit per 0.02-second wait until
            // CheckTime passes 0.6, about 30 steps, then snaps back and shifts rows: row 01 takes
            // row 02's ranker and row 02 takes the next, wrapping to 0. Example with 3 rankers:
            // (0,1), (1,2), (2,0), (0,1). CheckTime counts steps, not measured time. The loop
            // never ends by itself; SetRankerInfo stops it.
            while(true)
            {
                if(CurrentState == 0)
                {
                    yield return new WaitForSeconds(3.0f);
                    CurrentState = 1;
                }

                if(CurrentState == 1)
                {
                    CheckTime += 0.02f;

                    pos.y += 1.0f;

                    transform.Find("MainStage/RankerInfo/RankerList/List").localPosition = pos;
                    yield return new WaitForSeconds(0.02f);
                    if(CheckTime > 0.6f)
                    {
                        CurrentState++;
                        transform.Find("MainStage/RankerInfo/RankerList/List").localPosition = Vector3.zero;
                        
                        // The state goes back to 0 so the next cycle starts with the 3-second wait
                        // again.
                        CurrentState = 0;
                        CheckTime = 0.0f;
                        pos.y = 0;

                        Index01 = Index02;
                        Index02++;

                        m_CurrentShowRankIndex = Index01;
                        if(Index02 >= RankerCount)
                        {
                            Index02 = 0;
                        }

                        transform.Find("MainStage/RankerInfo/RankerList/List/01/Label_Rank").gameObject.GetComponent<UILabel>().text = DataManager.Instance().m_MyPVPGameInfo.GetPVPRankerInfo(m_SelectStageNo - 1, Index01).Rank.ToString();
                        transform.Find("MainStage/RankerInfo/RankerList/List/01/Label_NickName").gameObject.GetComponent<UILabel>().text = DataManager.Instance().m_MyPVPGameInfo.GetPVPRankerInfo(m_SelectStageNo - 1, Index01).UserNick;
                        transform.Find("MainStage/RankerInfo/RankerList/List/01/Label_Record").gameObject.GetComponent<UILabel>().text =LocalizationTable.GetLocalizationText(25061, 0, new string[]{DataManager.Instance().m_MyPVPGameInfo.GetPVPRankerInfo(m_SelectStageNo - 1, Index01).Win.ToString()}) + LocalizationTable.GetLocalizationText(25062, 0, new string[]{DataManager.Instance().m_MyPVPGameInfo.GetPVPRankerInfo(m_SelectStageNo - 1, Index01).WinPoint.ToString()});

                        transform.Find("MainStage/RankerInfo/RankerList/List/02/Label_Rank").gameObject.GetComponent<UILabel>().text = DataManager.Instance().m_MyPVPGameInfo.GetPVPRankerInfo(m_SelectStageNo - 1, Index02).Rank.ToString();
                        transform.Find("MainStage/RankerInfo/RankerList/List/02/Label_NickName").gameObject.GetComponent<UILabel>().text = DataManager.Instance().m_MyPVPGameInfo.GetPVPRankerInfo(m_SelectStageNo - 1, Index02).UserNick;
                        transform.Find("MainStage/RankerInfo/RankerList/List/02/Label_Record").gameObject.GetComponent<UILabel>().text =LocalizationTable.GetLocalizationText(25061, 0, new string[]{DataManager.Instance().m_MyPVPGameInfo.GetPVPRankerInfo(m_SelectStageNo - 1, Index02).Win.ToString()}) + LocalizationTable.GetLocalizationText(25062, 0, new string[]{DataManager.Instance().m_MyPVPGameInfo.GetPVPRankerInfo(m_SelectStageNo - 1, Index02).WinPoint.ToString()});
                    }
                }
            }
        }
    }

    /// <summary>
    /// Shows weapon slots 0 and 1 of the character type that is current at the moment of the call.
    /// </summary>
    void SetWeaponInfo()
    {
        transform.Find("MainStage/WeaponInfo/ItemList/Grid/MainWeaponInfo 01").GetComponent<UIMiddleWeaponInfo>().SetWeaponSlotInfo(DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType(), 0);
        transform.Find("MainStage/WeaponInfo/ItemList/Grid/MainWeaponInfo 02").GetComponent<UIMiddleWeaponInfo>().SetWeaponSlotInfo(DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType(), 1);
    }

    /// <summary>
    /// Set by SetEnterWeaponPage and read through IsEnterWeaponPage; cleared on a fresh Open and on
    /// each entry into stage 1 or 2.
    /// </summary>
    bool m_IsEnterWeaponPage = false;
    public void SetEnterWeaponPage()
    {
        m_IsEnterWeaponPage = true;
    }

    public bool IsEnterWeaponPage()
    {
        return m_IsEnterWeaponPage;
    }

    /// <summary>
    /// Returns false only when both weapon slots of the current character have no gun info; one
    /// filled slot is enough for true.
    /// </summary>
    public bool CheckEnterWeaponGrade()
    {
        MyWeaponList.MYWeaponInfo Info01 = DataManager.Instance().m_MyWeaponList.GetGunInfo(DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType(), 0);
        MyWeaponList.MYWeaponInfo Info02 = DataManager.Instance().m_MyWeaponList.GetGunInfo(DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType(), 1);
         
        if(Info01 == null && Info02 == null)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Count is the ticket total divided by the tickets one box of the current grade costs, using
    /// integer division. Example: 7 tickets at 3 per box gives an alarm of 2 and a label of "7/3".
    /// A count of 0 hides the alarm; a TicketCount of 0 would throw DivideByZeroException.
    /// </summary>
    public void SetTreasureCountInfo()
    {
        int Grade = DataManager.Instance().m_MyPVPGameInfo.GetRewardBoxGrade();
        int Count = DataManager.Instance().m_MyPVPGameInfo.GetRewardTicketCount() / ObjectManagerScript.PVPInfoTableScript.GetPVPTreasureTicketInfo(Grade).TicketCount;

        if(Count == 0)
        {
            transform.Find("SelectStage/Treasure/Alarm").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("SelectStage/Treasure/Alarm").gameObject.SetActive(true);
            transform.Find("SelectStage/Treasure/Alarm/Label").GetComponent<UILabel>().text = Count.ToString();
        }

        transform.Find("SelectStage/Treasure/Label_Count").gameObject.GetComponent<UILabel>().text = DataManager.Instance().m_MyPVPGameInfo.GetRewardTicketCount().ToString() + "/" + ObjectManagerScript.PVPInfoTableScript.GetPVPTreasureTicketInfo(Grade).TicketCount.ToString();

        // Box grade picks the chest sprite: 10 diamond, 7 to 9 gold, 4 to 6 silver, 1 to 3 bronze;
        // any other value keeps the current sprite.
        if(Grade == 10)
        {
            transform.Find("SelectStage/Treasure/Icon_Tre_B").GetComponent<UISprite>().spriteName = "icon_treasure_diamond";
        }
        else if(Grade <= 9 && Grade >= 7)
        {
            transform.Find("SelectStage/Treasure/Icon_Tre_B").GetComponent<UISprite>().spriteName = "icon_treasure_gold";
        }
        else if(Grade <= 6 && Grade >= 4)
        {
            transform.Find("SelectStage/Treasure/Icon_Tre_B").GetComponent<UISprite>().spriteName = "icon_treasure_silver";
        }
        else if(Grade <= 3 && Grade >= 1)
        {
            transform.Find("SelectStage/Treasure/Icon_Tre_B").GetComponent<UISprite>().spriteName = "icon_treasure_bronze";
        }
    }

    /// <summary>
    /// Rebuilds the reward item list for the selected stage; the scroll view is stopped first so no
    /// motion carries over.
    /// </summary>
    IEnumerator SetPVPRewardItemList()
    {
        transform.Find("MainStage/Item/ItemList").GetComponent<UIScrollView>().Stop();

        PVPInfoTable.PVPInfo Info = ObjectManagerScript.PVPInfoTableScript.GetPVPInfo(m_SelectStageNo - 1);

        if(Info !=  null)
        {
            int Count = 0;
            // Two passes over DisplayItem: the first counts positive entries for Reset, the second
            // adds them. SetItem gets the entry's own index, not a compacted position, so entries
            // [5, 0, 7] give a count of 2 and items at indices 0 and 2.
            for(int i = 0; i < Info.DisplayItem.Length; i++)
            {
                if(Info.DisplayItem[i] > 0)
                {
                    Count++;
                }
            }

            transform.Find("MainStage/Item/ItemList").GetComponent<TakeGun_ItemList>().Reset(Count, 0);

            for(int i = 0; i < Info.DisplayItem.Length; i++)
            {
                if(Info.DisplayItem[i] > 0)
                {
                    transform.Find("MainStage/Item/ItemList").GetComponent<TakeGun_ItemList>().SetItem(Info.DisplayItem[i], i);
                }
            }

            transform.Find("MainStage/Item/ItemList").GetComponent<TakeGun_ItemList>().End();
        }

        // The panel is refreshed even when the stage has no PVP info and the list was left as it
        // was.
        transform.Find("MainStage/Item/ItemList").GetComponent<UIPanel>().Refresh();

        // Turning the list off and on across two short waits makes Unity run OnDisable and then
        // OnEnable on its components after the new items are in place.
        yield return new WaitForSeconds(0.02f);

        transform.Find("MainStage/Item/ItemList").gameObject.SetActive(false);

        yield return new WaitForSeconds(0.02f);

        transform.Find("MainStage/Item/ItemList").gameObject.SetActive(true);
            
    }

    public override void Process_Packet(RecvPacket packet)
    {
    }
}
