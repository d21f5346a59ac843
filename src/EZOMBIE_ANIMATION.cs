/// <summary>
/// Zombie animation keys for Character.GetAnimation(int).
/// </summary>
public static class EZOMBIE_ANIMATION
{
	public const int E_DIE = (int)AnimName.EZombieAniName.Die;
}
