// Part of the Unity engine stand-in: WWWForm, form fields for a POST, url-encoded.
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

		public void AddField(string fieldName, string value)
		{
			m_Names.Add(fieldName);
			// A null value is sent as an empty field in this stub, while Unity passes it to
			// GetBytes, which throws.
			m_Values.Add(Encoding.UTF8.GetBytes(value ?? ""));
		}

		public Dictionary<string, string> headers
		{
			get
			{
				Dictionary<string, string> h = new Dictionary<string, string>();
				h["Content-Type"] = "application/x-www-form-urlencoded";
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
					if (i > 0)
						Write(ms, "&");
					Write(ms, Uri.EscapeDataString(m_Names[i]) + "=" + Uri.EscapeDataString(Encoding.UTF8.GetString(m_Values[i])));
				}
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
