/// <summary>
/// Kind of a weapon component. The special kinds are the gun-slot indices that
/// Player.ChangeIndexGun takes: -1 the M60 (rambo), -2 the empty hand, -3 the berserker bat.
/// </summary>
public enum EWeaponType
{
	BAT = -3,
	NONE = -2,
	RAMBO = -1,
	GUN = 0,
}
