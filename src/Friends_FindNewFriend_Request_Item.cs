/*
 * Shows one sent friend request in a scroll row and cancels it on demand. SetItemInfo stores the
 * target user's serial along with showing the nickname, and On_Cancel sends the cancel for that
 * serial.
 */
using UnityEngine;


public class Friends_FindNewFriend_Request_Item : UIScrollItem
{
	public  GameObject		CenterProfile;
	
	private bool	m_Drag;

    private Friends_FindNewFriend_Request_ItemList m_ItemList;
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

    public void SetItemList(Friends_FindNewFriend_Request_ItemList ItemList, int Index )
    {
        m_ItemList = ItemList;
        m_Index = Index;
    }

    public void SetItemInfo(int Index)
    {
        // An unknown index leaves the nickname and the stored serial unchanged.
        GameFriendList.GameSendFriendInfo Info = DataManager.Instance().m_GameFriendList.GetSendFriendByIndex(Index);
        if (Info != null)
        {
            transform.FindChild("Nickname").GetComponent<UILabel>().text = Info.NickName;
            m_UserSN = Info.UserSN;
        }
    }

	public void On_Cancel()
	{
        CSDataProcessor.Instance().CancelSendFriend(m_UserSN);
	}
}
