/*
 * Runs a friends popup with five tabs: my friends, Facebook friends, find-new-friend (suggested
 * candidates plus sent requests), received requests, and invites. Each tab handler hides all five
 * content roots, shows its own, switches the tab button art, and rebuilds its lists from
 * DataManager counts by calling Init(count, 0), then SetItem(i) for each index, then End(). Open
 * always lands on the my-friends tab and refreshes the "New" badge on the received-requests tab. A
 * friend search goes out through CSComs, and its answer comes back through ResultFindFriend. The
 * S2C_SEND_SPREAD_POINT packet waits for the loading indicator to close and then updates spread
 * points in the my-friends list.
 */
using UnityEngine;
using System.Collections;

public class UIEHPopupFriends : UIEventHandler
{
    /// <summary>
    /// The five tab content roots. Every On_ tab handler deactivates all five before activating
    /// one, so exactly one is showing after any tab call.
    /// </summary>
    public GameObject	m_FriendsObj;
    public GameObject	m_FacebookObj;
    public GameObject	m_FindNewFriendObj;
    public GameObject	m_InboundRequestObj;
    public GameObject	m_InviteObj;

    /// <summary>
    /// Each of these objects carries a list component that the tab handlers drive through
    /// Init/SetItem/End. Each also carries a UIPanel whose depth SetOpenDepth places one above the
    /// popup.
    /// </summary>
    public GameObject	m_Facebook_ItemList;							// 페이스북 친구 리스트.
    public GameObject	m_FindNewFriend_Request_ItemList;				// 친구 만들기 - 요청한 친구.
    public GameObject	m_FindNewFriend_Candidate_ItemList;				// 친구 만들기 - 추천 친구.
    public GameObject	m_MyFriends_ItemList;							// 나의 친구
    public GameObject	m_Inbound_ItemList;								// 친구 요청

    /// <summary>
    /// Filled by ResultFindFriend from the search answer. The SN is handed to the single candidate
    /// item that the search shows.
    /// </summary>
    private int			m_FindFriendInfo_SN;
    private string		m_FindFriendInfo_NickName;

    protected override void Awake()
    {
        base.Awake();
    }

    private void Start()
    {

    }

    private void Update()
    {

    }

    /// <summary>
    /// Calls Initialize on the list component of each of the five item-list objects. Each object
    /// must carry its matching list type, or the chained call fails on a null component.
    /// </summary>
    public override void Initialize()
    {
        base.Initialize();
        
        m_Facebook_ItemList.GetComponent<Friends_Facebook_ItemList>().Initialize();
        m_FindNewFriend_Request_ItemList.GetComponent<Friends_FindNewFriend_Request_ItemList>().Initialize();
        m_FindNewFriend_Candidate_ItemList.GetComponent<Friends_FindNewFriend_Candidate_ItemList>().Initialize();
        m_MyFriends_ItemList.GetComponent<Friends_MyFriends_ItemList>().Initialize();
        m_Inbound_ItemList.GetComponent<Friends_Inbound_ItemList>().Initialize();
    }

    /// <summary>
    /// LoadUI is started but not awaited. The tab rebuild and badge update therefore run
    /// immediately, in the same frame, before the 0.1 second delay ends.
    /// </summary>
    public override void Open()
    {
        StartCoroutine(LoadUI());

        On_MyFriends();

        SetNewAlarm();
    }

    /// <summary>
    /// Only the first run waits 0.1 seconds before setting the inherited m_LoadUI flag. Once it is
    /// true, later opens finish at once.
    /// </summary>
    IEnumerator LoadUI()
    {
        if (m_LoadUI == false)
        {
            // Loading. 0.1 sec.
            yield return new WaitForSeconds(0.1f);

            m_LoadUI = true;
        }
        yield break;
    }

    public override void Close()
    {
        
    }

    /// <summary>
    /// The popup panel takes CurrentDepth and all five lists take CurrentDepth + 1, so the lists
    /// draw above the popup body. For example, depth 10 puts every list at 11.
    /// </summary>
    public override void SetOpenDepth(int CurrentDepth)
    {
        gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
        m_Facebook_ItemList.GetComponent<UIPanel>().depth = CurrentDepth + 1;
        m_FindNewFriend_Request_ItemList.GetComponent<UIPanel>().depth = CurrentDepth + 1;
        m_FindNewFriend_Candidate_ItemList.GetComponent<UIPanel>().depth = CurrentDepth + 1;
        m_MyFriends_ItemList.GetComponent<UIPanel>().depth = CurrentDepth + 1;
        m_Inbound_ItemList.GetComponent<UIPanel>().depth = CurrentDepth + 1;
    }

