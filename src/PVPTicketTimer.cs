/*
 * Tracks the PVP ticket recharge countdown and pushes the remaining seconds to the main top goods
 * UI. Begin seeds the counter from DataManager and the game clock, then starts one coroutine. Each
 * tick, the coroutine subtracts real elapsed time, and at zero it requests a recharge and stops
 * counting. SetPVPTicketInfoRefresh reloads the count and charge time, clears the pending request
 * and restarts the countdown, and it also runs when the app resumes.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class PVPTicketTimer : BaseBehaviour
{
    /// <summary>
    /// m_Enable gates the coroutine, m_RefreshCheckStart marks that m_StartCheckTime holds a valid
    /// baseline, and m_RefreshReq blocks a second recharge request until a refresh clears it.
    /// </summary>
    public class CountTimerInfo
    {
        public bool m_Enable = false;
        public bool m_RefreshCheckStart = false;
		public bool m_RefreshReq = false;
		/// <summary>
		/// Seconds left to the next ticket, or -1 when full.
		/// </summary>
		public double m_RefreshRemainTime = 0;
        public int m_Count = 0;
		public int m_MaxCount = 0;
        /// <summary>
        /// Recharge interval in seconds; Begin sets it to 1800.
        /// </summary>
        public int m_RefeshTime = 0;
        public double m_LastRefreshTime = 0.0;
        public float m_StartCheckTime = 0.0f;		
		
		public bool IsFull() { return ((m_Count >= m_MaxCount) ? true : false); }
    }

	// 하트 관련
	private CountTimerInfo m_HeartCount = new CountTimerInfo();
    private CountTimerInfo m_PVPTicketCount = new CountTimerInfo();

    /// <summary>
    /// Keeps the coroutine from starting twice and makes OnApplicationPause ignore pauses that
    /// happen before Begin.
    /// </summary>
    private bool m_Start = false;

    private float m_PauseTime = 0.0f;

    /////////////////////////////////////////////////////

    void Start()
    {
    }

    void Update()
    {
    }

    public void Begin()
    {
        // Set PVPTicket
		m_PVPTicketCount.m_Count = DataManager.Instance().m_MyPVPGameInfo.GetTicketCount();
        m_PVPTicketCount.m_MaxCount = 5;
        m_PVPTicketCount.m_RefeshTime = 1800;
        m_PVPTicketCount.m_LastRefreshTime = DataManager.Instance().m_MyPVPGameInfo.GetTicketChargeTime();

        if (m_PVPTicketCount.IsFull() == false)
        {
            // Remaining = interval minus time since the last charge, e.g. 1800 - (10600 - 10000) =
            // 1200 seconds. It goes negative if a full interval has passed, which makes the first
            // tick send a request.
            m_PVPTicketCount.m_RefreshRemainTime = m_PVPTicketCount.m_RefeshTime - (GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game) - m_PVPTicketCount.m_LastRefreshTime);
            m_PVPTicketCount.m_Enable = true;
        }
        else
        {
            m_PVPTicketCount.m_RefreshRemainTime = -1;
            m_PVPTicketCount.m_Enable = false;
        }

        if (m_Start == false)
        {
            StartCoroutine(UpdateHeartTimer());
            m_Start = true;
        } 

        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_Goods.GetComponent<UIEHMainGoods>().SetPVPTicketTime((int)m_PVPTicketCount.m_RefreshRemainTime);
    }

    public void Stop()
    {
    }

    /// <summary>
    /// Runs for the object's life. Elapsed time comes from realtimeSinceStartup between ticks, so
    /// the decrement stays correct however long the wait lasts.
    /// </summary>
    IEnumerator UpdateHeartTimer()
    {
        while(true)
        {
            if (m_PVPTicketCount.m_Enable == true)
            {
				if (m_PVPTicketCount.IsFull() == true)
                    m_PVPTicketCount.m_RefreshCheckStart = false;
                else
                {
                    // The first tick after the counter becomes non-full only records the baseline,
                    // so TimeTerm starts near zero instead of counting from a stale time.
                    if (m_PVPTicketCount.m_RefreshCheckStart == false)
                        m_PVPTicketCount.m_StartCheckTime = Time.realtimeSinceStartup;

                    m_PVPTicketCount.m_RefreshCheckStart = true;
                }

                if (m_PVPTicketCount.m_RefreshCheckStart == true)
                {
                    float TimeTerm = Time.realtimeSinceStartup - m_PVPTicketCount.m_StartCheckTime;

                    m_PVPTicketCount.m_RefreshRemainTime -= TimeTerm;
                    m_PVPTicketCount.m_StartCheckTime = Time.realtimeSinceStartup;

                    if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top != null && ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.activeSelf == true)
                        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_Goods.GetComponent<UIEHMainGoods>().SetPVPTicketTime((int)m_PVPTicketCount.m_RefreshRemainTime);

                    // Fires once: disabling the timer and setting m_RefreshReq stop further
                    // requests until SetPVPTicketInfoRefresh clears the flag.
                    if (m_PVPTicketCount.m_RefreshRemainTime <= 0 && m_PVPTicketCount.m_RefreshReq == false)
                    {
                        CSDataProcessor.Instance().RequestPVPTicketRecharge();
						m_PVPTicketCount.m_Enable = false;
						m_PVPTicketCount.m_RefreshReq = true;
						m_PVPTicketCount.m_RefreshCheckStart = false;
                    }  
                }
			}

			yield return new WaitForSeconds(1.0f * Time.timeScale);
		}
	}

    public void SetPVPTicketInfoRefresh()
    {
        // Set PVPTicket
		m_PVPTicketCount.m_Count = DataManager.Instance().m_MyPVPGameInfo.GetTicketCount();
        m_PVPTicketCount.m_LastRefreshTime = DataManager.Instance().m_MyPVPGameInfo.GetTicketChargeTime();
		
		
        m_PVPTicketCount.m_RefreshReq = false;
        // Resets the baseline so the next tick does not subtract time that the freshly computed
        // remaining time already covers.
        m_PVPTicketCount.m_StartCheckTime = Time.realtimeSinceStartup;
		if(m_PVPTicketCount.IsFull() == false)
		{
            m_PVPTicketCount.m_RefreshRemainTime = m_PVPTicketCount.m_RefeshTime - (GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game) - m_PVPTicketCount.m_LastRefreshTime);
            m_PVPTicketCount.m_Enable = true;
		}
		else
		{
            m_PVPTicketCount.m_RefreshRemainTime = -1;
            m_PVPTicketCount.m_Enable = false;
        }

        if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top != null && ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.activeSelf == true)
        {
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_Goods.GetComponent<UIEHMainGoods>().SetPVPTicket(DataManager.Instance().m_MyPVPGameInfo.GetTicketCount(), true);
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_Goods.GetComponent<UIEHMainGoods>().SetPVPTicketTime((int)m_PVPTicketCount.m_RefreshRemainTime);
        }
    }

    public void SetEnablePVPTicketTimer(bool Enable)
    {
        m_PVPTicketCount.m_Enable = Enable;
    }

    /// <summary>
    /// On resume the countdown is rebuilt from the game clock, which also covers time spent in the
    /// background.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        if (m_Start == false)
            return;

        if (pause == true)
        {
            m_PauseTime = Time.realtimeSinceStartup;
        }
        else
        {
            SetPVPTicketInfoRefresh();
        }
    }
}
