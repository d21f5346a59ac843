/// <summary>
/// Gun special-ability id, as the server and the ability tables number it: the abilities run
/// contiguously from 1 to MyWeaponList.MAX_ABILITY_TYPE (17); 0 is an empty slot and E_Lock a
/// locked one (sent as -1).
/// </summary>
public enum EWeaponAbility
{
	E_Lock = -1,
	None = 0,
	E_None = 0,
	A1_Accuracy = 1,
	E_AdvancedRemainBullet = 1,
	E_Training,
	E_LastFever,
	E_CloseCritical,
	E_AdvancedFirstBullet,
	E_AdvancedBulletShell,
	E_Penetration,
	E_HeadShot,
	E_Adrenaline,
	E_RegenerateMagazine,
	E_FireShot,
	E_BodyShot,
	E_RegenerateAmmo,
	E_FrostPillar,
	E_LightningShot,
	E_Critical,
	E_CorpseExplosion,
	// Older abilities, outside the range that materials and stats use.
	E_Explosive,
	E_ArmorPenetration,
}
