/// <summary>
/// State of the UI manager; UIManager only declares a field of it.
/// </summary>
public enum UI_State
{
}
