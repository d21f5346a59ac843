/*
 * Runs a single play round from start to result screen. StartRound resets the player, score,
 * stage, input and stored results, then starts the stage after a short delay. Update advances a
 * game clock that drives the on-screen timer. A later end request (ProcessRoundEnd or
 * ProcessGameQuit) runs the RoundEnd coroutine, which the m_RoundEnd flag lets run only once. That
 * coroutine stops input and the stage and scores the game. It then waits a mode-dependent time
 * before it opens the result popup or leaves gameplay. RestartRound clears that flag and every
 * in-game manager before calling StartRound again.
 */
using UnityEngine;
using System.Collections;

public class RoundManager : BaseBehaviour
{
	GameObject m_Stage;
	
	/// <summary>
	/// Set by StartRound and cleared when the round ends or restarts; GetRoundStart reports it.
	/// </summary>
	bool m_RoundStart = false;
	/// <summary>
	/// Once set, further RoundEnd calls exit at once; only RestartRound clears it again.
	/// </summary>
	bool m_RoundEnd = false;
	
	/// <summary>
	/// The clock advances only while GameTimePlay(true) is in effect; StartRound does not enable
	/// it.
	/// </summary>
	bool m_GameTimePlay = false;
	/// <summary>
	/// Seconds of play, truncated to int for the UI and scoring; only RestartRound puts it back to
	/// 0.
	/// </summary>
	float m_GameTime = 0.0f;

	public RoundManager()
	{
	}

