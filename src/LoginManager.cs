/*
 * Tracks which of three account kinds (Facebook, Zenmefen, AchieveID) is logged in, and drives the
 * Facebook SDK for init, interactive login, login from a stored access token, friend loading,
 * invites and feed posts. SDK replies come back through callbacks that write
 * m_FacebookLoginByID_State (0 pending, 1 success, 2 fail). Coroutines poll that field every frame
 * to choose the next step, so each new attempt resets it to 0 before starting. Each successful
 * path sets m_LoginSuccess_Facebook and ends in GetFacebookFriend, which clears the shared friend
 * list in DataManager and refills it from the Graph API. Feed posts open a wait-loading popup;
 * their callbacks close it on error or empty replies.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Facebook.MiniJSON;

/// <summary>
/// Start and Update are empty, so all work begins in the public methods or in SDK callbacks.
/// </summary>
public class LoginManager : BaseBehaviour {
	// Login popup display types (UIEHPopupLogin.SetDisplayType): 13 asks a nickname for an existing account.
	public static class LoginType { public const int ENicknameChange = 13; }
	#region Variables

	private int FrinedPictureCount = 0;

	public  int		m_FacebookLoginByID_State = 0;// 0: NONE, 1: SUCCESS, 2: FAIL

	/// <summary>
	/// IsLoginAnyOne ORs these three flags. Facebook and Zenmefen logouts clear the first two
	/// together.
	/// </summary>
	public bool m_LoginSuccess_Facebook = false;
	public bool m_LoginSuccess_Zenmefen = false;
	public bool m_LoginSuccess_AcheieveID = false;

	/// <summary>
	/// Stored by CheckAchieveIDResult and only read back through the getters; nothing in this class
	/// interprets the value.
	/// </summary>
	private int			m_AchieveIDResult = 0;	// CS_CheckUserKey
	private int			m_AchieveIDResult_TempUserSN = 0;

	private string		m_ZenmefenID = string.Empty;
	private string		m_AchieveID = string.Empty;
	/// <summary>
	/// Compared with FB.AccessToken in OnInitComplete. GetFacebookFriend skips the friend request
	/// while this is empty, so it must be set by SetFacebookAccessToken or a successful
	/// LoginCallback before friends can load.
	/// </summary>
	private string		m_FacebookAccessToken = string.Empty;
	/// <summary>
	/// Set from FB.UserId in LoginCallback or from the /me id in MockLoginCallback, and cleared at
	/// the start of LoginFacebookByAccessToken.
	/// </summary>
	private string		m_FacebookUserID = string.Empty;

    public bool m_IsWaitLogOut;
    /// <summary>
    /// False from CallFBInit until OnInitComplete runs; OpenFacebookNewLogin_Cont polls it before
    /// logging in.
    /// </summary>
    public bool m_IsFBInit = false;
    private List<Texture2D> m_FacebookFriendTextureList = new List<Texture2D>();
	private Dictionary<string, Texture2D> m_DicFacebookFriendTexutreList = new Dictionary<string, Texture2D>();
	private bool m_IsFBListSet = false;
	
	#region Facebook App Request
	public string FriendSelectorTitle = string.Empty;
	public string FriendSelectorMessage = "Derp";
	private string FriendSelectorData2 = "{}";
	
	/// <summary>
	/// CallAppRequestAsFriendSelector overwrites this with 2 on every call, so its starting value
	/// has no effect.
	/// </summary>
	private int FriendFilterSelection = 0;
	
	// Different "Filters" that can be used when querying your friends
	private string[] FriendFilterTypes = new string[] { "None (default)", "app_users", "app_non_users" };
	#endregion
	#region Facebook Feed Request
	/// <summary>
	/// Only FriendSelectorCallback writes this, and only when a reply has a texture and no error or
	/// text.
	/// </summary>
	private Texture2D lastResponseTexture = null;
	#endregion
	#endregion

	#region Functions
	void Start () {}
	void Update () {}

	/// <summary>
	/// True as soon as any one account kind is logged in; false only when all three flags are
	/// false.
	/// </summary>
	public bool IsLoginAnyOne()
	{
		if(m_LoginSuccess_Facebook || m_LoginSuccess_Zenmefen || m_LoginSuccess_AcheieveID)
			return true;
		
		return false;
	}

	/// <summary>
	/// An empty ID clears the Zenmefen login flag, so logging out elsewhere is done by passing an
	/// empty string.
	/// </summary>
	public void SetZenmefenID(string UserID)
	{
		m_ZenmefenID = UserID;
		// A null ID compares unequal to string.Empty, so null sets the flag just like a real ID
		// does; only an exact empty string clears it.
		if(m_ZenmefenID != string.Empty)
			m_LoginSuccess_Zenmefen = true;
		else
			m_LoginSuccess_Zenmefen = false;
	}

	/// <summary>
	/// AlreadyUsedUserSN defaults to 0, so a caller that passes only the result also resets the
	/// stored user SN.
	/// </summary>
	public void CheckAchieveIDResult(int Result, int AlreadyUsedUserSN = 0)
	{
		m_AchieveIDResult = Result;
		m_AchieveIDResult_TempUserSN = AlreadyUsedUserSN;
	}

	public int GetCheckAchieveIDResult()
	{
		return m_AchieveIDResult;
	}

	public int GetAchieveIDResult_TempUserSN()
	{
		return m_AchieveIDResult_TempUserSN;
	}

	public void SetAchieveID(string AchieveID)
	{
		m_AchieveID = AchieveID;
	}

	public string GetAchieveID()
	{
		return m_AchieveID;
	}

	public void SetFacebookID(string FacebookID)
	{
		m_FacebookUserID = FacebookID;
	}

	/// <summary>
	/// Clears the init flag and the friend list before FB.Init, so no stale friends stay visible
	/// while OnInitComplete is pending.
	/// </summary>
	public void CallFBInit()
	{
		m_IsFBInit = false;

		DataManager.Instance().m_GameFriendList.InitFacebookFriendList();

		FB.Init(OnInitComplete, OnHideUnity);
	}
	
	private void OnInitComplete()
	{
		m_IsFBInit = true;

		// The SDK has no session. Both the Facebook flag and the Zenmefen ID are cleared, which
		// keeps the two logins in step.
		if(FB.IsLoggedIn == false)
		{
			m_LoginSuccess_Facebook = false;
			m_ZenmefenID = string.Empty;

			DataManager.Instance().m_GameFriendList.InitFacebookFriendList();
		}
		else if(FB.AccessToken != ObjectManagerScript.LoginManagerScript.GetFacebookAccessToken())
		{
			// 만약, 유니티 상에서 로그인을 했는데 퍼블리싱 서버등을 통해서 지금의 AccessToken 과는 다른 친구를 요청했다면,, 문제가 생길 수 있다.

			FB.Logout();

			m_LoginSuccess_Facebook = false;
			m_ZenmefenID = string.Empty;

			DataManager.Instance().m_GameFriendList.InitFacebookFriendList();
		}
		else
		{
			// The session token matches the stored one, so the session is accepted as is and
			// friends are loaded with it.
			m_LoginSuccess_Facebook = true;
			GetFacebookFriend();
		}
	}

	private void OnHideUnity(bool isGameShown)
	{}

	#region FbLogin.cs
	/// <summary>
	/// Resets the state to 0 so that polling loops wait; LoginCallback later moves it to 1 or 2.
	/// </summary>
	private void CallFBLoginByID()
	{
		m_FacebookLoginByID_State = 0;

		// Asks for email, friends, publishing and public profile permissions in one login dialog.
		FB.Login("email,user_friends,publish_actions,public_profile", LoginCallback);
	}
	
	void LoginCallback(FBResult result)
	{
		// An SDK error and a cancelled dialog (no error, but still logged out) both end as state
		// 2.
		if (result.Error != null)
		{
			m_FacebookLoginByID_State = 2;
		}
		else if (!FB.IsLoggedIn)
		{
			// Debug Log 찍을 필요 없음, 로그인 취소를 누른 경우임
			m_FacebookLoginByID_State = 2;
		}
		else
		{
			// Successfully logged user in
			m_FacebookLoginByID_State = 1;

			m_LoginSuccess_Facebook = true;

			m_FacebookAccessToken = FB.AccessToken;
			m_FacebookUserID = FB.UserId;
			// Sends the new token and user ID to the game server right after a login succeeds.
			CSDataProcessor.Instance().RequestSetMyFacebookAccessToken(m_FacebookAccessToken, m_FacebookUserID);

			// When a Facebook login succeed, Get Facebook Friend
			GetFacebookFriend();
		}
	}
	#endregion

	#region FBFriend.collection
	// get MyPicture
	void MyPicture(FBResult result)
	{
		// Called by the /me picture request in FacebookFriendCallback; it stores the texture only
		// if one arrived.
		if (result.Texture != null)
		{
			DataManager.Instance().m_MyUserInfo.SetFaceBookPicture(result.Texture);
		}
	}

	/// <summary>
	/// The info object is already in the friend list when this runs, so the downloaded texture
	/// fills in that entry's picture later, after the list is built.
	/// </summary>
	private IEnumerator SetFacebookFriendPicture(string url, GameFriendList.FacebookFriendInfo FBFriendInfo)
	{
		WWW www = new WWW(url);
		yield return www;

		FBFriendInfo.ProfilePicture = www.texture;
	}

	void FacebookFriendCallback(FBResult result)
	{
		if (result.Error != null)
		{
			return;
		}
		
		// An empty reply leaves the friend list as it was; a reply without a "data" key does the
		// same.
		if (result.Text != "") {
			Dictionary<string, object> jsonData = (Dictionary<string, object>)Json.Deserialize (result.Text);
			object friendsH;
			List<object> friends = new List<object> ();
			if (jsonData.TryGetValue ("data", out friendsH)) {
				friends = (List<object>)jsonData ["data"];
				// List Clear
				DataManager.Instance().m_GameFriendList.InitFacebookFriendList();
				// With zero friends, neither the own-picture request nor the popup refresh runs.
				if (friends.Count > 0) {
					// Get Picture
					for (int i = 0; i < friends.Count; i++) {
						Dictionary<string, object> friendDic = (Dictionary<string, object>)friends [i];

						GameFriendList.FacebookFriendInfo GFI = new GameFriendList.FacebookFriendInfo();
						GFI.ID = (string)friendDic ["id"];
						GFI.Name = (string)friendDic ["name"];

						// Each friend gets a separate download coroutine, so pictures arrive in
						// any order after the list is filled.
						string pictureUrl = "https://graph.facebook.com/" + GFI.ID + "/picture?type=large";
						StartCoroutine(SetFacebookFriendPicture(pictureUrl, GFI));

						DataManager.Instance().m_GameFriendList.AddFacebookFriendList(GFI);
					}
					FB.API ("/me/Picture?type=square", Facebook.HttpMethod.GET, MyPicture);

					// Refreshes the friends popup and closes the wait popup only when that popup
					// exists, is active and is showing its Facebook tab.
					if(ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Friends != null &&
					   ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Friends.activeSelf &&
					   ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Friends.GetComponent<UIEHPopupFriends>().m_FacebookObj.active)
					{
						ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Friends.GetComponent<UIEHPopupFriends>().On_Facebook();
						ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Close_WaitLoading(true);
					}
				}
			}
		}
	}

	public void SetFacebookAccessToken(string FacebookAccessToken)
	{
		m_FacebookAccessToken = FacebookAccessToken;
	}

	public string GetFacebookAccessToken()
	{
		return m_FacebookAccessToken;
	}

	/// <summary>
	/// Tries a silent login with m_FacebookAccessToken first. If MockLoginCallback reports state 2,
	/// it falls back to the interactive login dialog. The caller must run this with StartCoroutine.
	/// </summary>
	public IEnumerator LoginFacebookByAccessToken()
	{
		m_FacebookLoginByID_State = 0;
		m_FacebookUserID = string.Empty;

		// Found only when the editor's SDK implementation is present; the stored token is given to
		// it so the batch request uses that token.
		Facebook.EditorFacebook Player = FindObjectOfType<Facebook.EditorFacebook> ();
		if(Player != null)
			Player.AccessToken = m_FacebookAccessToken;
		
		Dictionary<string,string> formData = new Dictionary<string,string>();
		// A Graph batch of two GETs: the user's id, then the app's id. MockLoginCallback relies on
		// this order when it reads bodyList[0] and bodyList[1].
		formData["batch"]= "[{\"method\":\"GET\", \"relative_url\":\"me?fields=id\"},{\"method\":\"GET\", \"relative_url\":\"app?fields=id\"}]";
		formData["method"]= "POST";
		formData["access_token"]= m_FacebookAccessToken;
		
		FB.API("/", Facebook.HttpMethod.GET, MockLoginCallback, formData);
		
		// Waits one frame at a time until MockLoginCallback sets 1 or 2. On 1 nothing more is done
		// here, because the callback already loaded friends.
		while(true)
		{
			if(m_FacebookLoginByID_State == 1)
			{
				break;
			}
			else if(m_FacebookLoginByID_State == 2)
			{
				break;
			}
			
			yield return null;
		}
		
		if(m_FacebookLoginByID_State == 2)
		{
			m_FacebookLoginByID_State = 0;
			
			// On mobile a failed interactive login ends the coroutine. On desktop the loop below
			// retries until a login succeeds.
			if(SystemInfo.deviceType != DeviceType.Desktop)
			{
				CallFBLoginByID();
				while(true)
				{
					if(m_FacebookLoginByID_State == 1)
					{
						m_LoginSuccess_Facebook = true;
						CSDataProcessor.Instance().RequestSetMyFacebookAccessToken(FB.AccessToken, m_FacebookUserID);
						GetFacebookFriend();
						break;
					}
					else if(m_FacebookLoginByID_State == 2)
						break;
					
					yield return null;
				}
			}
			else
			{
				CallFBLoginByID();
				while(true)
				{
					// While the state is 0 the loop yields; any other state ends the iteration
					// without waiting a frame.
					if(m_FacebookLoginByID_State == 0)
						yield return null;
					else if(m_FacebookLoginByID_State == 1)
					{
						m_LoginSuccess_Facebook = true;
						GetFacebookFriend();
						break;
					}
					else if(m_FacebookLoginByID_State == 2)
					{
						// A failed desktop attempt clears the Facebook state and friend list, then
						// opens a new login at once.
						m_LoginSuccess_Facebook = false;
						m_ZenmefenID = string.Empty;
						
						DataManager.Instance().m_GameFriendList.InitFacebookFriendList();
						
						CallFBLoginByID();
					}
				}
			}
		}
	}

	public void MockLoginCallback(FBResult result)
	{
		// Removes the editor token input object before the reply is parsed, whatever the outcome.
		UnityEngine.Object.Destroy(  
			FindObjectOfType(  
				typeof(EditorFacebookAccessToken)  
			)  
		);  
		
		if (result.Error != null)
		{
			m_FacebookLoginByID_State = 2;
			return;
		}
		
		// Batch entries that are not objects or have no "body" are skipped, so bodyList holds only
		// the bodies that are present.
		var dict = Json.Deserialize(result.Text) as List<object>;
		
		List<string> bodyList = new List<string>();
		foreach (var entry in dict)  
		{  
			if(!(entry is Dictionary<string,object>))
				continue;
			
			var dictEntry = (Dictionary<string,object>)entry;
			if(!dictEntry.ContainsKey("body"))
				continue;
			
			bodyList.Add((string)dictEntry["body"]);
		}
		
		var meDict = Json.Deserialize(bodyList[0]) as Dictionary<string,object>;
		var appDict = Json.Deserialize(bodyList[1]) as Dictionary<string,object>;
		
		// If either body is not a JSON object or has no id, the token is treated as unusable:
		// state 2.
		if(meDict == null || appDict == null || !meDict.ContainsKey("id") || !appDict.ContainsKey("id"))
		{
			m_FacebookLoginByID_State = 2;
			return;
		}
		
		// The token must belong to this app: if the app id in the batch differs from FB.AppId, the
		// login fails.
		if(FB.AppId != (string)appDict["id"])
		{
			m_FacebookLoginByID_State = 2;
			return;
		}
		
		// The user ID comes from the /me body; the token itself stays as stored.
		m_FacebookUserID = (string)meDict["id"];
		
		m_FacebookLoginByID_State = 1;

		m_LoginSuccess_Facebook = true;
		GetFacebookFriend();
	}

	/// <summary>
	/// Logs out of the SDK, clears the Facebook and Zenmefen state, updates the options popup's
	/// login display and empties the friend list.
	/// </summary>
	public void FacebookLogout()
	{
		FB.Logout();
		m_LoginSuccess_Facebook = false;
		m_ZenmefenID = string.Empty;
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Option.GetComponent<UIEHPopupOption>().SetLoginState();
		DataManager.Instance().m_GameFriendList.InitFacebookFriendList();
	}

	public void OpenFacebookNewLogin()
	{
		// Started by name, so StopCoroutine("OpenFacebookNewLogin_Cont") can end it.
		StartCoroutine("OpenFacebookNewLogin_Cont");
	}

	private IEnumerator OpenFacebookNewLogin_Cont()
	{
		// If the SDK has not been initialized, this starts init and waits for OnInitComplete
		// before opening the login dialog.
		if(ObjectManagerScript.LoginManagerScript.m_IsFBInit == false)
		{
			ObjectManagerScript.LoginManagerScript.CallFBInit();

			while(true)
			{
				if(ObjectManagerScript.LoginManagerScript.m_IsFBInit)
				{
					break;
				}
				
				yield return null;
			}
		}

		m_FacebookLoginByID_State = 0;
		
		CallFBLoginByID();
		
		if(SystemInfo.deviceType != DeviceType.Desktop)
		{	
			while(true)
			{
				if(m_FacebookLoginByID_State == 1)
				{
					// Both outcomes lower the background panel's depth by 5, for example 20 to 15,
					// once per finished attempt.
					int Depth = ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_BackGround.GetComponent<UIPanel>().depth;
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_BackGround.GetComponent<UIPanel>().depth = Depth - 5;

					m_LoginSuccess_Facebook = true;

					CSDataProcessor.Instance().RequestSetMyFacebookAccessToken(FB.AccessToken, m_FacebookUserID);

					// Waits for the server to confirm the token, then resets the flag so the next
					// wait starts from false.
					while(!CSDataProcessor.Instance().m_SucessSetFacebookTK)
						yield return null;

					CSDataProcessor.Instance().m_SucessSetFacebookTK = false;

					// The options popup is told about the new Facebook link only if it is open.
					if(ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Option != null &&
					   ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Option.activeSelf)
						ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Option.GetComponent<UIEHPopupOption>().FacebookCreateSuccess();

					GetFacebookFriend();

					break;
				}
				else if(m_FacebookLoginByID_State == 2)
				{
					int Depth = ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_BackGround.GetComponent<UIPanel>().depth;
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_BackGround.GetComponent<UIPanel>().depth = Depth - 5;
					break;
				}
				
				yield return null;
			}
		}
		else
		{
			while(true)
			{
				// Desktop branch: on success it neither sends the token nor waits for the server.
				// LoginCallback has already sent the token when it set state 1.
				if(m_FacebookLoginByID_State == 0)
					yield return null;
				else if(m_FacebookLoginByID_State == 1)
				{
					int Depth = ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_BackGround.GetComponent<UIPanel>().depth;
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_BackGround.GetComponent<UIPanel>().depth = Depth - 5;

					m_LoginSuccess_Facebook = true;

					if(ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Option != null &&
					   ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Option.activeSelf)
						ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Option.GetComponent<UIEHPopupOption>().FacebookCreateSuccess();

					GetFacebookFriend();

					break;
				}
				else if(m_FacebookLoginByID_State == 2)
				{
					int Depth = ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_BackGround.GetComponent<UIPanel>().depth;
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_BackGround.GetComponent<UIPanel>().depth = Depth - 5;

					m_LoginSuccess_Facebook = false;
					m_ZenmefenID = string.Empty;

					DataManager.Instance().m_GameFriendList.InitFacebookFriendList();
					break;
				}
			}
		}
	}

	/// <summary>
	/// Always empties the friend list first, so an empty token leaves no friends rather than old
	/// ones.
	/// </summary>
	public void GetFacebookFriend()
	{
		DataManager.Instance().m_GameFriendList.InitFacebookFriendList();

		if(m_FacebookAccessToken == string.Empty)
			return;

		FB.API ("/me/friends/", Facebook.HttpMethod.GET, FacebookFriendCallback);
	}
	#endregion // End of FBFriend.collection


	#region FBAppRequest.cs
	/// <summary>
	/// Type 0 opens an invite dialog. Types 1 to 3 post the same feed fields and differ only in the
	/// callback that handles the reply. Any other Type does nothing.
	/// </summary>
	public void CallAppRequestAsFriendSelector(int Type = 0) 
	{
		int? MaxRecipients = null;
		List<object> FilterList = new List<object>();
		
		// Forces the "app_non_users" filter, so the invite dialog lists only friends who do not
		// use the app.
		FriendFilterSelection = 2;
		if (FriendFilterSelection > 0) {
			FilterList.Add(FriendFilterTypes[2]);
		}
		
		int ScoreMine = 0;
		string FriendSelectorData = "{}";

		//Facebook Method
		if (Type == 0) {

			// The invite text is the player's nickname followed by a localized table entry.
			string wowString = DataManager.Instance().m_MyUserInfo.GetUserNickName() + LocalizationTable.GetLocalizationText (25357, 0); // 게임 초대 메시지
			FriendSelectorTitle = "Friend Invite Spirit Hunter";
			FB.AppRequest (wowString, null, FilterList.Count > 0 ? FilterList : null, null, MaxRecipients, FriendSelectorData, FriendSelectorTitle, FriendSelectorCallback);
		}
		//Share Boast Record
		else if (Type == 1) {
			WWWForm P = new WWWForm();
			
			P.AddField( "link", "https://play.google.com/store/apps/details?id=com.example.spirithunter&hl=ko" );
			P.AddField( "picture", "http://cdn.game.example/FB/intro_image2.png" );
			P.AddField( "name", "Spirit Hunter" );
			P.AddField( "description", "Spirit Hunter" );
			P.AddField( "caption", "Spirit Hunter" );
			
			string path = "/me/feed";
			FB.API( path, Facebook.HttpMethod.POST, CallBackBoastRecord, P );
			// Opens the wait popup after the post is sent. CallBackBoastRecord closes it on error,
			// texture or empty replies.
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading (2, true, null);
		} 
		//Share Daily Quest
		else if (Type == 2) {
			WWWForm P = new WWWForm();
			
			P.AddField( "link", "https://play.google.com/store/apps/details?id=com.example.spirithunter&hl=ko" );
			P.AddField( "picture", "http://cdn.game.example/FB/intro_image2.png" );
			P.AddField( "name", "Spirit Hunter" );
			P.AddField( "description", "Spirit Hunter" );
			P.AddField( "caption", "Spirit Hunter" );
			
			string path = "/me/feed";
			FB.API( path, Facebook.HttpMethod.POST, CallBackDoubleReward, P );
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading (2, true, null);
		} 
		//Share Boast Rank
		else if (Type == 3) {
			WWWForm P = new WWWForm();
			
			P.AddField( "link", "https://play.google.com/store/apps/details?id=com.example.spirithunter&hl=ko" );
			P.AddField( "picture", "http://cdn.game.example/FB/intro_image2.png" );
			P.AddField( "name", "Spirit Hunter" );
			P.AddField( "description", "Spirit Hunter" );
			P.AddField( "caption", "Spirit Hunter" );
			
			string path = "/me/feed";
			FB.API( path, Facebook.HttpMethod.POST, CallBackBoastRank, P );
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading (2, true, null);
		}
	}
	
	/// <summary>
	/// Counts invited recipients from the reply's "to" array; the count stays 0 when the reply is
	/// not a JSON object or has no "to" key.
	/// </summary>
	protected void FriendSelectorCallback(FBResult result)
	{
		int nCount = 0;
		if (result != null) {
			var responseObject = Json.Deserialize(result.Text) as Dictionary<string, object>;
			if (responseObject != null) {
				IEnumerable<object> toIds = null;
				if (responseObject.ContainsKey ("to")) {
					toIds = (IEnumerable<object>)responseObject ["to"];
					nCount = toIds.Count ();
				}
			}
		}
		
		lastResponseTexture = null;
		string Status;
		// Some platforms return the empty string instead of null.
		if (!String.IsNullOrEmpty(result.Error))
		{
			Status = "Error Response:\n" + result.Error;
		}
		else if (!String.IsNullOrEmpty(result.Text))
		{
			Status = "Success Response:\n" + result.Text;
			// The server hears about invites only for a text reply with at least one recipient.
			if(nCount > 0)
			{
				CSDataProcessor.Instance().RequestFaceBookInviteFriendCount(nCount);
			}
		}
		else if (result.Texture != null)
		{
			lastResponseTexture = result.Texture;
			Status = "Success Response: texture\n";
		}
		else
		{
			Status = "Empty Response\n";
		}
	}

	/// <summary>
	/// A text reply counts as a posted feed story and requests a new-rank friend point; the other
	/// outcomes only close the wait popup.
	/// </summary>
	void CallBackBoastRank (FBResult result)
	{
		string Status;
		Texture2D tex = null;
		if( !String.IsNullOrEmpty( result.Error ) )
		{
			Status = "Error Response:\n" + result.Error;
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Close_WaitLoading(true);
		}
		else if( !System.String.IsNullOrEmpty( result.Text ) )
		{
			Status = "Success Response:\n" + result.Text;
			CSDataProcessor.Instance().RequestAddFriendPoint(CommonDefine.EFriendPointType.EFriendPoint_NEW_RANK, 1); //9. 랭킹 상승 자랑하기
		}
		else if( result.Texture != null )
		{
			tex = result.Texture;
			Status = "Success Response: texture\n";
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Close_WaitLoading(true);
		}
		else
		{
			Status = "Empty Response\n";
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Close_WaitLoading(true);
		}
	}

	/// <summary>
	/// Same outcomes as CallBackBoastRank, but a text reply requests the new-record friend point.
	/// </summary>
	void CallBackBoastRecord (FBResult result)
	{
		string Status;
		Texture2D tex = null;
		if( !String.IsNullOrEmpty( result.Error ) )
		{
			Status = "Error Response:\n" + result.Error;
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Close_WaitLoading(true);
		}
		else if( !System.String.IsNullOrEmpty( result.Text ) )
		{
			Status = "Success Response:\n" + result.Text;
			CSDataProcessor.Instance().RequestAddFriendPoint(CommonDefine.EFriendPointType.EFriendPoint_NEW_RECORD, 1); //10. 클리어 성공 기록 갱신 자랑하기
		}
		else if( result.Texture != null )
		{
			tex = result.Texture;
			Status = "Success Response: texture\n";
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Close_WaitLoading(true);
		}
		else
		{
			Status = "Empty Response\n";
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Close_WaitLoading(true);
		}
	}

	/// <summary>
	/// A text reply asks the quest popup's current quest item to request the doubled reward; the
	/// other outcomes only close the wait popup.
	/// </summary>
	void CallBackDoubleReward (FBResult result)
	{
		string Status;
		Texture2D tex = null;
		if( !String.IsNullOrEmpty( result.Error ) )
		{
			Status = "Error Response:\n" + result.Error;
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Close_WaitLoading(true);
		}
		else if( !System.String.IsNullOrEmpty( result.Text ) )
		{
			Status = "Success Response:\n" + result.Text;
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Quest.GetComponent<UIEHPopupQuest>().GetQuestItem().GetComponent<UIQuestItem>().RequestRewardDouble();
		}
		else if( result.Texture != null )
		{
			tex = result.Texture;
			Status = "Success Response: texture\n";
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Close_WaitLoading(true);
		}
		else
		{
			Status = "Empty Response\n";
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Close_WaitLoading(true);
		}
	}
	#endregion
	#endregion

}
