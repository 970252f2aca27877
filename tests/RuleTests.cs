/*
 * Checks two scoring rules end to end: the stars shown for a score, on both a grid button and the
 * clear screen, and where stage clear counts are stored for each difficulty and for game type two.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests
{
	[Fact]
	public void StarsAreFullPerTwentyPointsWithAHalfForUpToTenMore ()
	{
		foreach (object[] c in new[] { new object[] { 0, 0, false }, new object[] { 40, 2, false }, new object[] { 50, 2, true }, new object[] { 55, 3, false }, new object[] { 100, 5, false } }) {
			// Each case is score, full stars and whether a half follows: 50 is 2×20 + 10, so two
			// full and a half, while 55 leaves 15, over ten, and shows three full.
			int score = (int)c [0];
			string[] expected = Enumerable.Range (0, 5).Select (i => i < (int)c [1] ? "F" : i == (int)c [1] && (bool)c [2] ? "H" : null).ToArray ();
			G.Load (null);
			Cs_loadgameclick button = new GameObject ("b").AddComponent<Cs_loadgameclick> ();
			UISprite[] s = Enumerable.Range (0, 5).Select (i => new GameObject ("s").AddComponent<UISprite> ()).ToArray ();
			button.image_01 = s [0];
			button.image_02 = s [1];
			button.image_03 = s [2];
			button.image_04 = s [3];
			button.image_05 = s [4];
			button.init (1, score);
			Assert.Equal (expected, s.Select (x => x.spriteName == null ? null : x.spriteName.EndsWith ("_50") ? "H" : "F"));
			G.Load ("main");
			PlayerPrefs.SetInt ("starscore", score);
			Host.Find ("ClearScreen").SetActive (true);
			Host.Frame ();
			Assert.Equal (expected, ScreenTests.ClearStars ().Select (n => n == null ? null : n == "halfstar" ? "H" : "F"));
		}
	}

	[Fact]
	public void ClearCountsGoUnderTheKeysTheGridReadsForEachDifficultyAndNeverDrop ()
	{
		foreach (string difficulty in new[] { "", "E", "N", "H" }) {
			G.Load (null);
			PlayerPrefs.SetString ("Difficulty", difficulty);
			// Clearing 3 and then 2 must leave the count at 3, so the grid opens stages 1 to 4 for
			// every difficulty.
			Cs_LevelMgr.getInstance ().clearStage (3);
			Cs_LevelMgr.getInstance ().clearStage (2);
			Host.Load ("loadgameEx");
			Host.Frame ();
			Assert.Equal (4, Host.InScene<Cs_loadgameclick> ().Count ());
		}
		G.Load (null);
		PlayerPrefs.SetInt ("GT2_SelectedLevel", 2);
		Cs_LevelMgr2.getInstance ().clearStage (7);
		Assert.Equal (7, PlayerPrefs.GetInt ("GT2_EasyClearStage"));
		Assert.Equal (0, PlayerPrefs.GetInt ("EasyClearStage"));
		Assert.Equal (2, Cs_LevelMgr2.getInstance ().getCurLevel ());
		Assert.Equal (1, Cs_LevelMgr.getInstance ().getCurLevel ());
	}
}