    public void On_Close()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
        // Tells the popup manager to close this popup, then deactivates the object itself.
        m_PopupManger.ClosePopup(gameObject, true, false);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Handling runs as a coroutine so it can wait out the remaining loading-indicator time before
    /// applying the reply.
    /// </summary>
    public override void Process_Packet(RecvPacket packet)
    {
        StartCoroutine(Process_Packet2(packet));
    }
    IEnumerator Process_Packet2(RecvPacket packet)
    {
        // Only S2C_SEND_SPREAD_POINT is acted on; any other command does nothing here.
        // Close_WaitLoading hides the indicator and returns a remaining time, and that time is
        // waited before the packet is read.
        if (packet.GetPacketCommand() == EPacketNum.S2C_SEND_SPREAD_POINT)
        {
            float fRemainTime = m_PopupManger.Close_WaitLoading(true);
            yield return new WaitForSeconds(fRemainTime);

            Process_SendSpreadPoint(packet);
        }
    }
    /// <summary>
    /// Fields are read in wire order: the result code first, then, only when it is 1, user SN,
    /// spread point and own spread point.
    /// </summary>
    private void Process_SendSpreadPoint(RecvPacket packet)
    {
        // int.Parse throws if a field is not numeric text. Any result other than 1 reads nothing
        // further and changes nothing.
        int Result = int.Parse(packet.Read());
        if (Result == 1)    // 성공
        {
            // UserSN has to be read even though it is not passed on, so that the next two reads
            // get the right fields.
            int UserSN              = int.Parse(packet.Read());
            int SpreadPoint         = int.Parse(packet.Read());
            int MySpreadPoint       = int.Parse(packet.Read());
            m_MyFriends_ItemList.GetComponent<Friends_MyFriends_ItemList>().RePreshSpreadPoint(SpreadPoint, MySpreadPoint);
        }
    }
    private void RePreshSpreadPoint(int Index)
    {

    }

    private void SetNewAlarm()
    {
        // The badge shows when there is at least one received friend request and hides at zero.
        int friendListCount = DataManager.Instance().m_GameFriendList.GetGameRecvFriendListCount();
        if (friendListCount > 0)
        {
            transform.Find("inner/Tab_buttons/Tab_Inbound Request/New").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("inner/Tab_buttons/Tab_Inbound Request/New").gameObject.SetActive(false);
        }
    }

    #region Tab
    /// <summary>
    /// 탭 선택시 On/Off.
    /// </summary>
    /// <param name="Obj"></param>
    /// <param name="IsOn"></param>
    private void TabOnOff(GameObject Obj, bool IsOn)
    {
        // Each tab button has Tab_on and Tab_off children, and this keeps exactly one of them
        // visible.
        Obj.transform.FindChild("Tab_on").gameObject.SetActive(IsOn);
        Obj.transform.FindChild("Tab_off").gameObject.SetActive(!IsOn);
    }
    /// <summary>
    /// 나의 친구 탭 선택.
    /// </summary>
    public void On_MyFriends()
    {
        // Hiding all five roots first and then showing this one keeps the views exclusive,
        // whichever tab was open before.
        m_FriendsObj.SetActive(false);
        m_FacebookObj.SetActive(false);
        m_FindNewFriendObj.SetActive(false);
        m_InboundRequestObj.SetActive(false);
        m_InviteObj.SetActive(false);

        m_FriendsObj.SetActive(true);
        // Tab buttons are found by fixed hierarchy paths under inner/Tab_buttons. Renaming one in
        // the scene makes this lookup return null.
        TabOnOff(transform.FindChild("inner/Tab_buttons/Tab_MyFriends").gameObject, true);
        TabOnOff(transform.FindChild("inner/Tab_buttons/Tab_Facebook").gameObject, false);
        TabOnOff(transform.FindChild("inner/Tab_buttons/Tab_Request").gameObject, false);
        TabOnOff(transform.FindChild("inner/Tab_buttons/Tab_Inbound Request").gameObject, false);
        TabOnOff(transform.FindChild("inner/Tab_buttons/Tab_Invite").gameObject, false);

        // The list is rebuilt from scratch on every visit: Init with the registered-friend count,
        // then one SetItem per index, then End. A count of 0 still runs Init and End.
        int myFriendListCount = DataManager.Instance().m_GameFriendList.GetGameRegisteredFriendListCount();
        m_MyFriends_ItemList.GetComponent<Friends_MyFriends_ItemList>().Init(myFriendListCount, 0);
        for (int i = 0; i < myFriendListCount; ++i)
        {
            m_MyFriends_ItemList.GetComponent<Friends_MyFriends_ItemList>().SetItem(i);
        }
        m_MyFriends_ItemList.GetComponent<Friends_MyFriends_ItemList>().End();

        // The spread-point timer is started only after End, once the items exist.
        m_MyFriends_ItemList.GetComponent<Friends_MyFriends_ItemList>().SetSpeardPointTimer();
    }

