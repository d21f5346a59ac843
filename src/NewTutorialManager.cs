/*
 * Tracks which tutorials the player has finished, one bool per TutorialType, and sends each change
 * to the server through CSDataProcessor.RequestCheckTutorial. It also drives a tutorial UI prefab
 * through a three-stage start. StartTutorial hides and configures the UI and sends a bare check
 * request, StartTutorial2 marks the type as done through SetTutorial, and StartTutorial3 shows the
 * UI and starts the matching coroutine on UIEHNewTutorial by name. m_StartMode and m_StartMode2
 * record which stage was entered last, and m_Tutorial blocks a new start until EndTutorial clears
 * it.
 */
using System;
using UnityEngine;

public class NewTutorialManager : BaseBehaviour
{
    public enum TutorialType
    {
        ENone,
        EGunLevelUp,
        EGunLevelUp2,
        EGunCompose,
        EGunTranscend,
        EEquipLevelUp,
        EEquipCompose,
        EContract,
        EAbilityCompose,
        EGoldCollect,
        EMission,
        ESurvival,
        EDefense,
        EHost,
    }

    /// <summary>
    /// One completion flag per TutorialType except ENone; all start false, so CheckTutorial reports
    /// every real tutorial as not done until SetTutorial stores true.
    /// </summary>
    public class TutorialData
    {
        public bool m_GunLevelUp;
        public bool m_GunLevelUp2;
        public bool m_GunCompose;
        public bool m_GunTranscend;
        public bool m_EquipLevelUp;
        public bool m_EquipCompose;
        public bool m_Contract;
        public bool m_AbilityCompose;
        public bool m_GoldCollect;

        public bool m_Mission;
        public bool m_Survival;
        public bool m_Defense;
        public bool m_Host;
    };

    public TutorialData m_TutorialData = new TutorialData();

    //튜토리얼 정하기
    public bool m_Tutorial;
    /// <summary>
    /// Created on first use by LoadObject and reused afterwards; it stays hidden from StartTutorial
    /// until StartTutorial3 activates it.
    /// </summary>
    public GameObject m_NewTutorialObject;
    public UIEHNewTutorial m_NewTutorialScript;
    /// <summary>
    /// Remembered across stages so StartTutorial2 and StartTutorial3 act on the type passed to
    /// StartTutorial.
    /// </summary>
    public TutorialType m_Type;
    /// <summary>
    /// True only between StartTutorial and StartTutorial2.
    /// </summary>
    public bool m_StartMode;
    /// <summary>
    /// True only between StartTutorial2 and StartTutorial3.
    /// </summary>
    public bool m_StartMode2;
    /// <summary>
    /// Only reset to false here, in StartTutorial.
    /// </summary>
    public bool m_Reward;
    
    /// <summary>
    /// Returns the stored completion flag for Type, for example false for EGunCompose until
    /// SetTutorial(EGunCompose, true) has run.
    /// </summary>
    public bool CheckTutorial(TutorialType Type)
    {
        if (Type == TutorialType.EGunLevelUp)
        {
            return m_TutorialData.m_GunLevelUp;
        }
        else if (Type == TutorialType.EGunLevelUp2)
        {
            return m_TutorialData.m_GunLevelUp2;
        }
        else if (Type == TutorialType.EGunCompose)
        {
            return m_TutorialData.m_GunCompose;
        }
        else if (Type == TutorialType.EGunTranscend)
        {
            return m_TutorialData.m_GunTranscend;
        }
        else if (Type == TutorialType.EEquipLevelUp)
        {
            return m_TutorialData.m_EquipLevelUp;
        }
        else if (Type == TutorialType.EEquipCompose)
        {
            return m_TutorialData.m_EquipCompose;
        }
        else if (Type == TutorialType.EContract)
        {
            return m_TutorialData.m_Contract;
        }
        else if (Type == TutorialType.EAbilityCompose)
        {
            return m_TutorialData.m_AbilityCompose;
        }
        else if (Type == TutorialType.EGoldCollect)
        {
            return m_TutorialData.m_GoldCollect;
        }
        else if (Type == TutorialType.EMission)
        {
            return m_TutorialData.m_Mission;
        }
        else if (Type == TutorialType.ESurvival)
        {
            return m_TutorialData.m_Survival;
        }
        else if (Type == TutorialType.EDefense)
        {
            return m_TutorialData.m_Defense;
        }
        else if (Type == TutorialType.EHost)
        {
            return m_TutorialData.m_Host;
        }
        // ENone, or any value not matched above, counts as completed.
        return true;
    }

