/*
 * Shows one friend candidate's nickname in a scroll row and sends a friend registration for that
 * user on request. The user serial comes from SetItemInfo or from SetUserSN, whichever ran last,
 * and On_Request sends it.
 */
using UnityEngine;


public class Friends_FindNewFriend_Candidate_Item : UIScrollItem
{
	public  GameObject		CenterProfile;
	
	private bool	m_Drag;

    private Friends_FindNewFriend_Candidate_ItemList m_ItemList;
    private int             m_Index;
	private	int				m_UserSN;

	
	public override void Initialize()
	{
	}
	
	void Start()
	{			
	}
	
	void Update()
	{       
		base.Update();
	}

    public void SetItemList(Friends_FindNewFriend_Candidate_ItemList ItemList, int Index )
    {
        m_ItemList = ItemList;
        m_Index = Index;
    }

    public void SetItemInfo(int Index)
    {
        // An unknown index leaves both the label and the stored serial unchanged.
        GameFriendList.GameFriendCandidateInfo Info = DataManager.Instance().m_GameFriendList.GetFriendCandidateByIndex(Index);
        if (Info != null)
        {
            transform.FindChild("Nickname_Search").GetComponent<UILabel>().text = Info.NickName;
			m_UserSN = Info.UserSN;
        }
    }

	public void On_Request()
	{
		CSDataProcessor.Instance().RequestFriendRegistration(m_UserSN);
	}
	
	public void SetUserSN( int UserSN )
	{
		m_UserSN = UserSN;	
	}
}
