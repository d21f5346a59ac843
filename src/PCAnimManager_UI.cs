/*
 * Holds inspector tables of lobby gun-stand clips and result clips for the player's character
 * types. GetResultAnimation returns the first matching character's success or failure clip, or
 * null when no entry matches.
 */
using UnityEngine;


public class PCAnimManager_UI : AnimManager
{
	public enum GunStandType
	{
		/// <summary>
		/// Type1 to Type4 are pinned to 0 to 3, so NoneWeapon takes 4.
		/// </summary>
		Type1 = 0,
		Type2 = 1,
		Type3 = 2,
		Type4 = 3,
		NoneWeapon,
	}

	[System.Serializable]
	public class Evletra_GunAnimationClipInfo//Gun - Type1
	{
		public string Key;
		public EWeaponName GunType;
		public GunStandType	StandType;
	}

	[System.Serializable]
	public class Evletra_UiGunStandInfo//Gun - LobbyUi
	{
		public Evletra_UiGunStandDetailInfo[] StandInfoList;
	}

	[System.Serializable]
	public class Evletra_UiGunStandDetailInfo
	{
		public string Key;
		public GunStandType StandType;
		public Evletra_UiGunStandDetailInfo2[] DetailInfoList;
	}

	[System.Serializable]
	public class Evletra_UiGunStandDetailInfo2
	{
		public AnimName.EPCCharacterType CharacterType;
		public AnimationClip animation;
	}
		
	[System.Serializable]
	public class Evletra_UiResultAnimData
	{
		public AnimName.EPCCharacterType CharacterType;
		public AnimationClip[] animation;						// 0 = Success, 1 = Fail
	}

		
	public Evletra_GunAnimationClipInfo[]		TotalGunAnimation;
	public Evletra_UiGunStandDetailInfo[]		GunStandAnimation;
	public Evletra_UiResultAnimData[] ResultAnimation;


	public override void Initialize()
	{
	}



	///////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// 캐릭터 ResultAnim 체크
	/// </summary>
	///////////////////////////////////////////////////////////////////////////
	public AnimationClip GetResultAnimation( AnimName.EPCCharacterType CharacterType, bool IsSuccess )
	{
		for ( int i = 0; i < ResultAnimation.Length; ++ i )
		{
			if ( ResultAnimation[i].CharacterType == CharacterType )
			{
				if ( IsSuccess )
				{
					// A matched entry needs at least two clips; a shorter array throws
					// IndexOutOfRangeException.
					return ResultAnimation[i].animation[0];
				}
				return ResultAnimation[i].animation[1];
			}
		}

		return null;
	}
}
