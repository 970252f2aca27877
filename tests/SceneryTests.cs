/*
 * Covers scene dressing and a tap minigame: backgrounds picked by level, background cameras sized
 * to the screen, camera size by screen width, a spinning cube, cubes that burst when tapped in
 * order, and a viewport. Make adds one component to a fresh named GameObject.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneryTests
{
	static T Make<T> (string name) where T : Component { return new GameObject (name).AddComponent<T> (); }

	/// <summary>
	/// Any GameData left from an earlier call is destroyed first so a looping test keeps one live
	/// instance. The static correct_count is set to 3 to match the three cubes, numbered 0 to 2 and
	/// sharing one Bomb prefab.
	/// </summary>
	static Cs_spear3[] TapScene (int maxTime)
	{
		Cs_GameData3.correct_count = 3;
		if (Host.Find ("GameData") != null)
			UnityEngine.Object.Destroy (Host.Find ("GameData"));
		Cs_GameData3 gd = Make<Cs_GameData3> ("GameData");
		gd.maxTime = maxTime;
		gd.clearPanel = new GameObject ("ClearPanel");
		gd.clearPanel.SetActive (false);
		GameObject bomb = Host.Prefab ("Bomb");
		Cs_spear3[] cubes = Enumerable.Range (0, 3).Select (n => Make<Cs_spear3> ("c" + n)).ToArray ();
		for (int n = 0; n < 3; n++) {
			cubes [n].n = n;
			cubes [n].cloud_bomb = bomb;
		}
		Host.Frame ();
		return cubes;
	}

	[Fact]
	public void BackgroundsShowTheAtlasAndSpriteOfTheCurrentLevel ()
	{
		G.Load (null);
		PlayerPrefs.SetInt ("SelectedLevel", 3);
		PlayerPrefs.SetInt ("GT4_SelectedLevel", 2);
		Host.Load ("main");
		Cs_BgMgr4 bg4 = Make<Cs_BgMgr4> ("bg4");
		bg4.lvlatlas = G.Get<Cs_BgMgr> ("Background").lvlatlas;
		bg4.mainSprite = Make<UISprite> ("sprite4");
		Host.Frame ();
		Cs_BgMgr bg = G.Get<Cs_BgMgr> ("Background");
		// SelectedLevel 3 picks atlas index 2 and bg3, while the GT4 manager reads
		// GT4_SelectedLevel 2 and picks index 1 and bg2 from the same atlases.
		Assert.Same (bg.lvlatlas [2], bg.mainSprite.atlas);
		Assert.Equal ("bg3", bg.mainSprite.spriteName);
		Assert.Same (bg.lvlatlas [1], bg4.mainSprite.atlas);
		Assert.Equal ("bg2", bg4.mainSprite.spriteName);
	}

	[Fact]
	public void BackgroundCamerasFitTheScreen ()
	{
		foreach (Type type in new[] { typeof(Cs_BgOrthographicCamera), typeof(Cs_BgOrthographicCamera4) }) {
			G.Load (null);
			Screen.width = 720;
			Screen.height = 1280;
			GameObject o = new GameObject ("bg");
			Component fit = o.AddComponent (type);
			Camera cam = o.AddComponent<Camera> ();
			// Both camera types take their camera and sprites through public fields, mCam and one
			// named after each sprite, set here by reflection.
			type.GetField ("mCam").SetValue (fit, cam);
			UISprite[] sprites = new[] { "bgSpritetop", "bgSpritebottom", "bgSpritebg" }.Select (n => Make<UISprite> (n)).ToArray ();
			foreach (UISprite s in sprites)
				type.GetField (s.name).SetValue (fit, s);
			Host.Frame ();
			// At 720 by 1280 the size is 320 × 1.7 / 720 ≈ 0.7556, so the top sprite spans 544 by
			// about 120.9 and the background 544 by about 967.1.
			float size = 320 * 1.7f / 720;
			Assert.Equal (size, cam.orthographicSize, 4);
			Assert.Equal (new Vector3 (720 * size, 1280 * size / 8, 1), sprites [0].transform.localScale);
			Assert.Equal (-1.002125f, sprites [1].transform.position.y, 5);
			Assert.Equal (new Vector3 (720 * size, 1280 * size, 1), sprites [2].transform.localScale);
		}
	}

	[Fact]
	public void CameraSizeIsTwoOnlyForScreens480To799Wide ()
	{
		// Each case is screen width and expected size; 480 and 799 give 2, and one pixel beyond
		// either edge gives 5.
		foreach (int[] c in new[] { new[] { 479, 5 }, new[] { 480, 2 }, new[] { 799, 2 }, new[] { 800, 5 } }) {
			G.Load (null);
			Screen.width = c [0];
			Camera cam = Make<Camera> ("cam");
			cam.gameObject.AddComponent<Cs_CameraSizeControl> ();
			Host.Frame ();
			Assert.True (cam.orthographic);
			Assert.Equal (c [1], cam.orthographicSize);
		}
	}

	[Fact]
	public void SpinTurnsAboutItsOwnYAtItsVelocity ()
	{
		G.Load (null);
		Cs_CubeRotation spin = Make<Cs_CubeRotation> ("spin");
		spin.rot_velocity = 90;
		Host.Frame (1);
		// Forward turning onto +x means a quarter turn about y at velocity 90.
		Assert.True (Vector3.right == spin.transform.rotation * Vector3.forward);
	}

	[Fact]
	public void TappingInOrderBurstsEachCubeAndTheLastClears ()
	{
		G.Load (null);
		Cs_spear3[] cubes = TapScene (30);
		// Tapping cube 1 out of order leaves it in place; tapping 0, 1, 2 then bursts each into a
		// bomb clone and clears.
		G.Click (cubes [1].gameObject);
		Assert.NotNull (Host.Find ("c1"));
		foreach (Cs_spear3 c in cubes)
			G.Click (c.gameObject);
		Assert.Empty (Host.InScene<Cs_spear3> ());
		Assert.Equal (3, Host.InScene<Transform> ().Count (t => t.name == "Bomb(Clone)"));
		Assert.Equal (STATE.CLEAR, Cs_GameData3.gamestate);
		Assert.True (Host.Find ("ClearPanel").activeSelf);
		Assert.Equal (100, PlayerPrefs.GetInt ("GT3_starscore1-1"));
		Assert.Equal (10 + 29, PlayerPrefs.GetInt ("totalscore"));
	}

	[Fact]
	public void TapStarScoreBandsKeepTheLatestAndTheBest ()
	{
		G.Load (null);
		foreach (int[] c in new[] { new[] { 5, 50, 50 }, new[] { 9, 90, 90 }, new[] { 0, 0, 90 } }) {
			Cs_spear3[] cubes = TapScene (10);
			// Each case is remaining-time band, latest score and best: waiting 4.5 of 10 leaves
			// 5.5 and scores 50, and a later 0 leaves GT3_starscore1-1 at 90.
			G.Wait (9.5f - c [0]);
			foreach (Cs_spear3 s in cubes)
				G.Click (s.gameObject);
			Assert.Equal (c [1], PlayerPrefs.GetInt ("GT3_starscore"));
			Assert.Equal (c [2], PlayerPrefs.GetInt ("GT3_starscore1-1"));
		}
	}

	[Fact]
	public void TiledSpriteIsTiledAndTheViewportFollowsItsCorners ()
	{
		G.Load (null);
		Assert.Equal (UISprite.Type.Tiled, Make<UITiledSprite> ("tiled").type);
		Camera source = Make<Camera> ("source");
		source.orthographicSize = 1;
		UIViewport view = Make<UIViewport> ("view");
		Camera cam = view.gameObject.AddComponent<Camera> ();
		view.sourceCamera = source;
		view.topLeft = new GameObject ("tl").transform;
		view.topLeft.position = new Vector3 (-0.25f, 0.5f, 0);
		view.bottomRight = new GameObject ("br").transform;
		view.bottomRight.position = new Vector3 (0.25f, -0.5f, 0);
		Host.Frame ();
		// The corners span half the source camera's height of 2, so the viewport is 0.5 high
		// starting at y 0.25 and its orthographic size is 0.5.
		Assert.Equal (new Rect (140 / 480f, 0.25f, 200 / 480f, 0.5f), cam.rect);
		Assert.Equal (0.5f, cam.orthographicSize);
	}
}
