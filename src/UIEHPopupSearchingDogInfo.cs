/*
 * Shows one owned dog from the search feature in a popup: its name, icon, three base ability bars,
 * grade label, level, experience gauge and up to two special ability slots, with buttons that
 * depend on a display mode. Callers set the mode with SetType and the dog with SetDogIndex, then
 * Open starts LoadUI. LoadUI resets the buttons and calls SetCommonInfo, then SetAbilityInfo, then
 * the full-level effect. Sell, select and upgrade handlers act on the cached index, level and
 * grade. A sell request goes through CSDataProcessor, and its reply comes back through
 * Process_Packet. m_Request blocks repeat sells until LoadUI or SetRequest clears it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class UIEHPopupSearchingDogInfo : UIEventHandler
{
    /// <summary>
    /// Effect object that ShowEffect shows for one second; LoadUI hides it on every open.
    /// </summary>
    public GameObject UI_EFFECT;

    /// <summary>
    /// True only while the ShowEffect coroutine is between starting the effect and hiding it again.
    /// </summary>
    bool m_ShowEffect;

    /// <summary>
    /// Index of the dog in the owned list, used for lookups, the searching check, the sell request,
    /// the select hand-off and the upgrade popup; set through SetDogIndex before Open.
    /// </summary>
    int m_DogIndex;
    /// <summary>
    /// Display mode read by LoadUI, SetCommonInfo and SetAbilityInfo to pick buttons and where
    /// ability values are written; set through SetType before Open.
    /// </summary>
    CommonDefine.EDogInfoMode m_Type;

    /// <summary>
    /// Cleared when the dog is currently out on a search, which blocks sell, upgrade and select.
    /// Only SetCommonInfo writes it, and only after both lookups succeed, so a failed lookup keeps
    /// the earlier value.
    /// </summary>
    bool m_SelectEnable;
    /// <summary>
    /// Level cached by SetCommonInfo; On_UpgradeDis compares it with MAX_Dog_Default_Lv.
    /// </summary>
    int m_DogLv;
    /// <summary>
    /// Grade cached by SetCommonInfo; On_Sell uses it to look up the sell price.
    /// </summary>
    int m_DogGrade;
    /// <summary>
    /// Reused list that Sell clears and fills with the single current index before each request.
    /// </summary>
    List<int> m_SellList = new List<int>();

    /// <summary>
    /// Guard against sending a second sell request. Sell sets it; LoadUI clears it on open, and
    /// SetRequest lets other code clear it.
    /// </summary>
    bool m_Request;

    protected override void Awake()
    {
        base.Awake();

        // Blanks labels and empties bars so nothing shows before SetCommonInfo fills them.
        transform.Find("Base/Label_Name").gameObject.GetComponent<UILabel>().text = string.Empty;
        transform.Find("Base/Bars/Bar01/02").GetComponent<UISprite>().fillAmount = 0;
        transform.Find("Base/Bars/Bar02/02").GetComponent<UISprite>().fillAmount = 0;
        transform.Find("Base/Bars/Bar03/02").GetComponent<UISprite>().fillAmount = 0;

        transform.Find("Base/Bars/GaugeCount 01").gameObject.GetComponent<UILabel>().text = string.Empty;
        transform.Find("Base/Bars/GaugeCount 02").gameObject.GetComponent<UILabel>().text = string.Empty;
        transform.Find("Base/Bars/GaugeCount 03").gameObject.GetComponent<UILabel>().text = string.Empty;

        transform.Find("Base/Dogs/Level").gameObject.GetComponent<UILabel>().text = string.Empty;
        transform.Find("Base/Exp/Label_Exp").gameObject.GetComponent<UILabel>().text = string.Empty;

        transform.Find("Base/Skills/01/Label_Name").gameObject.GetComponent<UILabel>().text = string.Empty;
        transform.Find("Base/Skills/01/Label_Desc").gameObject.GetComponent<UILabel>().text = string.Empty;
        transform.Find("Base/Skills/01/Label_Unit").gameObject.GetComponent<UILabel>().text = string.Empty;

        transform.Find("Base/Skills/02/Label_Name").gameObject.GetComponent<UILabel>().text = string.Empty;
        transform.Find("Base/Skills/02/Label_Desc").gameObject.GetComponent<UILabel>().text = string.Empty;
        transform.Find("Base/Skills/02/Label_Unit").gameObject.GetComponent<UILabel>().text = string.Empty;

        // Empty-slot labels start hidden; SetAbilityInfo turns them on for dogs below level 10.
        transform.Find("Base/Skills/01/Label_Empty").gameObject.SetActive(false);
        transform.Find("Base/Skills/02/Label_Empty").gameObject.SetActive(false);

    }

    void Start()
    {

    }

    void Update()
    {
    }

    public override void Initialize()
    {
        base.Initialize();
    }

    public override void Open()
    {
        StartCoroutine(LoadUI());
    }

    IEnumerator LoadUI()
    {
        // m_LoadUI comes from the base class; nothing here is loaded lazily, and the coroutine
        // ends in the same frame at yield break.
        if (!m_LoadUI)
        {
            m_LoadUI = true;
        }
        // Deactivating the popup stops its coroutines, so an effect cut off by closing could stay
        // visible; hiding it here clears that.
        UI_EFFECT.SetActive(false);
        m_ShowEffect = false;
        m_Request = false;
        // Button03 is always on; the rest start off and SetCommonInfo and SetAbilityInfo switch
        // them on by mode and level.
        transform.FindChild("Button01").gameObject.SetActive(false);
        transform.FindChild("Button02").gameObject.SetActive(false);
        transform.FindChild("Button03").gameObject.SetActive(true);
        transform.FindChild("Button04").gameObject.SetActive(false);
        transform.FindChild("Button05").gameObject.SetActive(false);
        transform.FindChild("Button06").gameObject.SetActive(false);

        // Order matters: SetCommonInfo sets Button04/05/06 by mode only, and SetAbilityInfo then
        // overrides them by level, so swapping the calls would lose the level-based choice.
        SetCommonInfo();
        SetAbilityInfo();
        if (m_Type == CommonDefine.EDogInfoMode.UI_LVFULL)
        {
            ShowAbilityEffect();
        }

        yield break;
    }

    public override void Close()
    {
    }

    //팝업
    public override void SetOpenDepth(int CurrentDepth)
    {
        // Takes the depth the popup manager passes so this panel's draw order follows the popup
        // stack.
        gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
    }

    public void On_Close()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
        ClosePopup();
    }

    public void ClosePopup()
    {
        // Notifies the popup manager before deactivating, which also stops any running effect
        // coroutine.
        m_PopupManger.ClosePopup(gameObject, true);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Behaves exactly like On_Close: click sound, then close.
    /// </summary>
    public void On_Yes()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
        ClosePopup();
    }

    public void SetType(CommonDefine.EDogInfoMode Type)
    {
        m_Type = Type;
    }

    public void SetDogIndex(int Index)
    {
        m_DogIndex = Index;
    }

    void SetCommonInfo()
    {
        // If the index has no dog, the whole method does nothing and the screen keeps the blanks
        // from Awake or the previous dog's data.
        MyDogList.MYDogInfo dogInfo = DataManager.Instance().m_MyDogList.GetMyDogInfoByIndex(m_DogIndex);

        if (dogInfo != null)
        {
            SearchDogTable.DogInfo DogInfo = (ObjectManagerScript.SearchDogTableScript.GetDogInfoBySN(dogInfo.DogSN));

            if (DogInfo != null)
            {
                // Name text comes from the localization table, keyed by entry 25143 and the dog's
                // serial number.
                transform.Find("Base/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25143, DogInfo.DogSN);
                transform.Find("Base/Dogs/Dog Icon").GetComponent<UISprite>().spriteName = DogInfo.spriteName;
                transform.Find("Base/Dogs/Dog Icon").GetComponent<UISprite>().MakePixelPerfect();
                // Each bar fills in proportion to 140, e.g. a base ability of 70 gives 70 / 140 =
                // 0.5, a half bar.
                transform.Find("Base/Bars/Bar01/02").GetComponent<UISprite>().fillAmount = (float)dogInfo.GetDefaultAbilityValue01() / 140f;
                transform.Find("Base/Bars/Bar02/02").GetComponent<UISprite>().fillAmount = (float)dogInfo.GetDefaultAbilityValue02() / 140f;
                transform.Find("Base/Bars/Bar03/02").GetComponent<UISprite>().fillAmount = (float)dogInfo.GetDefaultAbilityValue03() / 140f;

                transform.Find("Base/Bars/GaugeCount 01").gameObject.GetComponent<UILabel>().text = dogInfo.GetDefaultAbilityValue01().ToString();
                transform.Find("Base/Bars/GaugeCount 02").gameObject.GetComponent<UILabel>().text = dogInfo.GetDefaultAbilityValue02().ToString();
                transform.Find("Base/Bars/GaugeCount 03").gameObject.GetComponent<UILabel>().text = dogInfo.GetDefaultAbilityValue03().ToString();

                // All four quality labels are hidden, then the one named from Grade is shown;
                // grade 2 gives "LabelQuality02". A grade with no matching child makes Find return
                // null and the next call throw.
                transform.Find("Base/Dogs/Labels/LabelQuality01").gameObject.SetActive(false);
                transform.Find("Base/Dogs/Labels/LabelQuality02").gameObject.SetActive(false);
                transform.Find("Base/Dogs/Labels/LabelQuality03").gameObject.SetActive(false);
                transform.Find("Base/Dogs/Labels/LabelQuality04").gameObject.SetActive(false);

                transform.Find("Base/Dogs/Labels/LabelQuality0" + dogInfo.Grade.ToString()).gameObject.SetActive(true);
                transform.Find("Base/Dogs/Level").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2014) + " " + dogInfo.GetDogLv().ToString();

                // Cached for On_Sell and On_UpgradeDis, which run later without looking the dog up
                // again.
                m_DogGrade = dogInfo.Grade;
                m_DogLv = dogInfo.GetDogLv();

                // At level 10 or above the label shows localization entry 25144 instead of
                // numbers, and both experience gauges are filled.
                if (dogInfo.GetDogLv() >= 10)
                {
                    transform.Find("Base/Exp/Label_Exp").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25144);

                    transform.Find("Base/Exp/Guage02").GetComponent<UISprite>().fillAmount = 100;
                    transform.Find("Base/Exp/Guage03").GetComponent<UISprite>().fillAmount = 100;
                }
                else
                {
                    // Experience is shown relative to the current level band, e.g. min 100, max
                    // 250, Exp 160 gives the label "60/150" and a fill of 60 / 150 = 0.4.
                    float minExp = ObjectManagerScript.SearchDogTableScript.GetMinExp(dogInfo.Grade, dogInfo.GetDogLv());
                    float maxExp = ObjectManagerScript.SearchDogTableScript.GetMaxExp(dogInfo.Grade, dogInfo.GetDogLv());

                    transform.Find("Base/Exp/Label_Exp").gameObject.GetComponent<UILabel>().text = ((int)(dogInfo.Exp - minExp)).ToString() + "/" + ((int)(maxExp - minExp)).ToString();
                    transform.Find("Base/Exp/Guage02").GetComponent<UISprite>().fillAmount = (dogInfo.Exp - minExp) / (maxExp - minExp);
                    transform.Find("Base/Exp/Guage03").GetComponent<UISprite>().fillAmount = 0;
                }
                // DEFAULT, LVFULL and LVUP all show Button01 and Button04, while SELECT shows only
                // Button02; any other mode keeps the layout LoadUI set.
                if (m_Type == CommonDefine.EDogInfoMode.UI_DEFAULT)
                {
                    transform.FindChild("Button01").gameObject.SetActive(true);
                    transform.FindChild("Button02").gameObject.SetActive(false);
                    transform.FindChild("Button04").gameObject.SetActive(true);
                    transform.FindChild("Button05").gameObject.SetActive(false);
                    transform.FindChild("Button06").gameObject.SetActive(false);
                }
                else if (m_Type == CommonDefine.EDogInfoMode.UI_SELECT)
                {
                    transform.FindChild("Button01").gameObject.SetActive(false);
                    transform.FindChild("Button02").gameObject.SetActive(true);
                    transform.FindChild("Button04").gameObject.SetActive(false);
                    transform.FindChild("Button05").gameObject.SetActive(false);
                    transform.FindChild("Button06").gameObject.SetActive(false);
                }
                else if (m_Type == CommonDefine.EDogInfoMode.UI_LVFULL)
                {
                    transform.FindChild("Button01").gameObject.SetActive(true);
                    transform.FindChild("Button02").gameObject.SetActive(false);
                    transform.FindChild("Button04").gameObject.SetActive(true);
                    transform.FindChild("Button05").gameObject.SetActive(false);
                    transform.FindChild("Button06").gameObject.SetActive(false);
                }
                else if (m_Type == CommonDefine.EDogInfoMode.UI_LVUP)
                {
                    transform.FindChild("Button01").gameObject.SetActive(true);
                    transform.FindChild("Button02").gameObject.SetActive(false);
                    transform.FindChild("Button04").gameObject.SetActive(true);
                    transform.FindChild("Button05").gameObject.SetActive(false);
                    transform.FindChild("Button06").gameObject.SetActive(false);
                }

                // The dog can be acted on unless the search info reports it as currently
                // searching.
                m_SelectEnable = true;
                if (DataManager.Instance().m_MyDogSearchInfo.IsSeachingDog(m_DogIndex) == true)
                {
                    m_SelectEnable = false;
                }
            }
        }

    }




    void SetAbilityInfo()
    {
        // Both slots, including red arrows and red labels, are cleared first so no previous dog's
        // ability stays visible.
        transform.Find("Base/Skills/01/Label_Name").gameObject.GetComponent<UILabel>().text = string.Empty;
        transform.Find("Base/Skills/01/Label_Desc").gameObject.GetComponent<UILabel>().text = string.Empty;
        transform.Find("Base/Skills/01/Label_Unit").gameObject.GetComponent<UILabel>().text = string.Empty;
        transform.Find("Base/Skills/01/Red_Arrow").gameObject.SetActive(false);
        transform.Find("Base/Skills/01/Label_Red").gameObject.GetComponent<UILabel>().text = string.Empty;
        transform.Find("Base/Skills/01/Skill Icon").gameObject.SetActive(false);

        transform.Find("Base/Skills/02/Label_Name").gameObject.GetComponent<UILabel>().text = string.Empty;
        transform.Find("Base/Skills/02/Label_Desc").gameObject.GetComponent<UILabel>().text = string.Empty;
        transform.Find("Base/Skills/02/Label_Unit").gameObject.GetComponent<UILabel>().text = string.Empty;
        transform.Find("Base/Skills/02/Red_Arrow").gameObject.SetActive(false);
        transform.Find("Base/Skills/02/Label_Red").gameObject.GetComponent<UILabel>().text = string.Empty;
        transform.Find("Base/Skills/02/Skill Icon").gameObject.SetActive(false);

        SearchDogTable.DogAbilityDesc dogInfo;
        MyDogList.MYDogInfo myDogInfo = DataManager.Instance().m_MyDogList.GetMyDogInfoByIndex(m_DogIndex);

        if (myDogInfo != null)
        {
            // 10 레벨 미만일땐 보여주기만 한다 ... 
            if (myDogInfo.GetDogLv() < 10)
            {
                transform.Find("Base/Skills/01/Label_Empty").gameObject.SetActive(true);
                transform.Find("Base/Skills/02/Label_Empty").gameObject.SetActive(true);

                // Grade 1 dogs show the empty label only in the first slot; the second stays
                // hidden.
                if(myDogInfo.Grade == 1)
                {
                    transform.Find("Base/Skills/02/Label_Empty").gameObject.SetActive(false);
                }

                // In these three modes a dog under level 10 gets Button05 instead of Button04.
                // SELECT mode keeps Button02 from SetCommonInfo.
                if (m_Type == CommonDefine.EDogInfoMode.UI_DEFAULT || m_Type == CommonDefine.EDogInfoMode.UI_LVFULL || m_Type == CommonDefine.EDogInfoMode.UI_LVUP)
                {
                    transform.FindChild("Button04").gameObject.SetActive(false);
                    transform.FindChild("Button05").gameObject.SetActive(true);
                    transform.FindChild("Button06").gameObject.SetActive(false);
                }
            }
            else
            {
                // From level 10 on, the empty labels are hidden and real ability data, if any,
                // fills the slots.
                transform.Find("Base/Skills/01/Label_Empty").gameObject.SetActive(false);
                transform.Find("Base/Skills/02/Label_Empty").gameObject.SetActive(false);

                if (m_Type == CommonDefine.EDogInfoMode.UI_DEFAULT || m_Type == CommonDefine.EDogInfoMode.UI_LVFULL || m_Type == CommonDefine.EDogInfoMode.UI_LVUP)
                {
                    transform.FindChild("Button05").gameObject.SetActive(false);

                    // At MAX_Dog_Lv, Button06 replaces Button04; below it Button04 stays.
                    if (myDogInfo.GetDogLv() == CommonDefine.MAX_Dog_Lv)
                    {
                        transform.FindChild("Button04").gameObject.SetActive(false);
                        transform.FindChild("Button06").gameObject.SetActive(true);
                    }
                    else
                    {
                        transform.FindChild("Button04").gameObject.SetActive(true);
                        transform.FindChild("Button06").gameObject.SetActive(false);
                    }
                }


                // An ability id of 0 means the slot has no ability, so it stays blank and
                // iconless.
                if (myDogInfo.GetSpecialAbility01() == 0)
                {
                    transform.Find("Base/Skills/01/Label_Name").gameObject.GetComponent<UILabel>().text = string.Empty;
                    transform.Find("Base/Skills/01/Label_Desc").gameObject.GetComponent<UILabel>().text = string.Empty;
                    transform.Find("Base/Skills/01/Label_Unit").gameObject.GetComponent<UILabel>().text = string.Empty;
                    transform.Find("Base/Skills/01/Skill Icon").gameObject.SetActive(false);
                }
                else
                {
                    // If the table has no entry for this id, the slot keeps the cleared state from
                    // the top of the method.
                    dogInfo = ObjectManagerScript.SearchDogTableScript.GetAbilityInfo((int)myDogInfo.GetSpecialAbility01());
                    if (dogInfo != null)
                    {
                        //능력치는 뒷번호는 같고 앞 숫자만 바뀌므로 뒤의 Index를 가져온다.
                        transform.Find("Base/Skills/01/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25145, dogInfo.AbilityNo);
                        transform.Find("Base/Skills/01/Label_Desc").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25146, dogInfo.AbilityNo);
                        
                        // In LVUP mode the value goes to Label_Red instead of Label_Unit;
                        // Red_Arrow is not turned back on here.
                        if (m_Type == CommonDefine.EDogInfoMode.UI_LVUP)
                        {
                            transform.Find("Base/Skills/01/Label_Red").gameObject.GetComponent<UILabel>().text = ObjectManagerScript.UIManagerScript.GetUICommon().GetDogAbilityValue(dogInfo.Unit, (int)myDogInfo.GetSpecialAbilityValue01());
                        }
                        else
                        {
                            transform.Find("Base/Skills/01/Label_Unit").gameObject.GetComponent<UILabel>().text = ObjectManagerScript.UIManagerScript.GetUICommon().GetDogAbilityValue(dogInfo.Unit, (int)myDogInfo.GetSpecialAbilityValue01());
                        }
                        transform.Find("Base/Skills/01/Skill Icon").gameObject.SetActive(true);
                        // The icon sprite comes from the ability table row, resized to its native
                        // pixel size.
                        transform.Find("Base/Skills/01/Skill Icon").GetComponent<UISprite>().spriteName = dogInfo.IconName;
                        transform.Find("Base/Skills/01/Skill Icon").GetComponent<UISprite>().MakePixelPerfect();
                    }
                }

                // Same handling as the first slot, using the second ability id and value.
                if (myDogInfo.GetSpecialAbility02() == 0)
                {
                    transform.Find("Base/Skills/02/Label_Name").gameObject.GetComponent<UILabel>().text = string.Empty;
                    transform.Find("Base/Skills/02/Label_Desc").gameObject.GetComponent<UILabel>().text = string.Empty;
                    transform.Find("Base/Skills/02/Label_Unit").gameObject.GetComponent<UILabel>().text = string.Empty;
                    transform.Find("Base/Skills/02/Skill Icon").gameObject.SetActive(false);
                }
                else
                {
                    dogInfo = ObjectManagerScript.SearchDogTableScript.GetAbilityInfo((int)myDogInfo.GetSpecialAbility02());
                    if (dogInfo != null)
                    {
                        transform.Find("Base/Skills/02/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25145, dogInfo.AbilityNo);
                        transform.Find("Base/Skills/02/Label_Desc").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25146, dogInfo.AbilityNo);
                        if (m_Type == CommonDefine.EDogInfoMode.UI_LVUP)
                        {
                            transform.Find("Base/Skills/02/Label_Red").gameObject.GetComponent<UILabel>().text = ObjectManagerScript.UIManagerScript.GetUICommon().GetDogAbilityValue(dogInfo.Unit, (int)myDogInfo.GetSpecialAbilityValue02());
                        }
                        else
                        {
                            transform.Find("Base/Skills/02/Label_Unit").gameObject.GetComponent<UILabel>().text = ObjectManagerScript.UIManagerScript.GetUICommon().GetDogAbilityValue(dogInfo.Unit, (int)myDogInfo.GetSpecialAbilityValue02());
                        }
                        transform.Find("Base/Skills/02/Skill Icon").gameObject.SetActive(true);
                        transform.Find("Base/Skills/02/Skill Icon").GetComponent<UISprite>().spriteName = dogInfo.IconName;
                        transform.Find("Base/Skills/02/Skill Icon").GetComponent<UISprite>().MakePixelPerfect();
                    }
                }
            }

        }



    }

    void On_Sell()
    {
        // A dog out on a search cannot be sold: an info popup with entry 25265 is shown instead.
        if (m_SelectEnable == false)
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25265), null, false);
            return;
        }

        // Price depends only on the cached grade and is inserted into the confirmation text; Sell
        // is passed as the popup's result delegate.
        int sellPrice = DataManager.Instance().m_ServiceInfo.GetDogSellPrice(m_DogGrade);
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25266, 0, new string[] { sellPrice.ToString() }), new UIEHPopupBasic02.delegateResult(Sell), null);
        
    }

    void Sell()
    {
        // Ignores calls while a request is pending, so a repeated confirmation cannot send the
        // sale twice.
        if (m_Request == true)
        {
            return;
        }

        m_Request = true;
        m_SellList.Clear();
        m_SellList.Add(m_DogIndex);

        // Sends the one-element list and opens a wait popup; the reply arrives through
        // Process_Packet.
        CSDataProcessor.Instance().RequestDogSearchDogSell(m_SellList);
        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(UIEHPopupWaitLoading.ENUM_WaitType.REDERECT_USER_DATA);
    }

    /// <summary>
    /// Lets other code clear or set the sell guard, for example after a failed reply.
    /// </summary>
    public void SetRequest(bool flag)
    {
        m_Request = flag;
    }


    void On_Select()
    {
        // Only the select mode acts on this button, and only for a dog not currently searching;
        // otherwise the click does nothing.
        if (m_Type == CommonDefine.EDogInfoMode.UI_SELECT &&
           m_SelectEnable == true)
        {
            // Hands the index to the region popup first, then closes this popup and the dog
            // chooser.
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_SearchingRegion.GetComponent<UIEHPopupSearchingRegion>().SetSelectDogIndex(m_DogIndex);
            m_PopupManger.ClosePopup(gameObject, true);
            gameObject.SetActive(false);
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_ChooseDogs.GetComponent<UIEHPopupSearchingChooseDog>().ClosePopup();
        }
    }

    void On_Upgrade()
    {
        // A searching dog cannot be upgraded; the same 25265 popup as On_Sell is shown.
        if(m_SelectEnable == false)
        {
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25265), null, false);
            return;
        }

        // This popup closes before the upgrade popup opens, with the level-upgrade mode and the
        // same index.
        ClosePopup();
        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopDogUpgrade(CommonDefine.EUpgradeMode.UI_UPGRADE_DOG_LEVEL, m_DogIndex);
    }

    void On_UpgradeDis()
    {
        // Shows the 25267 message only when the cached level is below MAX_Dog_Default_Lv; at or
        // above it the click does nothing.
        if (m_DogLv < CommonDefine.MAX_Dog_Default_Lv)
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25267), null, false);
        }
    }

    public override void Process_Packet(RecvPacket packet)
    {
        // Handled in a coroutine so the reply can wait for the loading popup to finish.
        StartCoroutine(Process_Packet2(packet));
    }

    private IEnumerator Process_Packet2(RecvPacket packet)
    {
        // Only the sell response is handled; every other packet is ignored here.
        if (packet.GetPacketCommand() == EPacketNum.S2C_DOGSEARCH_SELL_DOG_RES)
        {
            // Close_WaitLoading returns a remaining time, and handling waits that long before
            // reading the result.
            float remainTime = m_PopupManger.Close_WaitLoading();
            yield return new WaitForSeconds(remainTime);
            Process_InviteFriend(packet);
        } 

    }

    private void Process_InviteFriend(RecvPacket packet)
    {
        // The first field is the result code; int.Parse throws if it is not a number.
        int nResult = int.Parse(packet.Read());

        // Code 1 needs no action here; any other code is passed to the error popup.
        if (nResult == 1)//성공
        {
           
        }
        else// 실패 
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(nResult);
        } 

    }


    public void ShowAbilityEffect()
    {
        StartCoroutine(ShowEffect());
    }

    /// <summary>
    /// Plays the sound, restarts the alpha tween from its start, and hides the effect after one
    /// second of scaled time.
    /// </summary>
    private IEnumerator ShowEffect()
    {
        m_ShowEffect = true;
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buy_gunability, false);

        UI_EFFECT.SetActive(true);
        UI_EFFECT.GetComponent <TweenAlpha>().ResetToBeginning();
        UI_EFFECT.GetComponent<TweenAlpha>().PlayForward();

        yield return new WaitForSeconds(1);
        UI_EFFECT.SetActive(false);
        m_ShowEffect = false;
    }
}