    //튜토리얼 설정
    public void SetTutorial(TutorialType Type, bool State)
    {
        // Stays null for ENone, in which case no flag changes and the request below goes out with
        // a null key and a data value of "N" or "Y".
        string key = null;
        string data = null;
        // State is sent as "Y" or "N", and the key is the enum member's name, e.g. EDefense with
        // true sends ("EDefense", "Y").
        if(State)
        {
            data = "Y";
        }
        else
        {
            data = "N";
        }
        if (Type == TutorialType.EGunLevelUp)
        {
            m_TutorialData.m_GunLevelUp = State;
            key = "EGunLevelUp";
        }
        else if (Type == TutorialType.EGunLevelUp2)
        {
            m_TutorialData.m_GunLevelUp2 = State;
            key = "EGunLevelUp2";
        }
        else if (Type == TutorialType.EGunCompose)
        {
            m_TutorialData.m_GunCompose = State;
            key = "EGunCompose";
        }
        else if (Type == TutorialType.EGunTranscend)
        {
            m_TutorialData.m_GunTranscend = State;
            key = "EGunTranscend";
        }
        else if (Type == TutorialType.EEquipLevelUp)
        {
            m_TutorialData.m_EquipLevelUp = State;
            key = "EEquipLevelUp";
        }
        else if (Type == TutorialType.EEquipCompose)
        {
            m_TutorialData.m_EquipCompose = State;
            key = "EEquipCompose";
        }
        else if (Type == TutorialType.EContract)
        {
            m_TutorialData.m_Contract = State;
            key = "EContract";
        }
        else if (Type == TutorialType.EAbilityCompose)
        {
            m_TutorialData.m_AbilityCompose = State;
            key = "EAbilityCompose";
        }
        else if (Type == TutorialType.EGoldCollect)
        {
            m_TutorialData.m_GoldCollect = State;
            key = "EGoldCollect";
        }
        else if (Type == TutorialType.EMission)
        {
            m_TutorialData.m_Mission = State;
            key = "EMission";
        }
        else if (Type == TutorialType.ESurvival)
        {
            m_TutorialData.m_Survival = State;
            key = "ESurvival";
        }
        else if (Type == TutorialType.EDefense)
        {
            m_TutorialData.m_Defense = State;
            key = "EDefense";
        }
        else if (Type == TutorialType.EHost)
        {
            m_TutorialData.m_Host = State;
            key = "EHost";
        }
        // The local flag is already updated before the request is sent.
        CSDataProcessor.Instance().RequestCheckTutorial(key, data);
        // Every SetTutorial call opens the wait-loading popup, including the one made from
        // StartTutorial2.
        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, null);
    }

    //튜토리얼 끝내기
    public void EndTutorial()
    {
        // Clearing this lets StartTutorial accept a new tutorial again.
        m_Tutorial = false;
        m_NewTutorialObject.SetActive(false);
        //튜토리얼 후 닉네임이 없을경우 닉네임 설정 화면으로 이동
        if (m_NewTutorialScript.GetTutorialType() == TutorialType.EGunLevelUp)
        {
            if (ObjectManagerScript.LoginManagerScript.m_LoginSuccess_AcheieveID)
            {
                // An empty nickname sends the player to the login popup in nickname-change mode,
                // after closing all other popups so it appears alone.
                if (DataManager.Instance().m_MyUserInfo.GetUserNickName() == string.Empty)
                {
                    ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CloseAllPopup();
                    ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_Login(false);
                    ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Login.GetComponent<UIEHPopupLogin>().SetDisplayType(LoginManager.LoginType.ENicknameChange);
                }
            }
        }
    }

    //시작
    public void StartTutorial(TutorialType Type, int Data = 0, bool Data2 = false)
    {
        //옵션에서 설정한부분 (튜토리얼 스킵)
        if (GameObject.Find("Game").GetComponent<Game2>().m_NoTutorial_Mode)
        {
            // Skips silently when the Game object's Game2 has tutorials turned off; no state
            // changes.
            return;
        }
        //튜토리얼 진행중일시
        if (m_Tutorial)
        {
            // A tutorial already running blocks the new one instead of replacing it.
            return;
        }
        m_Reward = false;
        m_StartMode = true;
        m_StartMode2 = false;
        
        // LoadObject may create or activate the UI, but it is hidden again at once so nothing
        // shows before StartTutorial3.
        LoadObject();
        m_NewTutorialObject.SetActive(false);
        m_NewTutorialScript.SetTutorialType(Type);
        m_Type = Type;
        if (Type == TutorialType.EGunLevelUp)
        {
            // Only 0 and 1 are mapped; any other Data leaves m_MissionSuccess as it was.
            if (Data == 0)
            {
                m_NewTutorialScript.m_MissionSuccess = false;
            }
            else if (Data == 1)
            {
                m_NewTutorialScript.m_MissionSuccess = true;
            }
        }
        else if (Type == TutorialType.EGunLevelUp2)
        {
            // Data serves as a weapon index here.
            m_NewTutorialScript.m_WeaponIndex = Data;
        }
        else if (Type == TutorialType.EEquipLevelUp)
        {
            // Data serves as an equipment index here, and Data2 sets m_IsLeft.
            m_NewTutorialScript.m_EquipIndex = Data;
            m_NewTutorialScript.m_IsLeft = Data2;
        }
        // A request with null key and data sends no flag change.
        CSDataProcessor.Instance().RequestCheckTutorial(null, null);
        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, null);
    }

    public void StartTutorial2()
    {
        // Stage two: the type is marked completed before the tutorial is shown, so it is recorded
        // as done even if the player does not finish it.
        m_StartMode = false;
        m_StartMode2 = true;
        SetTutorial(m_Type, true);
    }

    public void StartTutorial3()
    {        
        m_StartMode2 = false;
        // Shows the UI and sets m_Tutorial even for ENone, where no coroutine is started.
        m_NewTutorialObject.SetActive(true);
        m_Tutorial = true;
        if (m_Type ==  TutorialType.EGunLevelUp)
        {
            // Coroutines are started by string name with argument 0, so each name must match a
            // coroutine method on UIEHNewTutorial; a mismatch is only found at runtime.
            m_NewTutorialScript.StartCoroutine("GunLevelUpTutorial", 0);
        }
        else if (m_Type ==  TutorialType.EGunLevelUp2)
        {
            m_NewTutorialScript.StartCoroutine("GunLevelUpTutorial2", 0);
        }
        else if (m_Type ==  TutorialType.EGunCompose)
        {
            m_NewTutorialScript.StartCoroutine("GunComposeTutorial", 0);
        }
        else if (m_Type ==  TutorialType.EGunTranscend)
        {
            m_NewTutorialScript.StartCoroutine("GunTranscendTutorial", 0);
        }
        else if (m_Type ==  TutorialType.EEquipLevelUp)
        {
            m_NewTutorialScript.StartCoroutine("EquipLevelUpTutorial", 0);
        }
        else if (m_Type ==  TutorialType.EEquipCompose)
        {
            m_NewTutorialScript.StartCoroutine("EquipComposeTutorial", 0);
        }
        else if (m_Type ==  TutorialType.EContract)
        {
            m_NewTutorialScript.StartCoroutine("ContractTutorial", 0);
        }
        else if (m_Type == TutorialType.EAbilityCompose)
        {
            m_NewTutorialScript.StartCoroutine("AbilityComposeTutorial", 0);
        }
        else if (m_Type ==  TutorialType.EGoldCollect)
        {
            m_NewTutorialScript.StartCoroutine("GoldCollectTutorial", 0);
        }
        else if (m_Type == TutorialType.EMission)
        {
            m_NewTutorialScript.StartCoroutine("MissionTutorial", 0);
        }
        else if (m_Type == TutorialType.ESurvival)
        {
            m_NewTutorialScript.StartCoroutine("SurvivalTutorial", 0);
        }
        else if (m_Type == TutorialType.EDefense)
        {
            m_NewTutorialScript.StartCoroutine("DefenseTutorial", 0);
        }
        else if (m_Type == TutorialType.EHost)
        {
            m_NewTutorialScript.StartCoroutine("HostTutorial", 0);
        }
    }

    void LoadObject()
    {
        if (m_NewTutorialObject == null)
        {
            // First use loads the NewTutorial prefab from Resources and parents it under the UI
            // root.
            GameObject inst_obj = Instantiate(Resources.Load("Prefabs/UI/New/NewTutorial")) as GameObject;
            inst_obj.transform.parent = ObjectManagerScript.UIManagerScript.m_UIRoot.transform;
            inst_obj.transform.localPosition = new Vector3(1000, 1000, 0);
            // The event handler and the tutorial script are initialised before the object is
            // stored, so later calls find a ready script.
            inst_obj.GetComponent<UIEventHandler>().Initialize();
            m_NewTutorialScript = inst_obj.GetComponent<UIEHNewTutorial>();
            m_NewTutorialScript.Init();
            m_NewTutorialObject = inst_obj;
        }
        else
        {
            // Reused instance: only reactivated, not re-initialised.
            m_NewTutorialObject.SetActive(true);
        }
    }
    
    /// <summary>
    /// Sends the same bare check request as StartTutorial but without the wait-loading popup or any
    /// stage change.
    /// </summary>
    public void LoadTutorialData()
    {
        CSDataProcessor.Instance().RequestCheckTutorial(null, null);
    }
}
