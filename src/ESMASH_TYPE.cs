/// <summary>
/// Kinds of the player's last smash (Player.m_LastSmashType): 0 bat, 1 blade dance, 2 shadow
/// auto defence, and the berserker smash.
/// </summary>
public static class ESMASH_TYPE
{
	public const int Berserker = 3;
}
