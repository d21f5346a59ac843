/// <summary>
/// Item type of a mission reward: 3 a weapon, 4 an equipment piece.
/// </summary>
public enum EMassionRewardItemType
{
	eMI_GunImage = 3,
	eMI_Equipment = 4,
}
