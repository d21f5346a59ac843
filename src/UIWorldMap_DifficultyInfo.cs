/*
 * Difficulty button on the world map. On click it plays the click sound and stores m_DifficultyNum
 * as the map's mission detail number. It then forwards the number to the inner mission panel's
 * selector that matches the current game mode: mission, defence or dungeon.
 */
using UnityEngine;




public class UIWorldMap_DifficultyInfo : BaseBehaviour {

	public int m_DifficultyNum;
	
	void Start()
	{		
	}

	public void SetActInfo( bool IsOpen )
	{
	}

	public void On_SelectDifficulty()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound( SoundManager.EUISoundType.se_ui_buttonClick, false );

		int MaxSelectEnableDifficulty = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.GetMaxSelectEnableDifficulty();
		
		// This is set in every mode, so in a mode other than the three checked below, only this
		// number changes.
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.SetMissionDetailNum( m_DifficultyNum );
		
		if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION )
		{
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.SelectDifficult( m_DifficultyNum );
		}
		else if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE )
		{
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.SelectDefenceDifficult( m_DifficultyNum );
		}
		else if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON )
		{
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.SelectHostDifficult( m_DifficultyNum );
		}
	}
}
