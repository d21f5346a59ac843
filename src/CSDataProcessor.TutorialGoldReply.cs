/*
 * Handles the server reply for collecting tutorial gold: result code 1 reads the awarded points,
 * adds them to the local game point total, refreshes the main event UI if it exists, and marks the
 * reward as received when the active tutorial step is gold collection. Any other code is passed to
 * the error popup.
 */
using UnityEngine;
using System;

public partial class CSDataProcessor : BaseObject
{

	private void Process_TakeGoldTutorial(RecvPacket packet) {
		
		int Return = int.Parse(packet.Read());
		if(Return == 1) {
			int NowPoint = int.Parse(packet.Read());
			// The packet value is added to the current total rather than replacing it, and the UI
			// is then given the new total.
			DataManager.Instance().m_MyUserInfo.SetGamePoint(DataManager.Instance().m_MyUserInfo.GetGamePoint() + NowPoint);

			if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null) {
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(DataManager.Instance().m_MyUserInfo.GetGamePoint());
			}

			//Tutorial이면
			if(GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial) {
				if(GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Type == NewTutorialManager.TutorialType.EGoldCollect) {
					GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Reward = true;
				}
			}

		}
		else {
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Return);
		}
	}


	#region 데이터 & 유효성 검사 구조체 정의

	[System.Serializable]
	public class MyLoginInfo
	{
		public string userID;
		public string password;
	}


	#endregion 
	
}
