/// <summary>
/// Holds one ranking-list entry: the user's serial number, ID, rank, name and score, whether it is
/// the local player, and the character and weapon setup with up to three weapon abilities and
/// levels. Character level, weapon SN and weapon level start at 1, and the state starts at ENormal,
/// with RankState numbered from 1.
/// </summary>
public class RankFriendInfo
{
	//[ 로컬 리스트 요소 ]
	public int							m_UserSN;
    public string						m_UserID;
    public int							m_Rank;
    public string						m_Name;
    public int							m_Score;
	
	public bool							m_IsMe;
	
    public int							m_CharacterType;
	public int							m_CharacterLevel = 1;
	public int							m_WeaponSN = 1;
    public int							m_WeaponLevel = 1;
	public EWeaponAbility				m_WeaponAbility;
    public int							m_WeaponAbilityLv;
	public EWeaponAbility				m_WeaponAbility2;
    public int							m_WeaponAbilityLv2;
	public EWeaponAbility				m_WeaponAbility3;
    public int							m_WeaponAbilityLv3;
    public int							m_WeaponTranscendInfo;
	
	public int							m_OpenInfo;
	
    public enum RankState
    {
        ENoScore = 1,
        ENormal,
        EZombie,
        EIdle, 
    };
	
	public RankState					m_State = RankState.ENormal;
		
}
