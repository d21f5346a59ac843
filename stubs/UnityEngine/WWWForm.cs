// Part of the Unity engine stand-in: WWWForm, form fields for a POST, url-encoded (or multipart
// when it holds binary data).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public sealed class WWWForm
	{
		List<string> m_Names = new List<string>();
		List<byte[]> m_Values = new List<byte[]>();
		List<string> m_FileNames = new List<string>();
		List<string> m_Types = new List<string>();
		bool m_Multipart;
		string m_Boundary = "----UnityStandInBoundary" + Guid.NewGuid().ToString("N");

		public void AddField(string fieldName, string value)
		{
			Add(fieldName, Encoding.UTF8.GetBytes(value ?? ""), null, null);
		}

		public void AddField(string fieldName, int i)
		{
			AddField(fieldName, i.ToString());
		}

		public void AddBinaryData(string fieldName, byte[] contents)
		{
			AddBinaryData(fieldName, contents, "file.dat", "application/octet-stream");
		}

		public void AddBinaryData(string fieldName, byte[] contents, string fileName)
		{
			AddBinaryData(fieldName, contents, fileName, "application/octet-stream");
		}

		public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
		{
			m_Multipart = true;
			Add(fieldName, contents, fileName, mimeType);
		}

		void Add(string name, byte[] value, string fileName, string type)
		{
			m_Names.Add(name);
			m_Values.Add(value);
			m_FileNames.Add(fileName);
			m_Types.Add(type);
		}

		public Dictionary<string, string> headers
		{
			get
			{
				Dictionary<string, string> h = new Dictionary<string, string>();
				h["Content-Type"] = m_Multipart ? "multipart/form-data; boundary=" + m_Boundary : "application/x-www-form-urlencoded";
				return h;
			}
		}

		public byte[] data
		{
			get
			{
				MemoryStream ms = new MemoryStream();
				for (int i = 0; i < m_Names.Count; i++)
				{
					if (m_Multipart)
					{
						string head = "--" + m_Boundary + "\r\nContent-Disposition: form-data; name=\"" + m_Names[i] + "\"";
						if (m_FileNames[i] != null)
							head += "; filename=\"" + m_FileNames[i] + "\"\r\nContent-Type: " + m_Types[i];
						else
							head += "\r\nContent-Type: text/plain; charset=\"utf-8\"";
						Write(ms, head + "\r\n\r\n");
						ms.Write(m_Values[i], 0, m_Values[i].Length);
						Write(ms, "\r\n");
					}
					else
					{
						if (i > 0)
							Write(ms, "&");
						Write(ms, Uri.EscapeDataString(m_Names[i]) + "=" + Uri.EscapeDataString(Encoding.UTF8.GetString(m_Values[i])));
					}
				}
				if (m_Multipart)
					Write(ms, "--" + m_Boundary + "--\r\n");
				return ms.ToArray();
			}
		}

		static void Write(MemoryStream ms, string s)
		{
			byte[] b = Encoding.UTF8.GetBytes(s);
			ms.Write(b, 0, b.Length);
		}
	}
}
