/*
 * Drives a rewarded-ad button: it polls an ad helper each frame for the outcome, asks the server
 * to settle a successful view, and on the reply shows the reward, stores the next reward and watch
 * count, and counts down until the next ad may be watched. StartADChecker starts the poll, which
 * runs only while ADStart is true. ADSucess sends the request, and Process_Packet passes the
 * S2C_AD_END_RES reply on to Process_AD. NextADRemainTime turns the start time and watch count
 * into whole minutes, and CheckADTime counts them down on a label before DrawADUI swaps the
 * button's Off child for its On child.
 */
using UnityEngine;
using System.Collections;

public class ADManager : UIEventHandler {
    
    public GameObject ADSPrefab;
	
    int state; // 0: 아직 광고중, 1: 성공, 2: 스킵, 3: 실패

    public bool ADStart;
    public bool m_IsWatchNextAD;

    int m_WatchADCount;
    double m_ADStartTime;
    int m_NextItemType;
    int m_NextItemDetailType;

    public bool m_PlayTimer;
    public float m_PauseTime;

    int m_RemainTime;
    int m_Min;
    int m_Second;

    string m_Min_Str;
    string m_Second_Str;

    UILabel m_ADRemainTimeLabel;

    /// <summary>
    /// Wait lengths, each multiplied by 60 and added to m_ADStartTime. The index is the watch count
    /// minus one, except that count 1 also uses index 1, so counts 1 and 2 share the same wait.
    /// Counts from 1 to 8 stay inside the array.
    /// </summary>
    int[] GapTime = new int[8]{0, 3, 5, 15, 20, 30, 40, 720};

	// Use this for initialization
	void Start () {	   
	}
	
	// Update is called once per frame
	void Update () {
	   
	}

    /// <summary>
    /// Only stores the state and refreshes the next-reward display; it starts no countdown, which
    /// NextADRemainTime does.
    /// </summary>
    public void SetADInfo(int ADCount, int NextItemType, int NextItemDetailType, double ADStartTime)
    {
        m_WatchADCount = ADCount;
        m_NextItemType = NextItemType;
        m_NextItemDetailType = NextItemDetailType;
        m_ADStartTime = ADStartTime;

        SetNextRewardInfo(m_NextItemType, NextItemDetailType);
    }

    public double GetADStartTime()
    {
        return m_ADStartTime;
    }

    public void NextADRemainTime(bool ReStart = false)
    {        
        double Temp = GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game);

        // With count 1 and no start time (zero or less), there is no wait and the button turns On
        // at once.
        if (m_WatchADCount == 1)
        {
            if(m_ADStartTime <= 0)      
                m_RemainTime = 0;
            else
                m_RemainTime = (int)(m_ADStartTime + GapTime[1] * 60 - Temp);
            
        }
        else
        {
            // Example: count 3 uses GapTime[2] = 5, so with start 1000 and game time 1100 the
            // result is 1000 + 300 - 1100 = 200.
            m_RemainTime = (int)(m_ADStartTime + GapTime[m_WatchADCount - 1] * 60 - Temp); 
        }


        // The value becomes whole minutes, because CheckADTime removes one per 60-second wait.
        // Integer division truncates toward zero, so 200 becomes 3 and -30 becomes 0.
        m_RemainTime = m_RemainTime / 60;

        // The stored pause time is taken off once and then cleared, so a later call does not
        // subtract it again.
        m_RemainTime -= (int)DataManager.Instance().m_MyGameInfo.GetADPauseTime();
        DataManager.Instance().m_MyGameInfo.SetADPauseTime(0);

