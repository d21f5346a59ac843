// Part of the Unity engine stand-in: TextAsset, a text or binary file loaded by Resources.Load.
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		byte[] m_Bytes;

		internal TextAsset(byte[] bytes)
		{
			m_Bytes = bytes;
		}

		public string text
		{
			get { return Encoding.UTF8.GetString(m_Bytes); }
		}

		public override string ToString()
		{
			return text;
		}
	}
}
