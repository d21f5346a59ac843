/*
 * Drives a modal wait popup whose look and timeout depend on an integer type set before Open:
 * completed, failed, in progress, a generic loading spinner, or a bare spinner. Open hides every
 * child and then shows the ones for the type. For types 0, 2 and 4 it also arms a countdown that
 * Update runs each frame. When the countdown expires, PopupWaitTimeOver closes the popup through
 * the popup manager and reports false to the callback registered with SetPopupClose. For types 2
 * and 4 it first shows the failure view for two seconds and releases the request lock.
 */
using UnityEngine;
using System.Collections;

public class UIEHPopupWaitLoading : UIEventHandler
{
    // Types for SetType: 2 waits for a server reply.
    public enum EHPopupWaitLoading { EHPopup_Shop = 2, EHPopup_InGameBat = 2 }
    public static class ENUM_WaitType { public const int REDERECT_USER_DATA = 2; }
    public enum EWaitLoadingCloseType { Searching = 2 }
    public enum EWaitMode { WaitResponse = 2 }
    /// <summary>
    /// Invoked with false from both timeout paths; nothing in this class invokes it with true.
    /// </summary>
    public delegate void delegatePopupClose(bool Success);
    public delegatePopupClose m_PopupClose;

    bool m_Visible;
    bool m_InVisible;
    int m_Type;

    /// <summary>
    /// Per-frame rotation; only its z component is ever set.
    /// </summary>
    Vector3 rotate;
    /// <summary>
    /// First-phase countdown in seconds, and the value GetRemainTime reports.
    /// </summary>
    float time = 0;
    /// <summary>
    /// True while a countdown is armed. It is cleared as soon as the timeout coroutine starts, so
    /// the coroutine starts only once per arming.
    /// </summary>
    bool timeOverFlag = false;
    /// <summary>
    /// Marks the second, longer phase used by types 2 and 4.
    /// </summary>
    bool timeOverFlag2 = false;
    /// <summary>
    /// Length of the second phase in seconds, reset to 60 on entering that phase.
    /// </summary>
    float timeOverTime = 60.0f;
    protected override void Awake()
    {
        base.Awake();
    }
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (m_Type == 2 || m_Type == 4 || m_Type == 99)
        {
            // Scaling -720 degrees per second by frame time gives two full turns a second at any
            // frame rate; at 30 fps each frame turns 24 degrees.
            rotate.z = -720.0f * Time.deltaTime;
            transform.Find("Base/Buy_Loading").gameObject.transform.Rotate(rotate);
        }
        if (m_Type == 3)
        {
            rotate.z = -720.0f * Time.deltaTime;
            transform.Find("Base/Loading2/Loading").gameObject.transform.Rotate(rotate);
        }