	public override void Initialize()
	{
	}

	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
		UpdateGameTime();
	}

	public bool GetRoundStart()
	{
		return m_RoundStart;
	}

	/// <summary>
	/// Callers must reset the score and player before the timer is shown, and enable input before
	/// the stage starts, so the order of these calls matters.
	/// </summary>
	public void StartRound()
	{
		m_RoundStart = true;

		ObjectManagerScript.PlayerScript.Initialize();
		ObjectManagerScript.ScoreManagerScript.ResetScore();

		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.Set_GameTime((int)m_GameTime);

		ObjectManagerScript.StageManagerScript.StartReady();
		
		ObjectManagerScript.InputManagerScript.SetRun(true);

		GameScript.GetDataManager().m_MyGameResultManager.Clear();
		
		// The stage itself starts 0.5 s later in RoundStart, after StartReady has run.
		StartCoroutine(RoundStart(0.5f));
	}
	
	IEnumerator RoundStart(float WaitTime)
	{
		yield return new WaitForSeconds(WaitTime);

		// This local is filled from the "Game" object and hides the GameScript name used by the
		// other methods, within this coroutine only.
		Game2		GameScript;
		GameScript = GameObject.Find("Game").GetComponent<Game2>();

		if(GameScript.GetDataManager().m_MyGameInfo.IsItem_Bless() == true)
			ObjectManagerScript.PlayerScript.PlayMissionStartAct();
		
		ObjectManagerScript.StageManagerScript.StartStage();
	}
	
	public void ProcessRoundEnd(bool Success)
	{
		StartCoroutine(RoundEnd(Success));
	}
	
	/// <summary>
	/// Force is true only when reached through ProcessGameQuit. With Force set, the forced path
	/// shortens the experience-mode wait to 2 s and skips the 3 s or 5 s result pause.
	/// </summary>
	IEnumerator RoundEnd(bool Success, bool Force = false)
	{
		if(m_RoundEnd == true)
			yield break;
		
		m_RoundEnd = true;
		m_RoundStart = false;
		
		//입력 암됨
		ObjectManagerScript.InputManagerScript.SetRun(false);
		
		ObjectManagerScript.StageManagerScript.PauseStageRun();

		ObjectManagerScript.ScoreManagerScript.GameResult((int)m_GameTime);
		
		ObjectManagerScript.SoundManagerScript.InGameBGM_Off();

		// When m_UIMode is false, only input, stage, score and music are stopped; no result screen
		// or game exit follows here.
		if(GameScript.m_UIMode == true)
		{
			// 경험치 획득의 경우 릴레이 결과창을 띄우기 때문에 대기시간을 늘린다.
			if (DataManager.Instance().m_MyGameInfo.m_CharacterExperience == true)
			{
				DataManager.Instance().m_MyCharacterList.SetCurrentCharacterType(DataManager.Instance().m_MyGameInfo.m_OriginalCharacterType);

				// Example: an experience run in a non-PVP mode that ends normally waits 5 s before
				// the in-game sounds are unloaded and gameplay ends.
				if (DataManager.Instance().m_MyGameInfo.m_GameMode != CommonDefine.EGameMode.GAME_MODE_PVP)
				{
					// PVP는 정지상태가 아니므로 여기서 기다릴 필요가 없다.
					if (Force == true)
					{
						yield return new WaitForSeconds(2.0f);
					}
					else
					{
						yield return new WaitForSeconds(5.0f);
					}
				}

				ObjectManagerScript.SoundManagerScript.UnLoad_IngameBGMSound();
				ObjectManagerScript.SoundManagerScript.UnLoad_IngameSound();
	
				ObjectManagerScript.UIManagerScript.EnableUIBG();
				GameObject.Find("Game").GetComponent<Game2>().EndGamePlay();
				yield break;
			}

			if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_TUTORIAL)
			{	// 튜토리얼과 연습장도 베스트샷을 표시하지 않는다.
				yield return new WaitForSeconds(2.0f);

				ObjectManagerScript.UIManagerScript.EnableUIBG();
				GameObject.Find("Game").GetComponent<Game2>().EndGamePlay();


				ObjectManagerScript.SoundManagerScript.UnLoad_IngameBGMSound();
				ObjectManagerScript.SoundManagerScript.UnLoad_IngameSound();

				yield break;
			}
			
			if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL || DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_NEW_SURVIVAL)
			{
				ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.me_end_great);
				
				int		RoundNum		= ObjectManagerScript.StageManagerScript_Normal.GetCurrentLevel() - 1;
			}
			else if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION || DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE || DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON)
			{
				if(Success == false)
				{
					ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.me_end_bad);
				}
			}
			
			ObjectManagerScript.StageManagerScript.Stop();			// Tween도 Stop 시켜줌
			
			// Stays false only for PVP with Success false. That case skips the popup and leaves
			// gameplay directly.
			bool	ShowResult	= false;

			if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
			{
				if(Success == true)
				{
					// PVP는 성공한게 패배자이다.
					RequestGameResult(Success);
					yield return new WaitForSeconds(1.0f);

					ShowResult = true;
				}
			}
			else
			{
				RequestGameResult(Success);
				
				yield return new WaitForSeconds(1.0f);

				ShowResult = true;			
			}
			
			// Example: a mission won without Force waits 1 s after the result request plus 3 s
			// here, which is 4 s before the popup. A loss waits 1 s plus 5 s.
			if(DataManager.Instance().m_MyGameInfo.m_GameMode != CommonDefine.EGameMode.GAME_MODE_PVP && Force == false)
			{	// PVP는 정지상태가 아니므로 여기서 기다릴 필요가 없다.
				if(Success == true)
				{
					yield return new WaitForSeconds(3.0f);
				}
				else
				{
					yield return new WaitForSeconds(5.0f);
				}
			}
		

			if(ShowResult == true)
			{
				ShowGameResult();
			}
			else
			{
				ObjectManagerScript.UIManagerScript.EnableUIBG();
				GameObject.Find("Game").GetComponent<Game2>().EndGamePlay();
			}
			
			ObjectManagerScript.PlayerScript.DestroyZombieForGameEnd();
		}
	}

	/// <summary>
	/// Ends the round as a forced failure; the Success argument passed in is not forwarded.
	/// </summary>
	public void ProcessGameQuit(bool Success)
	{
		StartCoroutine(RoundEnd(false, true));
	}
		
	/// <summary>
	/// Zeroing m_RoundEnd and m_GameTime here lets the next RoundEnd run and restarts the clock.
	/// Clearing the result manager drops any results from earlier rounds.
	/// </summary>
	void RestartRound()
	{
		m_RoundStart = false;
		m_RoundEnd = false;
		
		m_GameTime = 0;
		
		// 이것이 BattleEngine에서 파기/회수를 담당한다. 일부 프로퍼티(파티클 등)의 Stop 처리도 이리로...
		ObjectManagerScript.ResetInGamePoolObject();
		ObjectManagerScript.ScoreManagerScript.ResetScore();
		ObjectManagerScript.ManagerEnemyScript.Reset();
		ObjectManagerScript.WeaponManagerScript.Reset();
		
		ObjectManagerScript.StageManagerScript.Restart();

		GameScript.GetDataManager().m_MyGameResultManager.Clear();
		// ~결과 누적 정보 상실

		ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.Set_AlarmMsg(string.Empty);
		StartCoroutine(ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.Set_AlarmMsg2(string.Empty, -1.0f));

		StartRound();
	}

	/// <summary>
	/// The UI is touched only when the whole-second part changes. Example: 2.98 + 0.05 gives 3.03,
	/// so int 2 becomes 3 and the UI shows 3.
	/// </summary>
	public void UpdateGameTime()
	{
		if(m_GameTimePlay == true)
		{
			int		OldGameTimeInt;
		
			OldGameTimeInt = (int)m_GameTime;
		
			m_GameTime += Time.deltaTime;

			if(OldGameTimeInt != (int)m_GameTime)
			{
				ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.Set_GameTime((int)m_GameTime);
			}
		}
	}
	
	public void GameTimePlay(bool Enable)
	{
		m_GameTimePlay = Enable;
	}
	
	void RequestGameResult(bool Success)
	{
		GameScript.GetDataManager().m_MyGameResultManager.RequestGameResult(Success);
	}

	void ShowGameResult()
	{
		ObjectManagerScript.UIManagerScript.GameEnd();
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_GameResult();
		ObjectManagerScript.PlayerScript.EraseBackGroundZombie();
	}
	
	/// <summary>
	/// Passes the truncated clock so ScoreManager can add the time score for the modes that use it.
	/// </summary>
	public void SaveRoundScore()
	{
		ObjectManagerScript.ScoreManagerScript.SaveRoundScore((int)m_GameTime);
	}
}
