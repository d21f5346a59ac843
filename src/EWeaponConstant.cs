/// <summary>
/// Weapon limits: eAbilityMax is the number of ability slots of a weapon (MYWeaponInfo.Ability).
/// </summary>
public enum EWeaponConstant
{
	eAbilityMax = 3,
}
