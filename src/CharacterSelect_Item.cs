/*
 * One entry in the character-select scroll list, bound to a character type by its owning
 * CharacterSelect_ItemList. SetItemInfo shows either the owned ("have") or not-owned ("Unbuy")
 * view for that type. Selecting stores the type as the current character and redraws the panel's
 * center profile. Buying looks up the single product for the type, confirms through a popup, then
 * sends the server request while m_BuyRequest blocks repeats until the wait popup closes. The
 * trial flow prepares m_MyGameInfo for a survival run with this character and starts the game.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterSelect_Item : UIScrollItem
{
    public enum EState
    {
        None,

        Selectable,
        Selected
    }

    public bool m_IsMyCharacter;
    public GameObject CenterProfile=null;

    /// <summary>
    /// Stays -1 until SetItemInfo runs; the list reads it to find the shown entry for a given
    /// character type.
    /// </summary>
    public int m_CharacterType = -1;
    private int m_ProductCode = -1;
    private int m_CharacterLv = 0;

    private EState m_State = EState.None;
    private int m_Type = -1;
    private int m_Index = -1;
    private int m_PriceType = -1;
    private float m_Price = -1.0f;
    private bool m_Drag = false;
    private CharacterSelect_ItemList m_ItemList;
    private bool m_DetailMode;

    private bool m_OnRelease = false;

    private Vector3 m_MousePos;
    private Vector3 m_CenterCheckPos;

    private bool m_RTCharcterCreate = false;

    private GameObject m_UI_Buy = null;
    private GameObject m_UI_Select = null;
    private GameObject m_UI_Experience = null;

    /// <summary>
    /// Set when a buy request is sent and cleared by BuyRequestComplete or by SetItemInfo; while
    /// set, On_Buy and BuyCharacter return at once, so repeated clicks cannot send a second
    /// request.
    /// </summary>
    private bool m_BuyRequest;

    public override void Initialize()
    {
    }

    // Use this for initialization
    void Start()
    {
        // Looked up by name at Start, replacing any value set in the inspector; it is null if no
        // object of that name exists.
        CenterProfile = GameObject.Find("Center_Profile");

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

    public void SetItemList(CharacterSelect_ItemList ItemList, int index)
    {
        m_ItemList = ItemList;
        m_Index = index;
    }

    /// <summary>
    /// Runs whenever the list binds this object to a slot, and again through the list's
    /// RefreshItemInfo; rebinding clears the buy guard and the detail and drag flags.
    /// </summary>
    public void SetItemInfo(int CharacterType)
    {
        m_DetailMode = false;

        m_BuyRequest = false;

        m_CharacterType = CharacterType;
        CharacterTable.CharacterInfo myCharacter = ObjectManagerScript.CharacterTableScript.GetCharacterInfoByCharacterSN(CharacterType);
        // A type missing from the character table still updates m_CharacterType but leaves both
        // the "have" and "Unbuy" children as they were.
        if (myCharacter != null)
        {
            MyCharacterList.CharacterInfo myInfo = DataManager.Instance().m_MyCharacterList.GetCharacterInfo(CharacterType);
            if (myInfo != null)
            {
                m_IsMyCharacter = true;

                transform.FindChild("have").gameObject.SetActive(true);
                transform.FindChild("Unbuy").gameObject.SetActive(false);

                // m_IsMyCharacter was just set to true, so this ternary always asks for the owned
                // sprite; in the else branch it always asks for the not-owned one.
                transform.FindChild("have/Sprite").GetComponent<UISprite>().spriteName = m_IsMyCharacter ? DataManager.Instance().m_MyCharacterList.GetCurrentCharacterSprite2(CharacterType, true) : DataManager.Instance().m_MyCharacterList.GetCurrentCharacterSprite2(CharacterType, false);
            }
            else
            {
                m_IsMyCharacter = false;

                transform.FindChild("have").gameObject.SetActive(false);
                transform.FindChild("Unbuy").gameObject.SetActive(true);

                transform.FindChild("Unbuy/Sprite_unbuy").GetComponent<UISprite>().spriteName = m_IsMyCharacter ? DataManager.Instance().m_MyCharacterList.GetCurrentCharacterSprite2(CharacterType, true) : DataManager.Instance().m_MyCharacterList.GetCurrentCharacterSprite2(CharacterType, false);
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
        // The current type is stored in MyCharacterList before the character panel redraws, so the
        // redraw reads the new selection.
        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Character_Select.GetComponent<UIEHMainCharacter>().RefreshCenterProfile(m_CharacterType);
    }

    private void On_Buy()
    {
        if (m_BuyRequest == true) return;
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

        // The buy popup opens only when exactly one product matches this character; with zero or
        // several matches nothing happens.
        List<ProductList.ProductInfo> listaa = DataManager.Instance().m_ProductList.GetProductInfoByItemType(CommonDefine.ItemTypeDef.CHARACTER, m_CharacterType);
        if (listaa.Count == 1)
        {
            // Cached here because BuyCharacter runs later, from the popup's confirm callback, and
            // needs these values.
            m_ProductCode = listaa[0].ProductCode;
            m_PriceType = listaa[0].PriceType;
            m_Price = listaa[0].Price;

            // GOLD and WATER prices use different localized messages, both filled with the product
            // name and price; any other price type opens no popup.
            if (listaa[0].PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
            {
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25277, 0, new string[] { listaa[0].ProductName, listaa[0].Price.ToString() }), new UIEHPopupBasic02.delegateResult(BuyCharacter), null, "취소", "확인", false);
            }
            else if (listaa[0].PriceType == CommonDefine.ItemPriceTypeDef.WATER)
            {
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25278, 0, new string[] { listaa[0].ProductName, listaa[0].Price.ToString() }), new UIEHPopupBasic02.delegateResult(BuyCharacter), null, "취소", "확인", false);
            }
        }
    }
    private void On_Experience()
    {
        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopCharacterExperience(new UIEHPopupCommonCheck.delegateResult(RunExperience));
    }


    /// <summary>
    /// Order matters: the current character type is saved into m_OriginalCharacterType before
    /// SetCurrentCharacterType replaces it with the trial character. The start level is one past
    /// the best survival round, so a GetMaxDropRound of 4 gives a start level of 5.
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
    /// Reached from the confirm popup. If CheckPrice fails it returns before the guard is set, so
    /// the player can try again.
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

            // Registers this object with the list so the list's RefreshItemInfo and
            // BuyRequestComplete reach the item that made the request.
            m_ItemList.SetCurrentItem(gameObject);
            CSDataProcessor.Instance().RequestBuyCharacter(m_ProductCode);

            m_BuyRequest = true;

            // When the wait popup closes, its callback is BuyRequestComplete, which clears the
            // guard.
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(CommonDefine.WaitLoadingType.TYPE_REQUEST_SERVER, true, new UIEHPopupWaitLoading.delegatePopupClose(BuyRequestComplete));
        }        
    }

    /// <summary>
    /// The flag is cleared whatever Success holds, so a failed request also allows another try.
    /// </summary>
    public void BuyRequestComplete(bool Success)
    {
        m_BuyRequest = false;
    }
}
