/*
 * Holds NPC gun settings for mission mode, nested as chapter, difficulty and stage, and a flat
 * list for survival mode indexed by start level. Load draws five random offsets and writes each
 * level, ability and ability value into a shadow field as the original plus its offset. Every
 * getter reads only a shadow field and subtracts the same offset, which returns the original
 * number. Load must therefore run before any getter, and values edited after Load are not seen
 * until Load runs again.
 */
using UnityEngine;

/*-----------------------------------------------
	クラス定義
-----------------------------------------------*/
public class NPCGunList : MonoBehaviour
{
	
	/// <summary>
	/// One mission stage's gun; Lv2, Ability2, Ability3, AbilityValue2 and AbilityValue3 are filled
	/// by Load and are the only fields the getters read.
	/// </summary>
	[System.Serializable]
	public class NPCGun
	{
		public EWeaponName					Gun;		
		public int							Lv;		
		public EWeaponAbility				Ability;		
		public int							AbilityValue;
		public EWeaponAbility				Ability_2;		
		public int							AbilityValue_2;
		public int							Lv2;		
		public int							Ability2;		
		public int							Ability3;		
		public int							AbilityValue2;
		public int							AbilityValue3;
	}
	
	[System.Serializable]
	public class NPCGun2
	{
		public string						Difficulty;
		public NPCGun[]						GunList;
	}
	
	[System.Serializable]
	public class NPCGun4
	{
		public string						ChaptorName;
		public NPCGun2[]					GunList;
	}
	
	/// <summary>
	/// A survival entry with the same fields, and the same Load-filled shadow fields, as NPCGun.
	/// </summary>
	[System.Serializable]
	public class NPCGun3
	{
		public EWeaponName					Gun;		
		public int							Lv;		
		public EWeaponAbility				Ability;		
		public int							AbilityValue;
		public EWeaponAbility				Ability_2;		
		public int							AbilityValue_2;
		public int							Lv2;		
		public int							Ability2;		
		public int							AbilityValue2;
		
		public int							Ability3;		
		public int							AbilityValue3;
		
	}
	
	public NPCGun4[]						m_Mission_NPCGunList;
	public NPCGun3[]						m_Survival_NPCGunList;
	
	/// <summary>
	/// Offsets drawn on each Load call: m_RandNum pairs with levels, m_RandNum2 and m_RandNum2_2
	/// with the first and second ability, and m_RandNum3 and m_RandNum3_2 with their values.
	/// </summary>
	int m_RandNum;
	int m_RandNum2;
	int m_RandNum2_2;
	int m_RandNum3;
	int m_RandNum3_2;
	
	private void	Start()
	{
	
	}
	
	public	void	Load()
	{
		// With int arguments Random.Range excludes the upper bound, so each offset falls between
		// 100 and 99999. Calling Load again draws new offsets and recomputes every shadow field
		// from the originals, so later getter results stay consistent.
		m_RandNum = Random.Range( 100,100000 );
		m_RandNum2 = Random.Range( 100,100000 );
		m_RandNum2_2 = Random.Range( 100,100000 );
		m_RandNum3 = Random.Range( 100,100000 );
		m_RandNum3_2 = Random.Range( 100,100000 );
		
		for( int i = 0;i < m_Mission_NPCGunList.Length;i++ ){
			for( int j = 0;j < m_Mission_NPCGunList[i].GunList.Length;j++ ){
				for( int l = 0;l < m_Mission_NPCGunList[i].GunList[j].GunList.Length;l++ ){
					// E.g. Lv 5 with m_RandNum 4321 stores 4326 in Lv2, and GetMissionNPCGunLevel
					// returns 4326 - 4321 = 5. Abilities are stored as their enum's int value plus
					// the offset.
					m_Mission_NPCGunList[i].GunList[j].GunList[l].Lv2	= m_Mission_NPCGunList[i].GunList[j].GunList[l].Lv + m_RandNum;
					m_Mission_NPCGunList[i].GunList[j].GunList[l].Ability2	= ( int )m_Mission_NPCGunList[i].GunList[j].GunList[l].Ability	+ m_RandNum2;
					m_Mission_NPCGunList[i].GunList[j].GunList[l].AbilityValue2	= m_Mission_NPCGunList[i].GunList[j].GunList[l].AbilityValue	+ m_RandNum3;
					
					m_Mission_NPCGunList[i].GunList[j].GunList[l].Ability3	= ( int )m_Mission_NPCGunList[i].GunList[j].GunList[l].Ability_2	+ m_RandNum2_2;
					m_Mission_NPCGunList[i].GunList[j].GunList[l].AbilityValue3	= m_Mission_NPCGunList[i].GunList[j].GunList[l].AbilityValue_2	+ m_RandNum3_2;
				}
			}
		}
		
		for( int i = 0;i < m_Survival_NPCGunList.Length;i++ ){
			m_Survival_NPCGunList[i].Lv2	= m_Survival_NPCGunList[i].Lv + m_RandNum;
			m_Survival_NPCGunList[i].Ability2	= ( int )m_Survival_NPCGunList[i].Ability	+ m_RandNum2;
			m_Survival_NPCGunList[i].AbilityValue2	= m_Survival_NPCGunList[i].AbilityValue	+ m_RandNum3;
			
			m_Survival_NPCGunList[i].Ability3	= ( int )m_Survival_NPCGunList[i].Ability_2	+ m_RandNum2_2;
			m_Survival_NPCGunList[i].AbilityValue3	= m_Survival_NPCGunList[i].AbilityValue_2	+ m_RandNum3_2;
		}
			
	}
		
