using UnityEngine;

/// <summary>
/// Shared table of zombie animation clips, filled in the ZombieAnimManager prefab. Each zombie
/// kind reads the common list plus its own list and adds the clips to its Animation; the Def_
/// lists are used in defence mode instead.
/// </summary>
public class ZombieAnimManager : AnimManager
{
	[System.Serializable]
	public class AnimationClipInfo
	{
		public AnimName.EZombieAniName name;
		public AnimationClip[] animation;
		public AnimationClip[] Def_Animation;
	}

	/// <summary>
	/// One action of a zombie kind. CharacterAnimList holds a variant per zombie object (a variant
	/// with no ZombieObject applies to all); Def_AnimationList holds the defence-mode variants.
	/// </summary>
	[System.Serializable]
	public class AnimationMainClipInfo : Zombie.AnimationMainClipInfo
	{
		public Zombie.ZombieTypeAnimInfo[] Def_AnimationList;
	}

	public AnimationClipInfo[] ZombieCommonAnimation;
	public AnimationClipInfo[] SurvivorAnimation;
	public AnimationClipInfo[] ZombieRunnerAnimation;
	public AnimationClipInfo[] ZombieShooterAnimation;
	public AnimationClipInfo[] ZombieDoctorZombieAnimation;
	public AnimationClipInfo[] ZombieGargoyleAnimation;
	public AnimationClipInfo[] ZombieRangerAnimation;

	public AnimationMainClipInfo[] New_ZombieWalkerAnimation;
	public AnimationMainClipInfo[] New_ZombieShieldAnimation;
	public AnimationMainClipInfo[] New_ZombieFootballerAnimation;
	public AnimationMainClipInfo[] New_ZombieDrunkenAnimation;
	public AnimationMainClipInfo[] New_ZombieChargerAnimation;
	public AnimationMainClipInfo[] New_ZombieHostAnimation;
	public AnimationMainClipInfo[] New_ZombieWomenLaserAnimation;
	public AnimationMainClipInfo[] ZombieMediBottleAnimation;
	public AnimationMainClipInfo[] ZombieWheelChairAnimation;
	public AnimationMainClipInfo[] GhostBearAnimation;
	public AnimationMainClipInfo[] GhostkartAnimation;
	public AnimationMainClipInfo[] GhostMechanicAnimation;
	public AnimationMainClipInfo[] GhostMechanicOilDrumAnimation;
	public AnimationMainClipInfo[] GhostMechanicThrowAnimation;
	public AnimationMainClipInfo[] GhostRocketAnimation;
	public AnimationMainClipInfo[] GhostRacingGirlAnimation;

	public override void Initialize()
	{
	}
}
