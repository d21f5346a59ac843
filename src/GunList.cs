using UnityEngine;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class GunList : BaseBehaviour 
{
	[System.Serializable]
	public	class	GunListAbilityInfo
	{
		public	float[]			UIAbility;
	}
	
	[System.Serializable]
    public class GunListInfo
    {
        public EWeaponName  GunID;
        public string   GunPrefabName;
	    public float    m_RangeParameter1;
	    public float    m_RangeParameter2;
	    public float    m_AttackParameterLv2_1;
	    public float    m_AttackParameterLv2_2;
	    public float    m_AttackParameterLv3_1;
	    public float    m_AttackParameterLv3_2;
	    public float    m_FireRateParameter1;
	    public float    m_FireRateParameter2;
	    
	    public	float[]			UIAmmoList;
	    
	    
	    public	string[]				Param01Name;
	    public	int[]					Param01Type;
	    public	GunListAbilityInfo[]	Param01;	
	    public	string[]				Param02Name;
	    public	int[]					Param02Type;
	    public	GunListAbilityInfo[]	Param02;
    }

    public GunListInfo[] m_GunPrefabList;
    
	private void	Start()
	{
	}
	
	private	void	Update()
	{
		
	}
    public GameObject GetGun(EWeaponName GunID)
    {
        for (int i = 0; i < m_GunPrefabList.Length; i++)
        {
            if (m_GunPrefabList[i].GunID == GunID)
            {
                return Resources.Load("Prefabs/Weapon/Gun/GunList/" + m_GunPrefabList[i].GunPrefabName, typeof(GameObject)) as GameObject;
            }
        }
        return null;
    }
    
    public	int	GetGunListSize()
    {
    	return	m_GunPrefabList.Length;
    }
    
    //-------------------------------------------------
    //  Editor
    //-------------------------------------------------
    public	void	LoadData()
    {
    	if( Application.platform == RuntimePlatform.WindowsEditor ){
		    GameObject GunAbilityTableObject	= Resources.Load( "Prefabs/Table/GunAbilityTable", typeof(GameObject) ) as GameObject;
			GunAbilityTable	GunAbilityTableScript = GunAbilityTableObject.GetComponent<GunAbilityTable>();
			GunAbilityTableScript.Load();
			
			GameObject	GunAbilityListObject	= Resources.Load( "Prefabs/Weapon/Gun/GunAbilityList", typeof(GameObject) ) as GameObject;
			GunAbilityList	GunAbilityListScript = GunAbilityListObject.GetComponent<GunAbilityList>();

			Object[]	ObjectList;
			ObjectList = Resources.LoadAll("Prefabs/Weapon/Gun/GunList", typeof(GameObject));
			
			m_GunPrefabList = null;
			m_GunPrefabList = new GunList.GunListInfo[ObjectList.Length];
			int	GunNum	= 0;
			for( int i = 0;i < ObjectList.Length;i++ )
			{
				if( ( ( GameObject )ObjectList[i] ).GetComponent<Gun>() != null )
				{
					GunNum++;
				}
			}
			m_GunPrefabList = new GunList.GunListInfo[GunNum];
			int	Cnt	= 0;
			for( int i = 0;i < ObjectList.Length;i++ )
			{
				if( ( ( GameObject )ObjectList[i] ).GetComponent<Gun>() != null )
				{
				
					m_GunPrefabList[Cnt] = new GunListInfo();
					m_GunPrefabList[Cnt].GunID				= ( ( GameObject )ObjectList[i] ).GetComponent<Gun>().m_WeaponID;
					m_GunPrefabList[Cnt].GunPrefabName		= ObjectList[i].name;
					List<GunAbilityTable.GunLevelInfo>	GunLevelList = GunAbilityTableScript.GetGunLevelList( ( ( GameObject )ObjectList[i] ).GetComponent<Gun>().m_WeaponID );
					if( GunLevelList != null ){
						m_GunPrefabList[Cnt].m_RangeParameter1		= ( ( GameObject )ObjectList[i] ).GetComponent<Gun>().m_RangeParameter1;
						m_GunPrefabList[Cnt].m_RangeParameter2		= ( ( GameObject )ObjectList[i] ).GetComponent<Gun>().m_RangeParameter2;
						m_GunPrefabList[Cnt].m_AttackParameterLv2_1	= ( ( GameObject )ObjectList[i] ).GetComponent<Gun>().m_AttackParameterLv2_1;
						m_GunPrefabList[Cnt].m_AttackParameterLv2_2	= ( ( GameObject )ObjectList[i] ).GetComponent<Gun>().m_AttackParameterLv2_2;
						m_GunPrefabList[Cnt].m_AttackParameterLv3_1	= ( ( GameObject )ObjectList[i] ).GetComponent<Gun>().m_AttackParameterLv3_1;
						m_GunPrefabList[Cnt].m_AttackParameterLv3_2	= ( ( GameObject )ObjectList[i] ).GetComponent<Gun>().m_AttackParameterLv3_2;
						m_GunPrefabList[Cnt].m_FireRateParameter1	= ( ( GameObject )ObjectList[i] ).GetComponent<Gun>().m_FireRateParameter1;
						m_GunPrefabList[Cnt].m_FireRateParameter2	= ( ( GameObject )ObjectList[i] ).GetComponent<Gun>().m_FireRateParameter2;
						
						m_GunPrefabList[Cnt].UIAmmoList	= new float[GunLevelList.Count];
						for( int j = 0;j < GunLevelList.Count;j++ ){
							m_GunPrefabList[Cnt].UIAmmoList[j] = ( ( GameObject )ObjectList[i] ).GetComponent<Gun>().GetUIAmmo( j+1,GunAbilityTableScript );
						}
						
						m_GunPrefabList[Cnt].Param01Name	= new string[CommonDefine.MAX_WEAPON_ABILITY_NUM];
						m_GunPrefabList[Cnt].Param01Type	= new int[CommonDefine.MAX_WEAPON_ABILITY_NUM];
						m_GunPrefabList[Cnt].Param01	= new GunListAbilityInfo[CommonDefine.MAX_WEAPON_ABILITY_NUM];
						m_GunPrefabList[Cnt].Param02Name	= new string[CommonDefine.MAX_WEAPON_ABILITY_NUM];
						m_GunPrefabList[Cnt].Param02Type	= new int[CommonDefine.MAX_WEAPON_ABILITY_NUM];
						m_GunPrefabList[Cnt].Param02	= new GunListAbilityInfo[CommonDefine.MAX_WEAPON_ABILITY_NUM];
						for( int k = 0;k < 17;k++ ){
							m_GunPrefabList[Cnt].Param01[k] = new GunListAbilityInfo();
							m_GunPrefabList[Cnt].Param02[k] = new GunListAbilityInfo();
							
							m_GunPrefabList[Cnt].Param01[k].UIAbility	= new float[CommonDefine.MAX_WEAPON_ABILITY_Lv];
							m_GunPrefabList[Cnt].Param02[k].UIAbility	= new float[CommonDefine.MAX_WEAPON_ABILITY_Lv];
							for( int l = 0;l < CommonDefine.MAX_WEAPON_ABILITY_Lv;l++ ){
								( ( GameObject )ObjectList[i] ).GetComponent<Gun>().GetUIAbility( ( EWeaponAbility )( k+1 ),l+1,GunAbilityListScript,
									out m_GunPrefabList[Cnt].Param01Name[k],out m_GunPrefabList[Cnt].Param01[k].UIAbility[l],out m_GunPrefabList[Cnt].Param01Type[k],
										out m_GunPrefabList[Cnt].Param02Name[k],out m_GunPrefabList[Cnt].Param02[k].UIAbility[l],out m_GunPrefabList[Cnt].Param02Type[k]);
							}
						}
						
						Cnt++;
					}
				}
			}
			System.Array.Resize( ref m_GunPrefabList, Cnt );
			Resources.UnloadUnusedAssets();
		}
		
    }
     
    public	float	GetUIDamage( EWeaponName GunID,int Lv,int WeaponCagtegory,int TranscendLv,int AddAttack )
    {
		for (int i = 0; i < m_GunPrefabList.Length; i++)
        {
            if (m_GunPrefabList[i].GunID == GunID)
            {
            	GunAbilityTable.GunLevelInfo	GunLevelInfoData = ObjectManagerScript.GunAbilityTableScript.GetGunLevelInfo( GunID,Lv );
				float	FireRateParameter1	= m_GunPrefabList[i].m_FireRateParameter1;
				float	FireRateParameter2	= m_GunPrefabList[i].m_FireRateParameter2;
            	float	FireRate = FireRateParameter1 * GunLevelInfoData.GetFireRate() + FireRateParameter2;
				
				int	UpgradeAbilityDefaultAbility	= 0;
				if( TranscendLv > 0 )
				{
					UpgradeAbilityDefaultAbility = ObjectManagerScript.WeaponTranscendTableScript.GetUpgradeAbilityDefaultAbility( WeaponCagtegory,TranscendLv );
				}
				float	Attack	= GunLevelInfoData.GetAttack();
				Attack = Attack + UpgradeAbilityDefaultAbility + AddAttack;
				
				WeaponList.WeaponInfo	WeaponInfoData = DataManager.Instance().m_WeaponList.GetWeaponInfoByID( GunID );
				float	WeaponLimitValue	= ObjectManagerScript.AccountTableScript.GetAccountWeaponLimitValue( DataManager.Instance().m_MyUserInfo.GetAccountGradeValue(),WeaponInfoData.Grade );
				
				Attack = Attack * WeaponLimitValue * 0.01f;
				
				float	Damage = ( m_GunPrefabList[i].m_RangeParameter1 * Attack + m_GunPrefabList[i].m_RangeParameter2 ) * FireRate;
				float	Damage2 = ( m_GunPrefabList[i].m_RangeParameter1 * Attack + m_GunPrefabList[i].m_RangeParameter2 ) * FireRate * ( ( m_GunPrefabList[i].m_AttackParameterLv2_1 * GunLevelInfoData.GetRange() + m_GunPrefabList[i].m_AttackParameterLv2_2 ) / 100.0f );
				float	Damage3 = ( m_GunPrefabList[i].m_RangeParameter1 * Attack + m_GunPrefabList[i].m_RangeParameter2 ) * FireRate * ( ( m_GunPrefabList[i].m_AttackParameterLv3_1 * GunLevelInfoData.GetRange() + m_GunPrefabList[i].m_AttackParameterLv3_2 ) / 100.0f );
												
				Damage2 *= ( 0.83f + ( GunLevelInfoData.GetAccurate() - 20.0f ) * 0.002125f );
				Damage3 *= ( 0.80f + ( GunLevelInfoData.GetAccurate() - 20.0f ) * 0.0025f );
				
				if( WeaponCagtegory == 2 )
				{
					Damage *= GunLevelInfoData.GetSSlug() * 0.82f;
					Damage2 *= GunLevelInfoData.GetSSlug() * 0.5f;
					Damage3 *= GunLevelInfoData.GetSSlug() * 0.2f;
				}
				
				if( WeaponCagtegory == 3 )
				{
					Damage *= 1.0f + GunLevelInfoData.GetPenetration() * 0.005f;
					Damage2 = Damage2 * ( 1.0f + GunLevelInfoData.GetPenetration() * 0.005f ) * ( 0.83f + ( GunLevelInfoData.GetAccurate() - 20.0f ) * 0.002125f );
					Damage3 = Damage3 * ( 1.0f + GunLevelInfoData.GetPenetration() * 0.002f ) * ( 0.80f + ( GunLevelInfoData.GetAccurate() - 20.0f ) * 0.0025f );
				}
				
				
				float	DamageAll = ( Damage+Damage2+Damage3 ) / 3.0f;
				
				return	DamageAll;
            }
        }
		
		return	0;
    }
    
    
    public	float	GetUIDamageOriginal( EWeaponName GunID,int Lv,int WeaponCagtegory,int TranscendLv,int AddAttack )
    {
		for (int i = 0; i < m_GunPrefabList.Length; i++)
        {
            if (m_GunPrefabList[i].GunID == GunID)
            {
            	GunAbilityTable.GunLevelInfo	GunLevelInfoData = ObjectManagerScript.GunAbilityTableScript.GetGunLevelInfo( GunID,Lv );
				float	FireRateParameter1	= m_GunPrefabList[i].m_FireRateParameter1;
				float	FireRateParameter2	= m_GunPrefabList[i].m_FireRateParameter2;
            	float	FireRate = FireRateParameter1 * GunLevelInfoData.GetFireRate() + FireRateParameter2;
				
				int	UpgradeAbilityDefaultAbility	= 0;
				if( TranscendLv > 0 )
				{
					UpgradeAbilityDefaultAbility = ObjectManagerScript.WeaponTranscendTableScript.GetUpgradeAbilityDefaultAbility( WeaponCagtegory,TranscendLv );
				}
				float	Attack	= GunLevelInfoData.GetAttack();
				Attack = Attack + UpgradeAbilityDefaultAbility + AddAttack;
				
				float	Damage = ( m_GunPrefabList[i].m_RangeParameter1 * Attack + m_GunPrefabList[i].m_RangeParameter2 ) * FireRate;
				float	Damage2 = ( m_GunPrefabList[i].m_RangeParameter1 * Attack + m_GunPrefabList[i].m_RangeParameter2 ) * FireRate * ( ( m_GunPrefabList[i].m_AttackParameterLv2_1 * GunLevelInfoData.GetRange() + m_GunPrefabList[i].m_AttackParameterLv2_2 ) / 100.0f );
				float	Damage3 = ( m_GunPrefabList[i].m_RangeParameter1 * Attack + m_GunPrefabList[i].m_RangeParameter2 ) * FireRate * ( ( m_GunPrefabList[i].m_AttackParameterLv3_1 * GunLevelInfoData.GetRange() + m_GunPrefabList[i].m_AttackParameterLv3_2 ) / 100.0f );
												
				Damage2 *= ( 0.83f + ( GunLevelInfoData.GetAccurate() - 20.0f ) * 0.002125f );
				Damage3 *= ( 0.80f + ( GunLevelInfoData.GetAccurate() - 20.0f ) * 0.0025f );
				
				if( WeaponCagtegory == 2 )
				{
					Damage *= GunLevelInfoData.GetSSlug() * 0.82f;
					Damage2 *= GunLevelInfoData.GetSSlug() * 0.5f;
					Damage3 *= GunLevelInfoData.GetSSlug() * 0.2f;
				}
				
				if( WeaponCagtegory == 3 )
				{
					Damage *= 1.0f + GunLevelInfoData.GetPenetration() * 0.005f;
					Damage2 = Damage2 * ( 1.0f + GunLevelInfoData.GetPenetration() * 0.005f ) * ( 0.83f + ( GunLevelInfoData.GetAccurate() - 20.0f ) * 0.002125f );
					Damage3 = Damage3 * ( 1.0f + GunLevelInfoData.GetPenetration() * 0.002f ) * ( 0.80f + ( GunLevelInfoData.GetAccurate() - 20.0f ) * 0.0025f );
				}
				
				return	( Damage+Damage2+Damage3 ) / 3.0f;
            }
        }
		
		return	0;
    }
    
    
    public	float	GetUIAmmo( EWeaponName GunID,int Lv )
    {
		for (int i = 0; i < m_GunPrefabList.Length; i++)
        {
            if (m_GunPrefabList[i].GunID == GunID)
            {
				return	m_GunPrefabList[i].UIAmmoList[Lv-1];
            }
        }
		
		return	0;
    }
    
    public	void	GetUIAbility( EWeaponName GunID,EWeaponAbility Ability,int Lv,out string Param01Name,out float Param01,out int Param01Type,out string Param02Name,out float Param02,out int Param02Type )
    {
    	Param01Name	= string.Empty;
    	Param01 = 0.0f;
    	Param01Type = 0;

    	Param02Name	= string.Empty;
    	Param02 = 0.0f;
    	Param02Type = 1;
    	
		for (int i = 0; i < m_GunPrefabList.Length; i++)
        {
            if (m_GunPrefabList[i].GunID == GunID)
            {
                int Abi = ((int)Ability) - 1;
                Param01Name = m_GunPrefabList[i].Param01Name[Abi];
                Param01 = m_GunPrefabList[i].Param01[Abi].UIAbility[Lv-1];
                Param01Type = m_GunPrefabList[i].Param01Type[Abi];
                
                Param02Name = m_GunPrefabList[i].Param02Name[Abi];
                Param02 = m_GunPrefabList[i].Param02[Abi].UIAbility[Lv-1];
                Param02Type = m_GunPrefabList[i].Param02Type[Abi];
            }
        }

    }
}
