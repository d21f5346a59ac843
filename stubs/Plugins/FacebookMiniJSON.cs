// Stand-in for Facebook.MiniJSON, the Facebook SDK's JSON reader: MiniJSON's reader, giving
// Dictionary<string, object>, List<object>, string, double, bool and null.
using System.Collections.Generic;

namespace Facebook.MiniJSON
{
	public static class Json
	{
		// null when json is not valid JSON.
		public static object Deserialize(string json)
		{
			return global::MiniJSON.Decode<Dictionary<string, object>, List<object>>(json);
		}
	}
}