    /// <summary>
    /// 페이스북 로그인
    /// </summary>
    public void On_FacebookLogin()
    {
        // When already logged in to Facebook, this logs out only if m_LoginSuccess_Zenmefen is
        // false; with both flags true, nothing happens.
        if (ObjectManagerScript.LoginManagerScript.m_LoginSuccess_Facebook == true)
        {
            if (ObjectManagerScript.LoginManagerScript.m_LoginSuccess_Zenmefen == false)
            {
                // 페이스북 연결 끊기.
                ObjectManagerScript.LoginManagerScript.FacebookLogout();
            }
        }
        else
        {
            int BackGroundDepth = ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_BackGround.GetComponent<UIPanel>().depth;
            // The shared popup background is raised by 5 (for example 20 to 25) before the
            // Facebook login opens. It is not lowered again in this class.
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_BackGround.GetComponent<UIPanel>().depth = BackGroundDepth + 5;
            ObjectManagerScript.LoginManagerScript.OpenFacebookNewLogin();
        }
    }
    /// <summary>
    /// Facebook 친구 리스트
    /// </summary>
    public void On_Facebook()
    {
        m_FriendsObj.SetActive(false);
        m_FacebookObj.SetActive(false);
        m_FindNewFriendObj.SetActive(false);
        m_InboundRequestObj.SetActive(false);
        m_InviteObj.SetActive(false);

        m_FacebookObj.SetActive(true);
        TabOnOff(transform.FindChild("inner/Tab_buttons/Tab_MyFriends").gameObject, false);
        TabOnOff(transform.FindChild("inner/Tab_buttons/Tab_Facebook").gameObject, true);
        TabOnOff(transform.FindChild("inner/Tab_buttons/Tab_Request").gameObject, false);
        TabOnOff(transform.FindChild("inner/Tab_buttons/Tab_Inbound Request").gameObject, false);
        TabOnOff(transform.FindChild("inner/Tab_buttons/Tab_Invite").gameObject, false);

        // Init runs before the login-prompt check and the item loop, so the list is sized even
        // when it stays empty.
        int facebookListCount = DataManager.Instance().m_GameFriendList.GetFacebookFriendListCount();
        m_Facebook_ItemList.GetComponent<Friends_Facebook_ItemList>().Init(facebookListCount, 0);

        // 페이스북 로그인.
        if (facebookListCount > 0 || ObjectManagerScript.LoginManagerScript.m_LoginSuccess_Facebook == true)
        {
            // The "FBLoginPlz" prompt shows only when there are no Facebook friends and no
            // Facebook login. Either condition alone hides it.
            m_FacebookObj.transform.FindChild("FBLoginPlz").gameObject.SetActive(false);
        }
        else
        {
            m_FacebookObj.transform.FindChild("FBLoginPlz").gameObject.SetActive(true);
        }

        for (int i = 0; i < facebookListCount; ++i)
        {
            // Items are filled by index from 0 to count - 1, matching the count given to Init.
            m_Facebook_ItemList.GetComponent<Friends_Facebook_ItemList>().SetItem(i);
        }
        m_Facebook_ItemList.GetComponent<Friends_Facebook_ItemList>().End();
    }

