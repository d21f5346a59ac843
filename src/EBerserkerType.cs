/// <summary>
/// Weapon of the berserker stage (Player.m_BerserkerType).
/// </summary>
public enum EBerserkerType
{
	LASER_GUN = 2,
}
