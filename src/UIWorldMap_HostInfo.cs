/*
 * A dungeon stage entry on the world map, selected by a tap or by code. Both paths center the map
 * on this entry unless the map is already moving, set the game mode to dungeon, and then switch to
 * the dungeon stage map.
 */
using UnityEngine;




public class UIWorldMap_HostInfo : BaseBehaviour {

	public int m_HostNum;
	
	void Start()
	{
		
	}
	
	public void On_SelectStage()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound( SoundManager.EUISoundType.se_ui_buttonClick, false );
		
		if( ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.GetIsMovingMap() == false )
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.CurrentSelectMssionGoToCenter( this.gameObject, CommonDefine.EGameMode.GAME_MODE_DUNGEON );
		
		DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_DUNGEON;
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().ChangeHostStageMap( m_HostNum );
	}
	
	/// <summary>
	/// Unlike On_SelectStage, this plays no sound and passes the given HostIndex and Difficult to
	/// AutoChangeHostStageMap instead of m_HostNum.
	/// </summary>
	public void AutoSelectStage( int HostIndex, int Difficult )
	{
		if( ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.GetIsMovingMap() == false )
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.CurrentSelectMssionGoToCenter( this.gameObject, CommonDefine.EGameMode.GAME_MODE_DUNGEON );
		
		DataManager.Instance().m_MyGameInfo.m_GameMode = CommonDefine.EGameMode.GAME_MODE_DUNGEON;
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.AutoChangeHostStageMap( HostIndex, Difficult );
		
	}
}
