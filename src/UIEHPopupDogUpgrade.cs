/*
 * Drives a popup for levelling up a base dog by consuming material dogs of the same level, and
 * reuses the same layout to pick up to ten dogs in a sell mode. The caller sets the mode with
 * SetType and the base dog with SetDogIndex, then calls Open, which resets state, refreshes the
 * currency labels and runs LoadUI, which builds the item list only the first time and then calls
 * InitInfo. InitInfo and On_Sort rebuild the candidate list through SetMaterialDogInfo, while
 * SelectDog, UnSelectDog and IsSelectecItem keep m_SelectDogList within its cap. On_Upgrade sends
 * the request through RequestLevelUpgrade, guarded by m_RequestUpgrade, and the server reply
 * arrives through Process_Packet. A successful reply updates the shared dog list, plays ShowEffect
 * and then closes through ClosePopup, which reads m_ShowEffect to choose how the dog info popup
 * reopens.
 */
using System.Globalization;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIEHPopupDogUpgrade : UIEventHandler
{
    public  GameObject UI_WeaponListUpgrade;
    public  GameObject UI_DogListUpgrade;
    public  GameObject UI_Sort;
    public  GameObject UI_SelectDog;
    public  GameObject UI_BottomInfo;
    public  GameObject UI_BG;
    public  GameObject UI_Effect;

    /// <summary>
    /// Chooses between level mode, which allows one material dog and shows the upgrade button, and
    /// sell mode, which allows up to ten dogs and shows the sale button. Set it with SetType before
    /// Open, because InitInfo lays out the panel from it.
    /// </summary>
    public  CommonDefine.EUpgradeMode m_Type;

    /// <summary>
    /// Index of the dog being upgraded. It is left out of the material list, sent with the request
    /// and passed to the dog info popup on close.
    /// </summary>
    private int m_BaseDogIndex;
    /// <summary>
    /// Serial number of the base dog, captured in InitInfo so ShowEffect can look up its sprite in
    /// the search dog table.
    /// </summary>
    private int m_BaseDogSN;
    /// <summary>
    /// Level of the base dog when InitInfo ran. Only dogs at exactly this level are offered as
    /// materials, and the bottom label shows this value plus one.
    /// </summary>
    private int m_CurrentAbilityLevel;
    /// <summary>
    /// Set when ShowEffect starts after a successful upgrade. ClosePopup reads it to open the info
    /// popup in level-up mode, then clears it.
    /// </summary>
    private bool m_ShowEffect = false;
    /// <summary>
    /// Blocks a second request while one is pending. It is cleared by the reply handler or by the
    /// wait-loading timeout callback.
    /// </summary>
    private bool m_RequestUpgrade = false;
    /// <summary>
    /// Cleared by Open and overwritten by SetRequest.
    /// </summary>
    private bool m_Request = false;

    /// <summary>
    /// Candidate material dog indices, rebuilt from scratch on every SetMaterialDogInfo call.
    /// </summary>
    private List<int> m_GetDogList = new List<int>();
    /// <summary>
    /// Dog indices the player has picked, in pick order. This exact list is sent with the upgrade
    /// request.
    /// </summary>
    private List<int> m_SelectDogList = new List<int>();
    /// <summary>
    /// Serial numbers of the picked dogs, captured before the request is sent. The reply handler
    /// deletes dogs from the owned list before ShowEffect runs, so the serial numbers are taken
    /// while the dogs can still be looked up.
    /// </summary>
    private List<int> m_SelectDogSNList = new List<int>();

    /// <summary>
    /// Current sort order, cycled 0, 1, 2 by On_Sort, meaning date, quality and level.
    /// </summary>
    private int m_SortType = 0;
    /// <summary>
    /// Original label scales, captured once in Awake. SetWater and SetPoint always shrink relative
    /// to these, so repeated calls never compound the shrink and the normal size can always be
    /// restored.
    /// </summary>
    private Vector3 m_CashScale = Vector3.zero;
    private Vector3 m_PointScale = Vector3.zero;

    protected override void Awake()
    {
        base.Awake();

        // Puts the panel into its blank state before anything is shown.
        ClearInfo();

        // Reads the scale the labels have in the prefab. This must happen before any SetWater or
        // SetPoint call changes it.
        m_CashScale = transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale;
        m_PointScale = transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale;
    }

    private void Start()
    {
    }
    private void Update()
    {
    }
    
    /// <summary>
    /// Hides the bottom labels, the five stars and the next-level arrows, and empties the price and
    /// experience texts. It also resets the sort caption to its localized text and hides the base
    /// dog effect, so nothing from an earlier session stays visible.
    /// </summary>
    private void ClearInfo()
    {
        UI_BottomInfo.transform.FindChild("Label 01").transform.gameObject.SetActive(false);
        UI_BottomInfo.transform.FindChild("Label 02").transform.gameObject.SetActive(false);
        UI_BottomInfo.transform.FindChild("Label 03").transform.gameObject.SetActive(false);
        UI_SelectDog.transform.Find("Upgrade/Stars/star01").gameObject.SetActive(false);
        UI_SelectDog.transform.Find("Upgrade/Stars/star02").gameObject.SetActive(false);
        UI_SelectDog.transform.Find("Upgrade/Stars/star03").gameObject.SetActive(false);
        UI_SelectDog.transform.Find("Upgrade/Stars/star04").gameObject.SetActive(false);
        UI_SelectDog.transform.Find("Upgrade/Stars/star05").gameObject.SetActive(false);
        UI_SelectDog.transform.Find("Upgrade/Equipment/Icon_Arrow 02").gameObject.SetActive(false);
        UI_SelectDog.transform.Find("Upgrade/Equipment/Label_LevelNext 02").gameObject.GetComponent<UILabel>().text = "";
        UI_SelectDog.transform.Find("Upgrade/Equipment/Icon_Arrow 03").gameObject.SetActive(false);
        UI_SelectDog.transform.Find("Upgrade/Equipment/Label_LevelNext 03").gameObject.GetComponent<UILabel>().text = "";
        UI_BottomInfo.transform.FindChild("Label 01/Label_Price").GetComponent<UILabel>().text = "";
        UI_BottomInfo.transform.FindChild("Label 03/Label_Exp").GetComponent<UILabel>().text = "";
        UI_BottomInfo.transform.FindChild("Labelx2 01").transform.gameObject.SetActive(false);
        UI_BottomInfo.transform.FindChild("Labelx2 02").transform.gameObject.SetActive(false);
        UI_BottomInfo.transform.FindChild("Labelx2 03").transform.gameObject.SetActive(false);
        UI_BottomInfo.transform.FindChild("Labelx2 01").transform.gameObject.SetActive(false);
        UI_BottomInfo.transform.FindChild("Labelx2 02").transform.gameObject.SetActive(false);
        UI_BottomInfo.transform.FindChild("Labelx2 03").transform.gameObject.SetActive(false);
        UI_BottomInfo.transform.FindChild("Button_Quick").transform.gameObject.SetActive(false);
        UI_Sort.transform.FindChild("Label_Text").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25084);
        UI_Effect.transform.Find("BaseDog").gameObject.SetActive(false);
    }

    public override void Initialize()
    {
        base.Initialize();
    }

    public override void Open()
    {
        // Clears the request and effect flags, because the same instance is reopened after being
        // deactivated.
        m_Request = false;
        m_ShowEffect = false;
        m_RequestUpgrade = false;
        UI_BG.SetActive(false);
        UI_WeaponListUpgrade.gameObject.SetActive(false);
        UI_DogListUpgrade.gameObject.SetActive(false);
        UI_SelectDog.transform.Find("Upgrade/BGWhite").gameObject.SetActive(false);

        // Rewinds Upgrade_Move_01 to time 0 and samples it once, so the Select object starts in
        // the pose of the clip's first frame. Disabling the state afterwards keeps the clip from
        // playing until ShowEffect starts it.
        AnimationState State = gameObject.transform.Find("Base/empty/Select").animation["Upgrade_Move_01"];
        State.time = 0.0f;
        State.enabled = true;
        gameObject.transform.Find("Base/empty/Select").animation.Play(State.name);
        gameObject.transform.Find("Base/empty/Select").animation.Sample();
        gameObject.transform.Find("Base/empty/Select").animation["Upgrade_Move_01"].enabled = false;

        ClearInfo();
        // AddShow false writes the current totals without starting the "+n" fade.
        SetWater(m_DataManager.m_MyUserInfo.GetGameCash(), false);
        SetPoint(m_DataManager.m_MyUserInfo.GetGamePoint(), false);
        SetHeart(m_DataManager.m_MyUserInfo.GetHeartBoxCount(), false);

        StartCoroutine(LoadUI());
    }
    /// <summary>
    /// On the first open only, it shows the loading overlay, waits 0.2 seconds, initializes the
    /// list component and sets m_LoadUI so later opens skip this step. InitInfo runs on every open.
    /// </summary>
    private IEnumerator LoadUI()
    {
        if (m_LoadUI == false)
        {
            UI_SelectDog.SetActive(false);
            m_PopupManger.Open_WaitLoading(3);
            yield return new WaitForSeconds(0.2f);
            UI_DogListUpgrade.GetComponent<DogUpgrade_ItemList>().Initialize();
            m_PopupManger.Close_WaitLoading();
            m_LoadUI = true;
        }

        InitInfo();
    }

    public void InitInfo()
    {
        // Any picks left from the previous session are dropped.
        m_SelectDogList.Clear();

        UI_SelectDog.SetActive(true);
        // Sorts the shared owned-dog list by date and resets the sort index and icons to match, so
        // the list and the sort button agree after each open.
        DataManager.Instance().m_MyDogList.SortByDate(false);
        m_SortType = 0;
        UI_Sort.transform.Find("Group Align/01").gameObject.SetActive(true);
        UI_Sort.transform.Find("Group Align/02").gameObject.SetActive(false);
        UI_Sort.transform.Find("Group Align/03").gameObject.SetActive(false);

        UI_DogListUpgrade.gameObject.SetActive(true);
        UI_SelectDog.transform.Find("Upgrade/Weapon").gameObject.SetActive(false);
        UI_SelectDog.transform.Find("Upgrade/Equipment").gameObject.SetActive(false);
        // The select panel is switched on and then off again, so it ends up hidden after InitInfo.
        UI_SelectDog.SetActive(false);

        Vector3 v0= new Vector3(-104.89f, 17.1f, 0.0f);
        Vector4 v1 = new Vector4(-0.4f, -0.5f, 724.53f, 257.85f);
        // Assigning a Vector3 to a Vector4 converts it implicitly, leaving w at 0.
        Vector4 v2 = new Vector3(-231.4f, 0.0f, 0.0f);
        UI_DogListUpgrade.GetComponent<DogUpgrade_ItemList>().SetPosition(v0, v1, v2);

        // If no dog is found at m_BaseDogIndex, m_CurrentAbilityLevel and m_BaseDogSN keep the
        // values from the previous open, and the material filter uses that old level.
        MyDogList.MYDogInfo DogInfo = m_DataManager.m_MyDogList.GetMyDogInfoByIndex(m_BaseDogIndex);
        if (DogInfo != null)
        {
            m_CurrentAbilityLevel = DogInfo.GetDogLv();
            m_BaseDogSN = DogInfo.DogSN;
        }
        SetMaterialDogInfo();

        // The counter shows picked/maximum, starting at 0 with a cap of 1 in level mode and 10 in
        // sell mode.
        if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_DOG_LEVEL)
        {
            UI_Sort.transform.FindChild("Label_Number").GetComponent<UILabel>().text = "0/1";
        }
        else if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_DOG_SELL)
        {
            UI_Sort.transform.FindChild("Label_Number").GetComponent<UILabel>().text = "0/10";
        }
        UI_Sort.transform.Find("Label_Info").GetComponent<UILabel>().text = string.Empty;

       
        // Level mode shows only the next-level label, for example 4 when the base dog is level 3,
        // together with the gold icon and the upgrade button. Every other mode shows only the sale
        // button.
        if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_DOG_LEVEL)
        {
            UI_BottomInfo.transform.FindChild("Label 01").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Label 02").transform.gameObject.SetActive(true);
            UI_BottomInfo.transform.FindChild("Label 03").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Labelx2 01").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Labelx2 02").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Labelx2 03").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Label 01/Label_Price").GetComponent<UILabel>().text = "0";
            UI_BottomInfo.transform.FindChild("Label 02/Label_Level").GetComponent<UILabel>().text = (m_CurrentAbilityLevel + 1).ToString();
            UI_BottomInfo.transform.FindChild("Label 01/Icon/Cash").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Label 01/Icon/Gold").transform.gameObject.SetActive(true);
            UI_BottomInfo.transform.FindChild("Button_Choose").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Button_Double").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Button_Sale").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Button_Quick").transform.gameObject.SetActive(false);

            UI_BottomInfo.transform.FindChild("Button_Upgrade").transform.gameObject.SetActive(true);
            UI_BottomInfo.transform.FindChild("Button_Upgrade/Label").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25085);
        }
        else
        {
            UI_BottomInfo.transform.FindChild("Label 01").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Label 02").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Label 03").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Labelx2 01").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Labelx2 02").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Labelx2 03").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Label 01/Label_Price").GetComponent<UILabel>().text = "";
            UI_BottomInfo.transform.FindChild("Label 03/Label_Exp").GetComponent<UILabel>().text = "";
            UI_BottomInfo.transform.FindChild("Label 01/Icon/Cash").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Label 01/Icon/Gold").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Button_Choose").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Button_Double").transform.gameObject.SetActive(false);
            UI_BottomInfo.transform.FindChild("Button_Sale").transform.gameObject.SetActive(true);
            UI_BottomInfo.transform.FindChild("Button_Sale/Label").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25086);
            UI_BottomInfo.transform.FindChild("Button_Quick").transform.gameObject.SetActive(false);

            UI_BottomInfo.transform.FindChild("Button_Upgrade").transform.gameObject.SetActive(false);
        }
    }

    public override void Close()
    {
    }

    /// <summary>
    /// Stacks the panels above the given depth: root, list +1, background +2, Select object +3. For
    /// example, with CurrentDepth 10 the values are 10, 11, 12 and 13, so the effect draws over the
    /// dimmed background, which draws over the list.
    /// </summary>
    public override void SetOpenDepth(int CurrentDepth)
    {
        if (enabled == false)
        {
            return;
        }

        gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
        UI_DogListUpgrade.GetComponent<UIPanel>().depth = CurrentDepth + 1;
        UI_BG.GetComponent<UIPanel>().depth = CurrentDepth + 2;
        gameObject.transform.Find("Base/empty/Select").GetComponent<UIPanel>().depth = CurrentDepth + 3;
    }

    public void SetType(CommonDefine.EUpgradeMode Type)
    {
        m_Type = Type;
    }

    public void SetDogIndex(int BaseDogIndex)
    {
        m_BaseDogIndex = BaseDogIndex;
    }

    /// <summary>
    /// Collects every owned dog other than the base dog whose level equals m_CurrentAbilityLevel,
    /// following the current order of the shared list. It then fills the list component two dogs
    /// per row and shows the "nothing" label when no dog qualifies.
    /// </summary>
    public void SetMaterialDogInfo()
    { 
        UI_BottomInfo.transform.Find("Label_Nothing").transform.gameObject.SetActive(false);

        m_GetDogList.Clear();
        int MyDogCount = m_DataManager.m_MyDogList.GetMyDogCount();
        for (int i = 0; i < MyDogCount; ++i)
        {
            MyDogList.MYDogInfo DogInfo = m_DataManager.m_MyDogList.GetMyDogInfo(i);
            if (DogInfo != null && DogInfo.DogIndex != m_BaseDogIndex && DogInfo.GetDogLv() == m_CurrentAbilityLevel)
            {
                m_GetDogList.Add(DogInfo.DogIndex);
            }
        }

        int TotalCount = m_GetDogList.Count;
        // The row count is the number of dogs divided by two, rounded up. For example, 5 dogs give
        // 5/2 + 5%2 = 2 + 1 = 3 rows.
        UI_DogListUpgrade.GetComponent<DogUpgrade_ItemList>().Init(TotalCount / 2 + TotalCount % 2, 4);

        int NewItemCount = 0;
        // Both slots start at -100, and each slot is reset to -100 after every row is emitted.
        int Dog01Index = -100;
        int Dog02Index = -100;
        for (int i = 0; i < TotalCount; ++i)
        {
            if (NewItemCount == 0)
            {
                Dog01Index = m_GetDogList[i];
                NewItemCount++;
            }
            else if (NewItemCount == 1)
            {
                Dog02Index = m_GetDogList[i];
                NewItemCount++;
            }

            // A row is emitted when two slots are filled or when the last dog is reached. For
            // example, dogs a, b, c, d, e become rows (a,b), (c,d) and (e,-100).
            if (NewItemCount == 2 || i == TotalCount - 1)
            {
                UI_DogListUpgrade.GetComponent<DogUpgrade_ItemList>().SetItem(Dog01Index, Dog02Index);
                Dog01Index = -100;
                Dog02Index = -100;
                NewItemCount = 0;
            }
        }
        // End is called after all SetItem calls. It also runs when there are no rows.
        UI_DogListUpgrade.GetComponent<DogUpgrade_ItemList>().End();

        if (m_GetDogList.Count == 0)
        {
            UI_BottomInfo.transform.Find("Label_Nothing").transform.gameObject.SetActive(true);
            UI_BottomInfo.transform.Find("Label_Nothing").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25087);
        }
        else
        {
            UI_BottomInfo.transform.Find("Label_Nothing").transform.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Moves packet handling into a coroutine so the handler can wait out the loading overlay's
    /// remaining time. Commands other than the level-up reply are ignored.
    /// </summary>
    public override void Process_Packet(RecvPacket packet)
    {
        StartCoroutine(Process_Packet2(packet));
    }
    
    IEnumerator Process_Packet2(RecvPacket packet)
    {
        EPacketNum Command = packet.GetPacketCommand();
        switch (Command)
        {
            case EPacketNum.S2C_DOGSEARCH_LEVELUP_SPECIAL_RES:
                {
                    // Close_WaitLoading(true) returns how long the overlay still has to stay up.
                    // Waiting that long keeps the result from appearing under the overlay.
                    float fRemainTime = m_PopupManger.Close_WaitLoading(true);
                    yield return new WaitForSeconds(fRemainTime);
                    Process_DogSearchLevelupSpecial(packet);
                }
                break;
        }
    }

    /// <summary>
    /// Reads the reply fields in a fixed order, so the sequence of Read calls must match the order
    /// the server writes them. A result of 1 means success, and any other value is shown as an
    /// error popup using that code. m_RequestUpgrade is cleared on both paths.
    /// </summary>
    void Process_DogSearchLevelupSpecial(RecvPacket packet)
    {
        int iResult = int.Parse(packet.Read());
        if (iResult == 1)
        {
            int iDogIndex = int.Parse(packet.Read());
            int iLevel = int.Parse(packet.Read());
            // The three special-ability values arrive as decimal text and are cut to whole
            // numbers. For example, "2.7" becomes 2. The invariant culture makes "." the decimal
            // point whatever the device locale is.
            int iLevelupSpecial = (int)float.Parse(packet.Read(), CultureInfo.InvariantCulture);
            int iBulletCount = (int)float.Parse(packet.Read(), CultureInfo.InvariantCulture);
            int iPowerCount = (int)float.Parse(packet.Read(), CultureInfo.InvariantCulture);

            // A count is followed by that many dog indices, and each of those dogs is removed from
            // the owned list.
            int iDeleteCount = int.Parse(packet.Read());
            for (int i = 0; i < iDeleteCount; i++)
            {
                int iDeleteDogIndex = int.Parse(packet.Read());
                DataManager.Instance().m_MyDogList.DeleteMyDog(iDeleteDogIndex);
            }

            DataManager.Instance().m_MyDogList.SetMyDogLv(iDogIndex, iLevel);
            DataManager.Instance().m_MyDogList.SetMyDogSpecialAbility(iDogIndex, iLevelupSpecial, iBulletCount, iPowerCount);

            // If the searching popup is open, it refreshes so it shows the new level and ability
            // values.
            if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Searching != null && ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Searching.activeSelf == true)
            {
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Searching.GetComponent<UIEHPopupSearching>().RefreshDog();
            }

            StartCoroutine(ShowEffect());
        }
        else
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(iResult);
        }
        m_RequestUpgrade = false;
    }

    /// <summary>
    /// Adds DogIndex to the picks and updates the counter. At the cap, which is 1 in level mode and
    /// 10 in sell mode, it shows a popup, adds nothing and returns false. It does not check whether
    /// DogIndex is already picked, and in any other mode it adds nothing and returns true.
    /// </summary>
    public bool SelectDog(GameObject Obj, int DogIndex)
    {
        if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_DOG_LEVEL)
        {
            if (m_SelectDogList.Count >= 1)
            {
                m_PopupManger.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25244));
                return false;
            }
            m_SelectDogList.Add(DogIndex);
            UI_Sort.transform.FindChild("Label_Number").GetComponent<UILabel>().text = m_SelectDogList.Count.ToString() + "/1";
        }
        else if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_DOG_SELL)
        {
            if (m_SelectDogList.Count >= 10)
            {
                m_PopupManger.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25244));
                return false;
            }
            m_SelectDogList.Add(DogIndex);
            UI_Sort.transform.FindChild("Label_Number").GetComponent<UILabel>().text = m_SelectDogList.Count.ToString() + "/10";
        }

        return true;
    }

    /// <summary>
    /// List.Remove drops only the first matching entry and does nothing if the dog is not picked.
    /// The counter is refreshed either way.
    /// </summary>
    public void UnSelectDog(GameObject Obj, int DogIndex)
    {
        m_SelectDogList.Remove(DogIndex);

        if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_DOG_LEVEL)
        {
            UI_Sort.transform.FindChild("Label_Number").GetComponent<UILabel>().text = m_SelectDogList.Count.ToString() + "/1";
        }
        else if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_DOG_SELL)
        {
            UI_Sort.transform.FindChild("Label_Number").GetComponent<UILabel>().text = m_SelectDogList.Count.ToString() + "/10";
        }
    }

    public void On_Upgrade()
    {
        // Skips clicks that arrive while this component is disabled.
        if (enabled == false)
        {
            return;
        }
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

        // With nothing picked, it only shows a notice and sends no request.
        if (m_SelectDogList.Count == 0)
        {
            m_PopupManger.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25245));
            return;
        }

        RequestLevelUpgrade();
    }


    /// <summary>
    /// Returns at once if a request is already pending. Otherwise it captures the picked dogs'
    /// serial numbers for ShowEffect and sends the base index with the picked indices. The wait
    /// overlay is given RequestTimeOver, so the guard is released if no reply comes.
    /// </summary>
    private void RequestLevelUpgrade()
    {
        if (m_RequestUpgrade == true)
        {
            return;
        }
        m_RequestUpgrade = true;

        m_SelectDogSNList.Clear();
        for (int i = 0; i < m_SelectDogList.Count; ++i)
        {
            MyDogList.MYDogInfo DogInfo = DataManager.Instance().m_MyDogList.GetMyDogInfoByIndex(m_SelectDogList[i]);
            // A picked index with no matching dog is skipped, so the serial-number list can be
            // shorter than the pick list.
            if (DogInfo != null)
            {
                m_SelectDogSNList.Add(DogInfo.DogSN);
            }
        }

        CSDataProcessor.Instance().RequestDogSearchLevelupSpecial(m_BaseDogIndex, m_SelectDogList);
        m_PopupManger.Open_WaitLoading(2, true, RequestTimeOver);
    }
    public void On_Close()
    {
        if (enabled == false)
        {
            return;
        }
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
        ClosePopup();

        // Closing this popup also closes the double level-up popup if it is open.
        if (m_PopupManger.Pop_GunLevelupDouble != null && m_PopupManger.Pop_GunLevelupDouble.activeSelf == true)
        {
            m_PopupManger.Pop_GunLevelupDouble.GetComponent<UIEHPopupLevelUpDouble>().ClosePopup();
        }
    }

    /// <summary>
    /// Closes and deactivates the popup. In level mode it then reopens the dog info popup for the
    /// base dog, in level-up mode after a successful effect and in info mode otherwise. Sell mode
    /// opens nothing, and m_ShowEffect is always cleared.
    /// </summary>
    public void ClosePopup()
    {
        m_PopupManger.ClosePopup(gameObject);
        gameObject.SetActive(false);

        if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_DOG_LEVEL)
        {
            if (m_ShowEffect == true)
            {
                m_PopupManger.Open_PopSearchingDogInfo(CommonDefine.EDogInfoMode.UI_LVUP, m_BaseDogIndex);
            }
            else
            {
                m_PopupManger.Open_PopSearchingDogInfo(CommonDefine.EDogInfoMode.UI_INFO, m_BaseDogIndex);
            }
        }
        m_ShowEffect = false;
    }

   
    /// <summary>
    /// Closes and deactivates the popup without opening the dog info popup and without touching
    /// m_ShowEffect.
    /// </summary>
    public void ClosePopup2()
    {
          m_PopupManger.ClosePopup(gameObject);
         gameObject.SetActive(false);
     }
    public void On_Sort()
    {
        if (enabled == false)
        {
            return;
        }
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
       
        // Advances the sort order and wraps after 2. For example, from 2 it becomes 3 and wraps to
        // 0, which sorts by date.
        m_SortType++;
        if( m_SortType >= 3 )
            m_SortType =0;

        if (m_SortType == 0)
        {   
            m_DataManager.m_MyDogList.SortByDate(true);
            UI_Sort.transform.Find("Group Align/01").gameObject.SetActive(true);
            UI_Sort.transform.Find("Group Align/02").gameObject.SetActive(false);
            UI_Sort.transform.Find("Group Align/03").gameObject.SetActive(false);
        }
        else if (m_SortType == 1)
        {
            m_DataManager.m_MyDogList.SortByQuality(true);
            UI_Sort.transform.Find("Group Align/01").gameObject.SetActive(false);
            UI_Sort.transform.Find("Group Align/02").gameObject.SetActive(true);
            UI_Sort.transform.Find("Group Align/03").gameObject.SetActive(false);
        }
        else if (m_SortType == 2)
        {
            m_DataManager.m_MyDogList.SortByLevel(true);
            UI_Sort.transform.Find("Group Align/01").gameObject.SetActive(false);
            UI_Sort.transform.Find("Group Align/02").gameObject.SetActive(false);
            UI_Sort.transform.Find("Group Align/03").gameObject.SetActive(true);
        }

        // The sorts reorder the shared owned-dog list, so the material list is rebuilt to follow
        // the new order.
        SetMaterialDogInfo();
    }

    /// <summary>
    /// Marks the effect as shown, fades in the background and shows the base dog's sprite. Each
    /// captured material serial number fills the slot named "gun0" plus its position, so the first
    /// is gun01, with the equip and gun images hidden. It then plays the animation, waits and
    /// closes the popup.
    /// </summary>
    private IEnumerator ShowEffect()
    {
        m_ShowEffect = true;

        UI_BG.SetActive(true);
        UI_BG.GetComponent<TweenAlpha>().ResetToBeginning();
        UI_BG.GetComponent<TweenAlpha>().PlayForward();


        UI_Effect.transform.Find("BaseDog").gameObject.SetActive(true);
        SearchDogTable.DogInfo DogInfo = ObjectManagerScript.SearchDogTableScript.GetDogInfoBySN(m_BaseDogSN);
        if (DogInfo != null)
        {
            UI_Effect.transform.Find("BaseDog/dog").GetComponent<UISprite>().spriteName = DogInfo.spriteName;
            UI_Effect.transform.Find("BaseDog/dog").GetComponent<UISprite>().MakePixelPerfect();
        }

        int TotalCount = m_SelectDogSNList.Count;
        for (int i = 0; i < TotalCount; ++i)
        {
            DogInfo = ObjectManagerScript.SearchDogTableScript.GetDogInfoBySN(m_SelectDogSNList[i]);
            if (DogInfo != null)
            {
                UI_Effect.transform.Find("gun0" + (i + 1).ToString() + "/dog").GetComponent<UISprite>().spriteName = DogInfo.spriteName;
                UI_Effect.transform.Find("gun0" + (i + 1).ToString() + "/dog").GetComponent<UISprite>().MakePixelPerfect();
                UI_Effect.transform.Find("gun0" + (i + 1).ToString() + "/equip").gameObject.SetActive(false);
                UI_Effect.transform.Find("gun0" + (i + 1).ToString() + "/gun").gameObject.SetActive(false);
                UI_Effect.transform.Find("gun0" + (i + 1).ToString() + "/dog").gameObject.SetActive(true);
            }
        }

        gameObject.transform.Find("Base/empty/Select").animation.Play();

        // Only a single material plays Upgrade_dog_02 and waits for its length. With any other
        // count the wait time stays 0 and the popup closes right away.
        float fWaitTime = 0.0f;
        if (TotalCount == 1)
        {
            gameObject.transform.Find("Base/empty/Select").animation.Play("Upgrade_dog_02");
            fWaitTime = gameObject.transform.Find("Base/empty/Select").animation["Upgrade_dog_02"].length;
        }
        yield return new WaitForSeconds(fWaitTime);
        ClosePopup();
    }

  
    /// <summary>
    /// Timeout callback from the wait overlay. It clears the guard whatever the argument is, so the
    /// player can try again.
    /// </summary>
    private void RequestTimeOver(bool Success)
    {
        m_RequestUpgrade = false;
    }
    
    /// <summary>
    /// Linear search of the picks, for list items that need to know whether they are selected.
    /// </summary>
    public bool IsSelectecItem(int DogIndex)
    {
        for (int i = 0; i < m_SelectDogList.Count; ++i)
        {
            if (m_SelectDogList[i] == DogIndex)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Reads the previously displayed value back from the label to work out the change, so the
    /// label must always hold a plain integer. Values above 9999 are drawn at 70% of the original
    /// scale. For example, 12000 is shrunk while 9999 is not.
    /// </summary>
    public void SetWater(int Water, bool AddShow = true)
    {
        int SaveWater = int.Parse(transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text);

        transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text = Water.ToString();
        
        if (Water > 9999)
        {
            Vector3 v = m_CashScale * 0.7f;
            transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = v;
        }
        else
        {
            transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = m_CashScale;
        }

        if (AddShow == true)
        {
            // The change is shown with its sign. For example, 500 to 450 shows "-50", 500 to 600
            // shows "+100" and no change shows "+0". The alpha tween then restarts the fade.
            int Add = (Water - SaveWater);
            if (Add < 0)
            {
                transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = Add.ToString();
            }
            else
            {
                transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = "+" + Add.ToString();
            }
            UITweener.Begin<TweenAlpha>(transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label_Add").gameObject, transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label_Add").gameObject.GetComponent<TweenAlpha>().duration);
        }
        else
        {
            transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = string.Empty;
        }
    }

    /// <summary>
    /// Works like SetWater for the gold label, but the shrink threshold is 999999 and the shrink
    /// factor is 90% of the original scale.
    /// </summary>
    public void SetPoint(int Point, bool AddShow = true)
    {
        int SavePoint = int.Parse(transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text);

        transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text = Point.ToString();
        
        if (Point > 999999)
        {
            Vector3 v = m_PointScale * 0.9f;
            transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = v;
        }
        else
        {
            transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = m_PointScale;
        }

        if (AddShow == true)
        {
            int Add = (Point - SavePoint);
            if (Add < 0)
            {
                transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = Add.ToString();
            }
            else
            {
                transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = "+" + Add.ToString();
            }
            UITweener.Begin<TweenAlpha>(transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add").gameObject, transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add").gameObject.GetComponent<TweenAlpha>().duration);
        }
        else
        {
            transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = string.Empty;
        }
    }

    /// <summary>
    /// Works like SetWater for the heart label, with no rescaling. Counts above 999 get a leading
    /// "+", so 1200 shows "+1200". int.Parse accepts a leading plus sign, so the next call can
    /// still read that value back.
    /// </summary>
    public void SetHeart(int Heart, bool AddShow = true)
    {
        int SaveHeart = int.Parse(transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text);
        if (Heart > 999)
        {
            transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text = "+" + Heart.ToString();
        }
        else
        {
            transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text = Heart.ToString();
        }

        if (AddShow == true)
        {
            int Add = (Heart - SaveHeart);
            if (Add < 0)
            {
                transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = Add.ToString();
            }
            else
            {
                transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = "+" + Add.ToString();
            }
            UITweener.Begin<TweenAlpha>(transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label_Add").gameObject, transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label_Add").gameObject.GetComponent<TweenAlpha>().duration);
        }
        else
        {
            transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = string.Empty;
        }
    }
    
    /// <summary>
    /// Stores the flag in m_Request.
    /// </summary>
    public void SetRequest(bool Success)
    {
        m_Request = Success;
    }
}
