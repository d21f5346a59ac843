using UnityEngine;

/// <summary>
/// 게임에서 사용되는 각종 상수값 정의.
/// 
/// 게임플레이 관련 데이터는 각각의 테이블로 관리되므로 그곳을 참고할 것.
/// </summary>
public class GameConfig : BaseBehaviour
{
	/// <summary>
	/// 서버를 어떤거 연결할 둘 것인가.
	/// </summary>
	public enum ConnectServerType
	{
		/// <summary>
		/// 테스트 서버.
		/// </summary>
		DevelopmentServer,
		
		/// <summary>
		/// 실제 서비스 용 릴리즈 서버.
		/// </summary>
		ServiceReleaseServer,
		
		/// <summary>
		/// 로컬 서버.
		/// </summary>
		LocalServer,
	}

	public bool m_UseAlertMessage = false;

	public bool m_UseDebugPrint = false;

	public bool m_ServiceRelease = false;
	public bool m_NaverAppStore = false;

	public ConnectServerType m_ConnectServerType = ConnectServerType.DevelopmentServer;

	string m_ServerIP = "http://203.0.113.10";
	string m_ReviewServerIP = "http://service.example";
	string m_SystemCheckServerIP = "http://status.example";
	public string m_LocalServerIP = "http://";

	public int m_Server_Connect_UserSN_OnlyUnity = 0;

	public string m_GameVer;

	void Awake()
	{
		base.Awake();
		if(m_ConnectServerType == ConnectServerType.DevelopmentServer)
		{
			m_ServerIP = "http://staging.example";
			m_SystemCheckServerIP = "http://staging.example";
		}
		else if(m_ConnectServerType == ConnectServerType.ServiceReleaseServer)
		{
			m_ServerIP = "http://service.example";
			m_SystemCheckServerIP = "http://status.example";
		}
		else if(m_ConnectServerType == ConnectServerType.LocalServer)
		{
			m_ServerIP = m_LocalServerIP;
			m_SystemCheckServerIP = "http://status.example";
		}
		
		CSComsConfig.m_HostAddress = m_ServerIP;
		CSComsConfig.m_ReviewHostAddress = m_ReviewServerIP;
		CSComsConfig.m_ServiceCheckHostAddress = m_SystemCheckServerIP;
		if(m_ServiceRelease) 
		{
			m_UseAlertMessage = false;
			m_UseDebugPrint = false;
			CSComsConfig.m_Encrypt = true;
		}
	}

	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