    /// <summary>
    /// 친구 요청(추천 + 요청중인사용자)
    /// </summary>
    public void On_Request()
    {
        m_FriendsObj.SetActive(false);
        m_FacebookObj.SetActive(false);
        m_FindNewFriendObj.SetActive(false);
        m_InboundRequestObj.SetActive(false);
        m_InviteObj.SetActive(false);

        // Here the tab art is switched before the root is shown. Those steps touch different
        // objects, so the order does not matter.
        TabOnOff(transform.FindChild("inner/Tab_buttons/Tab_MyFriends").gameObject, false);
        TabOnOff(transform.FindChild("inner/Tab_buttons/Tab_Facebook").gameObject, false);
        TabOnOff(transform.FindChild("inner/Tab_buttons/Tab_Request").gameObject, true);
        TabOnOff(transform.FindChild("inner/Tab_buttons/Tab_Inbound Request").gameObject, false);
        TabOnOff(transform.FindChild("inner/Tab_buttons/Tab_Invite").gameObject, false);

        m_FindNewFriendObj.SetActive(true);

        // Two lists are rebuilt on this tab: suggested candidates first, then requests this user
        // has sent.
        int candidateListCount = DataManager.Instance().m_GameFriendList.GetFriendCandidateListCount();
        m_FindNewFriend_Candidate_ItemList.GetComponent<Friends_FindNewFriend_Candidate_ItemList>().Init(candidateListCount, 0);
        for (int i = 0; i < candidateListCount; ++i)
        {
            m_FindNewFriend_Candidate_ItemList.GetComponent<Friends_FindNewFriend_Candidate_ItemList>().SetItem(i);
        }
        m_FindNewFriend_Candidate_ItemList.GetComponent<Friends_FindNewFriend_Candidate_ItemList>().End();

        int requestListCount = DataManager.Instance().m_GameFriendList.GetSendFriendListCount();
        m_FindNewFriend_Request_ItemList.GetComponent<Friends_FindNewFriend_Request_ItemList>().Init(requestListCount, 0);
        for (int i = 0; i < requestListCount; ++i)
        {
            m_FindNewFriend_Request_ItemList.GetComponent<Friends_FindNewFriend_Request_ItemList>().SetItem(i);
        }
        m_FindNewFriend_Request_ItemList.GetComponent<Friends_FindNewFriend_Request_ItemList>().End();
    }
    /// <summary>
    /// 받은친구 요청
    /// </summary>
    public void On_Inbound()
    {
        m_FriendsObj.SetActive(false);
        m_FacebookObj.SetActive(false);
        m_FindNewFriendObj.SetActive(false);
        m_InboundRequestObj.SetActive(false);
        m_InviteObj.SetActive(false);

        m_InboundRequestObj.SetActive(true);
        TabOnOff(transform.FindChild("inner/Tab_buttons/Tab_MyFriends").gameObject, false);
        TabOnOff(transform.FindChild("inner/Tab_buttons/Tab_Facebook").gameObject, false);
        TabOnOff(transform.FindChild("inner/Tab_buttons/Tab_Request").gameObject, false);
        TabOnOff(transform.FindChild("inner/Tab_buttons/Tab_Inbound Request").gameObject, true);
        TabOnOff(transform.FindChild("inner/Tab_buttons/Tab_Invite").gameObject, false);

        // The same received-request count drives both the list and the badge decision below.
        int friendListCount = DataManager.Instance().m_GameFriendList.GetGameRecvFriendListCount();
        if (friendListCount == 0)
        {
            // At zero, the local badge is hidden and the main menu's friend alarm is refreshed.
            // With requests pending, the badge keeps whatever state SetNewAlarm gave it.
            transform.Find("inner/Tab_buttons/Tab_Inbound Request/New").gameObject.SetActive(false);
            // Main화면 친구 버튼 알람 끄기.
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top_Script.UI_Menu.GetComponent<UIEHMainMenu>().SetFriendNewAlarm();
        }

        // With a count of zero, the inbound list is still initialised and ended, just with no
        // items.
        m_Inbound_ItemList.GetComponent<Friends_Inbound_ItemList>().Init(friendListCount, 0);
        for (int i = 0; i < friendListCount; ++i)
        {
            m_Inbound_ItemList.GetComponent<Friends_Inbound_ItemList>().SetItem(i);
        }
        m_Inbound_ItemList.GetComponent<Friends_Inbound_ItemList>().End();
    }
    /// <summary>
    /// 친구 초대.
    /// </summary>
    public void On_Invite()
    {
        m_FriendsObj.SetActive(false);
        m_FacebookObj.SetActive(false);
        m_FindNewFriendObj.SetActive(false);
        m_InboundRequestObj.SetActive(false);
        m_InviteObj.SetActive(false);

        m_InviteObj.SetActive(true);
        TabOnOff(transform.FindChild("inner/Tab_buttons/Tab_MyFriends").gameObject, false);
        TabOnOff(transform.FindChild("inner/Tab_buttons/Tab_Facebook").gameObject, false);
        TabOnOff(transform.FindChild("inner/Tab_buttons/Tab_Request").gameObject, false);
        TabOnOff(transform.FindChild("inner/Tab_buttons/Tab_Inbound Request").gameObject, false);
        TabOnOff(transform.FindChild("inner/Tab_buttons/Tab_Invite").gameObject, true);

        // The invite count is read from the user's data each time the tab opens, and the label and
        // reward markers are redrawn from it.
        setInviteFriendCount(DataManager.Instance().m_MyUserInfo.GetInviteCount());
    }
    #endregion

