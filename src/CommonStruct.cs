/// <summary>
/// Small shared types of the stage objects and zombie attacks.
/// </summary>
public static class CommonStruct
{
	// Where the player stands relative to an object's pass-by bound.
	public enum ProximityPassType
	{
		None = 0,
		InProximityPassBound,
		OutProximityPassBound,
	}

	// Action whose end is reported to ActionZombie.OnAnimEnd, as a zombie animation id.
	public enum ActWhat
	{
		ATTACK_RemoteAttack = (int)AnimName.EZombieAniName.RAttack,
	}
}
