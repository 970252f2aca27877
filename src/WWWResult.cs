using System.Collections.Generic;
using Facebook.MiniJSON;

/// <summary>
/// A server's answer, parsed.
/// </summary>
public class WWWResult {
	public Dictionary<string, object> data;

	public WWWResult (string text) {
		data = Json.Deserialize (text) as Dictionary<string, object>;
	}
}
