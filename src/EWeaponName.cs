/// <summary>
/// Weapon serial number (WeaponSN), as the server and the weapon table number them. Ids are
/// grouped in hundreds by gun type: below 100 SMG, 100 rifle, 200 shotgun, 300 sniper, and the
/// Ricky 4 family (pistols) from 400 to 499.
/// </summary>
public enum EWeaponName
{
	E_Gun_Czech61 = 1,
	E_Gun_MiniPistol = 2,
	E_Gun_LC_MK1 = 3,
	E_Gun_S_L_35 = 4,
	E_Gun_Bear_G = 5,
	E_Gun_S55 = 101,
	E_Gun_BB_Musket = 201,
	E_Gun_VSP_2 = 301,
	RICKY4_1 = 400,
	RICKY5 = 500,
	E_M60 = 900,
}
