/*
 * Lists friends either for invites (type 0) or for boasting a result (other types). A caller sets
 * the type with SetType before Open. Open resets the invite count, boast counter and invited-user
 * list, then LoadUI initializes the list once and fills the heading and friend entries. Callers
 * report finished invites and boasts through onInviteComplete and onBoastComplete, and
 * IsInviteUserID checks who was already handled since Open. On close, the type decides the
 * follow-up: notify the box popup, or send a friend-point request with the boast total and advance
 * the game result.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIEHPopupFriendListMini : UIEventHandler
{
	public GameObject 							InviteList;
    private int                                 m_Type = 0;     // 0 : 박스 , 1 : 전적자랑 , 2 : 게임결과전적자랑 , 3 : 게임결과랭킹자랑
    private int                                 m_InviteCount = 0;          //이번에 초대한 친구수

    /// <summary>
    /// Pairs a user id with a record value; m_PVPBoastList holds these and orders them with
    /// SorPVPRecord.
    /// </summary>
    public  struct PVPRecordInfo
    {
        public string UserID;
        public int Record;
    }
    /// <summary>
    /// Recreated on every Open and released with RemoveValue on close; it counts the boasts made
    /// since Open.
    /// </summary>
    private MyVar_int m_TotalBoastCount;
    /// <summary>
    /// Ids invited or boasted to since the last Open, matched by exact string comparison in
    /// IsInviteUserID.
    /// </summary>
    private List<string>						m_InviteUserList	= new List<string>();
    public List<string>                         m_FriendList        = new List<string>();
    public List<PVPRecordInfo>                  m_PVPBoastList      = new List<PVPRecordInfo>();

	protected override void Awake()
	{
        base.Awake();
        // Both status labels start hidden; only guest mode turns on the no-friend label.
        transform.Find("Base/Label_NotConntect").gameObject.SetActive(false);
        transform.Find("Base/Label_NoFriend").gameObject.SetActive(false);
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

	public void SetType(int Type)
	{
		m_Type = Type;
	}

	public override void Open()
	{
        m_InviteCount = 0;
        
        // A new counter is made on each open because On_Close releases the previous one.
        m_TotalBoastCount = new MyVar_int();
        m_TotalBoastCount.MyVar = 0;
        m_InviteUserList.Clear();

        StartCoroutine(LoadUI());
	}

	IEnumerator LoadUI()
	{
        if (m_LoadUI == false)
        {
            yield return new WaitForSeconds(0.1f);
            // Runs only on the first open, after a 0.1 second wait, and m_LoadUI skips it
            // afterwards.
            InviteList.GetComponent<UIInviteFriendList>().Initialize(10, 0);
            m_LoadUI = true;
        }


        SetBaseInfo();
        SetFriendList();


		yield return null;
	}

	public override void Close()
	{
	}

	public override void SetOpenDepth(int CurrentDepth)
	{
		GetComponent<UIPanel>().depth = CurrentDepth;
        // The invite list draws one depth above this popup's panel.
        InviteList.GetComponent<UIPanel>().depth = CurrentDepth + 1;
	}

	public void On_Close()
	{
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		m_PopupManger.ClosePopup(gameObject);
		gameObject.SetActive(false);

        // Type 0 notifies the box popup only if it is still active and at least one invite
        // happened since Open. Types 1, 2 and 6 send NEW_RECORD points and types 3 and 4 send
        // NEW_RANK points, both with the boast total. Any other type only closes.
        if (m_Type == 0)
        {
            if (m_PopupManger.Pop_FriendBox.activeSelf && m_InviteCount > 0)
            {
                m_PopupManger.Pop_FriendBox.GetComponent<UIEHPopupFriendBox>().SetInviteComplete();
            }
        }
        else if (m_Type == 1 || m_Type == 2 || m_Type == 6)     // 전적자랑하기,게임결과전적자랑,즐겨찾기 머신전
        {
            CSDataProcessor.Instance().RequestAddFriendPoint(CommonDefine.EFriendPointType.EFriendPoint_NEW_RECORD, m_TotalBoastCount.MyVar);
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameResult.GetComponent<UIGameResult>().CheckNext();
        }
        else if (m_Type == 3 || m_Type == 4)       // 게임결과랭킹자랑,퀘스트리스트
        {
            CSDataProcessor.Instance().RequestAddFriendPoint(CommonDefine.EFriendPointType.EFriendPoint_NEW_RANK, m_TotalBoastCount.MyVar);
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameResult.GetComponent<UIGameResult>().CheckNext();
        }

        // The counter is null only if Open never ran before this close.
        if (m_TotalBoastCount != null)
        {
            m_TotalBoastCount.RemoveValue();
        }
	}

	public void On_Yes()
	{
        // Yes takes the same path as close, including the point request and counter release.
        On_Close();
	}

	public override void Process_Packet(RecvPacket packet)
	{
	}

	private IEnumerator Process_Packet2 (RecvPacket packet)
	{
		yield break;
	}

    private void SetBaseInfo()
    {
        // Type 0 gets one heading text, and every other type gets the other.
        if (m_Type == 0)        //박스
        {
   	        transform.Find("Base/Label").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25041, 0);
        }
        else                    // 전적 자랑하기
        {
   	        transform.Find("Base/Label").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25043, 0);
        }
    }


	private void SetFriendList()
	{
        // In guest mode the list is built with a count of 0 and closed at once, and the no-friend
        // label shows its message instead.
        if (GameScript.GuestMode)
        {
            InviteList.GetComponent<UIInviteFriendList>().Init(0, m_Type);
            InviteList.GetComponent<UIInviteFriendList>().End();

            transform.Find("Base/Label_NotConntect").gameObject.SetActive(false);
            transform.Find("Base/Label_NoFriend").gameObject.SetActive(true);
            transform.Find("Base/Label_NoFriend").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25090, 0);
        }
        else
        {
            if (m_Type == 6)        // 즐겨찾기 머신전
            {
                m_PVPBoastList.Clear();
                int BestRecord = 0;
                MyPVPGameInfo.PVPStageInfo pVPStage = DataManager.Instance().m_MyPVPGameInfo.GetMyPVPRecord(0);
                if (pVPStage != null)
                    BestRecord = pVPStage.BestRecord;

                PVPRecordInfo MyPVP;
                MyPVP.UserID = "DDD";
                MyPVP.Record = 12646;
                m_PVPBoastList.Add(MyPVP);
                PVPRecordInfo MyPVP2;
                MyPVP2.UserID = "eee";
                MyPVP2.Record = 12336;
                m_PVPBoastList.Add(MyPVP2);
                PVPRecordInfo MyPVP3;
                MyPVP3.UserID = "fff";
                MyPVP3.Record = 154;
                m_PVPBoastList.Add(MyPVP3);
                // SorPVPRecord puts lower records first, so the three entries end up ordered 154,
                // 12336, 12646.
                m_PVPBoastList.Sort(SorPVPRecord);

                int FriendCount = 15;
                InviteList.GetComponent<UIInviteFriendList>().Init(FriendCount, m_Type);

                m_FriendList.Clear();
                // Two passes over the same generated names add those IsFriend reports false first,
                // then those it reports true, so each name appears once and non-friends come
                // first. If names 2 and 5 are friends, the order is 0, 1, 3, 4, 6 to 14, then 2
                // and 5.
                for (int k = 0; (k < FriendCount); k++)
                {
                    if (DataManager.Instance().m_MyKakaoMessage.IsFriend("친구" + (k).ToString()) == false)
                    {
                        m_FriendList.Add("친구" + (k).ToString());
                    }


                }
                for (int k = 0; (k < FriendCount); k++)
                {
                    if (DataManager.Instance().m_MyKakaoMessage.IsFriend("친구" + (k).ToString()) == true)
                    {
                        m_FriendList.Add("친구" + (k).ToString());
                    }

                }
                int m = 0;
                for (m = 0; m < m_FriendList.Count; m++)
                {
                    InviteList.GetComponent<UIInviteFriendList>().SetItem(m_FriendList[m]);
                }

                // Init must precede the SetItem calls and End must follow them.
                InviteList.GetComponent<UIInviteFriendList>().End();
            }
            else
            {

                // Builds the list the same way as the type 6 branch, without the PVP record list.
                int FriendCount = 15;
                InviteList.GetComponent<UIInviteFriendList>().Init(FriendCount, m_Type);

                m_FriendList.Clear();
                for (int k = 0; (k < FriendCount); k++ )
                {
                    if (DataManager.Instance().m_MyKakaoMessage.IsFriend("친구" + (k).ToString()) == false)
                    {
                        m_FriendList.Add("친구" + (k).ToString());
                    }

                        
                }
                for (int k = 0; (k < FriendCount); k++)
                {
                    if (DataManager.Instance().m_MyKakaoMessage.IsFriend("친구" + (k).ToString()) == true)
                    {
                        m_FriendList.Add("친구" + (k).ToString());
                    }
                    
                }
                int m = 0;
                for (m = 0; m < m_FriendList.Count; m++)
                {
                    InviteList.GetComponent<UIInviteFriendList>().SetItem(m_FriendList[m]);
                }

                InviteList.GetComponent<UIInviteFriendList>().End();
				}
            }
	}

    public void onInviteComplete(string UserID)
    {
        //무료박스 지급요청 
        m_InviteCount++;
        // Each call counts one invite, even for an id already in the list; On_Close uses that
        // count to decide whether the box popup gets SetInviteComplete.
        m_InviteUserList.Add(UserID);
        CSDataProcessor.Instance().RequestInviteFriendComplete(UserID);
    }

    public void onBoastComplete(string UserID)
    {
        // Needs Open to have run first, since the counter object is created there.
        m_TotalBoastCount.MyVar++;
        m_InviteUserList.Add(UserID);
        
    }

    public bool IsInviteUserID(string UserID)
    {
        for (int i = 0; i < m_InviteUserList.Count; i++ )
        {
            if (string.Compare(m_InviteUserList[i], UserID) == 0)
                return true;
        }

        return false;
    }

    private int SorPVPRecord(PVPRecordInfo Record1, PVPRecordInfo Record2)
    {
        // Returns 1 whenever Record1 is at least Record2, so higher records sort later in the
        // list.
        if (Record1.Record >= Record2.Record)
            return 1;
        else
            return -1;
    }
}
