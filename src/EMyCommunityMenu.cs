/// <summary>
/// Target page of a shortcut (UIEventHandlerMain.PageShortcuts).
/// </summary>
public enum EMyCommunityMenu
{
	FRIEND = 0,
	SHOP,
	COMMUNITY_SURIVIES,
	COMMUNITY_DEFENSE,
	COMMUNITY_HOST,
}
