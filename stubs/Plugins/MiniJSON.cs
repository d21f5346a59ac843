// Stand-in for the MiniJSON class (jsonEncode / jsonDecode) that MiniJsonExtensions calls, done with
// System.Text.Json: objects decode to Hashtable, arrays to ArrayList, numbers to double.
using System.Collections;
using System.IO;
using System.Text;
using System.Text.Json;

public static class MiniJSON
{
	// null when json is not valid JSON.
	public static object jsonDecode(string json)
	{
		return Decode<Hashtable, ArrayList>(json);
	}

	// Also Facebook.MiniJSON's reader, which asks for its own object and array types.
	internal static object Decode<TObject, TArray>(string json) where TObject : IDictionary, new() where TArray : IList, new()
	{
		if (json == null)
		{
			return null;
		}
		try
		{
			using (JsonDocument document = JsonDocument.Parse(json))
			{
				return ToObject<TObject, TArray>(document.RootElement);
			}
		}
		catch (JsonException)
		{
			return null;
		}
	}

	static object ToObject<TObject, TArray>(JsonElement element) where TObject : IDictionary, new() where TArray : IList, new()
	{
		switch (element.ValueKind)
		{
			case JsonValueKind.Object:
				TObject table = new TObject();
				foreach (JsonProperty property in element.EnumerateObject())
				{
					table[property.Name] = ToObject<TObject, TArray>(property.Value);
				}
				return table;
			case JsonValueKind.Array:
				TArray list = new TArray();
				foreach (JsonElement item in element.EnumerateArray())
				{
					list.Add(ToObject<TObject, TArray>(item));
				}
				return list;
			case JsonValueKind.String:
				return element.GetString();
			case JsonValueKind.Number:
				return element.GetDouble();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
		}
	}

	// Dictionaries become objects, other collections arrays; anything else not a string, number
	// or bool is written as its ToString() text.
	public static string jsonEncode(object json)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			using (Utf8JsonWriter writer = new Utf8JsonWriter(stream))
			{
				Write(writer, json);
			}
			return Encoding.UTF8.GetString(stream.ToArray());
		}
	}

	static void Write(Utf8JsonWriter writer, object value)
	{
		if (value == null)
		{
			writer.WriteNullValue();
		}
		else if (value is string)
		{
			writer.WriteStringValue((string)value);
		}
		else if (value is bool)
		{
			writer.WriteBooleanValue((bool)value);
		}
		else if (value is IDictionary)
		{
			writer.WriteStartObject();
			foreach (DictionaryEntry entry in (IDictionary)value)
			{
				writer.WritePropertyName(entry.Key.ToString());
				Write(writer, entry.Value);
			}
			writer.WriteEndObject();
		}
		else if (value is IEnumerable)
		{
			writer.WriteStartArray();
			foreach (object item in (IEnumerable)value)
			{
				Write(writer, item);
			}
			writer.WriteEndArray();
		}
		else if (value is char)
		{
			writer.WriteStringValue(value.ToString());
		}
		else if (value is float || value is double)
		{
			writer.WriteNumberValue(System.Convert.ToDouble(value));
		}
		else if (value.GetType().IsPrimitive || value is decimal)
		{
			writer.WriteNumberValue(System.Convert.ToDecimal(value));
		}
		else
		{
			writer.WriteStringValue(value.ToString());
		}
	}
}
