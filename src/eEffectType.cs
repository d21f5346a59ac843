/// <summary>
/// Kind of a plane effect, as PlaneEffectSetting numbers m_EffectType: 0 animation, 1 particle,
/// 2 sprite sheet.
/// </summary>
public enum eEffectType
{
	Animator = 0,
	Particle = 1,
	Sprite = 2,
}
