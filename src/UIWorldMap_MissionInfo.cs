/*
 * Drives one mission stage marker on the world map: selecting it, reporting its setup and running
 * its collect-gold timer. SetInfo stores world, act and mission, finds the highest completed
 * difficulty and, while the object is active, calls UpdateCollectGoldTime. That method turns the
 * stored take time into seconds remaining and starts CheckTakeCollectGoldUITimer, which shows or
 * hides the gold bar once a second, while Update counts the seconds down in real time.
 * TakeCollectGold sends the take request once the countdown is exactly zero, and ShowCollectGoldUI
 * displays the gained amount and hides the bar after its fade.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;



public class UIWorldMap_MissionInfo : BaseBehaviour {

	/// <summary>
	/// Public stage number, passed to the map calls and matched in the tutorial and story checks.
	/// Unlike the three ids below, SetInfo does not set it.
	/// </summary>
	public int m_StageNum;
	
	/// <summary>
	/// World, act and mission ids, written only by SetInfo. They build the mission indexes and the
	/// score and state lookups.
	/// </summary>
	int m_WorldNum;
	int m_ActNum;
	int m_MissionNum;
	
	/// <summary>
	/// Highest difficulty, from 0 to 3, that has a completed record, as worked out by SetInfo.
	/// </summary>
	int m_CompleteDifficultyCount;
		
	/// <summary>
	/// Take time read from mission data and compared against the game clock. A value of 0 makes
	/// UpdateCollectGoldTime skip the timer.
	/// </summary>
	double m_TakeCollectGoldTime;
	/// <summary>
	/// Seconds left until gold can be taken. It is clamped so it never goes below 0, and
	/// TakeCollectGold requires exactly 0.
	/// </summary>
	double m_RemainCollectGoldTime;
	
	/// <summary>
	/// Gates the countdown in Update and is checked by TakeCollectGold. UpdateCollectGoldTime and
	/// the coroutine set it to true.
	/// </summary>
	bool m_IsPlayingCollectGold;
	/// <summary>
	/// Accumulates unscaled seconds between countdown steps. Update removes one whole second from
	/// it at a time.
	/// </summary>
	float m_OneMinTimer;

	MyMissionInfo.MissionProcessState m_MissionState;
	
	void Start()
	{
	}
	
	/// <summary>
	/// Lowers m_RemainCollectGoldTime by one for each real second that passes, and refreshes the
	/// formatted time on every step.
	/// </summary>
	void Update(  ) 
	{
		if( m_IsPlayingCollectGold == false )
		{
			
			return;
		}
		
		if( m_RemainCollectGoldTime > 0f && Time.timeScale != 0 )
		{
			// Dividing by timeScale undoes time scaling, so the countdown keeps real pace in slow
			// motion or fast forward. Example: deltaTime 0.01 at timeScale 0.5 adds 0.02. The
			// check above avoids dividing by zero, so a timeScale of 0 freezes the countdown.
			m_OneMinTimer += Time.deltaTime/Time.timeScale;
		}
		
		// At most one second is used per frame and the leftover fraction is kept. Example: a timer
		// of 1.03 lowers the remaining time by 1 and leaves the timer at 0.03.
		if( m_RemainCollectGoldTime > 0f && m_OneMinTimer >= 1f )
		{
			m_RemainCollectGoldTime--;
			m_OneMinTimer--;
			
			// The remaining time can be fractional, for example 0.4 - 1 = -0.6. Clamping it to
			// exactly 0 is what lets TakeCollectGold's equality test pass.
			if( m_RemainCollectGoldTime < 0f )
			{
				m_RemainCollectGoldTime = 0;
			}
			
			this.DisplayCollectGoldTime();
		}
		
		// The leftover fraction is dropped once time is up, so a later countdown starts on a fresh
		// second.
		if( m_RemainCollectGoldTime <= 0f )
		{
			m_OneMinTimer = 0;
		}
	}
	
	/// <summary>
	/// Splits the remaining seconds into zero-padded hours, minutes and seconds. Example: 3725 s
	/// gives 62 minutes, which is 1 hour and 2 minutes, plus 5 seconds, so "01:02:05". Hours have
	/// no upper limit, so 100 hours or more gives three digits.
	/// </summary>
	private void DisplayCollectGoldTime()
	{
		int RemainTimeToMinutes = ( int )(m_RemainCollectGoldTime/60f);
		int RemainTimeToHour = ( int )(RemainTimeToMinutes/60f);
		int RemainTimeSurplusMinuts = RemainTimeToMinutes % 60;
		int RemainTimeSurplusSecond = (int)(m_RemainCollectGoldTime%60);
		
		string StrRemainTimeToHour = "";
		string StrRemainTimeSurplusMinuts = "";
		string StrRemainTimeSurplusSecond = "";
		
		StrRemainTimeToHour = RemainTimeToHour.ToString();
		StrRemainTimeSurplusMinuts = RemainTimeSurplusMinuts.ToString();
		StrRemainTimeSurplusSecond = RemainTimeSurplusSecond.ToString();
	
		if( RemainTimeToHour < 10 )
		{
			StrRemainTimeToHour = "0" + RemainTimeToHour.ToString();
		}
		if( RemainTimeSurplusMinuts < 10 )
		{
			StrRemainTimeSurplusMinuts = "0" + RemainTimeSurplusMinuts.ToString();
		}
		if( RemainTimeSurplusSecond < 10 )
		{
			StrRemainTimeSurplusSecond = "0" + RemainTimeSurplusSecond.ToString();
		}
	
		string RemainTimeString = StrRemainTimeToHour + ":" + StrRemainTimeSurplusMinuts + ":" + StrRemainTimeSurplusSecond;
	}
	
	public void SetActInfo( bool IsOpen )
	{
	}

	/// <summary>
	/// Selects this stage from code. It works like On_SelectStage but has no sound and no tutorial
	/// or story checks, and it forwards DifficultNum and FailedGameResult to AutoChangeStageMap.
	/// </summary>
	public void AutoSelectStage( int DifficultNum, bool FailedGameResult = false )
	{
		// Centering is skipped while the map is already moving; the mode and map change still
		// happen.
		if( ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.GetIsMovingMap() == false )
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.CurrentSelectMssionGoToCenter( this.gameObject, CommonDefine.EGameMode.GAME_MODE_MISSION );

		DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_MISSION;
		
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.SetMissionNum( m_StageNum );
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.AutoChangeStageMap( m_StageNum, DifficultNum, false, FailedGameResult );
	}
	
	/// <summary>
	/// Tap handler. It centers on this stage and switches to it, then may start an equipment
	/// level-up tutorial and, while no tutorial is held, a story scene shown once for certain world
	/// 1 stages.
	/// </summary>
	public void On_SelectStage()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound( SoundManager.EUISoundType.se_ui_buttonClick, false );

		if( ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.GetIsMovingMap() == false )
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.CurrentSelectMssionGoToCenter( this.gameObject, CommonDefine.EGameMode.GAME_MODE_MISSION );
		
		DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_MISSION;
		
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().SetMissionNum( m_StageNum );
		
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().ChangeStageMap( m_StageNum, false );
		
		//튜토리얼 특수조건 체크
		if( m_WorldNum == 1 && m_ActNum == 1 && m_StageNum == 4 )
		{
			MyMissionInfo.MissionProcessState MissionState = DataManager.Instance().m_MyMissionInfo.GetType_MissionState_Mission( m_WorldNum, m_ActNum, m_MissionNum, 1);					
			
			if( MissionState == MyMissionInfo.MissionProcessState.Play_Enable || MissionState == MyMissionInfo.MissionProcessState.Complete )
			{
				MyEquipmentList.MYEquipmentInfo EquipInfo1 = DataManager.Instance().m_MyEquipmentList.GetMyEquipmentInfoBySlot( ( int )MyEquipmentList.ESlotType.Slot_Weapon );
				MyEquipmentList.MYEquipmentInfo EquipInfo2 = DataManager.Instance().m_MyEquipmentList.GetMyEquipmentInfoBySlot( ( int )MyEquipmentList.ESlotType.Slot_Armor );
				MyEquipmentList.MYEquipmentInfo EquipInfo3 = DataManager.Instance().m_MyEquipmentList.GetMyEquipmentInfoBySlot( ( int )MyEquipmentList.ESlotType.Slot_Attachment );
				
				// The tutorial starts on this item only when its level is under 15 and
				// CheckTutorial reports EEquipLevelUp as false.
				if( EquipInfo1 != null )
				{
					if( EquipInfo1.GetEquipLv() < 15 && !GameObject.Find("Game").GetComponent<NewTutorialManager>().CheckTutorial( NewTutorialManager.TutorialType.EEquipLevelUp ) )
						GameObject.Find("Game").GetComponent<NewTutorialManager>().StartTutorial( NewTutorialManager.TutorialType.EEquipLevelUp, EquipInfo1.EquipIndex, true );
				}
				else if( EquipInfo2 != null )
				{
					if( EquipInfo2.GetEquipLv() < 15 && !GameObject.Find("Game").GetComponent<NewTutorialManager>().CheckTutorial( NewTutorialManager.TutorialType.EEquipLevelUp ) )
						GameObject.Find("Game").GetComponent<NewTutorialManager>().StartTutorial( NewTutorialManager.TutorialType.EEquipLevelUp, EquipInfo2.EquipIndex, true );
				}
				else if( EquipInfo3 != null )
				{
					if( EquipInfo3.GetEquipLv() < 15 && !GameObject.Find("Game").GetComponent<NewTutorialManager>().CheckTutorial( NewTutorialManager.TutorialType.EEquipLevelUp ) )
						GameObject.Find("Game").GetComponent<NewTutorialManager>().StartTutorial( NewTutorialManager.TutorialType.EEquipLevelUp, EquipInfo3.EquipIndex, true );
				}					
			}
		}
		
		// Stories start only while NewTutorialManager.m_Tutorial is null, so they don't run
		// alongside a tutorial held there. Each one also needs the mission to be playable or
		// complete, and is skipped once CheckStory reports it.
		if( GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial == null )
		{
			MyMissionInfo.MissionProcessState MissionState = DataManager.Instance().m_MyMissionInfo.GetType_MissionState_Mission( m_WorldNum, m_ActNum, m_MissionNum, 1);
			
			if( MissionState == MyMissionInfo.MissionProcessState.Play_Enable || MissionState == MyMissionInfo.MissionProcessState.Complete )
			{
				// Each world 1 act/stage pair picks its own story. Example: act 2, stage 7 gives
				// Story2_7. Stages not listed start nothing.
				if( m_WorldNum == 1 && m_ActNum == 1 && m_StageNum == 2 )
				{
					if( !GameObject.Find("Game").GetComponent<StoryManager>().CheckStory( StoryManager.StoryType.Story1_2 ) )	
						GameObject.Find("Game").GetComponent<StoryManager>().StartStory( StoryManager.StoryType.Story1_2 );
				}
				else if( m_WorldNum == 1 && m_ActNum == 1 && m_StageNum == 3 )
				{
					if( !GameObject.Find("Game").GetComponent<StoryManager>().CheckStory( StoryManager.StoryType.Story1_3 ) )	
						GameObject.Find("Game").GetComponent<StoryManager>().StartStory( StoryManager.StoryType.Story1_3 );
				}
				else if( m_WorldNum == 1 && m_ActNum == 1 && m_StageNum == 8 )
				{
					if( !GameObject.Find("Game").GetComponent<StoryManager>().CheckStory( StoryManager.StoryType.Story1_8 ) )	
						GameObject.Find("Game").GetComponent<StoryManager>().StartStory( StoryManager.StoryType.Story1_8 );
				}
				else if( m_WorldNum == 1 && m_ActNum == 1 && m_StageNum == 10 )
				{
					if( !GameObject.Find("Game").GetComponent<StoryManager>().CheckStory( StoryManager.StoryType.Story1_10 ) )	
						GameObject.Find("Game").GetComponent<StoryManager>().StartStory( StoryManager.StoryType.Story1_10 );
				}
				else if( m_WorldNum == 1 && m_ActNum == 2 && m_StageNum == 1 )
				{
					if( !GameObject.Find("Game").GetComponent<StoryManager>().CheckStory( StoryManager.StoryType.Story2_1 ) )	
						GameObject.Find("Game").GetComponent<StoryManager>().StartStory( StoryManager.StoryType.Story2_1 );
				}
				else if( m_WorldNum == 1 && m_ActNum == 2 && m_StageNum == 2 )
				{
					if( !GameObject.Find("Game").GetComponent<StoryManager>().CheckStory( StoryManager.StoryType.Story2_2 ) )	
						GameObject.Find("Game").GetComponent<StoryManager>().StartStory( StoryManager.StoryType.Story2_2 );
				}
				else if( m_WorldNum == 1 && m_ActNum == 2 && m_StageNum == 7 )
				{
					if( !GameObject.Find("Game").GetComponent<StoryManager>().CheckStory( StoryManager.StoryType.Story2_7 ) )	
						GameObject.Find("Game").GetComponent<StoryManager>().StartStory( StoryManager.StoryType.Story2_7 );
				}
				else if( m_WorldNum == 1 && m_ActNum == 3 && m_StageNum == 1 )
				{
					if( !GameObject.Find("Game").GetComponent<StoryManager>().CheckStory( StoryManager.StoryType.Story3_1 ) )	
						GameObject.Find("Game").GetComponent<StoryManager>().StartStory( StoryManager.StoryType.Story3_1 );
				}
				else if( m_WorldNum == 1 && m_ActNum == 3 && m_StageNum == 3 )
				{
					if( !GameObject.Find("Game").GetComponent<StoryManager>().CheckStory( StoryManager.StoryType.Story3_3 ) )	
						GameObject.Find("Game").GetComponent<StoryManager>().StartStory( StoryManager.StoryType.Story3_3 );
				}
				else if( m_WorldNum == 1 && m_ActNum == 3 && m_StageNum == 5 )
				{
					if( !GameObject.Find("Game").GetComponent<StoryManager>().CheckStory( StoryManager.StoryType.Story3_5 ) )	
						GameObject.Find("Game").GetComponent<StoryManager>().StartStory( StoryManager.StoryType.Story3_5 );
				}
				else if( m_WorldNum == 1 && m_ActNum == 3 && m_StageNum == 9 )
				{
					if( !GameObject.Find("Game").GetComponent<StoryManager>().CheckStory( StoryManager.StoryType.Story3_9 ) )	
						GameObject.Find("Game").GetComponent<StoryManager>().StartStory( StoryManager.StoryType.Story3_9 );
				}
				else if( m_WorldNum == 1 && m_ActNum == 4 && m_StageNum == 1 )
				{
					if( !GameObject.Find("Game").GetComponent<StoryManager>().CheckStory( StoryManager.StoryType.Story4_1 ) )	
						GameObject.Find("Game").GetComponent<StoryManager>().StartStory( StoryManager.StoryType.Story4_1 );
				}
				else if( m_WorldNum == 1 && m_ActNum == 4 && m_StageNum == 4 )
				{
					if( !GameObject.Find("Game").GetComponent<StoryManager>().CheckStory( StoryManager.StoryType.Story4_4 ) )	
						GameObject.Find("Game").GetComponent<StoryManager>().StartStory( StoryManager.StoryType.Story4_4 );
				}
				else if( m_WorldNum == 1 && m_ActNum == 4 && m_StageNum == 7 )
				{
					if( !GameObject.Find("Game").GetComponent<StoryManager>().CheckStory( StoryManager.StoryType.Story4_7 ) )	
						GameObject.Find("Game").GetComponent<StoryManager>().StartStory( StoryManager.StoryType.Story4_7 );
				}
				else if( m_WorldNum == 1 && m_ActNum == 4 && m_StageNum == 10 )
				{
					if( !GameObject.Find("Game").GetComponent<StoryManager>().CheckStory( StoryManager.StoryType.Story4_10 ) )	
						GameObject.Find("Game").GetComponent<StoryManager>().StartStory( StoryManager.StoryType.Story4_10 );
				}
			}	
		}
		
	}
	
	public bool IsPlayingCollectGold()
	{
		return m_IsPlayingCollectGold;
	}
	
	/// <summary>
	/// Returns true only when the difficulty-1 table row for this mission exists and has
	/// CollectGoldEnable equal to 1. A missing row gives false.
	/// </summary>
	public bool IsCollectGoldMission()
	{
		int MissionDetailIndex = ObjectManagerScript.MakeMissionDetailIndex( m_WorldNum, m_ActNum, m_MissionNum, 1 );		
		MissionTable.MissionStageInfo MissionInfo = ObjectManagerScript.MissionTableScript.GetMissionStageInfo( MissionDetailIndex );
		
		if( MissionInfo != null )
		{
			if( MissionInfo.CollectGoldEnable == 1 )
			{
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Call this before the other methods, since they build every mission index from the ids stored
	/// here.
	/// </summary>
	public void SetInfo( int WorldNum, int ActNum, int MissionNum )
	{
		m_WorldNum = WorldNum;
		m_ActNum = ActNum;
		m_MissionNum = MissionNum;
		
		// These are reset before the lookups, so a repeat call doesn't keep values left by the
		// previous mission.
		m_CompleteDifficultyCount = 0;
		
		m_TakeCollectGoldTime = 0d;
		m_RemainCollectGoldTime = 0d;
		
		m_OneMinTimer = 0f;
			
		// Fallback for a call that arrives before ObjectManagerScript is set. It fills the
		// inherited fields from the object named "Game" and its Game2 component.
		if( ObjectManagerScript == null )
		{
			Game = GameObject.Find("Game");
			GameScript = GameObject.Find("Game").GetComponent<Game2>();
			ObjectManagerScript = GameScript.GetObjectManager();
		}
		
		int MissionDetailIndex = ObjectManagerScript.MakeMissionDetailIndex( WorldNum, ActNum, MissionNum, 1);
		MyMissionInfo.StageScoreInfo ScoreInfo = DataManager.Instance().m_MyMissionInfo.GetStageScoreInfo( MissionDetailIndex );
  
		// Difficulties 2 and 3 are checked only when a difficulty-1 record exists, and a later
		// completed difficulty overwrites an earlier one. Example: 1 complete, 2 absent, 3
		// complete gives 3. With no difficulty-1 record the result is 0, whatever 2 and 3 hold.
		if(ScoreInfo != null)
		{
			if(ScoreInfo.Complete == true )
			{
				m_CompleteDifficultyCount = 1;
			}
			
			MissionDetailIndex = ObjectManagerScript.MakeMissionDetailIndex( WorldNum, ActNum, MissionNum, 2);
			MyMissionInfo.StageScoreInfo ScoreInfo2 = DataManager.Instance().m_MyMissionInfo.GetStageScoreInfo( MissionDetailIndex );
			if( ScoreInfo2 != null && ScoreInfo2.Complete == true )
			{
				m_CompleteDifficultyCount = 2;
			}
			
			MissionDetailIndex = ObjectManagerScript.MakeMissionDetailIndex( WorldNum, ActNum, MissionNum, 3);
			MyMissionInfo.StageScoreInfo ScoreInfo3 = DataManager.Instance().m_MyMissionInfo.GetStageScoreInfo( MissionDetailIndex );
			if( ScoreInfo3 != null && ScoreInfo3.Complete == true )
			{
				m_CompleteDifficultyCount = 3;
			}
		}
		else
		{
			m_CompleteDifficultyCount = 0;
		}
		
		// A coroutine cannot start on an inactive GameObject, so the timer setup runs only while
		// the marker is active.
		if( gameObject.active == true )
			this.UpdateCollectGoldTime();
	}
	
	/// <summary>
	/// Reads the take time by mission index, without a difficulty. If it is nonzero, turns it into
	/// seconds remaining against the game clock. Example: take time 5000 and current time 4400 give
	/// 600; a take time already passed gives 0. A take time of zero leaves the flag and the
	/// remaining time unchanged.
	/// </summary>
	public void UpdateCollectGoldTime()
	{
		int MissionIndex = ObjectManagerScript.MakeMissionIndex( m_WorldNum, m_ActNum, m_MissionNum );
		
		m_TakeCollectGoldTime = DataManager.Instance().m_MyMissionInfo.GetMissionCollectGoldTime( MissionIndex );
		
		if( m_TakeCollectGoldTime != 0f )
		{
			m_IsPlayingCollectGold = true;
			
			double CurrentTime = GameScript.GetGameTimeManager().GetTime( GameTimeManager.TimeType.eTime_Game );
		
			if( m_TakeCollectGoldTime < CurrentTime )
			{
				m_RemainCollectGoldTime = 0;
			}
			else
			{
				m_RemainCollectGoldTime = m_TakeCollectGoldTime - CurrentTime;
			}		
			
			// Started by name, so StopCoroutine with the same name can end it.
			this.StartCoroutine( "CheckTakeCollectGoldUITimer" );
		}		
	}
	
	/// <summary>
	/// Runs once a second until stopped or the object is deactivated. It takes the highest
	/// difficulty with a positive score. When the countdown is at 0, it shows the gold bar with
	/// that difficulty's sprite and sets the flag; otherwise it hides the bar. Example: difficulty
	/// 1 scores 0, difficulty 2 scores 120 and difficulty 3 scores 50, so difficulty 3 is chosen
	/// and goldbar_03 is used.
	/// </summary>
	private IEnumerator CheckTakeCollectGoldUITimer()
	{
		while(true)
		{
			int Score1 = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore( m_WorldNum, m_ActNum, m_MissionNum, 1 );
			int Score2 = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore( m_WorldNum, m_ActNum, m_MissionNum, 2 );
			int Score3 = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore( m_WorldNum, m_ActNum, m_MissionNum, 3 );
			//3 > 2 > 1 순서로 최대 난이도 값 원함
			
			if( Score3 > 0 )
			{
				int MissionDetailIndex = ObjectManagerScript.MakeMissionDetailIndex( m_WorldNum, m_ActNum, m_MissionNum, 3 );
				MissionTable.MissionStageInfo MissionInfo = ObjectManagerScript.MissionTableScript.GetMissionStageInfo( MissionDetailIndex );
				
				if( m_RemainCollectGoldTime <= 0 )
				{
					transform.FindChild("gold").gameObject.SetActive( true );
					transform.FindChild("gold/gold_bg").GetComponent<UISprite>().spriteName = "goldbar_03";
					
					m_IsPlayingCollectGold = true;
				}
				else
				{
					transform.FindChild("gold").gameObject.SetActive( false );
				}
			}
			else if( Score2 > 0 )
			{
				int MissionDetailIndex = ObjectManagerScript.MakeMissionDetailIndex( m_WorldNum, m_ActNum, m_MissionNum, 2 );
				MissionTable.MissionStageInfo MissionInfo = ObjectManagerScript.MissionTableScript.GetMissionStageInfo( MissionDetailIndex );
				
				if( m_RemainCollectGoldTime <= 0 )
				{
					transform.FindChild("gold").gameObject.SetActive( true );
					transform.FindChild("gold/gold_bg").GetComponent<UISprite>().spriteName = "goldbar_02";					
					
					m_IsPlayingCollectGold = true;
				}
				else
				{
					transform.FindChild("gold").gameObject.SetActive( false );
				}				
			}
			else if( Score1 > 0 )
			{
				int MissionDetailIndex = ObjectManagerScript.MakeMissionDetailIndex( m_WorldNum, m_ActNum, m_MissionNum, 1 );
				MissionTable.MissionStageInfo MissionInfo = ObjectManagerScript.MissionTableScript.GetMissionStageInfo( MissionDetailIndex );
				
				if( m_RemainCollectGoldTime <= 0 )
				{
					transform.FindChild("gold").gameObject.SetActive( true );
					transform.FindChild("gold/gold_bg").GetComponent<UISprite>().spriteName = "goldbar_01";
					m_IsPlayingCollectGold = true;
				}
				else
				{
					transform.FindChild("gold").gameObject.SetActive( false );
				}
			}
			else
			{
				// No difficulty has a score, so the bar stays hidden whatever the time.
				transform.FindChild("gold").gameObject.SetActive( false );
			}
			
			yield return new WaitForSeconds(1f);
		}
	}
	
	/// <summary>
	/// Stops the take animation and leaves the gold icon posed at the animation's first frame.
	/// </summary>
	public void StopGetGoldAnimation()
	{
		transform.FindChild("gold/gold").GetComponent<Animation>().Stop("Mission_GetGold_01" );
		{	//walk 를 재생시키기 위해 Animation.Play()를 쓰지 않는다. StartPosition에서 시작되며, Frame=0에서의 Position,Rotation 을 무시하는 경우도 생긴다. 그래서	
			transform.FindChild("gold/gold").GetComponent<Animation>().animation["Mission_GetGold_01"].time = 0f;						//frame=0 으로 설정하고
			transform.FindChild("gold/gold").GetComponent<Animation>().animation["Mission_GetGold_01"].enabled = true;					//재생시키고
			transform.FindChild("gold/gold").GetComponent<Animation>().animation.Sample();													//프레임의 값으로 셋팅하고
			transform.FindChild("gold/gold").GetComponent<Animation>().animation["Mission_GetGold_01"].enabled = false;					//재생을 중단하면서 프레임의 첫번째 값을 유지시킨다.						
		}
	}
	
	public void GetPoinUI()
	{
	}
	
	/// <summary>
	/// Does nothing unless the flag is set and the countdown has been clamped to exactly 0, so
	/// earlier taps are ignored.
	/// </summary>
	public void TakeCollectGold()
	{
		if( m_IsPlayingCollectGold == true &&  m_RemainCollectGoldTime == 0)
		{
			StartCoroutine( "TakeGoldSound" );
			
			int MissionIndex = ObjectManagerScript.MakeMissionIndex( m_WorldNum, m_ActNum, m_MissionNum );			
			// Stopping before Play makes a repeated take restart the clip from its beginning.
			transform.FindChild("gold/gold").GetComponent<Animation>().Stop("Mission_GetGold_01" );
			transform.FindChild("gold/gold").GetComponent<Animation>().Play("Mission_GetGold_01" );
			
			// The request uses the mission index without a difficulty, the same index
			// UpdateCollectGoldTime uses to read the take time.
			CSDataProcessor.Instance().RequestTakeCollectGold( MissionIndex );
		}
	}
	
	/// <summary>
	/// Plays the gold sound and stops it 0.4 seconds later.
	/// </summary>
	private IEnumerator TakeGoldSound()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound( SoundManager.EUISoundType.se_ui_result_gold, true );
		
		yield return new WaitForSeconds( 0.4f );
		
		ObjectManagerScript.SoundManagerScript.StopUISound( SoundManager.EUISoundType.se_ui_result_gold );
	}

	
	public void ShowCollectGoldUI( int TakeGold )
	{
		// Example: TakeGold 150 sets the label to "+ 150".
		transform.FindChild("gold/GoldGetBox/GoldGetLabel").GetComponent<UILabel>().text = "+ " + TakeGold;
		// Restarts the alpha tween with its inspector duration, then hides the gold bar once the
		// tween has run, until the next countdown.
		UITweener.Begin<TweenAlpha>( transform.FindChild("gold/GoldGetBox/GoldGetLabel").gameObject, transform.FindChild("gold/GoldGetBox/GoldGetLabel").gameObject.GetComponent<TweenAlpha>().duration );
		
		// The duration is read from the label's TweenAlpha on every call, so editing it in the
		// inspector keeps the fade and the hide in step.
		Invoke( "HideCollectGold", transform.FindChild("gold/GoldGetBox/GoldGetLabel").gameObject.GetComponent<TweenAlpha>().duration );
	}
	
	private void HideCollectGold()
	{
		// Hides only the bar's root. CheckTakeCollectGoldUITimer decides its visibility again on
		// its next tick.
		transform.FindChild("gold").gameObject.SetActive( false );
	}
	
	/// <summary>
	/// Stores a state given by the caller. Within this class it is read back only through
	/// GetMissionState.
	/// </summary>
	public void SetMissionState(MyMissionInfo.MissionProcessState State)
	{
		m_MissionState = State;
	}

	public MyMissionInfo.MissionProcessState GetMissionState()
	{
		return m_MissionState;
	}
}
