using UnityEngine;

/// <summary>
/// A received friend request row. Accept and refuse use the UserSN set at binding.
/// </summary>
public class Friends_Inbound_Item : UIScrollItem
{
	private	int				m_UserSN;

	public void SetUserSN( int UserSN )
	{
		m_UserSN = UserSN;
	}

	public void On_Accept()
	{
		CSDataProcessor.Instance().RequestRecvedFriendConfirm(m_UserSN);
	}

	public void On_Reject()
	{
		CSDataProcessor.Instance().RequestRejectRecvedFriend(m_UserSN);
	}
}
