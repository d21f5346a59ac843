/// <summary>
/// Language choice saved in MyGameOption.m_Language; the numbers are the ones
/// Game2.ChangeLocalization takes (-1 means none chosen yet).
/// </summary>
public enum SystemLanguageType
{
	English = 0,
	Korean = 1,
	Spanish = 2,
	Japanese = 3,
	Simplified = 4,
	Traditional = 5,
}
