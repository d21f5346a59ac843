// Server addresses for CSComs, set by GameConfig.Awake.
public class CSComsConfig
{
	public static string m_HostAddress;				// game server
	public static string m_ReviewHostAddress;
	public static string m_ServiceCheckHostAddress;	// service check (RequestInitGameServiceCheck)
	public static bool m_Encrypt = false;
}
