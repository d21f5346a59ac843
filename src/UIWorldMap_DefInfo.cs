/*
 * Click handler for a defence world entry: ignored while the inner mission panel is open,
 * otherwise sets the game mode to defence and shows that world's defence act map.
 */
using UnityEngine;




public class UIWorldMap_DefInfo : BaseBehaviour {

	public int m_DefWorldNum;
	
	void Start()
	{
		
	}
	
	void On_Click()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound( SoundManager.EUISoundType.se_ui_buttonClick, false );
		
		if( ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission.activeSelf )
			return;
		
		DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_DEFENCE;
		
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.ChangeDefenceActMap( m_DefWorldNum );
	}
}
