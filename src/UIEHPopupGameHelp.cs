/*
 * Runs a help popup with three tabs (game play, equipment and ability, and other), each a list
 * object whose children are the pages. m_CurrentTab and a 1-based m_CurrentIndex record the page
 * shown. SetHelpContent hides every page in all three lists and then shows the one chosen. SetType
 * must be called before Open to pick the starting tab. The page counter and the next-page limit
 * use the lengths of the m_Help_ arrays, while the pages themselves are children of m_List1/2/3,
 * so each array length must not exceed its list's child count.
 */
using UnityEngine;

public class UIEHPopupGameHelp : UIEventHandler
{
    /// <summary>
    /// Set on the first InitHelpContent call, so the Icon_Info, Label_Hint and Label_Loading
    /// sub-elements are hidden only once per instance.
    /// </summary>
    private bool m_IsLoading = false;

    /// <summary>
    /// These arrays are used only through Length, as each tab's page count for the "n/N" label and
    /// the next-page limit.
    /// </summary>
    public GameObject[] m_Help_GamePlayList;
    public GameObject[] m_Help_EquipNAbilityList;
    public GameObject[] m_Help_ETCList;

    public GameObject	m_List1;
    public GameObject	m_List2;
    public GameObject	m_List3;

    /// <summary>
    /// Open handles only 0 (game play tab) and 1 (equipment tab).
    /// </summary>
    private int			m_Type							= 0;			// Pop도움말의 모드 타입.
    private int			m_CurrentTab					= 0;			// 현재 선택한 탭. 0 : 게임진행, 1 : 강화 & 능력치, 2 : ETC.
    /// <summary>
    /// This is 1-based: SetHelpContent shows child Index - 1, so page 1 is the first child.
    /// </summary>
    private int			m_CurrentIndex					= 1;			// 현재 선택한 항목의 번호.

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

