/*
 * Plays the main game screens end to end: menu buttons, result and pause choices, rotation input
 * on the cubes, the quarter-turn check, clear-screen bonuses and stars, the target intro, sound
 * options and the time bar. Turned measures how far a transform's forward axis has moved, and
 * ClearStars reads the five clear-screen star sprites for RuleTests too.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests
{
	/// <summary>
	/// Gives the squared distance between the rotated forward vector and +z, so 0 means forward is
	/// unchanged and a quarter turn gives 2; a turn purely about z goes unseen.
	/// </summary>
	static float Turned (Transform t)
	{
		Vector3 f = t.rotation * Vector3.forward;
		return f.x * f.x + f.y * f.y + (f.z - 1) * (f.z - 1);
	}

	[Fact]
	public void MenuButtonsLoadTheirScenesInTheStartState ()
	{
		foreach (string[] b in new[] { new[] { "START GAME", "main" }, new[] { "HOW TO PLAY", "main" }, new[] { "RANKING", "main" }, new[] { "LOAD GAME", "loadgame2" } }) {
			G.Load ("menu");
			GameData.gamestate = STATE.CLEAR;
			Assert.True (G.GUI (b [0]));
			Assert.Equal (b [1], Host.scene);
			Assert.Equal (STATE.START, GameData.gamestate);
		}
	}

	[Fact]
	public void ResultScreensRetryGoToMenuQuitOrGoOnWithOneMoreCube ()
	{
		foreach (object[] c in new[] { new object[] { STATE.GAMEOVER, "RETRY", "main", 5 }, new object[] { STATE.GAMEOVER, "MENU", "menu", 5 },
			new object[] { STATE.CLEAR, "NEXT", "main", 6 }, new object[] { STATE.CLEAR, "MENU", "menu", 6 } }) {
			G.Load ("main");
			G.Click (G.Face (new[] { 0, 0, 0 }, "top"));
			// Each case is result state, button, scene and the correct_count expected after it:
			// NEXT or MENU after a clear leave 6, RETRY or MENU after a game over leave 5.
			GameData.gamestate = (STATE)c [0];
			Host.Frame ();
			Assert.Contains (Host.controls, k => k.text == ((STATE)c [0] == STATE.CLEAR ? "GAME CLEAR" : "GAME OVER"));
			Assert.True (G.GUI ((string)c [1]));
			Assert.Equal (c [2], Host.scene);
			Assert.Equal (c [3], GameData.correct_count);
			Assert.Equal (1, GameData.cube_count);
		}
		G.Load ("main");
		GameData.gamestate = STATE.GAMEOVER;
		Host.Frame ();
		G.GUI ("QUIT");
		Assert.True (Host.quit);
	}

	[Fact]
	public void FirstPartCubeTurnsOnADragAndPausesOnTheRightButton ()
	{
		G.Load (null);
		Cube cube = new GameObject ("Cube").AddComponent<Cube> ();
		Host.Mouse (0, true, Vector3.zero);
		Host.Drag (3, 0);
		Host.Frame ();
		Host.Mouse (0, false, Vector3.zero);
		Assert.True (Turned (cube.transform) > 1e-4f);
		foreach (string button in new[] { "RESUME", "EXIT" }) {
			// The right mouse button pauses and sets timeScale to 0; RESUME and EXIT both lift the
			// pause, and EXIT's scene change shows only after one more frame.
			Host.Mouse (1, true, Vector3.zero);
			Host.Frame ();
			Host.Mouse (1, false, Vector3.zero);
			Assert.True (GameData.pause);
			Assert.Equal (0, Time.timeScale);
			Assert.True (G.GUI (button));
			Assert.False (GameData.pause);
			Assert.Equal (1, Time.timeScale);
		}
		Host.Frame ();
		Assert.Equal ("menu", Host.scene);
	}

	[Fact]
	public void PressFlagIsOnlyUpBetweenPressAndRelease ()
	{
		G.Load (null);
		Correct_rotatie flag = new GameObject ("flag").AddComponent<Correct_rotatie> ();
		Host.Press (flag.gameObject);
		Assert.True (flag.flag);
		Host.Release ();
		Assert.False (flag.flag);
	}

	[Fact]
	public void QuarterTurnCheckTurnsThePlayersCubesAboutXAndLogsTheGreatest ()
	{
		G.Load (null);
		GameData.mycube.AddRange (G.Cells (0, 0, 0, 1, 1, 2));
		StringWriter log = new StringWriter ();
		// Log output goes to a StringWriter for the call and back to TextWriter.Null after, so the
		// test can read what rotate_test wrote.
		Host.log = log;
		new GameObject ("p").AddComponent<panel> ().rotate_test ();
		Host.log = TextWriter.Null;
		// The check leaves the second cell at (1, -2, 1); its log shows 2 for my_max_cube[2] and
		// ends with 0.
		Assert.Equal (new[] { 1, -2, 1 }, (int[])GameData.mycube [1]);
		Assert.Contains ("my_max_cube[2]:2", log.ToString ());
		Assert.EndsWith ("my_max_cube[2]:0", log.ToString ().Trim ());
	}

	[Fact]
	public void InGameButtonsPauseResumeRestartTheClockGoOnRetryAndGoBack ()
	{
		G.Load ("main");
		UICamera.Click (Host.Find ("pause"));
		Assert.True (Host.Find ("PausePanel").activeSelf);
		Assert.Equal (0, Time.timeScale);
		UICamera.Click (Host.Find ("resume"));
		Assert.False (Host.Find ("PausePanel").activeSelf);
		Assert.Equal (1, Time.timeScale);
		GameData gd = G.Get<GameData> ("GameData");
		G.Wait (3);
		Assert.Equal (gd.maxTime - 4, gd.getRemainTime ());
		UICamera.Click (Host.Find ("axis"));
		// The axis button sets the remaining time back to maxTime.
		Assert.Equal (gd.maxTime, gd.getRemainTime ());
		UICamera.Click (Host.Find ("next"));
		G.Wait (0.1f);
		Assert.Equal (6, GameData.correct_count);
		GameData.gamestate = STATE.GAMEOVER;
		// Retry after a game over reloads main at START with oneshot cleared and keeps
		// correct_count at 6 from the earlier NEXT.
		UICamera.Click (Host.Find ("retry"));
		Host.Frame ();
		Assert.Equal ("main", Host.scene);
		Assert.Equal (6, GameData.correct_count);
		Assert.Equal (STATE.START, GameData.gamestate);
		Assert.False (GameData.oneshot);
		Host.Frame ();
		UICamera.Click (Host.Find ("pause"));
		// Escape while paused leaves for the stage grid and sets timeScale back to 1, so the
		// paused scale does not carry into loadgameEx.
		Host.Key (KeyCode.Escape);
		Host.Frame ();
		Assert.Equal ("loadgameEx", Host.scene);
		Assert.Equal (1, Time.timeScale);
		Host.Frame ();
		UICamera.Click (Host.InScene<UIButtonMessage> ().First (b => b.name == "Stage(Clone)").gameObject);
		G.Wait (0.1f);
		// Starting the first stage from the grid yields six entries in cube_array and one in
		// mycube.
		Assert.Equal (6, GameData.cube_array.Count);
		Assert.Single (GameData.mycube);
		G.Load ("main");
		UICamera.Click (Host.Find ("pause"));
		UICamera.Click (Host.Find ("menu"));
		Host.Frame ();
		Assert.Equal ("menu", Host.scene);
		Assert.Equal (1, Time.timeScale);
	}

	internal static string[] ClearStars () { return Enumerable.Range (1, 5).Select (i => G.Get<UISprite> ("Star" + i).spriteName).ToArray (); }

	[Fact]
	public void ClearScreenAddsTheBonusesOnceMarksTheStageCountsUpAndShowsTheStars ()
	{
		G.Load ("main", 2);
		PlayerPrefs.SetInt ("SelectedLevel", 2);
		PlayerPrefs.SetInt ("TargetStage", 33);
		PlayerPrefs.SetInt ("totalscore", 100);
		G.Wait (6);
		UICamera.Click (Host.Find ("hint"));
		G.Target (G.Cells (0, 0, 0, 1, 0, 0));
		G.Build (G.Cells (0, 0, 0, 0, 1, 0));
		Host.Frame ();
		// The clear adds 330 + 53 + 165 = 548 to the stored 100 and records TargetStage 33 as the
		// clear count; a further wait leaves the total unchanged, so the bonuses are added once.
		Assert.Equal (100 + 330 + 53 + 165, PlayerPrefs.GetInt ("totalscore"));
		Assert.Equal (33, PlayerPrefs.GetInt ("EasyClearStage"));
		G.Wait (3);
		Assert.Equal (100 + 330 + 53 + 165, PlayerPrefs.GetInt ("totalscore"));
		Assert.True (Host.Find ("ClearPanel").activeSelf);
		Assert.Equal ("330", G.Get<UILabel> ("StageBonus").text);
		Assert.Equal ("", G.Get<UILabel> ("NoHintBonus").text);
		Assert.Equal ("548", G.Get<UILabel> ("Total").text);
		Assert.Equal (new[] { "fullstar", "fullstar", "fullstar", "fullstar", "halfstar" }, ClearStars ());
		// NEXT brings the no-hint bonus back; a slower clear of the same stage shows its own stars, the grid the best.
		G.GUI ("NEXT");
		Host.Frame ();
		G.Get<GameData> ("GameData").maxTime = 10;
		G.Wait (5);
		G.Target (G.Cells (0, 0, 0, 1, 0, 0, 2, 0, 0));
		G.Build (G.Cells (0, 0, 0, 1, 0, 0, 2, 0, 0));
		Host.Frame ();
		// The second clear adds 330 + 4 + 165 + 165 = 664 onto 648, one 165 more than the first
		// since no hint was used, and its lower score shows two full stars.
		Assert.Equal (648 + 330 + 4 + 165 + 165, PlayerPrefs.GetInt ("totalscore"));
		Assert.Equal (new[] { "fullstar", "fullstar", null, null, null }, ClearStars ());
		Host.Key (KeyCode.Escape);
		G.Wait (0.1f);
		// The grid button for stage 33 still shows the first run's four and a half stars, so its
		// stored star score keeps the best.
		Assert.Equal (new[] { "favorites_selected", "favorites_selected", "favorites_selected", "favorites_selected", "favorites_selected_50" },
			PickerTests.Stars (Host.InScene<Cs_loadgameclick> ().Single (c => c.targetstage == 33)));
	}

	[Fact]
	public void TheTimeBonusCountStopsAtTheBonus ()
	{
		G.Load ("main", 2);
		G.Get<GameData> ("GameData").maxTime = 1;
		G.Target (G.Cells (0, 0, 0, 1, 0, 0));
		G.Build (G.Cells (0, 0, 0, 0, 1, 0));
		G.Wait (0.3f);
		// With maxTime 1 the time bonus label counts up to 1 and stops there.
		Assert.Equal ("1", G.Get<UILabel> ("TimeBonus").text);
	}

	[Fact]
	public void TargetIntroSpinsShowsEachViewThenSpinsFreeWithTheHintButton ()
	{
		G.Load ("main");
		Cs_Correct_rotation intro = G.Get<Cs_Correct_rotation> ("Target");
		// setFront counts one animation and starts a turn at once.
		intro.setFront ();
		Assert.Equal (1, intro.getAnimCount ());
		Assert.True (Turned (intro.transform) > 1e-4f);
		G.Wait (2.7f);
		// After 2.7 only the front panel's fade runs and hint is hidden; 3.5 later six animations
		// have run, the top panel fades, hint appears and TargetCamera is off.
		Assert.True (G.Get<TweenAlpha> ("FrontPanel").enabled);
		Assert.False (G.Get<TweenAlpha> ("RightPanel").enabled);
		Assert.False (Host.Find ("hint").activeSelf);
		G.Wait (3.5f);
		Assert.Equal (6, intro.getAnimCount ());
		Assert.True (G.Get<TweenAlpha> ("TopPanel").enabled);
		Assert.True (Host.Find ("hint").activeSelf);
		Assert.False (G.Get<Camera> ("TargetCamera").enabled);
		UICamera.Click (Host.Find ("setTop"));
		G.Wait (2);
		Vector3 f = intro.transform.rotation * Vector3.forward;
		Assert.Equal (1, f.y, 2);
		// StartRotation leaves the animation count alone while StopRotation adds five to it.
		intro.StartRotation ();
		Assert.Equal (6, intro.getAnimCount ());
		intro.StopRotation ();
		Assert.Equal (11, intro.getAnimCount ());
	}

	[Fact]
	public void PlayersShapeAppearsOnceAndTurnsAtTheStoredSpeedByMouseOrTouch ()
	{
		float[] turns = new float[2];
		for (int option = 1; option <= 2; option++) {
			G.Load (null);
			// Options 1 and 2 store speeds 1 and 4; the same drag must give a Turned value over
			// four times larger at speed 4.
			PlayerPrefs.SetInt ("option_rotation_speed", option * 3 - 2);
			Host.Load ("main");
			G.Wait (0.5f);
			Assert.Single (G.Mine ());
			Assert.Single (Host.InScene<Transform> (), t => t.name == "GroundEffect(Clone)");
			Host.Mouse (0, true, Vector3.zero);
			Host.Drag (2, 0);
			Host.Frame ();
			Host.Mouse (0, false, Vector3.zero);
			turns [option - 1] = Turned (Host.Find ("Player").transform);
		}
		Assert.True (turns [1] > 4 * turns [0] && turns [0] > 0);
		// On Android, after setTouchTrue, a touch that begins and then moves 30 along x also turns
		// the player.
		Application.platform = RuntimePlatform.Android;
		Transform player = Host.Find ("Player").transform;
		player.rotation = Quaternion.identity;
		G.Get<Cs_Cube> ("Player").setTouchTrue ();
		Host.Touch (TouchPhase.Began, new Vector2 (0, 0));
		Host.Frame ();
		Host.Touch (TouchPhase.Moved, new Vector2 (30, 0));
		Host.Frame ();
		Assert.True (Turned (player) > 1e-4f);
	}

	[Fact]
	public void SoundOffTurnsOffTheThreeAudioSources ()
	{
		foreach (string option in new[] { "on", "off" }) {
			G.Load (null);
			PlayerPrefs.SetString ("option_sound", option);
			Host.Load ("main");
			Host.Frame ();
			Cs_SoundMgr sound = G.Get<Cs_SoundMgr> ("SoundMgr");
			// Each of the three audio sources is enabled exactly when option_sound is on.
			Assert.All (new[] { sound.main_camera, sound.pref_cube, sound.gamedata }, o => Assert.Equal (option == "on", o.audio.enabled));
		}
	}

	[Fact]
	public void TimeBarShrinksOnlyWhileStartedThenHides ()
	{
		G.Load ("main");
		Transform fill = G.Get<UISlider> ("TimeBar").foreground;
		G.Wait (30);
		// The bar is about half full after 30 of waiting; under GAMEOVER it holds its width, and
		// back in START it runs out and its sprite is disabled.
		Assert.Equal (0.5f, fill.localScale.x, 1);
		float width = fill.localScale.x;
		GameData.gamestate = STATE.GAMEOVER;
		G.Wait (5);
		Assert.Equal (width, fill.localScale.x);
		GameData.gamestate = STATE.START;
		G.Wait (31);
		Assert.False (fill.GetComponent<UISprite> ().enabled);
	}
}
