using UnityEngine;

/// <summary>
/// One weekly ranking row showing a friend ID and a score.
/// </summary>
public class WeekRankFriend : UIScrollItem
{
	private string m_FriendID;

	public WeekRankFriend()
	{

	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		base.Update();
	}
	
	// item value ==========================
	public void SetFriendInfo(string FriendID)
	{
		m_FriendID = FriendID;
		
		bool DefaultSetting = false;
		if(DefaultSetting == false)
		{
			transform.FindChild("Label_UserID").GetComponent<UILabel>().text = FriendID;
			// The score label always shows "1" regardless of the friend.
			transform.FindChild("Label_Score").GetComponent<UILabel>().text = "1";
		}		
	}
}
