// Stand-in for the Facebook SDK's MiniJSON helper (not the helper): the same calls, handed on to System.Text.Json.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace Facebook.MiniJSON
{
	public static class Json
	{
		// Objects come back as Dictionary<string, object>, arrays as List<object>, whole numbers as long.
		public static object Deserialize (string json)
		{
			using (JsonDocument doc = JsonDocument.Parse (json))
				return Convert (doc.RootElement);
		}

		static object Convert (JsonElement e)
		{
			switch (e.ValueKind) {
			case JsonValueKind.Object:
				return e.EnumerateObject ().ToDictionary (p => p.Name, p => Convert (p.Value));
			case JsonValueKind.Array:
				return e.EnumerateArray ().Select (Convert).ToList ();
			case JsonValueKind.Number:
				return e.TryGetInt64 (out long l) ? l : (object)e.GetDouble ();
			case JsonValueKind.String:
				return e.GetString ();
			case JsonValueKind.True:
			case JsonValueKind.False:
				return e.GetBoolean ();
			default:
				return null;
			}
		}

		public static string Serialize (object obj) { return JsonSerializer.Serialize (obj); }
	}
}