        // Hides every help page once at initialization; the first such call also hides each page's
        // sub-elements.
        InitHelpContent();
    }

    public void SetType(int Type)
    {
        // This only stores the mode. It takes effect the next time Open runs.
        m_Type = Type;
    }

    public override void Open()
    {
        // For any type other than 0 or 1, Open changes nothing and the previous tab and page stay
        // as they were.
        if (m_Type == 0)
        {
            m_List1.SetActive(true);
            m_List2.SetActive(false);
            m_List3.SetActive(false);

            m_CurrentTab = 0;
            m_CurrentIndex = 1;

            transform.FindChild("Button01/On").gameObject.SetActive(true);
            transform.FindChild("Button02/On").gameObject.SetActive(false);
            transform.FindChild("Button03/On").gameObject.SetActive(false);
            transform.FindChild("Button01/Off").gameObject.SetActive(false);
            transform.FindChild("Button02/Off").gameObject.SetActive(true);
            transform.FindChild("Button03/Off").gameObject.SetActive(true);

            // For example, 5 game-play entries give the label "1/5".
            transform.FindChild("Page/Label_RecordBest").GetComponent<UILabel>().text = m_CurrentIndex.ToString() + "/" + m_Help_GamePlayList.Length.ToString();
            SetHelpContent(m_CurrentTab, m_CurrentIndex);
        }
        else if (m_Type == 1)
        {
            m_List1.SetActive(false);
            m_List2.SetActive(true);
            m_List3.SetActive(false);

            m_CurrentTab = 1;
            m_CurrentIndex = 1;

            transform.FindChild("Button01/On").gameObject.SetActive(false);
            transform.FindChild("Button02/On").gameObject.SetActive(true);
            transform.FindChild("Button03/On").gameObject.SetActive(false);
            transform.FindChild("Button01/Off").gameObject.SetActive(true);
            transform.FindChild("Button02/Off").gameObject.SetActive(false);
            transform.FindChild("Button03/Off").gameObject.SetActive(true);

            transform.FindChild("Page/Label_RecordBest").GetComponent<UILabel>().text = m_CurrentIndex.ToString() + "/" + m_Help_EquipNAbilityList.Length.ToString();
            SetHelpContent(m_CurrentTab, m_CurrentIndex);
        }
    }

    public override void Close()
    {

    }

    public override void SetOpenDepth(int CurrentDepth)
    {
        // The popup takes CurrentDepth, the lists and buttons take +1, and the page label and
        // three Gun panels take +2. For example, 10 gives 11 and 12.
        gameObject.GetComponent<UIPanel>().depth = CurrentDepth;

        m_List1.GetComponent<UIPanel>().depth = CurrentDepth + 1;
        m_List2.GetComponent<UIPanel>().depth = CurrentDepth + 1;
        m_List3.GetComponent<UIPanel>().depth = CurrentDepth + 1;

        transform.FindChild("Button01").GetComponent<UIPanel>().depth = CurrentDepth + 1;
        transform.FindChild("Button02").GetComponent<UIPanel>().depth = CurrentDepth + 1;
        transform.FindChild("Button03").GetComponent<UIPanel>().depth = CurrentDepth + 1;
        transform.FindChild("Button_Back").GetComponent<UIPanel>().depth = CurrentDepth + 1;
        transform.FindChild("Page").GetComponent<UIPanel>().depth = CurrentDepth + 2;

        // The children at indices 2, 3 and 4 under this Image must each have a Gun child with a
        // UIPanel, or the lookup fails.
        transform.FindChild("List2/GameLoading_4002/Loading_4001/Image").GetChild(2).FindChild("Gun").GetComponent<UIPanel>().depth = CurrentDepth + 2;
        transform.FindChild("List2/GameLoading_4002/Loading_4001/Image").GetChild(3).FindChild("Gun").GetComponent<UIPanel>().depth = CurrentDepth + 2;
        transform.FindChild("List2/GameLoading_4002/Loading_4001/Image").GetChild(4).FindChild("Gun").GetComponent<UIPanel>().depth = CurrentDepth + 2;
    }

    /// <summary>
    /// Every page in all three lists must have Icon_Info, Label_Hint and Label_Loading children for
    /// the first pass to work.
    /// </summary>
    void InitHelpContent()
    {
        if (m_IsLoading == false)
        {
            m_IsLoading = true;

            for (int i = 0; i < m_List1.transform.GetChildCount(); ++i)
            {
                m_List1.transform.GetChild(i).gameObject.transform.FindChild("Icon_Info").gameObject.SetActive(false);
                m_List1.transform.GetChild(i).gameObject.transform.FindChild("Label_Hint").gameObject.SetActive(false);
                m_List1.transform.GetChild(i).gameObject.transform.FindChild("Label_Loading").gameObject.SetActive(false);

                m_List1.transform.GetChild(i).gameObject.SetActive(false);
            }
            for (int i = 0; i < m_List2.transform.GetChildCount(); ++i)
            {
                m_List2.transform.GetChild(i).gameObject.transform.FindChild("Icon_Info").gameObject.SetActive(false);
                m_List2.transform.GetChild(i).gameObject.transform.FindChild("Label_Hint").gameObject.SetActive(false);
                m_List2.transform.GetChild(i).gameObject.transform.FindChild("Label_Loading").gameObject.SetActive(false);

                m_List2.transform.GetChild(i).gameObject.SetActive(false);
            }
            for (int i = 0; i < m_List3.transform.GetChildCount(); ++i)
            {
                m_List3.transform.GetChild(i).gameObject.transform.FindChild("Icon_Info").gameObject.SetActive(false);
                m_List3.transform.GetChild(i).gameObject.transform.FindChild("Label_Hint").gameObject.SetActive(false);
                m_List3.transform.GetChild(i).gameObject.transform.FindChild("Label_Loading").gameObject.SetActive(false);

                m_List3.transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        // This runs on every call, so any page shown before is hidden before SetHelpContent shows
        // a new one.
        for (int i = 0; i < m_List1.transform.GetChildCount(); ++i)
        {
            m_List1.transform.GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < m_List2.transform.GetChildCount(); ++i)
        {
            m_List2.transform.GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < m_List3.transform.GetChildCount(); ++i)
        {
            m_List3.transform.GetChild(i).gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Index is 1-based: Index 1 activates child 0. A Tab outside 0 to 2 leaves every page hidden.
    /// </summary>
    void SetHelpContent(int Tab, int Index)
    {
        InitHelpContent();

        if (Tab == 0)
        {
            m_List1.transform.GetChild(Index - 1).gameObject.SetActive(true);
        }
        else if (Tab == 1)
        {
            m_List2.transform.GetChild(Index - 1).gameObject.SetActive(true);
        }
        else if (Tab == 2)
        {
            m_List3.transform.GetChild(Index - 1).gameObject.SetActive(true);
        }
    }

    #region Button Method.

    /// <summary>
    /// Each tab button resets to page 1, shows only its own list, and updates the button art and
    /// the counter.
    /// </summary>
    void On_Tab_GamePlay()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

        m_CurrentTab = 0;
        m_CurrentIndex = 1;

        m_List1.gameObject.SetActive(true);
        m_List2.gameObject.SetActive(false);
        m_List3.gameObject.SetActive(false);

        SetHelpContent(m_CurrentTab, m_CurrentIndex);

        transform.FindChild("Button01/On").gameObject.SetActive(true);
        transform.FindChild("Button02/On").gameObject.SetActive(false);
        transform.FindChild("Button03/On").gameObject.SetActive(false);
        transform.FindChild("Button01/Off").gameObject.SetActive(false);
        transform.FindChild("Button02/Off").gameObject.SetActive(true);
        transform.FindChild("Button03/Off").gameObject.SetActive(true);

        transform.FindChild("Page/Label_RecordBest").GetComponent<UILabel>().text = m_CurrentIndex.ToString() + "/" + m_Help_GamePlayList.Length.ToString();
    }
    void On_Tab_EquipNAbility()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

        m_CurrentTab = 1;
        m_CurrentIndex = 1;

        m_List1.gameObject.SetActive(false);
        m_List2.gameObject.SetActive(true);
        m_List3.gameObject.SetActive(false);

        SetHelpContent(m_CurrentTab, m_CurrentIndex);

        transform.FindChild("Button01/On").gameObject.SetActive(false);
        transform.FindChild("Button02/On").gameObject.SetActive(true);
        transform.FindChild("Button03/On").gameObject.SetActive(false);
        transform.FindChild("Button01/Off").gameObject.SetActive(true);
        transform.FindChild("Button02/Off").gameObject.SetActive(false);
        transform.FindChild("Button03/Off").gameObject.SetActive(true);

        transform.FindChild("Page/Label_RecordBest").GetComponent<UILabel>().text = m_CurrentIndex.ToString() + "/" + m_Help_EquipNAbilityList.Length.ToString();
    }
    void On_Tab_ETC()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

        m_CurrentTab = 2;
        m_CurrentIndex = 1;

        m_List1.gameObject.SetActive(false);
        m_List2.gameObject.SetActive(false);
        m_List3.gameObject.SetActive(true);
        // Content is set before the button art and the page label are updated. These steps are
        // independent, so the order has no visible effect.
        SetHelpContent(m_CurrentTab, m_CurrentIndex);

        transform.FindChild("Button01/On").gameObject.SetActive(false);
        transform.FindChild("Button02/On").gameObject.SetActive(false);
        transform.FindChild("Button03/On").gameObject.SetActive(true);

        transform.FindChild("Button01/Off").gameObject.SetActive(true);
        transform.FindChild("Button02/Off").gameObject.SetActive(true);
        transform.FindChild("Button03/Off").gameObject.SetActive(false);

        transform.FindChild("Page/Label_RecordBest").GetComponent<UILabel>().text = m_CurrentIndex.ToString() + "/" + m_Help_ETCList.Length.ToString();
    }
    /// <summary>
    /// Plays the click, tells the popup manager to close this popup, then deactivates it.
    /// </summary>
    public void On_Close()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

        m_PopupManger.ClosePopup(gameObject, true, false);
        gameObject.SetActive(false);
    }
    void On_PrevHelp()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
        // On page 1 this returns at once, after the click sound, without redrawing anything.
        if (m_CurrentIndex > 1)
            m_CurrentIndex -= 1;
        else
            return;

        // The page count is taken from the current tab's array so the label shows the right total.
        int MaxIndex = 0;
        if (m_CurrentTab == 0)
            MaxIndex = m_Help_GamePlayList.Length;
        else if (m_CurrentTab == 1)
            MaxIndex = m_Help_EquipNAbilityList.Length;
        else if (m_CurrentTab == 2)
            MaxIndex = m_Help_ETCList.Length;

        SetHelpContent(m_CurrentTab, m_CurrentIndex);
        transform.FindChild("Page/Label_RecordBest").GetComponent<UILabel>().text = m_CurrentIndex.ToString() + "/" + MaxIndex.ToString();
    }
    void On_NextHelp()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

        // On each tab, moving forward stops at that array's length. At the last page the method
        // returns without redrawing.
        int MaxIndex = 0;
        if (m_CurrentTab == 0)
        {
            if (m_CurrentIndex < m_Help_GamePlayList.Length)
            {
                m_CurrentIndex += 1;
                MaxIndex = m_Help_GamePlayList.Length;
            }
            else
                return;
        }
        else if (m_CurrentTab == 1)
        {
            if (m_CurrentIndex < m_Help_EquipNAbilityList.Length)
            {
                m_CurrentIndex += 1;
                MaxIndex = m_Help_EquipNAbilityList.Length;
            }
            else
                return;
        }
        else if (m_CurrentTab == 2)
        {
            if (m_CurrentIndex < m_Help_ETCList.Length)
            {
                m_CurrentIndex += 1;
                MaxIndex = m_Help_ETCList.Length;
            }
            else
                return;
        }
        // If m_CurrentTab were outside 0 to 2, MaxIndex would stay 0 and the index would not
        // change before the redraw.
        SetHelpContent(m_CurrentTab, m_CurrentIndex);
        transform.FindChild("Page/Label_RecordBest").GetComponent<UILabel>().text = m_CurrentIndex.ToString() + "/" + MaxIndex.ToString();
    }

    #endregion
}
