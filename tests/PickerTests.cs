/*
 * Drives the level picker and stage grid scenes and checks what they save and which scene they ask
 * for. Grid seeds the clear count, selected level and one star score in PlayerPrefs, loads
 * loadgameEx and returns the target stage of each open button. Asked swaps the scene loader for a
 * recorder to learn which scene an action requests. Stars reads a button's five star sprite names
 * and is reused by ScreenTests.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PickerTests
{
	/// <summary>
	/// Returns null when nothing is requested. The extra frame runs while the recorder is still
	/// installed, so a load requested during that frame is caught too; Scenes.Loader is put back
	/// afterwards for later steps.
	/// </summary>
	static string Asked (Action act)
	{
		string asked = null;
		Host.sceneLoader = name => { asked = name; return null; };
		act ();
		Host.Frame ();
		Host.sceneLoader = Scenes.Loader;
		return asked;
	}

	/// <summary>
	/// Only open slots hold a Cs_loadgameclick, so the result lists open stages out of the 30
	/// slots. Level n holds stages 30(n-1)+1 to 30n and opens up to one past the clear count, so
	/// cleared 45 on level 2 gives 31 to 46.
	/// </summary>
	static int[] Grid (int cleared, int level, int stage2Stars = 0)
	{
		G.Load (null);
		PlayerPrefs.SetInt ("starscore1-2", stage2Stars);
		PlayerPrefs.SetInt ("EasyClearStage", cleared);
		PlayerPrefs.SetInt ("SelectedLevel", level);
		Host.Load ("loadgameEx");
		Host.Frame ();
		Assert.Equal (30, Host.Find ("Grid").transform.childCount);
		return Host.InScene<Cs_loadgameclick> ().Select (c => c.targetstage).ToArray ();
	}

	internal static string[] Stars (Cs_loadgameclick button)
	{
		return new[] { button.image_01, button.image_02, button.image_03, button.image_04, button.image_05 }.Select (s => s.spriteName).ToArray ();
	}

	[Fact]
	public void ASwipeSlidesToTheNextSlotAndSnapsWithItsBackground ()
	{
		G.Load ("loadgame1");
		Transform cam = G.Get<Cs_DageStageMagnet> ("Magnet").viewCamera.transform;
		// A long fling goes one slot on; a short one and a drag go to the nearest slot.
		foreach (float[] swipe in new[] { new[] { -40f, -150, 1 }, new[] { -40f, -40, 1 }, new[] { 90f, 90, 0 } }) {
			Host.Mouse (0, true, new Vector3 (300, 400, 0));
			Host.Frame ();
			Host.Drag (swipe [0], 0);
			Host.Frame ();
			Host.Mouse (0, false, new Vector3 (300 + swipe [1], 400, 0));
			G.Wait (2);
			// Each case is drag distance, release offset from the press point and expected slot.
			// Slot 1 puts the camera at 145/400 = 0.3625 and shows bg2; slot 0 puts it at 0 and
			// shows bg1.
			Assert.Equal (swipe [2] * 145 / 400f, cam.position.x, 4);
			Assert.Equal ("bg" + (swipe [2] + 1), G.Get<UISprite> ("BgSprite").spriteName);
		}
		G.Load (null);
		PlayerPrefs.SetInt ("SelectedLevel", 3);
		Host.Load ("loadgame2");
		Host.Frame ();
		Cs_DageStageMagnet magnet = G.Get<Cs_DageStageMagnet> ("Magnet");
		// With SelectedLevel 3 the picker opens on atlas index 2 and sprite bg3.
		Assert.Same (magnet.lvlatlas [2], magnet.mainSprite.atlas);
		Assert.Equal ("bg3", magnet.mainSprite.spriteName);
	}

	[Fact]
	public void PickingALevelSavesItAndOpensTheStageGridAndBackLeaves ()
	{
		G.Load ("loadgame1");
		UICamera.Click (Host.Find ("level3"));
		// The click writes both keys before any frame runs; the scene switch only shows after the
		// next frame.
		Assert.Equal (3, PlayerPrefs.GetInt ("SelectedLevel"));
		Assert.Equal (3, PlayerPrefs.GetInt ("Level"));
		Host.Frame ();
		Assert.Equal ("loadgameEx", Host.scene);
		G.Load ("loadgame1");
		Assert.Equal ("GameSelect", Asked (() => Host.Key (KeyCode.Escape)));
	}

	[Fact]
	public void StageButtonShowsItsStarsAndItsClickStartsItsStage ()
	{
		Grid (5, 1, 30);
		Cs_loadgameclick button = Host.InScene<Cs_loadgameclick> ().Single (c => c.targetstage == 2);
		// A star score of 30 on stage 2 gives one full star and one half.
		Assert.Equal (new[] { "favorites_selected", "favorites_selected_50", null, null, null }, Stars (button));
		// Setting CLEAR first lets the START check after the second frame show that entering main
		// resets the state.
		GameData.gamestate = STATE.CLEAR;
		Host.Press (button.gameObject);
		Host.Frame ();
		Assert.Equal (2, PlayerPrefs.GetInt ("TargetStage"));
		Assert.Equal ("main", Host.scene);
		Host.Frame ();
		Assert.Equal (STATE.START, GameData.gamestate);
	}

	[Fact]
	public void StageGridOpensUpToOnePastTheClearCountAndEachButtonStartsItsOwnStage ()
	{
		Assert.Equal (Enumerable.Range (31, 16), Grid (45, 2));
		Assert.Equal (2, PlayerPrefs.GetInt ("Level"));
		// On level 2 the button labelled 16 starts stage 30 + 16 = 46.
		UICamera.Click (Host.InScene<Cs_loadgameclick> ().Single (c => c.transform.GetChild (1).GetComponent<UILabel> ().text == "16").gameObject);
		Host.Frame ();
		Assert.Equal (46, PlayerPrefs.GetInt ("TargetStage"));
		Assert.Equal ("main", Host.scene);
		Grid (0, 1);
		UICamera.Click (Host.Find ("close"));
		Assert.False (Host.Find ("NotStartPanel").activeSelf);
		Grid (0, 1);
		UICamera.Click (Host.Find ("purchase"));
		Assert.StartsWith ("https://", Host.openedUrl);
		Assert.False (Host.Find ("NotStartPanel").activeSelf);
		Host.Key (KeyCode.Escape);
		Host.Frame ();
		Assert.Equal ("loadgame1", Host.scene);
	}

	[Fact]
	public void TheGridsOpenRuleAtItsEdges ()
	{
		// Nothing cleared opens only stage 1, 29 cleared opens all 30 of level 1, 30 cleared opens
		// only stage 31 of level 2, and 29 opens none of it.
		Assert.Equal (new[] { 1 }, Grid (0, 1));
		Assert.Equal (Enumerable.Range (1, 30), Grid (29, 1));
		Assert.Equal (new[] { 31 }, Grid (30, 2));
		Assert.Empty (Grid (29, 2));
	}

	[Fact]
	public void GameTypeTwoGridStartsItsStagesUnderItsOwnKeysInMain2 ()
	{
		G.Load (null);
		PlayerPrefs.SetInt ("EasyClearStage", 33);
		PlayerPrefs.SetInt ("GT2_SelectedLevel", 2);
		Cs_loadgameinit2 grid = new GameObject ("Grid2").AddComponent<Cs_loadgameinit2> ();
		grid.levelNum = new GameObject ("LevelNum").AddComponent<UILabel> ();
		grid.parent = new GameObject ("Grid");
		grid.btnMessageTarget = grid.gameObject;
		grid.opengame = Host.Prefab ("Stage");
		grid.lockgame = Host.Prefab ("Locked");
		foreach (GameObject prefab in new[] { grid.opengame, grid.lockgame })
			prefab.AddComponent<UIDragCamera> ();
		grid.opengame.AddComponent<Cs_loadgameclick2> ();
		grid.opengame.AddComponent<UIButtonMessage> ().functionName = "OnOpenStageClick";
		for (int i = 0; i < 2; i++)
			new GameObject ("part").AddComponent<UILabel> ().transform.parent = grid.opengame.transform;
		Host.Frame ();
		Assert.Equal (30, grid.parent.transform.childCount);
		Cs_loadgameclick2[] open = Host.InScene<Cs_loadgameclick2> ().ToArray ();
		// The clear count comes from the shared EasyClearStage key while the level comes from
		// GT2_SelectedLevel, so 33 on level 2 opens 31 to 34.
		Assert.Equal (new[] { 31, 32, 33, 34 }, open.Select (c => c.targetstage));
		// Click and press both ask for main2 and store the stage under GT2_TargetStage.
		Assert.Equal ("main2", Asked (() => UICamera.Click (open [3].gameObject)));
		Assert.Equal (34, PlayerPrefs.GetInt ("GT2_TargetStage"));
		Assert.Equal ("main2", Asked (() => Host.Press (open [1].gameObject)));
		Assert.Equal (32, PlayerPrefs.GetInt ("GT2_TargetStage"));
		Assert.Equal ("GT2_loadlevel", Asked (() => Host.Key (KeyCode.Escape)));
	}
}
