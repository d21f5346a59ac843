/*
 * Fills a new-rank popup whose layout depends on the integer passed to SetType before Open. Open
 * calls SetContents. SetContents fills the player's own portrait, the rank-and-nickname label and
 * the score, then the five friend slots Friends/01 to Friends/05, and finally plays the
 * POP_NewRank animation. The close and yes buttons both hand control back to the game result popup
 * through CheckNext and send a friend point request.
 */
using UnityEngine;

public class UIEHPopupResultNewRank : UIEventHandler 
{
	private int m_FriendCount;

	private int m_Type;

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
	
	/// <summary>
	/// Only 0 selects the first layout in SetContents, and any other value selects the second. It
	/// must be set before Open, because Open reads it right away.
	/// </summary>
	public void SetType(int Type)
	{
		m_Type = Type;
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

		if(m_Type == 0)
		{
			this.transform.Find("Base/Label").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25139);

			string TempUID = string.Empty;
			string TempURL = string.Empty;

			transform.FindChild("Base/Picture/Me/Kakao").GetComponent<UISprite>().depth = 61;
			// The Facebook picture is used only when the Facebook login succeeded and a picture
			// exists. Otherwise a random profile image is loaded into the same 51 by 51 slot.
			if(ObjectManagerScript.LoginManagerScript.m_LoginSuccess_Facebook == true)
			{
				if(DataManager.Instance().m_MyUserInfo.GetFaceBookPicture() != null)
				{
					transform.FindChild("Base/Picture/Me/Picture").GetComponent<UITexture>().mainTexture = DataManager.Instance().m_MyUserInfo.GetFaceBookPicture();
					transform.FindChild("Base/Picture/Me/Picture").GetComponent<UITexture>().depth = 50;
					transform.FindChild("Base/Picture/Me/Picture").GetComponent<UITexture>().width = 51;
					transform.FindChild("Base/Picture/Me/Picture").GetComponent<UITexture>().height = 51;
				}
				else
				{
					ObjectManagerScript.ImageManagerScript.GetRandomProfileImage(transform.FindChild("Base/Picture/Me/Picture").gameObject, ref TempUID, ref TempURL, 62, 51, 51);
				}
			}
			else
			{
				ObjectManagerScript.ImageManagerScript.GetRandomProfileImage(transform.FindChild("Base/Picture/Me/Picture").gameObject, ref TempUID, ref TempURL, 62, 51, 51);
			}
			
			int MyRank = DataManager.Instance().m_GameFriendList.GetMyRank();
			string MyNickname = "저승사자";
			MyNickname = DataManager.Instance().m_MyUserInfo.GetUserNickName();
			// The label is localized text 25044 formatted with the rank, followed by a space and
			// the player's nickname.
			transform.Find("Base/Picture/Me/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25044, 0, new string[] { MyRank.ToString()})
																								+ " "
																								+ MyNickname;
			transform.Find("Base/Picture/Me/Label_Score").gameObject.GetComponent<UILabel>().text = DataManager.Instance().m_MyGameResultManager.GetGameScore().ToString();
			// DepthNum rises by one per use. Slot 01 gets Kakao depth 50 and picture depth 51,
			// slot 02 gets 52 and 53, and so on up to 58 and 59 for slot 05.
			int DepthNum = 50;
			// This layout always fills all five slots, so the hiding loop below starts at 5 and
			// runs no iterations.
			int FriendCount = 5;
			
			for(int i = 0; i < FriendCount; i++)
			{
				// Slot names are "0" plus the one-based index, giving 01 to 05. The pattern holds
				// because the count never exceeds 5.
				transform.FindChild("Base/Picture/Friends/0"+(i+1).ToString()).gameObject.SetActive(true);
				transform.FindChild("Base/Picture/Friends/0"+(i+1).ToString()).gameObject.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);
				transform.FindChild("Base/Picture/Friends/0"+(i+1).ToString() + "/Kakao").GetComponent<UISprite>().depth = DepthNum ++;
				ObjectManagerScript.ImageManagerScript.GetRandomProfileImage(transform.FindChild("Base/Picture/Friends/0"+(i+1).ToString() + "/Picture").gameObject, ref TempUID, ref TempURL, DepthNum ++, 51, 51);
			}
			for(int i = FriendCount; i < 5; i++)
			{
				transform.FindChild("Base/Picture/Friends/0"+(i+1).ToString()).gameObject.SetActive(false);
				transform.FindChild("Base/Picture/Friends/0"+(i+1).ToString() + "/Kakao").GetComponent<UISprite>().depth = DepthNum ++;
				ObjectManagerScript.ImageManagerScript.GetRandomProfileImage(transform.FindChild("Base/Picture/Friends/0"+(i+1).ToString() + "/Picture").gameObject, ref TempUID, ref TempURL, DepthNum ++, 51, 51);
			}

			transform.Find("Base/Label_FriendPoint").gameObject.SetActive(false);
		}
		else
		{
			this.transform.Find("Base/Label").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25140);

