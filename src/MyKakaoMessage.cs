/*
 * Holds message templates and two sets of friend IDs. It also keeps one reward item's details from
 * a SetRewardItemInfo call until a later GetRewardItemInfo read.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyKakaoMessage : BaseObject
{
	#region message
	
	/// <summary>
	/// Templates mark their slots with #1 to #4 and $; nothing in this class fills them in.
	/// </summary>
	public string MissionNewRecord = "#1난이도 #2-#3에서 \n$가(이) 최고점수#4점을 \n달성 했다는 구만. \n자네는 보고만 있을텐가?";
	public string SurvivalNewRecord = "$가(이) \n최고점수 #1점을 \n달성 했다는 구만. \n자네는 보고만 있을텐가?";
	public string FriendRank = "$가(이) \n#1점을 기록해서 \n엄청난 상승세일세, \n쯧쯧 저 친구보단 자네가 \n저승길이 가까워 보이는군…";
	public string ChampRank = "$가(이) \n챔피온쉽 #1에서도 \n맹위를 떨치는 구만.\n자!이제 자네 차례일세! \n어서 짐을 꾸리게!";
	public string SendHeart = "$가(이) 자네를 생각해서 \n하트를 보내왔네, \n약속한 원혼들을 \n지금  당장 저승으로  보내주게.";
    public string FriendInvite = "죽지못해 떠도는 산 송장(좀비)들을 \n저승으로 돌려보내준다면 \n자네의 목숨을 연장시켜주겠네.\n어떤가 ..나와 같이 하겠는가?";
    public string PVPNewRecord = "고스트 레이싱 #1에서 $님이 \n최고기록 #2을 달성 했네!!!\n(드루와 드루와)언제까지 보고만 있을텐가?";
	
	#endregion

	/// <summary>
	/// 보상을 받을 수 있는지 여부를 체크하는 리스트
	/// </summary>
	private Dictionary<string, int> m_InviteFriendList = new Dictionary<string, int>();
	/// <summary>
	/// 초대했던 친구를 리스트
	/// </summary>
	private Dictionary<string, int> m_InviteIdleFriendList = new Dictionary<string, int>();

    /// <summary>
    /// Reward fields start at 0 or empty, and GetRewardItemInfo returns those defaults before any
    /// set; each set replaces all four values.
    /// </summary>
    private int       m_RewardItemType = 0;
    private int       m_RewardItemDetailType = 0;
    private int       m_RewardItemAmount = 0;
    private string    m_RewardItemName = string.Empty;

    public MyKakaoMessage()
	{

	}

	public void Init()
	{
		// Empties both ID sets but leaves the reward fields as they are; only keys matter, since
		// every stored value is 0.
		m_InviteFriendList.Clear();
		m_InviteIdleFriendList.Clear();
	}

	public void AddFriend( string FriendID )
	{
		// Dictionary.Add throws on an existing key, so each ID may be added only once between Init
		// calls; AddIdleFriend checks first and ignores repeats.
		m_InviteFriendList.Add( FriendID, 0 );
	}

	public bool IsFriend( string FriendID )
	{
		if( m_InviteFriendList.ContainsKey( FriendID ) == true )
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Counts distinct IDs, because AddIdleFriend drops repeats.
	/// </summary>
	public int GetIdleFriendCount()
	{
		return m_InviteIdleFriendList.Count;
	}

	public void AddIdleFriend( string FriendID )
	{
		if( m_InviteIdleFriendList.ContainsKey( FriendID ) == true )
		{
			return;
		}
		m_InviteIdleFriendList.Add( FriendID, 0 );
	}

	public bool IsIdleFriend( string FriendID )
	{
		if( m_InviteIdleFriendList.ContainsKey( FriendID ) == true )
		{
			return true;
		}
		return false;
	}


    public void SetRewardItemInfo( int ItemType, int ItemDetailType, int ItemAmount, string ItemName )
    {
        m_RewardItemType = ItemType;
        m_RewardItemDetailType = ItemDetailType;
        m_RewardItemAmount = ItemAmount;
        m_RewardItemName = ItemName;
    }

    public void GetRewardItemInfo( out int ItemType, out int ItemDetailType, out int ItemAmount, out string ItemName)
    {
        ItemType = m_RewardItemType;
        ItemDetailType = m_RewardItemDetailType;
        ItemAmount = m_RewardItemAmount;
        ItemName = m_RewardItemName;
    }
}
