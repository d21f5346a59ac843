/// <summary>
/// Drives a popup for one search region. SetRegionIndex must be called before Open, which runs
/// LoadUI: it resets the dog selection and the request flag, then fills the header, the three
/// prediction bars and the dog panel from the region table and the player's stored search info.
/// Buttons send start, cancel, unlock or quick-complete requests to the server, and m_Request
/// blocks a second request until SetRequestComplete or a response handler clears it. Unlock and
/// cancel responses arrive through Process_Packet, update the stored data and redraw the panels. A
/// coroutine refreshes the remaining-time label every 30 seconds while m_State is 1.
/// </summary>
public class UIEHPopupSearchingRegion : UIEventHandler {
    private int m_Type;
    /// <summary>
    /// Region index used for every table lookup, stored-search lookup and server request in this
    /// popup.
    /// </summary>
    private int m_RegionNo;
    /// <summary>
    /// Copied from the stored search info in SetCommonInfo, or set to -1 when the region has no
    /// stored info. Each of the values 0, 1 and -1 selects its own button set and dog panel, and
    /// any other value leaves them as they were.
    /// </summary>
    private int m_State;
    /// <summary>
    /// Index into the player's dog list. A value of -1 means no dog is chosen, which
    /// On_StartSearch, SetPredictResult and SetSelectDogInfo all check.
    /// </summary>
    private int m_SelectDogIndex;
    /// <summary>
    /// Set before each server request and cleared through SetRequestComplete, so repeated taps
    /// while a request is pending are ignored.
    /// </summary>
    private bool m_Request;
    /// <summary>
    /// Price type and amount captured when a confirmation popup opens. UnlockSearch or
    /// QuickComplete reads them back when the player confirms.
    /// </summary>
    private int m_PriceType;
    private int m_Price;
    public UIEHPopupSearchingRegion() {
    }
    /// <summary>
    /// Blanks the labels, hides all stars, empties the bars and hides the three dog-panel children,
    /// so nothing from the prefab shows before LoadUI fills them in.
    /// </summary>
    protected override void Awake() {
        base.Awake();
        base.transform.Find("Base/Label_Name").gameObject.GetComponent<UILabel>().text = string.Empty;
        base.transform.Find("Base/Label_RegionInfo").gameObject.GetComponent<UILabel>().text = string.Empty;
        base.transform.FindChild("Base/Stars/01").gameObject.SetActive(false);
        base.transform.FindChild("Base/Stars/02").gameObject.SetActive(false);
        base.transform.FindChild("Base/Stars/03").gameObject.SetActive(false);
        base.transform.FindChild("Base/Stars/04").gameObject.SetActive(false);
        base.transform.FindChild("Base/Stars/05").gameObject.SetActive(false);
        base.transform.Find("Base/Label_CompleteTime").gameObject.GetComponent<UILabel>().text = string.Empty;
        base.transform.Find("Base/Bars/Bar01/02").GetComponent<UISprite>().fillAmount = 0f;
        base.transform.Find("Base/Bars/Bar02/02").GetComponent<UISprite>().fillAmount = 0f;
        base.transform.Find("Base/Bars/Bar03/02").GetComponent<UISprite>().fillAmount = 0f;
        base.transform.Find("Base/SelectDog/Dogs").gameObject.SetActive(false);
        base.transform.Find("Base/SelectDog/Select").gameObject.SetActive(false);
        base.transform.Find("Base/SelectDog/Lock").gameObject.SetActive(false);
        base.transform.Find("Base/Label_CompleteTime").gameObject.GetComponent<UILabel>().text = string.Empty;
    }
    private void Start() {
    }
    private void Update() {
    }
    public override void Initialize() {
        base.Initialize();
    }
    /// <summary>
    /// Loading runs as a coroutine on this object, so the popup must be active when Open is called.
    /// </summary>
    public override void Open() {
        base.StartCoroutine(LoadUI());
    }
    /// <summary>
    /// The order of calls matters. SetCommonInfo sets m_State and, for state 1, m_SelectDogIndex,
    /// and both SetPredictResult and SetSelectDogInfo read those values.
    /// </summary>
    private System.Collections.IEnumerator LoadUI() {
        if(!m_LoadUI) {
            m_LoadUI = true;
        }
        // Resetting here keeps a dog chosen during a previous opening from carrying over.
        // SetCommonInfo restores the selection for state 1.
        m_SelectDogIndex = -1;
        m_Request = false;
        SetCommonInfo();
        SetPredictResult();
        SetSelectDogInfo();
        // Starts the 30-second refresh of the remaining-time label.
        base.StartCoroutine(CheckDogSearchState());
        yield break;
    }
    public override void Close() {
    }
    /// <summary>
    /// Copies the depth the caller assigns onto this panel, which sets its draw order among the
    /// open popups.
    /// </summary>
    public override void SetOpenDepth(int CurrentDepth) {
        base.gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
    }
    /// <summary>
    /// Closes the popup through the popup manager and then deactivates the object. Deactivation
    /// also stops the coroutines started on it, including CheckDogSearchState.
    /// </summary>
    public void On_Close() {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
        m_PopupManger.ClosePopup(base.gameObject, true, false);
        base.gameObject.SetActive(false);
    }
    public void On_Yes() {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
        ClosePopup();
    }
    /// <summary>
    /// Shared by On_Yes and by the paths that dismiss this popup before they show a message or send
    /// the quick-complete request.
    /// </summary>
    public void ClosePopup() {
        m_PopupManger.ClosePopup(base.gameObject, true, false);
        base.gameObject.SetActive(false);
    }
    public void SetType(int Type) {
        m_Type = Type;
    }
    /// <summary>
    /// Must be called before Open, since LoadUI reads m_RegionNo.
    /// </summary>
    public void SetRegionIndex(int Index) {
        m_RegionNo = Index;
    }
    /// <summary>
    /// Fills the name, icon, description and grade stars from the region table. It then reads the
    /// player's stored search info to set m_State and to choose which of Button02 to Button05 are
    /// visible. If the region is missing from the table, nothing changes, including m_State.
    /// </summary>
    private void SetCommonInfo() {
        SearchDogTable.DogRegionInfo info = ObjectManagerScript.SearchDogTableScript.GetRegionInfoByIndex(m_RegionNo);
        if (info != null) {
            base.transform.Find("Base/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25049, info.RegionNo);
            base.transform.Find("Base/Stage Icon").GetComponent<UISprite>().spriteName = info.IconName;
            base.transform.Find("Base/Stage Icon").GetComponent<UISprite>().MakePixelPerfect();
            base.transform.Find("Base/Label_RegionInfo").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25148, info.RegionNo);
            MyDogSearchInfo.DogSearchInfo searchInfo = DataManager.Instance().m_MyDogSearchInfo.GetSearchInfoByRegionNo(m_RegionNo);
            // When stored info exists, the state comes from it. In state 1, the dog already
            // assigned to this region becomes the selection.
            if (searchInfo != null) {
                m_State = searchInfo.State;
                if (m_State == 1) {
                    m_SelectDogIndex = searchInfo.DogIndex;
                }
            }
            else {
                // A region with no stored info gets -1, which shows Button04 here and the Lock
                // child in SetSelectDogInfo.
                m_State = -1;
            }
            // Places the star row relative to the name label. Its x position shifts by a third of
            // the label's lineWidth minus 50; for example, a lineWidth of 300 moves it 300/3 - 50
            // = 50 to the right.
            UnityEngine.Vector3 localPosition = base.transform.Find("Base/Label_Name").localPosition;
            localPosition.x += base.transform.Find("Base/Label_Name").gameObject.GetComponent<UILabel>().lineWidth / 3 - 50f;
            base.transform.Find("Base/Stars").localPosition = localPosition;
            // All five stars are hidden first, and then the first Grade of them are turned on. A
            // grade outside 1 to 5 leaves every star hidden.
            base.transform.FindChild("Base/Stars/01").gameObject.SetActive(false);
            base.transform.FindChild("Base/Stars/02").gameObject.SetActive(false);
            base.transform.FindChild("Base/Stars/03").gameObject.SetActive(false);
            base.transform.FindChild("Base/Stars/04").gameObject.SetActive(false);
            base.transform.FindChild("Base/Stars/05").gameObject.SetActive(false);
            if (info.Grade == 1) {
                base.transform.FindChild("Base/Stars/01").gameObject.SetActive(true);
            }
            else if (info.Grade == 2) {
                base.transform.FindChild("Base/Stars/01").gameObject.SetActive(true);
                base.transform.FindChild("Base/Stars/02").gameObject.SetActive(true);
            }
            else if (info.Grade == 3) {
                base.transform.FindChild("Base/Stars/01").gameObject.SetActive(true);
                base.transform.FindChild("Base/Stars/02").gameObject.SetActive(true);
                base.transform.FindChild("Base/Stars/03").gameObject.SetActive(true);
            }
            else if (info.Grade == 4) {
                base.transform.FindChild("Base/Stars/01").gameObject.SetActive(true);
                base.transform.FindChild("Base/Stars/02").gameObject.SetActive(true);
                base.transform.FindChild("Base/Stars/03").gameObject.SetActive(true);
                base.transform.FindChild("Base/Stars/04").gameObject.SetActive(true);
            }
            else if (info.Grade == 5) {
                base.transform.FindChild("Base/Stars/01").gameObject.SetActive(true);
                base.transform.FindChild("Base/Stars/02").gameObject.SetActive(true);
                base.transform.FindChild("Base/Stars/03").gameObject.SetActive(true);
                base.transform.FindChild("Base/Stars/04").gameObject.SetActive(true);
                base.transform.FindChild("Base/Stars/05").gameObject.SetActive(true);
            }
            // State 0 shows only Button02, along with the full search duration for the region.
            if (m_State == 0) {
                base.transform.FindChild("Button02").gameObject.SetActive(true);
                base.transform.FindChild("Button03").gameObject.SetActive(false);
                base.transform.FindChild("Button04").gameObject.SetActive(false);
                base.transform.FindChild("Button05").gameObject.SetActive(false);
                // SearchTime is split as minutes. For example, 125 gives Hour 125/60 = 2 and Min
                // 125%60 = 5, which are padded to "02" and "05" for the format text.
                int SearchTime = info.SearchTime;
                int Hour = SearchTime / 60;
                int Min = SearchTime % 60;
                string Hour2 = Hour.ToString();
                string Min2 = Min.ToString();
                // Zero-padding applies only to values below 10, so 100 or more hours keep all
                // their digits.
                if (Hour < 10) {
                    Hour2 = "0" + Hour.ToString();
                }
                if (Min < 10) {
                    Min2 = "0" + Min.ToString();
                }
                base.transform.Find("Base/Label_CompleteTime").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25149, 0, new string[]{
                    Hour2,
                    Min2
                });
            }
            else if (m_State == 1) {
                // State 1 shows Button03 and Button05. For this state, SetSelectDogInfo writes the
                // remaining time to the label instead.
                base.transform.FindChild("Button02").gameObject.SetActive(false);
                base.transform.FindChild("Button03").gameObject.SetActive(true);
                base.transform.FindChild("Button04").gameObject.SetActive(false);
                base.transform.FindChild("Button05").gameObject.SetActive(true);
            }
            else if (m_State == -1) {
                // State -1 shows Button04 and the same full-duration text as state 0.
                base.transform.FindChild("Button02").gameObject.SetActive(false);
                base.transform.FindChild("Button03").gameObject.SetActive(false);
                base.transform.FindChild("Button04").gameObject.SetActive(true);
                base.transform.FindChild("Button05").gameObject.SetActive(false);
                int SearchTime2 = info.SearchTime;
                int Hour3 = SearchTime2 / 60;
                int Min3 = SearchTime2 % 60;
                string Hour4 = Hour3.ToString();
                string Min4 = Min3.ToString();
                if (Hour3 < 10) {
                    Hour4 = "0" + Hour3.ToString();
                }
                if (Min3 < 10) {
                    Min4 = "0" + Min3.ToString();
                }
                base.transform.Find("Base/Label_CompleteTime").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25149, 0, new string[]{
                    Hour4,
                    Min4
                });
            }
        }
    }
    /// <summary>
    /// Fills three bars from the selected dog's gold, weapon and equip abilities for this region.
    /// Each bar maps the ability against two thresholds: the first 65% of the bar covers 0 up to
    /// the Star02 value, the remaining 35% covers Star02 up to Star03, and at or above Star03 the
    /// bar is full.
    /// </summary>
    private void SetPredictResult() {
        // The bars are emptied first, so they stay empty when no dog is selected, when the state
        // is -1, or when any lookup returns null.
        base.transform.Find("Base/Bars/Bar01/02").GetComponent<UISprite>().fillAmount = 0f;
        base.transform.Find("Base/Bars/Bar02/02").GetComponent<UISprite>().fillAmount = 0f;
        base.transform.Find("Base/Bars/Bar03/02").GetComponent<UISprite>().fillAmount = 0f;
        if (m_State == 0 || m_State == 1) {
            SearchDogTable.DogRegionInfo regionInfo = ObjectManagerScript.SearchDogTableScript.GetRegionInfoByIndex(m_RegionNo);
            if (regionInfo != null && m_SelectDogIndex > -1) {
                MyDogList.MYDogInfo dogInfo = DataManager.Instance().m_MyDogList.GetMyDogInfoByIndex(m_SelectDogIndex);
                if (dogInfo != null) {
                    SearchDogTable.DogInfo info = ObjectManagerScript.SearchDogTableScript.GetDogInfoBySN(dogInfo.DogSN);
                    if (info != null) {
                        float gold = dogInfo.GetAllGoldAbility(m_RegionNo);
                        // For example, gold 50 with GoldStar02 at 100 fills 0.65 * 0.5 = 0.325 of
                        // the bar.
                        if (gold < regionInfo.GoldStar02) {
                            base.transform.Find("Base/Bars/Bar01/02").GetComponent<UISprite>().fillAmount = 0.65f * (gold / regionInfo.GoldStar02);
                        }
                        else if (gold < regionInfo.GoldStar03) {
                            base.transform.Find("Base/Bars/Bar01/02").GetComponent<UISprite>().fillAmount = 0.65f + 0.35f * ((gold - regionInfo.GoldStar02) / (regionInfo.GoldStar03 - regionInfo.GoldStar02));
                        }
                        else {
                            base.transform.Find("Base/Bars/Bar01/02").GetComponent<UISprite>().fillAmount = 1f;
                        }
                        // Weapon and equip use the same two-segment mapping, each with its own
                        // thresholds.
                        float weapon = dogInfo.GetAllWeaponAbility(m_RegionNo);
                        if (weapon < regionInfo.WeaponStar02) {
                            base.transform.Find("Base/Bars/Bar02/02").GetComponent<UISprite>().fillAmount = 0.65f * (weapon / regionInfo.WeaponStar02);
                        }
                        else if (weapon < regionInfo.WeaponStar03) {
                            base.transform.Find("Base/Bars/Bar02/02").GetComponent<UISprite>().fillAmount = 0.65f + 0.35f * ((weapon - regionInfo.WeaponStar02) / (regionInfo.WeaponStar03 - regionInfo.WeaponStar02));
                        }
                        else {
                            base.transform.Find("Base/Bars/Bar02/02").GetComponent<UISprite>().fillAmount = 1f;
                        }
                        float equip = dogInfo.GetAllEquipAbility(m_RegionNo);
                        if (equip < regionInfo.EquipStar02) {
                            base.transform.Find("Base/Bars/Bar03/02").GetComponent<UISprite>().fillAmount = 0.65f * (equip / regionInfo.EquipStar02);
                        }
                        else if (equip < regionInfo.EquipStar03) {
                            base.transform.Find("Base/Bars/Bar03/02").GetComponent<UISprite>().fillAmount = 0.65f + 0.35f * ((equip - regionInfo.EquipStar02) / (regionInfo.EquipStar03 - regionInfo.EquipStar02));
                        }
                        else {
                            base.transform.Find("Base/Bars/Bar03/02").GetComponent<UISprite>().fillAmount = 1f;
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Chooses which dog-panel child is visible from m_State and writes the remaining time in state
    /// 1. Then, if a dog is selected, it shows that dog's icon, grade label, name, level and up to
    /// two special-ability icons. It is called from LoadUI, from SetSelectDogIndex and from both
    /// response handlers.
    /// </summary>
    private void SetSelectDogInfo() {
        if (m_State == 0) {
            base.transform.Find("Base/SelectDog/Dogs").gameObject.SetActive(false);
            base.transform.Find("Base/SelectDog/Select").gameObject.SetActive(true);
            base.transform.Find("Base/SelectDog/Lock").gameObject.SetActive(false);
        }
        else if (m_State == 1) {
            base.transform.Find("Base/SelectDog/Dogs").gameObject.SetActive(true);
            base.transform.Find("Base/SelectDog/Select").gameObject.SetActive(false);
            base.transform.Find("Base/SelectDog/Lock").gameObject.SetActive(false);
            MyDogSearchInfo.DogSearchInfo searchInfo = DataManager.Instance().m_MyDogSearchInfo.GetSearchInfoByRegionNo(m_RegionNo);
            if (searchInfo != null) {
                // Seconds remaining until the stored completion time, clamped to 0 so a finished
                // search never shows a negative value.
                double time = searchInfo.CompleteTime - GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game);
                if (time < 0.0) {
                    time = 0.0;
                }
                // For example, 3725 seconds gives Time 62, so Hour is 1 and Min is 2, shown as
                // "01" and "02".
                int Time = (int)(time / 60.0);
                int Hour = Time / 60;
                int Min = Time % 60;
                // Less than a minute left would read 00:00, so the label shows 00:01 instead.
                if (Hour == 0 && Min == 0) {
                    Min = 1;
                }
                string Hour2 = Hour.ToString();
                string Min2 = Min.ToString();
                if (Hour < 10) {
                    Hour2 = "0" + Hour.ToString();
                }
                if (Min < 10) {
                    Min2 = "0" + Min.ToString();
                }
                base.transform.Find("Base/Label_CompleteTime").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25150, 0, new string[]{
                    Hour2,
                    Min2
                });
            }
        }
        else if (m_State == -1) {
            base.transform.Find("Base/SelectDog/Dogs").gameObject.SetActive(false);
            base.transform.Find("Base/SelectDog/Select").gameObject.SetActive(false);
            base.transform.Find("Base/SelectDog/Lock").gameObject.SetActive(true);
        }
        // This runs after the state branch and can override it. A valid selected dog forces Dogs
        // on and Select off, including in state 0 once SetSelectDogIndex has chosen a dog.
        if (m_SelectDogIndex > -1) {
            MyDogList.MYDogInfo dogInfo = DataManager.Instance().m_MyDogList.GetMyDogInfoByIndex(m_SelectDogIndex);
            if (dogInfo != null) {
                SearchDogTable.DogInfo info = ObjectManagerScript.SearchDogTableScript.GetDogInfoBySN(dogInfo.DogSN);
                if (info != null) {
                    base.transform.Find("Base/SelectDog/Dogs").gameObject.SetActive(true);
                    base.transform.Find("Base/SelectDog/Select").gameObject.SetActive(false);
                    base.transform.Find("Base/SelectDog/Dogs/DogIcon").GetComponent<UISprite>().spriteName = info.spriteName;
                    base.transform.Find("Base/SelectDog/Dogs/DogIcon").GetComponent<UISprite>().MakePixelPerfect();
                    // All four quality labels are hidden, and then only the one named after the
                    // dog's grade is shown and given the name. The grade therefore has to match
                    // one of the four children for the lookup to succeed.
                    base.transform.Find("Base/SelectDog/Dogs/Labels/LabelQuality01").gameObject.SetActive(false);
                    base.transform.Find("Base/SelectDog/Dogs/Labels/LabelQuality02").gameObject.SetActive(false);
                    base.transform.Find("Base/SelectDog/Dogs/Labels/LabelQuality03").gameObject.SetActive(false);
                    base.transform.Find("Base/SelectDog/Dogs/Labels/LabelQuality04").gameObject.SetActive(false);
                    base.transform.Find("Base/SelectDog/Dogs/Labels/LabelQuality0" + dogInfo.Grade).gameObject.SetActive(true);
                    base.transform.Find("Base/SelectDog/Dogs/Labels/LabelQuality0" + dogInfo.Grade + "/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25143, info.DogSN);
                    // The level text is the localized prefix, a space, and then the dog's level
                    // number.
                    base.transform.Find("Base/SelectDog/Dogs/Label_Exp").gameObject.GetComponent<UILabel>().text = (LocalizationTable.GetLocalizationText(2014, 0) + " ") + dogInfo.GetDogLv().ToString();
                    // A special ability of 0 hides its icon. A nonzero id whose table entry is
                    // missing leaves the icon in whatever state it already had.
                    if (dogInfo.GetSpecialAbility01() == 0) {
                        base.transform.Find("Base/SelectDog/Dogs/Icon/01").gameObject.SetActive(false);
                    }
                    else {
                        SearchDogTable.DogAbilityDesc ability = ObjectManagerScript.SearchDogTableScript.GetAbilityInfo((int)dogInfo.GetSpecialAbility01());
                        if (ability != null) {
                            base.transform.Find("Base/SelectDog/Dogs/Icon/01").gameObject.SetActive(true);
                            base.transform.Find("Base/SelectDog/Dogs/Icon/01").GetComponent<UISprite>().spriteName = ability.IconNameMini;
                            base.transform.Find("Base/SelectDog/Dogs/Icon/01").GetComponent<UISprite>().MakePixelPerfect();
                        }
                    }
                    if (dogInfo.GetSpecialAbility02() == 0) {
                        base.transform.Find("Base/SelectDog/Dogs/Icon/02").gameObject.SetActive(false);
                    }
                    else {
                        SearchDogTable.DogAbilityDesc ability2 = ObjectManagerScript.SearchDogTableScript.GetAbilityInfo((int)dogInfo.GetSpecialAbility02());
                        if (ability2 != null) {
                            base.transform.Find("Base/SelectDog/Dogs/Icon/02").gameObject.SetActive(true);
                            base.transform.Find("Base/SelectDog/Dogs/Icon/02").GetComponent<UISprite>().spriteName = ability2.IconNameMini;
                            base.transform.Find("Base/SelectDog/Dogs/Icon/02").GetComponent<UISprite>().MakePixelPerfect();
                        }
                    }
                }
            }
        }
    }
    private void On_BuyDog() {
        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_Buys(0);
    }
    /// <summary>
    /// With no dog selected, a message popup opens instead of sending a request. Otherwise the
    /// start request is sent once, and a wait-loading popup opens with SetRequestComplete as its
    /// close callback.
    /// </summary>
    private void On_StartSearch() {
        if (m_SelectDogIndex == -1) {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25268, 0), null, false);
        }
        else {
            // Ignored while an earlier request is still pending.
            if (m_Request) {
                return;
            }
            m_Request = true;
            CSDataProcessor.Instance().RequestDogSearchStart(m_RegionNo, m_SelectDogIndex);
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, new UIEHPopupWaitLoading.delegatePopupClose(SetRequestComplete));
        }
    }
    /// <summary>
    /// If the stored completion time has already passed, the popup closes and a message is shown
    /// instead of the cancel confirmation. If there is no stored info, the confirmation still
    /// opens.
    /// </summary>
    private void On_CancelSearch() {
        MyDogSearchInfo.DogSearchInfo searchInfo = DataManager.Instance().m_MyDogSearchInfo.GetSearchInfoByRegionNo(m_RegionNo);
        if (searchInfo != null) {
            double time = searchInfo.CompleteTime - GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game);
            if (time < 0.0) {
                ClosePopup();
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25269, 0), null, false);
                return;
            }
        }
        // CancelSearch runs only if the player confirms in that popup.
        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopSearchingCancel(m_RegionNo, new UIEHPopupBasic02.delegateResult(CancelSearch));
    }
    /// <summary>
    /// Sends the cancel request. The S2C_DOGSEARCH_CANCEL_RES response is handled in
    /// Process_DogSearchCancel.
    /// </summary>
    private void CancelSearch() {
        if (m_Request) {
            return;
        }
        m_Request = true;
        CSDataProcessor.Instance().RequestDogSearchCancel(m_RegionNo);
        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, new UIEHPopupWaitLoading.delegatePopupClose(SetRequestComplete));
    }
    /// <summary>
    /// The dog chooser opens only in state 0; taps in any other state do nothing.
    /// </summary>
    private void On_SelectDog() {
        if (m_State == 0) {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopSearchingChooseDog();
        }
    }
    /// <summary>
    /// Redraws the dog panel and the bars for the new index. m_State keeps the value from the last
    /// SetCommonInfo call.
    /// </summary>
    public void SetSelectDogIndex(int Index) {
        m_SelectDogIndex = Index;
        SetSelectDogInfo();
        SetPredictResult();
    }
    /// <summary>
    /// Records the price type and amount before showing the confirmation, because UnlockSearch
    /// reads them from the fields. A positive price picks a message by type (GOLD or WATER), and
    /// any other type with a positive price shows nothing. A price of zero or less clears both
    /// fields and shows a third message.
    /// </summary>
    private void On_SearchUnlock() {
        SearchDogTable.DogRegionInfo regionInfo = ObjectManagerScript.SearchDogTableScript.GetRegionInfoByIndex(m_RegionNo);
        if (regionInfo != null) {
            if (regionInfo.Price > 0) {
                m_PriceType = regionInfo.PriceType;
                m_Price = regionInfo.Price;
                if (regionInfo.PriceType == CommonDefine.ItemPriceTypeDef.GOLD) {
                    ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25314, 0, new string[]{
                        regionInfo.Price.ToString()
                    }), new UIEHPopupBasic02.delegateResult(UnlockSearch), null, "취소", "확인", false);
                }
                else if (regionInfo.PriceType == CommonDefine.ItemPriceTypeDef.WATER) {
                    ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25315, 0, new string[]{
                        regionInfo.Price.ToString()
                    }), new UIEHPopupBasic02.delegateResult(UnlockSearch), null, "취소", "확인", false);
                }
            }
            else {
                m_PriceType = 0;
                m_Price = 0;
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25316, 0), new UIEHPopupBasic02.delegateResult(UnlockSearch), null, "취소", "확인", false);
            }
        }
    }
    /// <summary>
    /// Does nothing while a request is pending, or when a positive price fails CheckPrice. Only
    /// after both checks pass are the unlock request and the wait popup sent.
    /// </summary>
    private void UnlockSearch() {
        if (m_Request) {
            return;
        }
        if (m_Price > 0 && !ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(m_PriceType, m_Price)) {
            return;
        }
        m_Request = true;
        CSDataProcessor.Instance().RequestDogSearchUnlockRegion(m_RegionNo);
        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, new UIEHPopupWaitLoading.delegatePopupClose(SetRequestComplete));
    }
    /// <summary>
    /// Sets m_Request to the flag passed in. The response handlers pass false so that the next
    /// request is allowed.
    /// </summary>
    public void SetRequestComplete(bool flag) {
        m_Request = flag;
    }
    /// <summary>
    /// The price is reset first, so stale unlock values never reach QuickComplete. A search that
    /// has already finished closes the popup and shows a message. Otherwise the price comes from
    /// the whole hours left (for example, 3725 seconds gives Hour 1), and a confirmation shows it
    /// with type 0. With no stored info, nothing opens.
    /// </summary>
    private void On_QuickComplete() {
        m_PriceType = 0;
        m_Price = 0;
        MyDogSearchInfo.DogSearchInfo searchInfo = DataManager.Instance().m_MyDogSearchInfo.GetSearchInfoByRegionNo(m_RegionNo);
        if (searchInfo != null) {
            double time = searchInfo.CompleteTime - GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game);
            if (time < 0.0) {
                ClosePopup();
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25269, 0), null, false);
                return;
            }
            int Time = (int)(time / 60.0);
            int Hour = Time / 60;
            m_PriceType = 0;
            m_Price = ObjectManagerScript.SearchDogTableScript.GetQuikCompletePrice(Hour);
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic03(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25270, 0), m_PriceType, m_Price, LocalizationTable.GetLocalizationText(25271, 0), new UIEHPopupBasic03.delegateResult(QuickComplete), null);
        }
    }
    /// <summary>
    /// Uses the same guards as UnlockSearch. This popup is closed before the complete request is
    /// sent, with 1 passed as the second argument.
    /// </summary>
    private void QuickComplete() {
        if (m_Request) {
            return;
        }
        if (m_Price > 0 && !ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(m_PriceType, m_Price)) {
            return;
        }
        m_Request = true;
        ClosePopup();
        CSDataProcessor.Instance().RequestDogSearchUpdateComplete(m_RegionNo, 1);
        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, new UIEHPopupWaitLoading.delegatePopupClose(SetRequestComplete));
    }
    /// <summary>
    /// Response handling runs in a coroutine so it can wait out the loading popup's close delay
    /// before touching the UI.
    /// </summary>
    public override void Process_Packet(RecvPacket packet) {
        base.StartCoroutine(Process_Packet2(packet));
    }
    /// <summary>
    /// Only unlock and cancel responses are acted on. Any other command ends the coroutine with no
    /// effect.
    /// </summary>
    private System.Collections.IEnumerator Process_Packet2(RecvPacket packet) {
        if (packet.GetPacketCommand() == EPacketNum.S2C_DOGSEARCH_UNLOCK_REGION_RES) {
            // Close_WaitLoading returns how long to wait, and the handler runs only after that
            // delay.
            float delayTime = m_PopupManger.Close_WaitLoading(true);
            yield return new UnityEngine.WaitForSeconds(delayTime);
            Process_DogSearchUnlockRegion(packet);
        }
        else if (packet.GetPacketCommand() == EPacketNum.S2C_DOGSEARCH_CANCEL_RES) {
            float delayTime2 = m_PopupManger.Close_WaitLoading(true);
            yield return new UnityEngine.WaitForSeconds(delayTime2);
            Process_DogSearchCancel(packet);
        }
        yield break;
    }
    /// <summary>
    /// Fields are read in a fixed order: the result, then on success the price flag, price type and
    /// amount, then the region, dog index and state. A result other than 1 reads nothing more and
    /// only clears m_Request.
    /// </summary>
    private void Process_DogSearchUnlockRegion(RecvPacket packet) {
        int result = int.Parse(packet.Read());
        if (result == 1) {
            int PriceFlag = int.Parse(packet.Read());
            int PriceType = int.Parse(packet.Read());
            int Point = int.Parse(packet.Read());
            // When the price flag is 1, the amount is stored through SetGamePoint for GOLD or
            // SetGameCash for WATER. It is also pushed to the main screen handler when that
            // handler exists.
            if (PriceFlag == 1) {
                if (PriceType == CommonDefine.ItemPriceTypeDef.GOLD) {
                    DataManager.Instance().m_MyUserInfo.SetGamePoint(Point);
                    if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null) {
                        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(Point);
                    }
                }
                else if (PriceType == CommonDefine.ItemPriceTypeDef.WATER) {
                    DataManager.Instance().m_MyUserInfo.SetGameCash(Point);
                    if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null) {
                        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(Point);
                    }
                }
            }
            int RegionNo = int.Parse(packet.Read());
            int DogIndex = int.Parse(packet.Read());
            int State = int.Parse(packet.Read());
            // A new entry with both times set to zero is added for the region. The region list
            // popup is refreshed before this popup redraws from the new state.
            MyDogSearchInfo.DogSearchInfo info = new MyDogSearchInfo.DogSearchInfo();
            info.SearchRegion = RegionNo;
            info.DogIndex = DogIndex;
            info.State = State;
            info.StartTime = 0.0;
            info.CompleteTime = 0.0;
            DataManager.Instance().m_MyDogSearchInfo.AddSearchInfo(info);
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Searching.GetComponent<UIEHPopupSearching>().RefreshRegion(RegionNo);
            SetCommonInfo();
            SetPredictResult();
            SetSelectDogInfo();
        }
        SetRequestComplete(false);
    }
    /// <summary>
    /// On success, the stored entry for the returned region is updated with zeros and both the
    /// region and dog views of the list popup are refreshed. The selection is then cleared before
    /// redrawing, so the bars come out empty and the selected-dog details are skipped.
    /// </summary>
    private void Process_DogSearchCancel(RecvPacket packet) {
        int result = int.Parse(packet.Read());
        if (result == 1) {
            int RegionNo = int.Parse(packet.Read());
            DataManager.Instance().m_MyDogSearchInfo.UpdateSearchInfo(RegionNo, 0, 0, 0.0, 0.0);
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Searching.GetComponent<UIEHPopupSearching>().RefreshRegion(RegionNo);
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Searching.GetComponent<UIEHPopupSearching>().RefreshDog();
            m_SelectDogIndex = -1;
            SetCommonInfo();
            SetPredictResult();
            SetSelectDogInfo();
        }
        SetRequestComplete(false);
    }
    /// <summary>
    /// Waits 30 seconds before the first refresh, since LoadUI has just drawn the label. After that
    /// it refreshes every 30 seconds until the object is deactivated or the coroutine is stopped.
    /// </summary>
    public System.Collections.IEnumerator CheckDogSearchState() {
        yield return new UnityEngine.WaitForSeconds(30f);
        while (true) {
            UpdateState();
            yield return new UnityEngine.WaitForSeconds(30f);
        }
    }
    /// <summary>
    /// Repeats the remaining-time formatting from SetSelectDogInfo, only when m_State is 1. A
    /// completion time that has already passed clamps to 0 and shows as one minute.
    /// </summary>
    private void UpdateState() {
        if (m_State == 1) {
            MyDogSearchInfo.DogSearchInfo searchInfo = DataManager.Instance().m_MyDogSearchInfo.GetSearchInfoByRegionNo(m_RegionNo);
            if (searchInfo != null) {
                double time = searchInfo.CompleteTime - GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game);
                if (time < 0.0) {
                    time = 0.0;
                }
                int Time = (int)(time / 60.0);
                int Hour = Time / 60;
                int Min = Time % 60;
                if (Hour == 0 && Min == 0) {
                    Min = 1;
                }
                string Hour2 = Hour.ToString();
                string Min2 = Min.ToString();
                if (Hour < 10) {
                    Hour2 = "0" + Hour.ToString();
                }
                if (Min < 10) {
                    Min2 = "0" + Min.ToString();
                }
                base.transform.Find("Base/Label_CompleteTime").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25150, 0, new string[]{
                    Hour2,
                    Min2
                });
            }
        }
    }
}
