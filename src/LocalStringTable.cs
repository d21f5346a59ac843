/// <summary>
/// Row ids of the local string table, for LocalizationTable.GetLocalizationText with
/// CommonDefine.LocalStringTableDef.STRING_TABLE.
/// </summary>
public class LocalStringTable
{
	public enum STRING_TABLE_DEF2
	{
		// Title of the confirm popups.
		STRING_TABLE_CONFIRM = 1002,
		// Confirm text of a water purchase: &1 product name, &2 price.
		STRING_TABLE_SHOW_DIAMOND_USE = 25293,
		// The shop's "select an item" prompt: its row id is not known, and 0 holds no text.
		STRING_TABLE_SELECT_ITEM = 0,
	}
}
