/// <summary>
/// Main keys of the localization table.
/// </summary>
public enum ELocalizationNumber
{
	eNumber_GunName = 10001,
}
