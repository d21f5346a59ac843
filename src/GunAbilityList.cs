using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class GunAbilityList : BaseBehaviour 
{
	[System.Serializable]
	public class GunAbilityData
	{
		public EWeaponAbility	Ability;
		public float Min;
		public float Max;
		public int Type;
		public string Name;
		
		public float Min2;
		public float Max2;
		public int Type2;
		public string Name2;
	}
	
	[System.Serializable]
	public class GunAbilityDataSet
	{
		public int						StarCount;
		public	GunAbilityData[]		AbilityData;
	}
	
	public GunAbilityDataSet[]			GunAbilityDataSetList;
	public GunAbilityData[]				GunAbilityDataList;
	
	private void	Start()
	{
	}
	
	private	void	Update()
	{
		
	}
	public	GunAbilityData		GetGunAbilityData( EWeaponAbility Ability )
	{
		for( int i = 0;i < GunAbilityDataList.Length;i++ )
		{
			if( GunAbilityDataList[i].Ability == Ability )
			{
				return	GunAbilityDataList[i];
			}
		}
		
		GunAbilityData	InvalidData = new GunAbilityData();
		InvalidData.Ability	= EWeaponAbility.E_None;
		
		return	InvalidData;
	}
	
	public	float	GetGuAbilityValue( EWeaponAbility Ability,int Type,int GunAbilityLv )
	{
		for( int i = 0;i < GunAbilityDataList.Length;i++ )
		{
			if( GunAbilityDataList[i].Ability == Ability )
			{
				GunAbilityData	GunAbility = GunAbilityDataList[i];
				int	Lv	= GunAbilityLv;
				float	MaxLv	= CommonDefine.MAX_WEAPON_ABILITY_Lv - 1;
				float	Value	= 0.0f;
				if( Type == 1 )
				{
					Value =  GunAbility.Min + ( Lv-1 ) * ( ( GunAbility.Max - GunAbility.Min ) / MaxLv );
				}
				else if( Type == 2 )
				{
					Value =  GunAbility.Min2 + ( Lv-1 ) * ( ( GunAbility.Max2 - GunAbility.Min2 ) / MaxLv );
				}
				
				
				return 	Value;
			}
		}
		return  0;
	}
}
