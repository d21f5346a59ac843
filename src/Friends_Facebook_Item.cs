/*
 * Shows one friend from the game friend list's external friend entries in a scroll row and sends a
 * request to add that friend. SetItemInfo looks the friend up by index and remembers the index;
 * On_Request looks the friend up again with the stored index and sends its ID.
 */
using UnityEngine;


public class Friends_Facebook_Item : UIScrollItem
{
	public  GameObject		CenterProfile;
	
	private bool	m_Drag;

    private  Friends_Facebook_ItemList m_ItemList;
    private int             m_Index;
    private int             m_FriendIndex = -1;
	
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

    public void SetItemList(Friends_Facebook_ItemList ItemList, int Index )
    {
        m_ItemList = ItemList;
        m_Index = Index;
    }

    /// <summary>
    /// If no friend exists at Index, the row keeps its previous contents and stored index.
    /// Otherwise the photo is forced to 51 by 51 at depth 50 and the name fills both labels.
    /// </summary>
    public void SetItemInfo(int Index)
    {
        GameFriendList.FacebookFriendInfo Info = DataManager.Instance().m_GameFriendList.GetFacebookFriend(Index);
        if (Info != null)
        {
            m_FriendIndex = Index;
			transform.FindChild("FB/facebook_icon/facebook_photo").GetComponent<UITexture>().mainTexture = Info.ProfilePicture;
			transform.FindChild("FB/facebook_icon/facebook_photo").GetComponent<UITexture>().depth = 50;
			transform.FindChild("FB/facebook_icon/facebook_photo").GetComponent<UITexture>().width = 51;
			transform.FindChild("FB/facebook_icon/facebook_photo").GetComponent<UITexture>().height = 51;
            transform.FindChild("FB/Nickname_IfFacebook").GetComponent<UILabel>().text = Info.Name;
            transform.FindChild("FB/FBName").GetComponent<UILabel>().text = Info.Name;
        }
    }

	public void On_Request()
	{
        GameFriendList.FacebookFriendInfo Info = DataManager.Instance().m_GameFriendList.GetFacebookFriend(m_FriendIndex);
        if (Info != null)
        {
            // Nothing is sent when the lookup with the stored index returns null.
            CSDataProcessor.Instance().RequestFacebookFriendToMyFriend(Info.ID);
        }
	}
}
