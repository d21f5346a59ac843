/// <summary>
/// Reasons for the player's invulnerability: indices into Player.m_UnbeatableList, as
/// Player.EUnbeatType numbers them.
/// </summary>
public enum EUnbeatableType
{
	EDamaged_Unbeatable = (int)Player.EUnbeatType.eDamaged,
	EItem_Unbeatable = (int)Player.EUnbeatType.eItem,
	BerserkerMode_Smash2 = (int)Player.EUnbeatType.eBerserker,
	EBeauty_Skill_Unbeatable = (int)Player.EUnbeatType.eTest,
	EBreakShield_Unbeatable = (int)Player.EUnbeatType.eBreakShield,
	EStage_Clear_Unbeatable = (int)Player.EUnbeatType.eStageClearTime,
	Kali_Dodge_Shot = (int)Player.EUnbeatType.eKaliDodge,
	Shadow_Auto_Defence = (int)Player.EUnbeatType.eShadowAutoDefence,
}
