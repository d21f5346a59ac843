/*
 * Handles a tap on an act entry of the world map, and the automatic selection of one, for the act
 * in m_ActNum. Acts 2, 3 and 4 stay locked until mission 10 of the act before them, in world 1,
 * has a positive difficulty-1 score. While locked, the act-lock popup opens instead. Other act
 * numbers skip this check. An allowed selection gives the act number to the world map panel,
 * switches its act map and resets the mission map position. It then stops the collect-gold
 * animation for the act and passes false to the bottom panel's SetPackageButton.
 */
using UnityEngine;

using System;



public class UIWorldMap_ActInfo : BaseBehaviour {

	/// <summary>
	/// The act this entry stands for. It is compared with 2, 3 and 4 for the unlock check and
	/// passed to the popup and map calls.
	/// </summary>
	public int m_ActNum;
	
	void Start()
	{
		
	}

	public void SetActInfo( bool IsOpen )
	{
	}

	/// <summary>
	/// Works like On_SelectAct with the same lock check, but plays no click sound and shows no
	/// package popup. It switches the map through AutoChangeActMap so that MissionDetailIndex can
	/// be passed on, and it calls SetActNum before the map change rather than after.
	/// </summary>
	public void Auto_SelectAct( int MissionDetailIndex )
	{
		if( m_ActNum > 1 )
		{			
			// The arguments follow world, act, mission, difficulty, as in UIWorldMap_MissionInfo's
			// calls, so these read mission 10 of acts 1, 2 and 3 in world 1 at difficulty 1.
			// Example: m_ActNum 3 with Score2 = 0 opens the lock popup and returns before any map
			// change.
			int Score = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore( 1, 1, 10 , 1 );
			int Score2 = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore( 1, 2, 10 , 1 );
			int Score3 = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore( 1, 3, 10 , 1 );
			
			if( m_ActNum == 2 )
			{
				if( Score <= 0 )
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_MissionActLock( m_ActNum );
					return;
				}
			}
			else if( m_ActNum == 3 )
			{
				if( Score2 <= 0 )
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_MissionActLock( m_ActNum );
					return;					
				}
			}
			else if( m_ActNum == 4 )
			{
				if( Score3 <= 0 )
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_MissionActLock( m_ActNum );
					return;
				}
			}
		}

		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().SetActNum( m_ActNum );
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().AutoChangeActMap( m_ActNum, MissionDetailIndex );
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().InitMissionMapPosition();
		
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.StopGetCollectGoldAnim( m_ActNum );
				
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetPackageButton( false );
	}
	
	/// <summary>
	/// Button handler. The click sound plays before the lock check, so it sounds even when the act
	/// turns out to be locked.
	/// </summary>
	public void On_SelectAct()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound( SoundManager.EUISoundType.se_ui_buttonClick, false );
		
		if( m_ActNum > 1 )
		{			
			int Score = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore( 1, 1, 10 , 1 );
			int Score2 = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore( 1, 2, 10 , 1 );
			int Score3 = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore( 1, 3, 10 , 1 );
			
			if( m_ActNum == 2 )
			{
				if( Score <= 0 )
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_MissionActLock( m_ActNum );
					return;
				}
			}
			else if( m_ActNum == 3 )
			{
				if( Score2 <= 0 )
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_MissionActLock( m_ActNum );
					return;					
				}
			}
			else if( m_ActNum == 4 )
			{
				if( Score3 <= 0 )
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_MissionActLock( m_ActNum );
					return;
				}
			}
		}

		//iBoyPackage(2倍パッケージ)を購入してなかったら -> 2バトル以降のアクトを選択した時に確見率でパッケージUIを出す
		if( m_ActNum >= 2 && DataManager.Instance().m_MyUserInfo.GetIsPackageBuy( 14009 ) == false ) 
		{
			// Range(int, int) excludes its upper bound and returns 0 or 1, so this passes half the
			// time. SetShownPackageItem after the popup keeps it from opening again while
			// IsShownPackageItem reports true.
			if(UnityEngine.Random.Range( 0, 2 ) == 0)
			{
                if (DataManager.Instance().m_MyUserInfo.IsShownPackageItem() == false)
                {
                    ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_Package(2);
                    DataManager.Instance().m_MyUserInfo.SetShownPackageItem();
                }
			}
		}
		
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().ChangeActMap( m_ActNum );
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().SetActNum( m_ActNum );
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().InitMissionMapPosition();
		
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.StopGetCollectGoldAnim( m_ActNum );
		
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetPackageButton( false );
	}
}
