/*
 * Keeps the list of main events received for the lobby, shows up to three of them as icon slots in
 * the top panel, and opens a web view for a chosen event page. AddMainEvent and SetVisibleEvent
 * both go through DisplayEvent, which requests the event image and starts a coroutine that waits
 * for it, then activates slot 1, 2 or 3 and fills it with the image. The coroutines are kept in a
 * shared list so SetInvisibleEvent can stop them before hiding the slots. OpenEventWeb creates the
 * web view held in webViewObject and CloseEventWeb destroys it, so closing needs a prior open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EventManager : BaseBehaviour
{
    [Serializable]
    public class MainEventInfo
    {
        /// <summary>
        /// Used to build the image key "MainEvent_&lt;index&gt;" and as the IIdx value in the event
        /// page query.
        /// </summary>
        public int MainEventIndex;
        /// <summary>
        /// Type 0 selects the new-user page and slot checks (CheckNewbieQuest), type 1 the normal
        /// page (CheckNormalQuest); other values are never shown by SetVisibleEvent.
        /// </summary>
        public int MainEventType;
        public string MainEventName;
        public double MainEventUserStartTime;
        public double MainEventUserEndTime;
        /// <summary>
        /// Used as the prefix of the image name in DisplayEvent, not as the address loaded by the
        /// web view.
        /// </summary>
        public string MainEventURL;
        public string ImageFileName;

        public List<SubEventInfo> SubEventInfoList = new List<SubEventInfo>();
    }
    [Serializable]
    public class SubEventInfo
    {
        public int SubEventIndex;
        public string SubEventName;
        public double SubEventUserEndTime;
        public int SubEventClear;
    }

    public List<MainEventInfo> m_MainEventInfoList = new List<MainEventInfo>();

    public WebViewObject webViewObject;
    MainEventInfo m_CurrentDisplayEventInfo;
    /// <summary>
    /// Keeps the coroutine enumerators so SetInvisibleEvent can stop them with StopCoroutine;
    /// SetVisibleEvent adds to it without clearing, so it grows until SetInvisibleEvent runs.
    /// </summary>
    List<IEnumerator> m_DisplayEventRoutines = new List<IEnumerator>();

    void Start()
    {
    }

    public void ClearMainEventList()
    {
        m_MainEventInfoList.Clear();
        // Only hides the slots; coroutines already started are not stopped here and still activate
        // their slot once their wait ends.
        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_ServerEvent.SetActive(false);
        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_ServerEvent2.SetActive(false);
        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_ServerEvent3.SetActive(false);
    }

    public void AddMainEvent(MainEventInfo EventInfo)
    {
        m_MainEventInfoList.Add(EventInfo);

        // The event is stored before this check, so a fourth or later event stays in the list for
        // the web page and type checks but gets no slot.
        if (m_MainEventInfoList.Count >= 4)
        {
            return;
        }

        if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.GetIsMainRobby())
        {
            // Count after the add is 1, 2 or 3 here, which DisplayEvent2 maps to the first, second
            // or third slot.
            DisplayEvent(EventInfo, m_MainEventInfoList.Count);
        }
        else
        {
            SetInvisibleEvent();
        }
    }

    private void DisplayEvent(MainEventInfo EventInfo, int Index)
    {
        string ImageName = "";
        ImageName = EventInfo.MainEventURL;

        // Example: URL "ev/", language "English", file "a.png" gives "ev/ENG_a.png"; an unlisted
        // language adds no code, giving "ev/_a.png".
        if (Localization.language == "Korean")
            ImageName += "KOR";
        else if (Localization.language == "English")
            ImageName += "ENG";
        else if (Localization.language == "Spanish")
            ImageName += "ES";
        else if (Localization.language == "Japanese")
            ImageName += "JP";
        else if (Localization.language == "Simplified")
            ImageName += "CHSP";
        else if (Localization.language == "Traditional")
            ImageName += "CHTD";

        ImageName += "_";
        ImageName += EventInfo.ImageFileName;

        // The request and the wait in DisplayEvent2 share the key "MainEvent_<index>", so events
        // with equal indexes share one image.
        GameObject.Find("ImageManager").GetComponent<ImageManager>().Pre_GetProfileImage("MainEvent_" + EventInfo.MainEventIndex.ToString(), ImageName, null, true);
        IEnumerator Routine = DisplayEvent2(EventInfo, Index);
        m_DisplayEventRoutines.Add(Routine);
        StartCoroutine(Routine);
    }

    private IEnumerator DisplayEvent2(MainEventInfo EventInfo, int Index)
    {
        float ElapsedTime = 0;

        while (true)
        {
            // Polls once per frame until the image is stored or more than 3 seconds pass; after a
            // timeout the slot is still shown and the image call below is made anyway.
            if (GameObject.Find("ImageManager").GetComponent<ImageManager>().CheckImageContain("MainEvent_" + EventInfo.MainEventIndex.ToString()))
                break;

            ElapsedTime += Time.deltaTime;

            if (ElapsedTime > 3)
            {
                break;
            }

            yield return null;
        }

        GameObject UI_ServerEvent = null;

        if (Index == 1)
        {
            UI_ServerEvent = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_ServerEvent;
        }
        else if (Index == 2)
        {
            UI_ServerEvent = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_ServerEvent2;
        }
        else if (Index == 3)
        {
            UI_ServerEvent = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_ServerEvent3;
        }
        UI_ServerEvent.SetActive(true);

        // Puts the loaded image on the slot's child "Bar/IconSprite".
        GameObject.Find("ImageManager").GetComponent<ImageManager>().GetKakaoProfileImage("MainEvent_" + EventInfo.MainEventIndex.ToString(), UI_ServerEvent.transform.FindChild("Bar/IconSprite").gameObject, 4, 100, 100);
    }

    public void OpenEventWeb(int IsNormal)
    {
        int UserSN = DataManager.Instance().m_MyUserInfo.GetUserSN();
        string Url = "http://events.example/Guest/Event/eventUserDetail.php?UserSN=" + UserSN;

        // The connection locale is only kept when the language matches none of the cases below; an
        // empty one becomes "US" first.
        string StrLocale = GameObject.Find("Game").GetComponent<Game2>().m_ConnectLocale;

        // 구글 플레이를 통해서 받아온 StrLocale 정보가 없을 경우
        if (StrLocale == string.Empty)
            StrLocale = "US";

        if (Localization.language == "English")
            StrLocale = "US";
        else if (Localization.language == "Korean")
            StrLocale = "KR";
        else if (Localization.language == "Spanish")
            StrLocale = "ES";
        else if (Localization.language == "Japanese")
            StrLocale = "JP";
        else if (Localization.language == "Simplified")
            StrLocale = "CHSP";
        else if (Localization.language == "Traditional")
            StrLocale = "CHTD";

        if (IsNormal == 1)
        {
            // The query ends with the index of the first type-1 event; if there is none, IIdx is
            // left empty.
            Url = "http://events.example/Guest/Event/eventUserDetail_" + StrLocale + ".php?UserSN=" + UserSN + "&IIdx=";

            for (int i = 0; i < m_MainEventInfoList.Count; ++i)
            {
                if (m_MainEventInfoList[i].MainEventType == 1)
                {
                    Url += m_MainEventInfoList[i].MainEventIndex;
                    break;
                }
            }
        }
        else
        {
            // Same as above for the new-user page, using the first type-0 event.
            Url = "http://events.example/Guest/Event/eventNewUserDetail_" + StrLocale + ".php?UserSN=" + UserSN + "&IIdx=";
            
            for (int i = 0; i < m_MainEventInfoList.Count; ++i)
            {
                if (m_MainEventInfoList[i].MainEventType == 0)
                {
                    Url += m_MainEventInfoList[i].MainEventIndex;
                    break;
                }
            }            
        }

        if (IsNormal == 1)
            GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Accumulation, "Event_Launch_Click");
        else
            GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Accumulation, "Event_NewUser_Click");

        // A new web view object is made on each call and stored in the field, replacing any
        // earlier reference.
        webViewObject = new GameObject("WebViewObject").AddComponent<WebViewObject>();
        webViewObject.Init((msg) =>
        {
        });

        // Leaves the top tenth of the screen clear, e.g. 192 pixels at a height of 1920, above the
        // page.
        webViewObject.SetMargins(0, (int)(Screen.height * 0.1f), 0, 0);
        webViewObject.LoadURL(Url);
        webViewObject.SetVisibility(true);

        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupWebExitButton();
    }

	public void CloseEventWeb()
	{
        // Refreshes the mail list on close, before the web view is hidden and destroyed.
        CSDataProcessor.Instance().RequestMailList();

		webViewObject.SetVisibility (false);
		// Uses the object created by OpenEventWeb; calling this first finds webViewObject unset.
		DestroyImmediate (webViewObject.gameObject);
	}

    public bool CheckNewbieQuest()
    {
        for (int i = 0; i < m_MainEventInfoList.Count; ++i)
        {
            if (m_MainEventInfoList[i].MainEventType == 0)
                return true;
        }

        return false;
    }

    public bool CheckNormalQuest()
    {
        for (int i = 0; i < m_MainEventInfoList.Count; ++i)
        {
            if (m_MainEventInfoList[i].MainEventType == 1)
                return true;
        }

        return false;
    }

    public void CheckEventQuest()
    {
    }

    public void SetInvisibleEvent()
    {
        for (int i = 0; i < m_DisplayEventRoutines.Count; ++i)
            StopCoroutine(m_DisplayEventRoutines[i]);
        m_DisplayEventRoutines.Clear();

        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top_Script.UI_ServerEvent.SetActive(false);
        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top_Script.UI_ServerEvent2.SetActive(false);
        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top_Script.UI_ServerEvent3.SetActive(false);
    }

    public int GetEventType(int Index)
    {
        // The list indexer throws for an index outside the list, so the 0 result covers only a
        // null entry.
        if(m_MainEventInfoList[Index] != null)
        {
            return m_MainEventInfoList[Index].MainEventType;
        }

        return 0;
    }

    public void SetVisibleEvent()
    {
        if (CheckNewbieQuest())
        {
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top_Script.UI_ServerEvent.SetActive(true);

            // The slot number comes from the event's list position plus one, so only events at
            // positions 0 to 2 get a slot.
            for (int i = 0; i < m_MainEventInfoList.Count; ++i)
            {
                if (m_MainEventInfoList[i].MainEventType == 0)
                    DisplayEvent(m_MainEventInfoList[i], i+1);
            }
        }
        else
        {
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top_Script.UI_ServerEvent.SetActive(false);
        }

        if (CheckNormalQuest())
        {
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top_Script.UI_ServerEvent2.SetActive(true);

            for (int i = 0; i < m_MainEventInfoList.Count; ++i)
            {
                if (m_MainEventInfoList[i].MainEventType == 1)
                    DisplayEvent(m_MainEventInfoList[i], i+1);
            }
        }
        else
        {
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top_Script.UI_ServerEvent2.SetActive(false);
        }

        // Slot 3 is hidden here, but a coroutine started above for list position 2 still activates
        // it when its wait ends.
        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top_Script.UI_ServerEvent3.SetActive(false);
    }
}
