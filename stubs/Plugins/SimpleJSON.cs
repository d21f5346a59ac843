// Stand-in for the SimpleJSON parser (JSON.Parse, the string indexer and Value), parsing with
// System.Text.Json. A missing key gives an empty node whose Value is "".
using System.Text.Json;

namespace SimpleJSON
{
	public class JSONNode
	{
		JsonElement m_Element;
		bool m_Exists;

		internal JSONNode(JsonElement element, bool exists)
		{
			m_Element = element;
			m_Exists = exists;
		}

		public JSONNode this[string key]
		{
			get
			{
				JsonElement child;
				if (m_Exists && m_Element.ValueKind == JsonValueKind.Object && m_Element.TryGetProperty(key, out child))
				{
					return new JSONNode(child, true);
				}
				return new JSONNode(default(JsonElement), false);
			}
		}

		// A string's text, a number or literal as written, and "" for anything else.
		public string Value
		{
			get
			{
				if (!m_Exists)
				{
					return string.Empty;
				}
				switch (m_Element.ValueKind)
				{
					case JsonValueKind.String:
						return m_Element.GetString();
					case JsonValueKind.Number:
					case JsonValueKind.True:
					case JsonValueKind.False:
						return m_Element.GetRawText();
					default:
						return string.Empty;
				}
			}
		}
	}

	public static class JSON
	{
		public static JSONNode Parse(string aJSON)
		{
			using (JsonDocument document = JsonDocument.Parse(aJSON))
			{
				return new JSONNode(document.RootElement.Clone(), true);
			}
		}
	}
}
