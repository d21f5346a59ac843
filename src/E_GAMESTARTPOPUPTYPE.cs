/// <summary>
/// Game-start popup kinds (PopupManager.Open_GameStart; UIEHPopupGameStart.m_Type).
/// </summary>
public static class E_GAMESTARTPOPUPTYPE
{
	public const int E_GAMESTARTPOPUPTYPE_MISSION = 1;
	public const int E_GAMESTARTPOPUPTYPE_SURVIVAL = 2;
	public const int E_GAMESTARTPOPUPTYPE_DEFENCE = 5;
	public const int E_GAMESTARTPOPUPTYPE_DUNGEON = 8;
}
