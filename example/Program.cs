/*
 * Runs a text session against the game scripts. Main resets the host with a PlayerPrefs file,
 * tries to start the game server, registers Scenes.Loader and loads the menu. It then loops: read
 * a command line, run it, advance one frame and print the screen. Run turns each command into Host
 * input calls followed by frames, with Press and Target finding buttons and cube faces among the
 * scene's components. Show reads what the last frame left in Host's statics, and it clears
 * Host.openedUrl once printed.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the engine's part: builds the scene the game asks for, runs frames, reads commands and prints what the
/// screen shows after each. PlayerPrefs live in a file (the first argument, else cube.prefs).
/// </summary>
public static class Program
{
	/// <summary>
	/// Every Frame call and every Wait step uses this length, so wait 1 runs about thirty frames.
	/// </summary>
	const float frame = 1 / 30f;

	public static void Main (string[] args)
	{
		Host.Reset (args.Length > 0 ? args [0] : "cube.prefs");
		StartServer ();
		Host.sceneLoader = Scenes.Loader;
		Host.Load ("menu");
		// This first frame runs the menu scripts' Awake, Start and OnGUI, so the first Show has
		// controls to list.
		Host.Frame (frame);
		Show ();
		string line;
		while (!Host.quit && (line = Console.ReadLine ()) != null) {
			string[] w = line.Trim ().Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0)
				continue;
			if (w [0] == "quit")
				break;
			// Run gives null for an unknown word or missing arguments, and the usage line is
			// printed instead.
			Console.WriteLine (Run (w) ?? "commands: press TEXT, click NAME, drag DX DY, key Escape, wait SECONDS, send OBJECT METHOD [ARG], quit");
			// One more frame, so that a scene just loaded has started.
			Host.Frame (frame);
			Show ();
		}
	}

	// The game server stand-in, at the port of the scripts' server address, unless one is already there.
	static void StartServer ()
	{
		try {
			GameServer.Start (new Uri (Cs_CubeManager.getInstance ().server).Port);
		} catch (Exception e) {
			Console.WriteLine ("game server not started here (" + e.Message + ")");
		}
	}

	static string Run (string[] w)
	{
		// The remaining words are joined with single spaces, so "press A B" looks for the text "A
		// B".
		string arg = string.Join (" ", w.Skip (1));
		switch (w [0]) {
		case "press":
			return Press (arg);
		case "click":
			GameObject target = Target (arg);
			if (target == null)
				return "nothing named " + arg;
			// Press and Release send OnMouseDown and OnMouseUp at once; the following frame lets
			// Update see the down and up flags before EndFrame clears them.
			Host.Press (target);
			Host.Release ();
			Host.Frame (frame);
			return "clicked " + arg;
		case "drag":
			if (w.Length < 3)
				return null;
			float dx = float.Parse (w [1], CultureInfo.InvariantCulture), dy = float.Parse (w [2], CultureInfo.InvariantCulture);
			// The button goes down at screen centre, and one frame registers the press before any
			// movement.
			Host.Mouse (0, true, new Vector3 (Screen.width / 2f, Screen.height / 2f, 0));
			Host.Frame (frame);
			// The drag is split into ten equal steps with a frame each: drag 100 0 moves 10 pixels
			// per frame.
			for (int i = 0; i < 10; i++) {
				Host.Drag (dx / 10, dy / 10);
				Host.Frame (frame);
			}
			Host.Mouse (0, false, Input.mousePosition);
			Wait (2);
			return "dragged";
		case "key":
			Host.Key (Enum.Parse<KeyCode> (arg));
			Host.Frame (frame);
			return "key " + arg;
		case "wait":
			Wait (float.Parse (arg, CultureInfo.InvariantCulture));
			return "waited " + arg + " s";
		case "send":
			GameObject receiver = w.Length > 2 ? Host.Find (w [1]) : null;
			if (receiver == null)
				return w.Length > 2 ? "nothing named " + w [1] : null;
			// Words after the method name become one string argument; without them the argument is
			// null.
			receiver.SendMessage (w [2], w.Length > 3 ? string.Join (" ", w.Skip (3)) : null);
			Host.Frame (frame);
			return "sent " + w [2];
		}
		return null;
	}

	static void Wait (float seconds)
	{
		// Stops early once the host asks to quit; wait 0.1 gives about three frames.
		for (float t = 0; t < seconds && !Host.quit; t += frame)
			Host.Frame (frame);
	}

	// A GUI button by its text, else an NGUI button by its name or the text of its label.
	static string Press (string text)
	{
		// ClickGUI only arms a click at the control's centre, and the next frame's OnGUI pass sees
		// it.
		if (Host.ClickGUI (text)) {
			Host.Frame (frame);
			return "pressed " + text;
		}
		// For a stage item, child 1 is the StageNum label in the prefab built by Scenes.StageGrid.
		UIButtonMessage button = Host.InScene<UIButtonMessage> ().FirstOrDefault (b => b.name == text ||
			b.GetComponent<Cs_loadgameclick> () != null && b.transform.GetChild (1).GetComponent<UILabel> ().text == text);
		if (button == null)
			return "no button " + text;
		UICamera.Click (button.gameObject);
		Host.Frame (frame);
		return "pressed " + text;
	}

	// A player's cube's face as x,y,z/face, else the last made object of that name.
	static GameObject Target (string name)
	{
		// For example, "0,0,0/top" picks the last cube at 0,0,0 and then its child named top.
		string[] p = name.Split ('/');
		if (p.Length == 1)
			return Host.Find (name);
		SubCube cube = Host.InScene<SubCube> ().LastOrDefault (c => c.x + "," + c.y + "," + c.z == p [0]);
		return cube == null ? null : Enumerable.Range (0, cube.transform.childCount).Select (i => cube.transform.GetChild (i).gameObject).FirstOrDefault (f => f.name == p [1]);
	}

	static void Show ()
	{
		// Printed once and then cleared, so the next Show does not repeat it.
		if (Host.openedUrl != null)
			Console.WriteLine ("opened " + Host.openedUrl);
		Host.openedUrl = null;
		Console.WriteLine ("== " + Host.scene + (Host.scene.StartsWith ("main") ? "  state " + GameData.gamestate + "  cubes " + GameData.cube_count + "/" + GameData.correct_count : ""));
		// Control is a record, so controls drawn twice with the same rect, text and kind collapse
		// into one line.
		foreach (Host.Control c in Host.controls.Distinct ())
			Console.WriteLine (c.button ? "  [" + c.text.Trim () + "]" : "  " + c.text);
		string labels = string.Join ("  ", Host.InScene<UILabel> ().Where (l => l.text != "").Select (l => l.name + "=" + l.text));
		if (labels != "")
			Console.WriteLine ("  labels: " + labels);
		foreach (Cs_ClearStart c in Host.InScene<Cs_ClearStart> ())
			Console.WriteLine ("  stars: " + Stars (c.image_01, c.image_02, c.image_03, c.image_04, c.image_05));
		// Stage items are left out here because the stages line lists them with their stars.
		string buttons = string.Join (" ", Host.InScene<UIButtonMessage> ().Where (b => b.GetComponent<Cs_loadgameclick> () == null).Select (b => b.name));
		if (buttons != "")
			Console.WriteLine ("  buttons: " + buttons);
		string stages = string.Join (" ", Host.InScene<Cs_loadgameclick> ().Select (s => s.targetstage + ":" + Stars (s.image_01, s.image_02, s.image_03, s.image_04, s.image_05)));
		if (stages != "")
			Console.WriteLine ("  open stages (stars): " + stages);
		Cubes ("target", Host.InScene<spear> ().Select (s => s.x + "," + s.y + "," + s.z));
		Cubes ("yours", Host.InScene<SubCube> ().Select (s => s.x + "," + s.y + "," + s.z));
	}

	// Full stars count 1, half stars 0.5.
	static string Stars (params UISprite[] stars)
	{
		// Sprites full, full, halfstar, none, none give 2.5.
		return stars.Sum (s => s.spriteName == null ? 0 : s.spriteName == "halfstar" || s.spriteName.EndsWith ("_50") ? 0.5f : 1).ToString (CultureInfo.InvariantCulture);
	}

	static void Cubes (string whose, System.Collections.Generic.IEnumerable<string> cells)
	{
		if (cells.Any ())
			Console.WriteLine ("  " + whose + ": " + string.Join ("  ", cells.Distinct ()));
	}
}