        if(m_RemainTime <= 0)
        {
            DrawADUI(true);
        }
        else
        {
            // Stopping by name first keeps a single countdown running when this is called again.
            StopCoroutine("CheckADTime");
            StartCoroutine("CheckADTime", (float)m_RemainTime);
        }

    }
    
    public void SetWatchCount(int Count)
    {
        m_WatchADCount = Count;
    }

    public int GetWatchCount()
    {
        return m_WatchADCount;
    }

    public void StartADChecker()
    {
        StopCoroutine("StartADChecker_Cont");

        StartCoroutine("StartADChecker_Cont"); 
    }
    
    public void StopADChecker()
    {
        StopCoroutine("StartADChecker_Cont");
    }

    IEnumerator StartADChecker_Cont()
    {    
        // ADStart must already be true when StartADChecker runs, or the loop ends at once;
        // Process_AD clears it after a reward.
        while(ADStart)
        {           
            state = ADSPrefab.GetComponent<UnityAdsHelper>().GetCurrentADState();

            // ADSucess resets the helper's state to 0, so a success is acted on once and not on
            // every following frame.
            if (state == 1)
                ADSucess();
            else if (state == 2)
                ADSkip();
            else if (state == 3)
                ADFail();

            yield return null;               
        }
    }

    IEnumerator CheckADTime(float m)
    {
        m_PlayTimer = true;
        m_ADRemainTimeLabel = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom. GetComponent<UIEHMainBottom>().UI_AD.transform.FindChild("Bar/Arrow/Off/Label_Time").GetComponent<UILabel>();

        DrawADUI(false);
        // The loop counts down the field rather than the argument. Each pass shows the current
        // minutes and then waits 60 seconds before taking one off.
        while (m_RemainTime > 0)
        {
            if(m_RemainTime < 60)
            {
                if(m_RemainTime < 10)
                    m_ADRemainTimeLabel.text = "00 : 0" + m_RemainTime.ToString();
                else
                    m_ADRemainTimeLabel.text = "00 : " + m_RemainTime.ToString();
            }
            else
            {
                // The display is hours : minutes, each padded to two digits. For example, 75 gives
                // "01 : 15", and 7 (handled above) gives "00 : 07".
                float tempTimeH = m_RemainTime / 60;
                float tempTimeM = m_RemainTime % 60;

                if(tempTimeH < 10)
                    m_ADRemainTimeLabel.text = "0" + tempTimeH.ToString() + " : ";
                else
                    m_ADRemainTimeLabel.text = tempTimeH.ToString() + " : ";

                if (tempTimeM < 10)
                    m_ADRemainTimeLabel.GetComponent<UILabel>().text += "0" + tempTimeM.ToString();
                else
                    m_ADRemainTimeLabel.GetComponent<UILabel>().text += tempTimeM.ToString();
            }
            yield return new WaitForSeconds(60);
            m_RemainTime--;
        }
        m_RemainTime = 0;
        DrawADUI(true);
        m_PlayTimer = false;
    }

    public void ResumeToGame(float PauseTime)
    {
        if (m_PlayTimer)
        {
            // Pause seconds are turned into whole minutes, so a 150-second pause removes 2.
            // Restarting redraws the label at once instead of after the current 60-second wait.
            // Nothing happens when no countdown is running.
            m_RemainTime -= (int)(PauseTime / 60);
            StopCoroutine("CheckADTime");
            StartCoroutine("CheckADTime", (float)m_RemainTime);        
        }
    }

    /// <summary>
    /// true shows On, hides Off and marks the next ad as watchable; false does the reverse.
    /// </summary>
    void DrawADUI(bool b)
    {
        if(b)
        {
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().UI_AD.transform.Find("Bar/Arrow/On").gameObject.SetActive(true);
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().UI_AD.transform.Find("Bar/Arrow/Off").gameObject.SetActive(false);
            m_IsWatchNextAD = true;
        }
        else
        {
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().UI_AD.transform.Find("Bar/Arrow/On").gameObject.SetActive(false);
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().UI_AD.transform.Find("Bar/Arrow/Off").gameObject.SetActive(true);
            m_IsWatchNextAD = false;
        }      
    }  

    public void ADSucess()
    {
        ADSPrefab.GetComponent<UnityAdsHelper>().SetCurrentADState(0);
    
        // The loading popup stays open until Process_Packet2 closes it on the server's reply.
        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true);
        
        CSDataProcessor.Instance().RequestADEnd(m_WatchADCount);
       
    }

    public override void Process_Packet(RecvPacket packet)
    {
        // The reply is handled in a coroutine so it can wait for the loading popup to close first.
        StartCoroutine(Process_Packet2(packet));
    }

    IEnumerator Process_Packet2(RecvPacket packet)
    {
        switch (packet.GetPacketCommand())
        {
            case EPacketNum.S2C_AD_END_RES:
                {
                    float TempPlayResultHorizontalTreasureChestOpen = 0;

                    // Close_WaitLoading returns how long to wait before the reward is handled.
                    TempPlayResultHorizontalTreasureChestOpen = ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Close_WaitLoading(true);
                    yield return new WaitForSeconds(TempPlayResultHorizontalTreasureChestOpen);
                    Process_AD(packet);
                    break;
                }
        }
    }


    void Process_AD(RecvPacket packet)
    {
        // The packet is read in a fixed order: code, item info, watch count, next item type, an
        // optional detail type, and start time. Reading them in any other order shifts every later
        // field.
        int Code = int.Parse(packet.Read());

        if (Code == 1)
        {
            ItemDataParsor DataPsrs = new ItemDataParsor();
            DataPsrs.Process_ItemInfo(packet, true);    
            
            GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyGameResultManager.SetGameReward(DataPsrs);
                
            ItemDataParsor TempParsor = GameScript.GetDataManager().m_MyGameResultManager.GetGameReward();
            ItemDataParsor.ItemData TempData = TempParsor.GetItemInfo(0);
     
            int Count = int.Parse(packet.Read());
            int NextItemType = int.Parse(packet.Read());

            int NextItemDetailType = 0;
            // Only item types above eItem_TreasureMapPVP_2 carry a detail field; for the others it
            // stays 0.
            if(NextItemType > (int)ItemDataParsor.ItemType.eItem_TreasureMapPVP_2)
                NextItemDetailType = int.Parse(packet.Read());

            // The start time is parsed as an int, so the sent value must fit that range.
            double ADStartTime = int.Parse(packet.Read());

            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PVPTreasureGet(TempParsor); 

            SetWatchCount(Count);
            m_NextItemType = NextItemType;
            m_NextItemDetailType = NextItemDetailType;
            SetNextRewardInfo(NextItemType, NextItemDetailType);
            m_ADStartTime = ADStartTime;

            bool ReStart = false;
            if (Count == 1)
                ReStart = true;
            NextADRemainTime(ReStart);

            // Polling stops after a reward; the button stays Off until the countdown ends, or is On
            // at once when no wait is left.
            ADStart = false;

            StopADChecker();
    
            DrawADUI(m_RemainTime <= 0);
        }
        else
        {
            int Temp1 = -1;
            int Temp2 = -1;

            // Only code -5 carries two extra values. For other failure codes both stay -1 in the
            // popup text.
            if (Code == -5) // 큰 이유 없이 광고 패킷이 2번 왓을 경우
            {
                Temp1 = int.Parse(packet.Read());
                Temp2 = int.Parse(packet.Read());
            }

            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01("AD Fail", "ErrorCode" + Code.ToString() + "Count : " + Temp1 + " Count2 : " + Temp2);
        }
      
    }

    public void SetNextRewardInfo(int NextType, int NextDetailType)
    {
        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetNextADRewardItem(NextType, NextDetailType);
    }

    public void ADFail()
    {

    }

    public void ADSkip()
    {
  
    }
}
