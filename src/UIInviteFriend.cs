using UnityEngine;

/// <summary>
/// A friend row of UIInviteFriendList. Its button reports the friend to the popup it sits in: the
/// invite popup counts an invite; the friend list popup takes an invite for the list's type 0
/// (box), a boast for the others.
/// </summary>
public class UIInviteFriend : UIScrollItem
{
	private int		m_Type;
	private string	m_FriendID;

	public void SetItemInfo(int Type, string FriendID)
	{
		m_Type = Type;
		m_FriendID = FriendID;
	}

	public void On_Invite()
	{
		UIEHPopupInvite Invite = GetComponentInParent<UIEHPopupInvite>();
		if (Invite != null)
		{
			Invite.onInviteComplete();
			return;
		}
		UIEHPopupFriendListMini Popup = GetComponentInParent<UIEHPopupFriendListMini>();
		if (m_Type == 0)
		{
			Popup.onInviteComplete(m_FriendID);
		}
		else
		{
			Popup.onBoastComplete(m_FriendID);
		}
	}
}
