using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

/// <summary>
/// Text socket to the log server used by Log_NetworkManager. It connects when created; each
/// message is sent as one line, and each line received is queued in m_WaitPacketList for the
/// owner to take on its own frame. The server address is a setting, this machine by default.
/// </summary>
public class Connector_Custom
{
	public static string m_ServerIP = "127.0.0.1";
	public static int m_ServerPort = 9000;

	public List<string> m_WaitPacketList = new List<string>();

	private TcpClient m_Client;
	private StreamWriter m_Writer;

	public Connector_Custom()
	{
		m_Client = new TcpClient();
		m_Client.BeginConnect(m_ServerIP, m_ServerPort, OnConnect, null);
	}

	void OnConnect(System.IAsyncResult Result)
	{
		try
		{
			m_Client.EndConnect(Result);
		}
		catch (System.Exception e)
		{
			Debug.Log("Log server connect failed: " + e.Message);
			return;
		}

		NetworkStream Stream = m_Client.GetStream();
		m_Writer = new StreamWriter(Stream, new UTF8Encoding(false));
		m_Writer.AutoFlush = true;

		Thread RecvThread = new Thread(() => Receive(new StreamReader(Stream, Encoding.UTF8)));
		RecvThread.IsBackground = true;
		RecvThread.Start();
	}

	void Receive(StreamReader Reader)
	{
		try
		{
			string Line;
			while ((Line = Reader.ReadLine()) != null)
			{
				lock (m_WaitPacketList)
				{
					m_WaitPacketList.Add(Line);
				}
			}
		}
		catch (IOException)
		{
		}
		catch (System.ObjectDisposedException)
		{
		}
	}

	// A message sent before the connection is made is dropped.
	public void SendMyMessage(string Msg)
	{
		if (m_Writer == null)
		{
			return;
		}
		m_Writer.WriteLine(Msg);
	}

	public void ServerDisconnect()
	{
		m_Client.Close();
	}
}
