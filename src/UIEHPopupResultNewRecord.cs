/*
 * Fills a new-record popup from the finished game's result data and the current game mode, then
 * replays the score label's scale tween. PVP shows the record as a three-part time. Other modes
 * show the score plus a mode label, and the survival modes also push the score to the leaderboard.
 * The close and yes buttons return control to the game result popup through CheckNext and request
 * a friend point.
 */
using UnityEngine;

public class UIEHPopupResultNewRecord : UIEventHandler 
{
	private bool m_Boast;

	protected override void Awake()
	{
		base.Awake();
	}
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public override void Initialize()
	{
		base.Initialize();
	}

	public override void Open()
	{
		m_Boast = false;

		SetContents();
	}
	
	public override void Close()
	{
	}

	public void SetContents()
	{
		ObjectManagerScript.SoundManagerScript.StopUISound(SoundManager.EUISoundType.se_ui_result_highscore);

		if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
		{
			int TempScoreSum = DataManager.Instance().m_MyGameResultManager.GetPVPRecord();
			// The record is split by 100 and then by 60. For example, 12345 gives 123 and 45, then
			// 2 and 3, and is shown as "2:3:45" because the parts are not zero-padded.
			int TempMilliSecond=TempScoreSum/100;
			int TempSencond = TempScoreSum%100;
			int MinTempMilliSecond=TempMilliSecond/60;
			int MinTempSencond=TempMilliSecond%60;
			transform.Find("Base/Label_Score").gameObject.GetComponent<UILabel>().text = MinTempMilliSecond + ":" + MinTempSencond + ":" + TempSencond; 
		}
		else
		{
			transform.Find("Base/Label_Score").gameObject.GetComponent<UILabel>().text = DataManager.Instance().m_MyGameResultManager.GetGameScore().ToString();

			int ActNum  = 0;
			int MissionDetailIndex = 0;
			int MissionNameIndex = 0;
			int MissionNameKey = 0;
			int MissionNameSubKey = 0;
			int MissionDetailNum  = 0;
			// Stays "Normal" unless the mission difficulty number is 1, 2 or 3.
			string textDif = "Normal";

			if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL
			   || DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_NEW_SURVIVAL)
			{
				// Only survival and new survival results are sent to the leaderboard here.
				GameObject.Find("Game").GetComponent<GameAchievementManager>().UpdateLeaderBoard(DataManager.Instance().m_MyGameResultManager.GetGameScore());
				transform.FindChild("Base/Label_Act").GetComponent<UILabel>().text = "Survival";
			}
			else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION)
			{

				// The act, mission index and difficulty all come from the world map panel's
				// current selection.
				ActNum = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().GetActNum();
				MissionDetailIndex = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().GetMissionDetailIndex();
				MissionNameKey = ObjectManagerScript.MissionTableScript.GetMissionNameMainKey(MissionDetailIndex);
				MissionNameSubKey = ObjectManagerScript.MissionTableScript.GetMissionNameSubKey(MissionDetailIndex);
				string MissionNameText = LocalizationTable.GetLocalizationText(MissionNameKey, MissionNameSubKey);
				MissionDetailNum = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().GetMissionDetailDifficultyNum();
				if(MissionDetailNum == 1)
				{
					textDif = LocalizationTable.GetLocalizationText(5387);
				}					
				else if(MissionDetailNum == 2)
				{
					textDif = LocalizationTable.GetLocalizationText(5388);
				}	
				else if(MissionDetailNum == 3)
				{
					textDif = LocalizationTable.GetLocalizationText(5389);
				}					
				MissionNameIndex = ObjectManagerScript.GetMissionDetailIndexToMissionNum(MissionDetailIndex);

				// For act 2, mission number 4 and difficulty 1, this reads "Act2 - 4 - " followed
				// by text 5387.
				transform.FindChild("Base/Label_Act").GetComponent<UILabel>().text = "Act" + ActNum + " - " +MissionNameIndex.ToString() + " - " +textDif;
			}
			else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
			{
				// Defence reads the index from the inner mission panel instead, and derives the
				// difficulty from the index itself.
				MissionDetailIndex = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.GetSelectMissionDetailIndex();
				MissionDetailNum = ObjectManagerScript.GetMissionDetailIndexToDifficultyNum(MissionDetailIndex);
				string TempName = LocalizationTable.GetLocalizationText(ObjectManagerScript.MissionTableScript.GetMissionNameMainKey(MissionDetailIndex));
				// The Act label is written only for difficulty 1 to 3. For any other number, and
				// in modes other than these three, it keeps its previous text.
				if(MissionDetailNum == 1)
				{
					transform.FindChild("Base/Label_Act").GetComponent<UILabel>().text = TempName + " - " +LocalizationTable.GetLocalizationText(5387);
				}
				else if(MissionDetailNum == 2)
				{
					transform.FindChild("Base/Label_Act").GetComponent<UILabel>().text = TempName + " - " +LocalizationTable.GetLocalizationText(5388);
				}
				else if(MissionDetailNum == 3)
				{
					transform.FindChild("Base/Label_Act").GetComponent<UILabel>().text = TempName + " - " +LocalizationTable.GetLocalizationText(5389);
				}
				
			}
		}

		// Zero delay plus ResetToBeginning makes the scale tween restart from its first frame on
		// every Open, not just the first one.
		transform.Find("Base/Label_Score").gameObject.GetComponent<TweenScale>().delay = 0.0f;
		transform.Find("Base/Label_Score").gameObject.GetComponent<TweenScale>().ResetToBeginning();
		transform.Find("Base/Label_Score").gameObject.GetComponent<TweenScale>().PlayForward();
	}

	/// <summary>
	/// Closes, deactivates, calls CheckNext on the game result popup, then requests one
	/// HELP_FIRE_THANKS friend point. On_Yes repeats these steps.
	/// </summary>
	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		m_PopupManger.ClosePopup(this.gameObject);
		this.gameObject.SetActive(false);
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameResult.GetComponent<UIGameResult>().CheckNext();
		CSDataProcessor.Instance().RequestAddFriendPoint(CommonDefine.EFriendPointType.EFriendPoint_HELP_FIRE_THANKS, 1);
	}
	
	public void On_Yes()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		m_PopupManger.ClosePopup(this.gameObject);
		this.gameObject.SetActive(false);
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameResult.GetComponent<UIGameResult>().CheckNext();
		CSDataProcessor.Instance().RequestAddFriendPoint(CommonDefine.EFriendPointType.EFriendPoint_HELP_FIRE_THANKS, 1);
	}
	
	
	/// <summary>
	/// Plays the click sound first. It then opens the Facebook friend selector with argument 1, or
	/// shows a basic popup with texts 1002 and 5372 when there is no Facebook login.
	/// </summary>
	public void On_Boast()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		if(ObjectManagerScript.LoginManagerScript.m_LoginSuccess_Facebook == true)
		{
			ObjectManagerScript.LoginManagerScript.CallAppRequestAsFriendSelector(1);
		}
		else
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002),
			                                                                           LocalizationTable.GetLocalizationText(5372),
			                                                                           null);
		}
	}
	
	public override void Process_Packet(RecvPacket packet)
	{
	}
}
