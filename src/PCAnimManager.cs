/*
 * Holds inspector-filled tables of player animation clips keyed by gun, character and action type,
 * plus miscellaneous clips. PlayETCAnimation adds a miscellaneous clip to a given Animation under
 * its enum name and plays it. GetAnimation looks up a character's clip for an action, falling back
 * to the entry for character type none.
 */
using UnityEngine;

public class PCAnimManager : AnimManager
{
	[System.Serializable]
	public class Evletra_GunAnimationClipInfo//Gun
	{
		public string Key;
		public EWeaponName GunType;
		public Evletra_GunAnimationClipInfo_CharacterType[] CharacterTypeInfo;
	}
	[System.Serializable]
	public class Evletra_GunAnimationClipInfo_CharacterType//Gun-Human or Old,,
	{
		public string Key;
		public AnimName.EPCCharacterType CharacterType;
		public Evletra_GunAnimationClipInfo_ActionType[] ActionTypeInfo;
	}
	[System.Serializable]
	public class Evletra_GunAnimationClipInfo_ActionType
	{
		public string Key;
		public AnimName.EPCGunActionType GunActionType;
		public AnimationClip	animation;
	}

	[System.Serializable]
	public class Evletra_AnimationClipInfo
	{
		public string Key;
		public AnimName.EPCCharacterType CharacterType;
		public Evletra_AnimationClipInfo_ActionType[] ActionTypeInfo;
	}
	
	[System.Serializable]
	public class Evletra_AnimationClipInfo_ActionType
	{
		public string Key;
		public AnimName.EPCActionType ActionType;
		public AnimationClip	animation;
	}

	[System.Serializable]
	public class ETC_PlayerAnimInfo
	{
		public AnimName.EETCAnimType ETCAnimType;
		public AnimationClip	animation;
	}

	
	public Evletra_GunAnimationClipInfo[] TotalGunAnimation;
	public Evletra_AnimationClipInfo[]	TotalAnimation;
	public ETC_PlayerAnimInfo[]			TotalETCAnimation;



	public override void Initialize()
	{
	}


	///////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// ETC 애니메이션 (갈대 숨기, 갈대 나오기)
	/// </summary>
	///////////////////////////////////////////////////////////////////////////
	public float PlayETCAnimation( Animation Animator, AnimName.EETCAnimType ETCType )
	{
		// The first entry with the type is used. The clip is added only once per Animation because
		// the enum name is its key. The returned length lets the caller time the animation, and it
		// is 0 when the type has no entry.
		for ( int i = 0; i < TotalETCAnimation.Length; ++ i )
		{
			if ( TotalETCAnimation[i].ETCAnimType == ETCType )
			{
				string sName = ETCType.ToString();
				if ( Animator.GetClip( sName ) == null )
				{
					Animator.AddClip( TotalETCAnimation[i].animation, sName );
				}

				Animator.Play( sName );

				return TotalETCAnimation[i].animation.length;
			}
		}

		return 0;
	}


	///////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// GetAnimation
	/// </summary>
	///////////////////////////////////////////////////////////////////////////
	public AnimationClip GetAnimation( AnimName.EPCCharacterType CharacterType, AnimName.EPCActionType ActionType )
	{
		for ( int i = 0; i < TotalAnimation.Length; ++ i )
		{
			if ( TotalAnimation[i].CharacterType == CharacterType )
			{
				for ( int j = 0; j < TotalAnimation[i].ActionTypeInfo.Length; ++ j )
				{
					if ( TotalAnimation[i].ActionTypeInfo[j].ActionType == ActionType )
					{
						return TotalAnimation[i].ActionTypeInfo[j].animation;
					}
				}

				// Only the first entry for the character is searched; if it lacks the action, the
				// search moves on to the none entry.
				break;
			}
		}

		// For example, a character with no entry for an action still gets the clip listed under
		// none; null comes back only when neither entry has it.
		for ( int i = 0; i < TotalAnimation.Length; ++ i )
		{
			if ( TotalAnimation[i].CharacterType == AnimName.EPCCharacterType.none )
			{
				for ( int j = 0; j < TotalAnimation[i].ActionTypeInfo.Length; ++ j )
				{
					if ( TotalAnimation[i].ActionTypeInfo[j].ActionType == ActionType )
					{
						return TotalAnimation[i].ActionTypeInfo[j].animation;
					}
				}
				break;
			}
		}

		return null;
	}
}