    #region ...Find New Friend... 버튼

    /// <summary>
    /// 새친구 검색.
    /// </summary>
    public void On_SearchFriend()
    {
        // The search text comes from the Search/form input. An empty string sends nothing;
        // otherwise the answer arrives later through ResultFindFriend or FindFriendFail.
        string sztext = m_FindNewFriendObj.transform.FindChild("Search/form").GetComponent<UIInput>().text;
        if (sztext != string.Empty)
        {
            CSComs.Instance().RequestFindFriend(sztext);
        }
    }

    /// <summary>
    /// Replaces the candidate list with a single entry for the found user. This overwrites the
    /// suggestions On_Request had shown until that tab is opened again.
    /// </summary>
    public void ResultFindFriend(int FriendSN, string NickName)
    {
        m_FindFriendInfo_SN = FriendSN;
        m_FindFriendInfo_NickName = NickName;

        m_FindNewFriend_Candidate_ItemList.GetComponent<Friends_FindNewFriend_Candidate_ItemList>().Init(1, 0);
        m_FindNewFriend_Candidate_ItemList.GetComponent<Friends_FindNewFriend_Candidate_ItemList>().SetItem(0);
        m_FindNewFriend_Candidate_ItemList.GetComponent<Friends_FindNewFriend_Candidate_ItemList>().End();

        // The item must be fetched after End, so its user SN and Nickname_Search label are set on
        // an object that already exists.
        GameObject Obj = m_FindNewFriend_Candidate_ItemList.GetComponent<Friends_FindNewFriend_Candidate_ItemList>().GetFirstObject();
        Obj.GetComponent<Friends_FindNewFriend_Candidate_Item>().SetUserSN(m_FindFriendInfo_SN);
        Obj.transform.FindChild("Nickname_Search").GetComponent<UILabel>().text = NickName;
    }
    public void FindFriendFail()
    {

    }

    #endregion

    #region ...Invite... 버튼

    /// <summary>
    /// 페이스북 친구 초대 하기.
    /// </summary>
    public void InviteFacebookFriends()
    {
        // With a Facebook login, this opens the friend selector with argument 0. Without one, it
        // routes through On_FacebookLogin, which in that case opens the login screen.
        if (ObjectManagerScript.LoginManagerScript.m_LoginSuccess_Facebook == true)
        {
            ObjectManagerScript.LoginManagerScript.CallAppRequestAsFriendSelector(0);
        }
        else if (ObjectManagerScript.LoginManagerScript.m_LoginSuccess_Facebook == false)
        {
            On_FacebookLogin();
        }        
    }
    /// <summary>
    /// 초대한 횟수.
    /// </summary>
    /// <param name="InviteCount"></param>
    public void setInviteFriendCount(int InviteCount)
    {
        // The label text is localization entry 5206, with the invite count as its only argument.
        m_InviteObj.transform.FindChild("Label_invite").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(5206, 0, new string[] { InviteCount.ToString() });

        // The four thresholds are checked separately, so they add up: a count of 25 turns on the
        // off markers for 10 and 20. Nothing here turns a marker back off.
        if (InviteCount >= 10)
        {
            m_InviteObj.transform.FindChild("items/10/Tab/off").gameObject.SetActive(true);
        }
        if (InviteCount >= 20)
        {
            m_InviteObj.transform.FindChild("items/20/Tab/off").gameObject.SetActive(true);
        }
        if (InviteCount >= 30)
        {
            m_InviteObj.transform.FindChild("items/30/Tab/off").gameObject.SetActive(true);
        }
        if (InviteCount >= 40)
        {
            m_InviteObj.transform.FindChild("items/40/Tab/off").gameObject.SetActive(true);
        }
    }
    #endregion
}
