using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using UnityEngine;
using Facebook.MiniJSON;

/// <summary>
/// Shared by every scene: the device bridge's values, the calls to the activity, and the game server's calls.
/// </summary>
public class Cs_CubeManager {
	private static Cs_CubeManager instance;
	private static HttpClient client = new HttpClient ();

	public AndroidJavaObject activity;
	public string device_model, country_code, device_id;
	// The game server's address; the CUBE_SERVER setting points it at another machine.
	public string server = Environment.GetEnvironmentVariable ("CUBE_SERVER") ?? "http://localhost:8765";

	public static Cs_CubeManager getInstance () {
		if (instance == null)
			instance = new Cs_CubeManager ();
		return instance;
	}

	/// <summary>
	/// Posts data as JSON to server/category/action and waits for the answer.
	/// </summary>
	public WWWResult POSTJson (string category, string action, object data) {
		HttpRequestMessage request = new HttpRequestMessage (HttpMethod.Post, server + "/" + category + "/" + action);
		request.Content = new StringContent (Json.Serialize (data), Encoding.UTF8, "application/json");
		HttpResponseMessage response = client.Send (request);
		return new WWWResult (new StreamReader (response.Content.ReadAsStream ()).ReadToEnd ());
	}

	public void billing (string item) {
		activity.Call ("billing", item);
	}

	public void NativeAlert (string text) {
		activity.Call ("NativeAlert", text);
	}

	/// <summary>
	/// Reports a finished purchase to the server.
	/// </summary>
	public void setBilling (string userSeq, string item) {
		POSTJson ("user", "billing", new Dictionary<string, object> { { "userSeq", userSeq }, { "item", item } });
	}

	public static string getFullDifficultyStr (string difficulty) {
		if (difficulty == "E")
			return "easy";
		if (difficulty == "N")
			return "normal";
		return "hard";
	}
}
