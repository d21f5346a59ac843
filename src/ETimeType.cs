/// <summary>
/// Stage time of day / lighting preset. The first seven index MapTimeConfig.m_MapConfig and the
/// light maps; the first three are the ones a random day picks.
/// </summary>
public enum ETimeType
{
	eDay = 0,
	eSunSet,
	eNight,
	eTunnel,
	eHospital,
	eMist,
	eBerserker,
	eDefence_1,
	eDefence_2,
	eDefence_3,
	eDefence_4,
	eDefence_5,
}
