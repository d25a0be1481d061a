// Stand-in for the Facebook SDK's JSON reader (Facebook.MiniJSON.Json): hands on to
// System.Text.Json. Not the real SDK.
using System.Collections.Generic;
using System.Text.Json;

namespace Facebook.MiniJSON
{
	public static class Json
	{
		// Objects become Dictionary<string,object>, arrays List<object>, numbers long or double;
		// text that is not JSON gives null.
		public static object Deserialize(string json)
		{
			if (json == null)
			{
				return null;
			}
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(json))
				{
					return ToObject(doc.RootElement);
				}
			}
			catch (JsonException)
			{
				return null;
			}
		}

		private static object ToObject(JsonElement element)
		{
			switch (element.ValueKind)
			{
				case JsonValueKind.Object:
					Dictionary<string, object> dict = new Dictionary<string, object>();
					foreach (JsonProperty property in element.EnumerateObject())
					{
						dict[property.Name] = ToObject(property.Value);
					}
					return dict;
				case JsonValueKind.Array:
					List<object> list = new List<object>();
					foreach (JsonElement item in element.EnumerateArray())
					{
						list.Add(ToObject(item));
					}
					return list;
				case JsonValueKind.String:
					return element.GetString();
				case JsonValueKind.Number:
					long integer;
					if (element.TryGetInt64(out integer))
					{
						return integer;
					}
					return element.GetDouble();
				case JsonValueKind.True:
					return true;
				case JsonValueKind.False:
					return false;
				default:
					return null;
			}
		}
	}
}
