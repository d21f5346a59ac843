// Part of the NGUI stand-in: the current language of the UI. The game keeps its own strings and
// only sets and reads the language name.
public static class Localization
{
	static string m_Language = "English";

	public static string language
	{
		get { return m_Language; }
		set { m_Language = value; }
	}
}
