using System.Collections;
using System.Text.Json;

/// <summary>
/// JSON text to Hashtable (objects), ArrayList (arrays), string, bool, null and numbers, and back.
/// Whole numbers come back as int (long when too big for int), others as double. The parsing is
/// System.Text.Json's.
/// </summary>
public class BBJSONParser {

	public static object JsonDecode(string json) {
		using (JsonDocument document = JsonDocument.Parse(json)) {
			return valueWithElement(document.RootElement);
		}
	}

	static object valueWithElement(JsonElement element) {
		switch (element.ValueKind) {
			case JsonValueKind.Object:
				Hashtable table = new Hashtable();
				foreach (JsonProperty property in element.EnumerateObject()) {
					table[property.Name] = valueWithElement(property.Value);
				}
				return table;
			case JsonValueKind.Array:
				ArrayList list = new ArrayList();
				foreach (JsonElement item in element.EnumerateArray()) {
					list.Add(valueWithElement(item));
				}
				return list;
			case JsonValueKind.String:
				return element.GetString();
			case JsonValueKind.Number:
				int intValue;
				long longValue;
				if (element.TryGetInt32(out intValue)) return intValue;
				if (element.TryGetInt64(out longValue)) return longValue;
				return element.GetDouble();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
		}
	}

	/// <summary>
	/// Hashtables become objects (keys as strings), lists arrays, the rest plain values.
	/// </summary>
	public static string JsonEncode(object value) {
		return JsonSerializer.Serialize(value);
	}
}
