/// <summary>
/// Invulnerability reasons of the berserker stage: indices into Player.m_UnbeatableList, as
/// Player.EUnbeatType numbers them.
/// </summary>
public enum EPlayerUnbeatable
{
	JumpMode_PCDie = (int)Player.EUnbeatType.eJump,
	BerserkerMode = (int)Player.EUnbeatType.eBerserker,
	Object_Camera = (int)Player.EUnbeatType.eTest,
}
