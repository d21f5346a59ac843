/// <summary>
/// Kind of a weapon component. A gun is GUN, which Player.Fire and ReLoad test as RAMBO: the two
/// are one kind. As gun-slot indices for Player.ChangeIndexGun, RAMBO is slot 0 and NONE (-2) the
/// empty hand, which ChangeIndexGun also turns into slot 0; BAT is the berserker bat.
/// </summary>
public enum EWeaponType
{
	BAT = -3,
	NONE = -2,
	GUN = 0,
	RAMBO = GUN,
}