        if(timeOverFlag == true)
        {
            if (!timeOverFlag2)
            {
                time = time - Time.deltaTime;
                // Phase one ends below zero, and time is clamped to 0 so GetRemainTime never
                // returns a negative value. Type 2 is armed with 0.5 s, so its failure view
                // appears after about 0.5 + 60 = 60.5 seconds in total.
                if (time < 0)
                {
                    time = 0;
                    if (m_Type == 2 || m_Type == 4)         // 2:서바이벌 구매진행중 팝업,4:미션진행중 팝업
                    {
                        timeOverFlag2 = true;
                        timeOverTime = 60.0f;
                    }
                    else if (m_Type == 0)           //0: 서바이벌 구매완료 팝업
                    {
                        StartCoroutine(PopupWaitTimeOver());
                        timeOverFlag = false;
                    }
                }
            }
            else
            {
                timeOverTime = timeOverTime - Time.deltaTime;

                if (timeOverTime < 0)
                {
                    StartCoroutine(PopupWaitTimeOver());
                    timeOverFlag = false;
                }
            }
        }
    }

    public override void Initialize()
    {
        base.Initialize();
    }

    public void SetType(int Type)
    {
        m_Type = Type;
    }
    public void SetPopupClose(delegatePopupClose popupClose)
    {
        m_PopupClose = popupClose;
    }

    public override void Open()
    {
        // Every child is hidden first so nothing from a previous opening stays visible; the
        // branches below only switch children on.
        transform.Find("Base/Buy_Complete").gameObject.SetActive(false);
        transform.Find("Base/Buy_Failed").gameObject.SetActive(false);
        transform.Find("Base/Buy_Loading").gameObject.SetActive(false);       
        transform.Find("Base/Label_Complete").gameObject.SetActive(false);
        transform.Find("Base/Label_Failed").gameObject.SetActive(false);
        transform.Find("Base/Label_Coms").gameObject.SetActive(false);
        transform.Find("Base/Loading2").gameObject.SetActive(false);

        
        // Only types 0, 2 and 4 set the timer. Types 1, 3 and 99 leave time and both flags as they
        // were.
        if(m_Type == 0)     //0: 서바이벌 구매완료 팝업
        {
            transform.Find("Base/Buy_Complete").gameObject.SetActive(true);
            transform.Find("Base/Label_Complete").gameObject.SetActive(true);   
            
            time = 1.0f;
            timeOverFlag = true;
            timeOverFlag2 = false;
        }
        else if (m_Type == 1)       //1: 서바이벌 구매실패 팝업
        {
            transform.Find("Base/Buy_Failed").gameObject.SetActive(true);
            transform.Find("Base/Label_Failed").gameObject.SetActive(true);   
        }
        else if (m_Type == 2)       //2:서바이벌 구매진행중 팝업
        {
            transform.Find("Base/Buy_Loading").gameObject.SetActive(true);
            transform.Find("Base/Label_Coms").gameObject.SetActive(true);
            time = 0.5f;
            timeOverFlag = true;
            timeOverFlag2 = false;
        }
        else if (m_Type == 3)       //3:로딩팝업
        {
            transform.Find("Base/Loading2").gameObject.SetActive(true);
        }
        else if (m_Type == 4)       //4: 미션 구매진행중 팝업
        {
            // Type 4 shows the spinner without the in-progress label, but it uses the same 0.5 s
            // plus 60 s timeout as type 2.
            transform.Find("Base/Buy_Loading").gameObject.SetActive(true);
            time = 0.5f;
            timeOverFlag = true;
            timeOverFlag2 = false;
        }
        else if (m_Type == 99)
        {
            transform.Find("Base/Buy_Loading").gameObject.SetActive(true);
        }
    }

    public override void Close()
    {

    }
    public float GetRemainTime()
    {
        // During the 60-second phase this stays at 0, because that phase counts down timeOverTime
        // instead.
        return time;
    }
    IEnumerator PopupWaitTimeOver()
    {
        if (m_Type == 2 || m_Type == 4)
        {
            transform.Find("Base/Buy_Complete").gameObject.SetActive(false);
            transform.Find("Base/Buy_Loading").gameObject.SetActive(false);
            transform.Find("Base/Label_Complete").gameObject.SetActive(false);
            transform.Find("Base/Label_Coms").gameObject.SetActive(false);
            transform.Find("Base/Loading2").gameObject.SetActive(false);
            transform.Find("Base/Buy_Failed").gameObject.SetActive(true);
            transform.Find("Base/Label_Failed").gameObject.SetActive(true);
           
            // Keeps the failure view visible for two seconds before the popup is closed.
            yield return new WaitForSeconds(2.0f);

            m_PopupManger.Close_WaitLoading(true);
            
            if (m_PopupClose != null)
            {
                m_PopupClose(false);
                // The request lock is released only when a callback was registered.
                CSDataProcessor.Instance().SetRequestLock(false);
            }
        }
        else if (m_Type == 0)
        {
            transform.Find("Base/Buy_Complete").gameObject.SetActive(true);
            transform.Find("Base/Buy_Loading").gameObject.SetActive(false);
            transform.Find("Base/Label_Complete").gameObject.SetActive(true);
            transform.Find("Base/Label_Coms").gameObject.SetActive(false);
            transform.Find("Base/Loading2").gameObject.SetActive(false);
            transform.Find("Base/Buy_Failed").gameObject.SetActive(false);
            transform.Find("Base/Label_Failed").gameObject.SetActive(false);
            // Type 0 closes in the same frame the coroutine starts, without waiting.
            m_PopupManger.Close_WaitLoading(true);
            
            if (m_PopupClose != null)
            {
                m_PopupClose(false);
            }

            yield return null;
        }
       
    }
}