	private	void	Update()
	{
		
	}
	//-------------------------------------------------
	//  ミッション時データ取得
	//-------------------------------------------------
	public	int	GetMissionNPCGunLevel( int Chaptor,int Difficult,int Stage )
	{
		// Chaptor, Difficult and Stage index the nested arrays directly with no range check, so an
		// out-of-range value throws.
		return	m_Mission_NPCGunList[Chaptor].GunList[Difficult].GunList[Stage].Lv2 - m_RandNum;
	}
	
	public	int	GetSurvivalNPCGunLevel( int StartLevel )
	{
		// StartLevel is used as a raw array index into the survival list.
		return	m_Survival_NPCGunList[StartLevel].Lv2 - m_RandNum;
	}
	
	public	EWeaponAbility	GetMissionNPCGunAbility( int Chaptor,int Difficult,int Stage )
	{
		return	( EWeaponAbility )( m_Mission_NPCGunList[Chaptor].GunList[Difficult].GunList[Stage].Ability2 - m_RandNum2 );
	}
	
	public	EWeaponAbility	GetMissionNPCGunAbility2( int Chaptor,int Difficult,int Stage )
	{
		return	( EWeaponAbility )( m_Mission_NPCGunList[Chaptor].GunList[Difficult].GunList[Stage].Ability3 - m_RandNum2_2 );
	}
	
	public	int GetMissionNPCGunAbilityLv( int Chaptor,int Difficult,int Stage )
	{
		return	( m_Mission_NPCGunList[Chaptor].GunList[Difficult].GunList[Stage].AbilityValue2	- m_RandNum3 );
	}
	
	public	int GetMissionNPCGunAbilityLv2( int Chaptor,int Difficult,int Stage )
	{
		return	( m_Mission_NPCGunList[Chaptor].GunList[Difficult].GunList[Stage].AbilityValue3	- m_RandNum3_2 );
	}
	
		//-------------------------------------------------
	//  サバイバル時データ取得
	//-------------------------------------------------
	public	EWeaponAbility	GetSurvivalNPCGunAbility( int StartLevel )
	{
		return	( EWeaponAbility )( m_Survival_NPCGunList[StartLevel].Ability2 - m_RandNum2 );
	}
	public	EWeaponAbility	GetSurvivalNPCGunAbility2( int StartLevel )
	{
		return	( EWeaponAbility )( m_Survival_NPCGunList[StartLevel].Ability3 - m_RandNum2_2 );
	}
	
	public	int GetSurvivalNPCGunAbilityLv( int StartLevel )
	{
		return	( m_Survival_NPCGunList[StartLevel].AbilityValue2	- m_RandNum3 );
	}
	public	int GetSurvivalNPCGunAbilityLv2( int StartLevel )
	{
		return	( m_Survival_NPCGunList[StartLevel].AbilityValue3	- m_RandNum3_2 );
	}
}
