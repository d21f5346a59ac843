using System.Collections.Generic;

public class FriendList {
	/// <summary>
	/// Kind records whether the friend has played the game.
	/// </summary>
	public enum EFriendKind
	{
		//아직 게임에 접속해 본 적이 없는 것, 설치했는지 안 했는지는 모름
		//내가 보냈을 수도 있고, 아닐 수도 있다.
		EFriend_NonPlay,
		EFriend_WithPlay,
	}
	public struct FriendInfo
	{
		//친구의 SN
		public int UserSN;
		//User ID 페이스북의 경우 페이스북의 Friend ID임
		public string UserID;
		//친구의 종류
		public EFriendKind Kind;
	}
	
	/// <summary>
	/// No duplicate check: adding the same UserSN twice keeps two entries.
	/// </summary>
	List <FriendInfo> m_FriendList = new List<FriendInfo>();
	
	public FriendList(){}
	
	public void AddFriend_nonPlay( int UserSN , string UserID ){
		FriendInfo tInfo;
		tInfo.UserSN = UserSN;
		tInfo.UserID = UserID;
		tInfo.Kind = EFriendKind.EFriend_NonPlay;
		m_FriendList.Add(tInfo);
	}
	
	public void AddFriend_withPlay( int UserSN , string UserID ){
		FriendInfo tInfo;
		tInfo.UserSN = UserSN;
		tInfo.UserID = UserID;
		tInfo.Kind = EFriendKind.EFriend_WithPlay;
		m_FriendList.Add(tInfo);
	}
}
