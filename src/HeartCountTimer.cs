/*
 * Counts down the refill time of the user's heart box and of each character's hearts, and writes
 * the remaining time into the UI. When a countdown finishes, it asks the server for fresh heart
 * info. HeartBoxTimerStart drives one per-second coroutine for the heart box. StartCharacterTimer
 * runs one per-frame coroutine per character type, which spends the time that Update gathers in
 * m_SecTimeCheck. Calling GoToHome and then ResumeToGame takes the time spent away off every
 * countdown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HeartCountTimer : BaseBehaviour
{
	float m_SecTimeCheck = 0; // 1초를 체크하기 위한 변수

	public bool m_IsPauseState = false; // 일시 정지 상태값

	public double m_StopServerTime; // 멈춘 시간
	bool m_IsStartHeartRemainTime = false; // 유저 하트가 최대치 이하일때 불값

	double m_LastUpdateTime; // 유저 하트가 최대이하가 되었을때 마지막 하트 서버 시간

	double m_RemainTime = 0; // 다음 티켓을 얻을때까지 남은 시간
	int m_Min = 0; // 분 -> 남은시간을 분으로 계산
	int m_Second = 0; // 초 -> 남은 시간을 초단위로 계산
	string m_Min_Str; // 분
	string m_Second_Str; // 초
	bool m_IsRifilingHeart = false; // 리필 받았는지 체크 -> (하트 다 써서, 광고 보고 돌아왔을때 오류 방지)

	UILabel						HeartRefillLabel;

	List<MyCharacterList.CharacterInfo> m_CharacterList = new List<MyCharacterList.CharacterInfo>();
	/// <summary>
	/// Marks character types that already have a CharacterTimer coroutine running, so
	/// StartCharacterTimer never starts a second one for the same type.
	/// </summary>
	Dictionary<int, bool> m_CurrentTimerChecking = new Dictionary<int, bool>();

	int MAX_HEART_COUNT = 5;
	int MAX_HEART_SEC_TIME = (8 * 60);

	int HEART_SEC = 15 * 60;

	// Use this for initialization
	void Start ()
	{
		MAX_HEART_COUNT = DataManager.Instance().m_MyUserInfo.GetMaxHeartBoxAutoRefilCount();
	}

	// Update is called once per frame
	// 시간 체크
	void Update()
	{
		// 1초가 넘었을때
		if(m_SecTimeCheck >= 1.0f)
		{
			// Taking off one whole second keeps the remainder, so the value exceeds 1 for about
			// one frame per real second. Dividing by timeScale below undoes slow motion: at
			// timeScale 0.5 a 0.02 s frame reports deltaTime 0.01, and 0.01 / 0.5 adds back 0.02.
			m_SecTimeCheck--;
		}
		// Time.deltaTime : 감속시작 -> Time.deltaTime에 timeScale을 곱하면 값이 이상하게 변함
		if(Time.timeScale != 0)
			m_SecTimeCheck += (Time.deltaTime / Time.timeScale);
	}
	
	public double GetMaxHeartRemainTime()
	{
		double LRemainTime = 0.0;

		LRemainTime += m_RemainTime;
		{
			int HeartCount = DataManager.Instance().m_MyUserInfo.GetHeartBoxCount();
			if(HeartCount + 1 < MAX_HEART_COUNT)
			{
				// Adds HEART_SEC for every missing heart beyond the one already counting down.
				// With a maximum of 5, 2 hearts and 120 s left, the result is 120 + 2 * 900 = 1920
				// s.
				LRemainTime += (MAX_HEART_COUNT - HeartCount - 1) * HEART_SEC;
			}
		}
		
		return LRemainTime;
	}

	public void AddCharacterTimer(MyCharacterList.CharacterInfo Info)
	{
		RequestNewCharacterTimer();
	}
		
	public void HeartBoxTimerStart(double LastUpdateTime)
	{
		// The maximum read from user info is replaced by 5 with one character and by 6 with two;
		// any other count keeps the stored value.
		MAX_HEART_COUNT = DataManager.Instance().m_MyUserInfo.GetMaxHeartBoxAutoRefilCount();
		if(DataManager.Instance().m_MyCharacterList.GetCharacterCount() == 1)
		{
			MAX_HEART_COUNT = 5;
		}
		else if(DataManager.Instance().m_MyCharacterList.GetCharacterCount() == 2)
		{
			MAX_HEART_COUNT = 6;
		}
			

		HeartRefillLabel = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top_Script.UI_Goods.GetComponent<UIEHMainGoods>().UI_Heart.transform.FindChild("Refill Label").GetComponent<UILabel>();
		// 유저 하트가 최대치 미만일때만 계산
		if(DataManager.Instance().m_MyUserInfo.GetHeartBoxCount() < MAX_HEART_COUNT)
		{
			double LServerTime = GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game);
			// The next refill is due HEART_SEC after the last update, measured against game time.
			// The coroutine is stopped first so that only one countdown runs.
			m_RemainTime = ( LastUpdateTime + HEART_SEC ) - LServerTime;
			
			StopCoroutine("HeartBoxTimer");
			StartCoroutine("HeartBoxTimer");
		}
		// 최대 수치면 리필 label 표시 안함
		else
		{
			if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top_Script.UI_Goods != null)
				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top_Script.UI_Goods.activeSelf)
			{
				HeartRefillLabel.text = string.Empty;
			}
		}
	}

	public string GetRemainTimeToString(double RemainTime)
	{
		if(RemainTime <= 0)
			return string.Empty;

		// Fractions are dropped before splitting: 593.7 becomes 9 min 53 s, shown as 09:53.
		// Minutes are not capped, so 3725 gives 62:05.
		m_Min = ((int)RemainTime / 60);
		// 남은시간을 초단위로 저장
		m_Second = ((int)RemainTime % 60);
		// 분이 10분 미만일때 앞에 '0'을 붙힘 ' 09:53 '
		if(m_Min < 10)
		{
			m_Min_Str = "0" + m_Min.ToString();
		}
		else
			m_Min_Str = m_Min.ToString();
		// 초가 10미만일때 앞에 '0'을 붙힘 ' 00:03 '
		if(m_Second < 10)
		{
			m_Second_Str = "0" + m_Second.ToString();
		}
		else
		{
			m_Second_Str = m_Second.ToString();
		}
		string LRemainTime = m_Min_Str + ":" + m_Second_Str;
		return LRemainTime;
	}
		
	IEnumerator HeartBoxTimer()
	{
		// Ticks once per second. If the heart count reaches the maximum meanwhile, it stops early,
		// clears the label and requests fresh data.
		while(m_RemainTime > 0)
		{
			yield return new WaitForSeconds(1.0f);

			if(DataManager.Instance().m_MyUserInfo.GetHeartBoxCount() >= MAX_HEART_COUNT)
			{
				m_RemainTime = 0;
				
				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top_Script.UI_Goods != null)
					if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top_Script.UI_Goods.activeSelf)
				{
					HeartRefillLabel.text = string.Empty;
				}

				RequestNewCharacterTimer();
				yield break;
			}
			else
			{
				m_RemainTime -= 1.0;
				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top_Script.UI_Goods != null)
					if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top_Script.UI_Goods.activeSelf)
				{
					HeartRefillLabel.text = GetRemainTimeToString(m_RemainTime);
				}
			}
		}

		m_RemainTime = 0;
		if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top_Script.UI_Goods != null)
			if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top_Script.UI_Goods.activeSelf)
		{
			HeartRefillLabel.text = string.Empty;
		}

		// Reaching zero clears the label and requests new heart info. In this class, the countdown
		// starts again only through HeartBoxTimerStart.
		RequestNewCharacterTimer();
	}

	public void StartCharacterTimer(MyCharacterList.CharacterInfo Info)
	{
		if(Info.HeartCount >= MAX_HEART_COUNT)
		{
			Info.LastGetHeartTime = 0.0;
			Info.RemainHeartTime = 0.0;
		}
		else
		{
			double LServerTime = GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game);
			// Remaining time is LastGetHeartTime + 480 - now, plus a 5 s margin, and never below 5
			// s. Last 1000 and now 1300 gives 185; last 1000 and now 1600 gives -115, which is
			// raised to 5.
			Info.RemainHeartTime = (Info.LastGetHeartTime + MAX_HEART_SEC_TIME) - LServerTime;
			Info.RemainHeartTime += 5;
			if(Info.RemainHeartTime < 0) Info.RemainHeartTime = 5.0;
		}

		// Info's times are refreshed even when a timer for its type is already running. That
		// running coroutine keeps the Info object it was started with.
		if(m_CurrentTimerChecking.ContainsKey(Info.CharacterType) && m_CurrentTimerChecking[Info.CharacterType] == true)
			return;

		m_CurrentTimerChecking[Info.CharacterType] = true;
		StartCoroutine("CharacterTimer", Info);
	}

	IEnumerator CharacterTimer(MyCharacterList.CharacterInfo Info)
	{
		while(true)
		{
			if(Info.HeartCount >= MAX_HEART_COUNT)
			{
				if(Info.CharacterType == DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType())
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Middle.GetComponent<UIEHMainMiddle>().UI_Info.GetComponent<UIEHMainMiddleInfo>().UI_MyCharacterInfo.GetComponent<UIMiddleCharacterInfo>().SetCharacterHeart(Info.HeartCount, 0);

				m_CurrentTimerChecking[Info.CharacterType] = false;
				yield break;
			}

			// 하트 리필 시간이 아직 남아 있을때
			if(Info.RemainHeartTime > 0 && m_SecTimeCheck > 1.0f)
			{
				// Time is spent only on frames where m_SecTimeCheck has passed 1. That takes off
				// roughly one second about once per real second, regardless of timeScale.
				Info.RemainHeartTime -= m_SecTimeCheck;

				if(Info.RemainHeartTime <= 0.0)
				{
					Info.RemainHeartTime = 0.0;

					// Expiry zeroes the time, requests fresh heart info and frees the type's slot,
					// so StartCharacterTimer can start it again.
					RequestNewCharacterTimer();
					m_CurrentTimerChecking[Info.CharacterType] = false;
					yield break;
				}
				// 현재 캐릭터일때
				if(Info.CharacterType == DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType())
				{
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Middle.GetComponent<UIEHMainMiddle>().UI_Info.GetComponent<UIEHMainMiddleInfo>().UI_MyCharacterInfo.GetComponent<UIMiddleCharacterInfo>().SetCharacterHeart(Info.HeartCount, Info.RemainHeartTime);
				}
			}

			yield return null;
		}
	}

	public void RequestNewCharacterTimer()
	{
		CSDataProcessor.Instance().RequestCharacterHeartInfo();
	}

	public void GoToHome()
	{
		m_IsPauseState = true;
		m_StopServerTime = GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game);
	}

	public float ResumeToGame()
	{
		double LServerTime = GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game);
		// Relies on GoToHome having stored m_StopServerTime. The gap in game time is taken off
		// each running character countdown and off the heart box countdown, with one refresh
		// requested per character that runs out.
		float ElpaseTime = (float)(LServerTime - m_StopServerTime);

		Dictionary<int, MyCharacterList.CharacterInfo> InfoList = DataManager.Instance().m_MyCharacterList.GetCharacterInfoList();

		foreach(KeyValuePair<int, MyCharacterList.CharacterInfo> kvp in InfoList)
		{
			if(kvp.Value.RemainHeartTime > 0.0)
			{
				kvp.Value.RemainHeartTime -= ElpaseTime;

				if(kvp.Value.RemainHeartTime <= 0)
				{
					kvp.Value.RemainHeartTime = 0.0;
					RequestNewCharacterTimer();
				}
			}
		}

		m_RemainTime -= ElpaseTime;

		m_IsPauseState = false;

		return ElpaseTime;
	}
}
