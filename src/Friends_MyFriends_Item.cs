using UnityEngine;

/// <summary>
/// A registered friend row. Remove and send-points use the friend set at binding.
/// </summary>
public class Friends_MyFriends_Item : UIScrollItem
{
	private int				m_Index;
	private	int				m_UserSN;

	public void SetFriend( int Index, int UserSN )
	{
		m_Index = Index;
		m_UserSN = UserSN;
	}

	public void On_Remove()
	{
		CSDataProcessor.Instance().RequestRemoveFriend(m_UserSN);
	}

	public void On_SendPoint()
	{
		CSDataProcessor.Instance().RequestSendSpreadPoint(m_UserSN, m_Index);
	}
}
