/*
 * One entry in the mission-detail character strip, bound to a character type by
 * CharacterSelect_ItemList_Inner. SetItemInfo fills in the name, face and level for an owned
 * character, or shows a Buy overlay with the matching product's price for one not owned. If the
 * entry is the current character, it reports itself to UIEHMainInnerMission. Selecting stores the
 * type as current, redraws the mission view's profile and asks whether the game can start. The buy
 * and trial flows use the m_BuyRequest guard and the m_MyGameInfo setup described by their
 * methods.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterSelect_Item_Inner : UIScrollItem
{
    public enum EState
    {
        None,

        Selectable,
        Selected
    }

    public GameObject CenterProfile = null;

    /// <summary>
    /// Stays -1 until SetItemInfo runs; the list compares it when choosing which entry to
    /// highlight.
    /// </summary>
    public int m_CharacterType = -1;
    private int m_ProductCode = -1;
    private int m_CharacterLv = -1;

    private EState m_State = EState.None;
    private int m_Type = -1;
    private int m_Index = -1;

    private int m_PriceType = -1;
    private float m_Price = -1.0f;
    private bool m_Drag = false;
    private CharacterSelect_ItemList_Inner m_ItemList;
    private bool m_DetailMode;

    private bool m_OnRelease = false;

    private Vector3 m_MousePos;
    private Vector3 m_CenterCheckPos;

    private bool m_RTCharcterCreate = false;

    private GameObject m_UI_Buy = null;
    private GameObject m_UI_Select = null;
    private GameObject m_UI_Experience = null;

    /// <summary>
    /// True from a sent buy request until BuyRequestComplete or a rebind clears it; while true,
    /// BuyCharacter returns at once.
    /// </summary>
    private bool m_BuyRequest;

    public override void Initialize()
    {
    }

    // Use this for initialization
    void Start()
    {
        // 캐릭터 생성될때 스케일 0으로 초기화하고 포커스 시에 원래 사이즈 1로 키운다.
        UITweener.Begin<TweenScale>(gameObject, 0.001f);
    }

    // Update is called once per frame
    void Update()
    {
        base.Update();
    }

    public void SelectUI()
    {
        transform.FindChild("Button/Base_Primary_select").gameObject.SetActive(true);
    }

    public void SetType(int Type)
    {
        m_Type = Type;
    }

    public void SetItemList(CharacterSelect_ItemList_Inner ItemList, int index)
    {
        m_ItemList = ItemList;
        m_Index = index;
    }

    /// <summary>
    /// Called on every bind or refresh of the slot, so it resets the buy guard and rebuilds all
    /// labels and overlays for the new type.
    /// </summary>
    public void SetItemInfo(int CharacterType)
    {
        m_DetailMode = false;

        m_BuyRequest = false;

        m_CharacterType = CharacterType;
        CharacterTable.CharacterInfo myCharacter = ObjectManagerScript.CharacterTableScript.GetCharacterInfoByCharacterSN(CharacterType);
        // A type missing from the character table updates only m_CharacterType and leaves the
        // visuals from the previous binding.
        if (myCharacter != null)
        {
            // The default of 1 is replaced by the stored level for owned characters; the not-owned
            // branch does not use it.
            int myCharacterLv = 1;
            MyCharacterList.CharacterInfo myInfo = DataManager.Instance().m_MyCharacterList.GetCharacterInfoByCharacterType(CharacterType);

            transform.FindChild("Button/Label_CharacterName").gameObject.GetComponent<UILabel>().text = myCharacter.CharaterName;
            transform.FindChild("Button/face/C01").GetComponent<UISprite>().spriteName = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterSprite(CharacterType);

            // The overlay is hidden first and shown again only in the not-owned branch, so a
            // rebound slot does not keep it from an earlier character.
            transform.FindChild("Buy").gameObject.SetActive(false);

            if (myInfo != null)
            {
                myCharacterLv = myInfo.Lv2.MyVar;
                m_CharacterLv = myInfo.Lv2.MyVar;

                // Both level labels get the same localized prefix and level, e.g. "<prefix> 3" for
                // level 3; which one is visible is decided by the selection markers.
                transform.FindChild("Button/level/Label_Selectlevel").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25019) + " " + myCharacterLv.ToString();
                transform.FindChild("Button/level/Label_Unselectlevel").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25019) + " " + myCharacterLv.ToString();    //Lv.
                transform.FindChild("Button/level/Label_Unselectlevel").gameObject.SetActive(true);

                string tempStr = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterGrade(DataManager.Instance().m_MyUserInfo.GetAccountLV());

                // Only the entry for the current character reports itself, so the mission view
                // learns which entry is selected when the list is filled.
                if (DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType() == myInfo.CharacterType)
                {
                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().m_MissionDetailObject.GetComponent<UIEHMainInnerMission>().SetCurrentSelectItem(gameObject);
                }
            }
            else    //unLock
            {
                // Not-owned characters show no level, so both labels are emptied and then hidden
                // below.
                transform.FindChild("Button/level/Label_Selectlevel").gameObject.GetComponent<UILabel>().text = "";
                transform.FindChild("Button/level/Label_Unselectlevel").gameObject.GetComponent<UILabel>().text = "";
                
                //Buy_Item Load
                List<ProductList.ProductInfo> listaa = DataManager.Instance().m_ProductList.GetProductInfoByItemType(CommonDefine.ItemTypeDef.CHARACTER);
                // Takes the first CHARACTER product whose ItemDetailType equals this type. If none
                // matches, the price fields keep their earlier values, starting at -1, and that
                // value is what the price label shows.
                for (int i = 0; i < listaa.Count; ++i)
                {
                    if (listaa[i].ItemDetailType == m_CharacterType)
                    {
                        m_ProductCode = listaa[i].ProductCode;
                        m_PriceType = listaa[i].PriceType;
                        m_Price = listaa[i].Price;
                        break;
                    }
                }

                transform.FindChild("Buy").gameObject.SetActive(true);

                transform.FindChild("Buy/face_Notbuy/C01").GetComponent<UISprite>().spriteName = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterSprite(CharacterType);
                transform.FindChild("Buy/Buy_Slot/Label").gameObject.GetComponent<UILabel>().text = m_Price.ToString();
                // The plain name set above is replaced by localized text keyed by 9001 and the
                // character's SN.
                transform.FindChild("Button/Label_CharacterName").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(9001, myCharacter.CharaterSN);
                
                transform.FindChild("Button/level/Label_Selectlevel").gameObject.SetActive(false);
                transform.FindChild("Button/level/Label_Unselectlevel").gameObject.SetActive(false);

            }
        }

        m_Drag = false;

    }

    private void On_Click_DetailInfo()
    {
    }

    private void On_Click_Button()
    {
    }

    private void On_Select()
    {        
        // 클릭사운드
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

        // MyCharacter에 저장을 추가해서 서버에 리퀘하지 않고 스킨이 바꾸도록 수정
        DataManager.Instance().m_MyCharacterList.SetCurrentCharacterType(m_CharacterType);        
        // The current type is stored before this redraw so the profile shows the new character;
        // the start check runs after, with the new selection in place.
        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().m_MissionDetailObject.GetComponent<UIEHMainInnerMission>().RefreshCenterProfile(m_CharacterType);
        
        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().m_MissionDetailObject.GetComponent<UIEHMainInnerMission>().CheckPossibleGameStart();
    }

    private void On_Buy()
    {
    }

    private void On_Experience()
    {
        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopCharacterExperience(new UIEHPopupCommonCheck.delegateResult(RunExperience));
    }

    /// <summary>
    /// Saves the trial record, resets the game info, and stores the present character type in
    /// m_OriginalCharacterType before the trial character replaces it. The start level is the best
    /// survival round plus one, e.g. 7 becomes 8. StartGamePlay runs last, once every field is set.
    /// </summary>
    private void RunExperience()
    {
        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Character_Select.GetComponent<UIEHMainCharacter>().AddExperience(m_CharacterType);
        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Character_Select.GetComponent<UIEHMainCharacter>().SaveExperience();

        // 게임 시작전 초기화
        DataManager.Instance().m_MyGameInfo.Reset();

        // 헌터
        DataManager.Instance().m_MyGameInfo.m_HunterSN = -1;
        DataManager.Instance().m_MyGameInfo.m_HunterID = string.Empty;

        // 인게임 아이템 초기화
        DataManager.Instance().m_MyGameInfo.InitInGameItem();

        // 시작 레벨
        DataManager.Instance().m_MyGameInfo.m_StartLevel = DataManager.Instance().m_MySurvivalRecord.GetMaxDropRound() + 1;

        // 스코어 초기화
        DataManager.Instance().m_MyGameInfo.SetStartScore(0);

        DataManager.Instance().m_MyGameInfo.m_HelpFirerSN = -1;

        // 캐릭터 체험 플래그 값 셋
        DataManager.Instance().m_MyGameInfo.m_CharacterExperience = true;

        // 기존 캐릭터들 개스팅 하기 전 기존 캐릭터 세이브
        DataManager.Instance().m_MyGameInfo.m_OriginalCharacterType = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType();

        DataManager.Instance().m_MyCharacterList.SetExperienceCharacter(m_CharacterType);

        DataManager.Instance().m_MyCharacterList.SetCurrentCharacterType(m_CharacterType);

        DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_SURVIVAL;

        // 게임 진행
        GameObject.Find("Game").GetComponent<Game2>().StartGamePlay();
    }

    public void SelectCancel()
    {
    }

    /// <summary>
    /// If CheckPrice fails it returns before setting the guard. Otherwise the entry registers
    /// itself with the list, sends the request, sets the guard and opens a wait popup that calls
    /// BuyRequestComplete when it closes.
    /// </summary>
    public void BuyCharacter()
    {
        if (m_BuyRequest == true) return;

        CharacterTable.CharacterInfo myCharacter = ObjectManagerScript.CharacterTableScript.GetCharacterInfoByCharacterSN(m_CharacterType);
        if (myCharacter != null)
        {
            if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(m_PriceType, m_Price) == false)
            {
                return;
            }

            m_ItemList.SetCurrentItem(gameObject);
            CSDataProcessor.Instance().RequestBuyCharacter(m_ProductCode);
            
            m_BuyRequest = true;

            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(CommonDefine.WaitLoadingType.TYPE_REQUEST_SERVER, true, new UIEHPopupWaitLoading.delegatePopupClose(BuyRequestComplete));
        }
    }

    /// <summary>
    /// Clears the guard whatever Success is, so another buy can be attempted after either outcome.
    /// </summary>
    public void BuyRequestComplete(bool Success)
    {
        m_BuyRequest = false;
    }

}