			string TempUID = string.Empty;
			string TempURL = string.Empty;

			transform.FindChild("Base/Picture/Me/Kakao").GetComponent<UISprite>().depth = 61;
			ObjectManagerScript.ImageManagerScript.GetDefaultImage(transform.FindChild("Base/Picture/Me/Picture").gameObject, 61, 51, 51);
			int MyRank = DataManager.Instance().m_GameFriendList.GetMyRank();
			string MyNickname = "저승사자";
			MyNickname = DataManager.Instance().m_MyUserInfo.GetUserNickName();
			transform.Find("Base/Picture/Me/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25044, 0, new string[] { MyRank.ToString()})
				+ " "
					+ MyNickname;
			transform.Find("Base/Picture/Me/Label_Score").gameObject.GetComponent<UILabel>().text = DataManager.Instance().m_MyGameResultManager.GetGameScore().ToString();
			int DepthNum = 50;
			// The number of shown friends is GetChampRankDiff clamped to 0..5. A diff of 7 shows
			// five slots, and -2 shows none, so the loop below hides all five.
			int FriendCount = DataManager.Instance().m_MyGameResultManager.GetChampRankDiff();
			
			if(FriendCount < 0)
			{
				FriendCount = 0;
			}
			
			if(FriendCount > 5)
			{
				FriendCount = 5;
			}

			int ShowCount = 0;
			for(int i = 0; i < FriendCount; i++)
			{
				transform.FindChild("Base/Picture/Friends/0"+(i+1).ToString()).gameObject.SetActive(true);
				transform.FindChild("Base/Picture/Friends/0"+(i+1).ToString()).gameObject.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);

				// Takes the user ranked i+1 places after MyRank. For example, MyRank 4 gives ranks
				// 5, 6 and 7 for the first three slots.
				string TempUserID = DataManager.Instance().m_GameFriendList.GetUserIDByRank(MyRank + i + 1);

				transform.FindChild("Base/Picture/Friends/0"+(i+1).ToString() + "/Kakao").GetComponent<UISprite>().depth = DepthNum ++;

				// In guest mode the picture gets a fixed depth of 50 and DepthNum grows once per
				// slot. Otherwise it grows twice per slot, as in the first layout.
				if(GameScript.GuestMode == true)
				{
					ObjectManagerScript.ImageManagerScript.GetDefaultImage(transform.FindChild("Base/Picture/Friends/0"+(i+1).ToString() + "/Picture").gameObject, 50, 51, 51);
					ShowCount ++;
				}
				else
				{
					ObjectManagerScript.ImageManagerScript.GetRandomProfileImage(transform.FindChild("Base/Picture/Friends/0"+(i+1).ToString() + "/Picture").gameObject, ref TempUID, ref TempURL, DepthNum ++, 51, 51);
					ShowCount ++;
				}
			}
			// Both branches add one, so ShowCount always ends equal to FriendCount. With three
			// shown slots, 04 and 05 are deactivated here.
			for(int i = ShowCount; i < 5; i++)
			{
				transform.FindChild("Base/Picture/Friends/0"+(i+1).ToString()).gameObject.SetActive(false);
			}
		}

		transform.FindChild("Base/Picture").gameObject.animation.Play("POP_NewRank");
	}

	/// <summary>
	/// Closes through the popup manager, deactivates the object, asks the game result popup to
	/// continue with CheckNext, then requests one HELP_FIRE_THANKS friend point. On_Yes repeats
	/// these steps in the same order.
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
	/// With a Facebook login this opens the friend selector with argument 3. Without one, it shows
	/// a basic popup with texts 1002 and 5372.
	/// </summary>
	public void On_Boast()
	{
		if(ObjectManagerScript.LoginManagerScript.m_LoginSuccess_Facebook == true)
		{
			ObjectManagerScript.LoginManagerScript.CallAppRequestAsFriendSelector(3);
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
