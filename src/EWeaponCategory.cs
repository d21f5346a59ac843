/// <summary>
/// Weapon category of the weapon table: 0 SMG, 1 rifle, 2 shotgun, 3 sniper.
/// </summary>
public enum EWeaponCategory
{
	eCategory_Smg = 0,
	eCategory_Rifle = 1,
	eCategory_Shotgun = 2,
	eCategory_Sniper = 3,
}
