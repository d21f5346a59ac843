/*
 * Fills in and dismisses a weekly league result popup. Each Open calls SetInfo, which reads the
 * player's grade and rank from the friend list data, writes them into child labels and shows one
 * league background. Either button plays a click sound and closes the popup, then opens at most
 * one follow-up popup, chosen from the reward and survival records.
 */
using UnityEngine;

public class UIEHPopupWeeklyAssign : UIEventHandler
{
    // Use this for initialization
    protected override void Awake()
    {
        base.Awake();
    }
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

    /// <summary>
    /// Content is rebuilt on every open, so the rank and grade shown match the data at that moment.
    /// </summary>
    public override void Open()
    {
        SetInfo();
    }

    public override void Close()
    {
    }


    /// <summary>
    /// Children are found by fixed paths under Base; a missing path makes FindChild return null,
    /// and the GetComponent call then throws. The rank label is always set, but the league label,
    /// info label and backgrounds change only for grades 0 to 4, so any other grade leaves them as
    /// the prefab or an earlier open left them.
    /// </summary>
    public void SetInfo()
    {
        int iGrade = DataManager.Instance().m_GameFriendList.GetMyGrade();
        int iRank = DataManager.Instance().m_GameFriendList.GetMyRank();

        transform.FindChild("Base/Champ/Label_Rank").GetComponent<UILabel>().text = iRank.ToString();

        // Each branch turns on exactly one of the five backgrounds (0 Diamond, 1 Ruby, 2 Sapphire,
        // 3 Gold, 4 Silver) and turns the other four off, so no earlier grade stays visible. The
        // league label is text 25138, a newline, then text 25011 with the grade as its argument.
        // The info text id is 25175 plus the grade, so grade 2 gives 25177.
        if (iGrade == 0)        // 다이아몬드 리그
        {
            transform.FindChild("Base/Champ/Label_League").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25138) + "\n" + LocalizationTable.GetLocalizationText(25011, 0);
            transform.FindChild("Base/Champ/Bg/Diamond").gameObject.SetActive(true);
            transform.FindChild("Base/Champ/Bg/Ruby").gameObject.SetActive(false);
            transform.FindChild("Base/Champ/Bg/Sapphire").gameObject.SetActive(false);
            transform.FindChild("Base/Champ/Bg/Gold").gameObject.SetActive(false);
            transform.FindChild("Base/Champ/Bg/Silver").gameObject.SetActive(false);
            transform.FindChild("Base/Label_Info").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25175);
        }
        else if (iGrade == 1)   // 루비리그
        {
            transform.FindChild("Base/Champ/Label_League").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25138) + "\n" + LocalizationTable.GetLocalizationText(25011, 1);
            transform.FindChild("Base/Champ/Bg/Diamond").gameObject.SetActive(false);
            transform.FindChild("Base/Champ/Bg/Ruby").gameObject.SetActive(true);
            transform.FindChild("Base/Champ/Bg/Sapphire").gameObject.SetActive(false);
            transform.FindChild("Base/Champ/Bg/Gold").gameObject.SetActive(false);
            transform.FindChild("Base/Champ/Bg/Silver").gameObject.SetActive(false);
            transform.FindChild("Base/Label_Info").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25176);
        }
        else if (iGrade == 2)   // 사파이어 리그
        {
            transform.FindChild("Base/Champ/Label_League").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25138) + "\n" + LocalizationTable.GetLocalizationText(25011, 2);
            transform.FindChild("Base/Champ/Bg/Diamond").gameObject.SetActive(false);
            transform.FindChild("Base/Champ/Bg/Ruby").gameObject.SetActive(false);
            transform.FindChild("Base/Champ/Bg/Sapphire").gameObject.SetActive(true);
            transform.FindChild("Base/Champ/Bg/Gold").gameObject.SetActive(false);
            transform.FindChild("Base/Champ/Bg/Silver").gameObject.SetActive(false);
            transform.FindChild("Base/Label_Info").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25177);
        }
        else if (iGrade == 3)   // 골드 리그
        {
            transform.FindChild("Base/Champ/Label_League").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25138) + "\n" + LocalizationTable.GetLocalizationText(25011, 3);
            transform.FindChild("Base/Champ/Bg/Diamond").gameObject.SetActive(false);
            transform.FindChild("Base/Champ/Bg/Ruby").gameObject.SetActive(false);
            transform.FindChild("Base/Champ/Bg/Sapphire").gameObject.SetActive(false);
            transform.FindChild("Base/Champ/Bg/Gold").gameObject.SetActive(true);
            transform.FindChild("Base/Champ/Bg/Silver").gameObject.SetActive(false);
            transform.FindChild("Base/Label_Info").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25178);
        }
        else if (iGrade == 4)   // 실버 리그
        {
            transform.FindChild("Base/Champ/Label_League").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25138) + "\n" + LocalizationTable.GetLocalizationText(25011, 4);
            transform.FindChild("Base/Champ/Bg/Diamond").gameObject.SetActive(false);
            transform.FindChild("Base/Champ/Bg/Ruby").gameObject.SetActive(false);
            transform.FindChild("Base/Champ/Bg/Sapphire").gameObject.SetActive(false);
            transform.FindChild("Base/Champ/Bg/Gold").gameObject.SetActive(false);
            transform.FindChild("Base/Champ/Bg/Silver").gameObject.SetActive(true);
            transform.FindChild("Base/Label_Info").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25179);
        }
    }


    /// <summary>
    /// The close button takes the same path as the confirm button, including the follow-up popup
    /// chain.
    /// </summary>
    public void On_Close()
    {
        On_Yes();        
    }


    /// <summary>
    /// This popup closes first. A pending daily login bonus then takes priority; only if there is
    /// none does a positive round unlock notice count open the survival mission popup with
    /// arguments 1 and 0. If neither holds, nothing further opens.
    /// </summary>
    public void On_Yes()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

        m_PopupManger.ClosePopup(gameObject, true, true);

        if(DataManager.Instance().m_MyRewardInfo.IsDayLoginBonus())
        {
            m_PopupManger.Open_LoginBonus();
        }
        else if (DataManager.Instance().m_MySurvivalRecord.GetRoundUnlockNotice() > 0)
        {
            m_PopupManger.Open_PopMissionToSurvival(1, 0);
        }
    }

    /// <summary>
    /// This popup handles no packets.
    /// </summary>
    public override void Process_Packet(RecvPacket packet) { }
}
