/*
 * Holds one Connector_Custom from Start until OnDestroy, where it disconnects. Each frame it takes
 * the oldest waiting packet string off the queue, and SendMyMessage passes text to the connector.
 */
using UnityEngine;

public class Log_NetworkManager : MonoBehaviour {

	Connector_Custom			m_ServerConnector;

	void OnDestroy() {

		if (m_ServerConnector != null)
			m_ServerConnector.ServerDisconnect();
	}

	void Start () {

		//서버에 접속한다
		m_ServerConnector				= new Connector_Custom();
	}

	void Update () {
		//들어온 패킷을 처리한다.
		if(m_ServerConnector != null && m_ServerConnector.m_WaitPacketList.Count > 0) {

			// 대기중인 패킷 정보를 가져온다
			string BuffStr			= m_ServerConnector.m_WaitPacketList[0];
			// Only the front packet is removed each frame, so a backlog drains one packet per
			// frame.
			m_ServerConnector.m_WaitPacketList.RemoveAt(0);
		}
	}

	public void SendMyMessage(string str) {

		// Relies on Start having created the connector.
		m_ServerConnector.SendMyMessage(str);
	}
}
