using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds the scenes that the game asks for, from the scripts that belong in them. No scene files: a plain object
/// stands in for each label, panel or sprite that a script needs.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Both stage-grid names share StageGrid, and the lambda captures the name so the magnet gets
	/// it; null makes Host.Load log and stay in the current scene.
	/// </summary>
	public static Action Loader (string name)
	{
		switch (name) {
		case "menu":
			return Menu;
		case "main":
			return MainScene;
		case "loadgame1":
			return LevelPicker;
		case "loadgameEx":
		case "loadgame2":
			return () => StageGrid (name);
		default:
			return null;
		}
	}

	/// <summary>
	/// An object created inactive stays out of Host.InScene until it is activated, although
	/// Host.Find still finds it.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject (name);
		go.transform.parent = parent == null ? null : parent.transform;
		go.SetActive (active);
		return go;
	}

	static T Add<T> (string name, GameObject parent = null) where T : Component
	{
		return Obj (name, parent).AddComponent<T> ();
	}

	/// <summary>
	/// The target receives functionName when the button is clicked. A parent panel hides the button
	/// from InScene while that panel is inactive.
	/// </summary>
	static GameObject Button (string name, GameObject target, string functionName, GameObject parent = null)
	{
		UIButtonMessage button = Add<UIButtonMessage> (name, parent);
		button.target = target;
		button.functionName = functionName;
		return button.gameObject;
	}

	static UIAtlas[] Atlases ()
	{
		return Enumerable.Range (1, 6).Select (i => Add<UIAtlas> ("atlas" + i)).ToArray ();
	}

	static UISprite[] Stars (GameObject parent)
	{
		// The order matters, because callers assign these by index to image_01 through image_05.
		return Enumerable.Range (1, 5).Select (i => Add<UISprite> ("Star" + i, parent)).ToArray ();
	}

	static void Menu ()
	{
		Add<GameMenu> ("GameMenu");
		Add<Cs_AndroidManager> ("Cs_AndroidManager");
		Add<Cs_ServerData> ("ServerData");
	}

	static void MainScene ()
	{
		GameObject cam = Obj ("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera> ();
		cam.AddComponent<AudioSource> ();
		cam.AddComponent<Cs_CameraSizeControl> ();
		// The clear screen is built before the player because each cube face's panel script holds
		// a reference to it.
		GameObject clear = ClearScreen ();
		GameObject player = Obj ("Player");
		Cs_Cube mine = player.AddComponent<Cs_Cube> ();
		mine.cube = CubePrefab (player, clear);
		mine.ground_effect = Host.Prefab ("GroundEffect");
		GameObject target = Target ();
		GameData gd = Add<GameData> ("GameData");
		gd.gameObject.AddComponent<AudioSource> ();
		gd.cube = Host.Prefab ("TargetCube");
		// Show's target list counts spear components, so copies of this prefab placed in the scene
		// appear there.
		gd.cube.AddComponent<spear> ();
		gd.Correct_Object = target;
		gd.MainObject = player;
		Cs_ButtonMgr buttons = Add<Cs_ButtonMgr> ("ButtonMgr");
		buttons.gameover = Obj ("GameOverPanel", null, false);
		buttons.Pause_panel = Obj ("PausePanel", null, false);
		// All seven buttons send their handler name to the ButtonMgr object.
		foreach (string[] b in new[] { new[] { "pause", "OnclickPause" }, new[] { "undo", "OnclickUndo" }, new[] { "plus", "OnclickPlus" },
			new[] { "minus", "OnclickMinus" }, new[] { "axis", "OnclickAxis" }, new[] { "next", "NextGame" }, new[] { "retry", "Retry" } })
			Button (b [0], buttons.gameObject, b [1]);
		// Resume and menu sit under the pause panel, which starts inactive, so press finds them
		// only once that panel is shown.
		Button ("resume", buttons.gameObject, "OnclickResume", buttons.Pause_panel);
		Button ("menu", buttons.gameObject, "OnclickMenu", buttons.Pause_panel);
		UISlider bar = Add<UISlider> ("TimeBar");
		bar.foreground = Add<UISprite> ("TimeBarFill", bar.gameObject).transform;
		bar.gameObject.AddComponent<Cs_TimeScore> ().p_GameOver = buttons.gameover;
		Background ();
		Cs_SoundMgr sound = Add<Cs_SoundMgr> ("SoundMgr");
		sound.main_camera = cam;
		sound.pref_cube = mine.cube;
		sound.gamedata = gd.gameObject;
	}

	// The origin-cube prefab: six faces, each with its collider and panel.
	static GameObject CubePrefab (GameObject player, GameObject clear)
	{
		// Program.Target looks faces up by these names. Each face is tagged with its own name and
		// carries a Collider and a panel script wired to the cube, player and clear screen.
		GameObject cube = Host.Prefab ("Cube");
		cube.AddComponent<SubCube> ();
		cube.AddComponent<AudioSource> ();
		foreach (string face in new[] { "top", "left", "right", "front", "bottom", "back" }) {
			GameObject f = Obj (face, cube);
			f.tag = face;
			f.AddComponent<Collider> ();
			panel p = f.AddComponent<panel> ();
			p.cube = cube;
			p.MainObject = player;
			p.ClearScreen = clear;
		}
		return cube;
	}

	static GameObject Target ()
	{
		Cs_Correct_rotation intro = Add<Cs_Correct_rotation> ("Target");
		GameObject target = intro.gameObject;
		intro.lb_ready = Add<UILabel> ("Ready").gameObject;
		intro.lb_ready.GetComponent<UILabel> ().text = "READY";
		intro.lb_start = Obj ("Start", null, false);
		intro.IB_hint = Obj ("HintLabel");
		// The front, right and top panels map to p_front, p_right and p_top by index. TweenAlpha
		// is disabled, so Host skips it, because IsLive requires enabled.
		UIPanel[] views = new[] { "FrontPanel", "RightPanel", "TopPanel" }.Select (n => Add<UIPanel> (n)).ToArray ();
		foreach (UIPanel v in views)
			v.gameObject.AddComponent<TweenAlpha> ().enabled = false;
		intro.p_front = views [0];
		intro.p_right = views [1];
		intro.p_top = views [2];
		intro.selfCamera = Obj ("TargetCamera");
		intro.selfCamera.AddComponent<Camera> ();
		intro.touchPanel = Add<Cs_HintMove> ("TouchPanel").gameObject;
		intro.touchPanel.GetComponent<Cs_HintMove> ().target = target;
		intro.hint_button = Button ("hint", target, "ShowHint");
		intro.hint_button.SetActive (false);
		// Each of these buttons sends its own name as the method to call on the target.
		foreach (string view in new[] { "setFront", "setRight", "setTop", "StartRotation", "StopRotation" })
			Button (view, target, view);
		return target;
	}

	static GameObject ClearScreen ()
	{
		Cs_ClearStart clear = Add<Cs_ClearStart> ("ClearScreen");
		GameObject c = clear.gameObject;
		clear.ClearPanel = Obj ("ClearPanel", c, false);
		clear.stagebonus_score = Add<UILabel> ("StageBonus", c);
		clear.timebonus_score = Add<UILabel> ("TimeBonus", c);
		clear.oneshotbonus_score = Add<UILabel> ("OneShotBonus", c);
		clear.nohint_score = Add<UILabel> ("NoHintBonus", c);
		clear.total_score = Add<UILabel> ("Total", c);
		UISprite[] stars = Stars (c);
		clear.image_01 = stars [0];
		clear.image_02 = stars [1];
		clear.image_03 = stars [2];
		clear.image_04 = stars [3];
		clear.image_05 = stars [4];
		// Deactivated last, after its children exist, so the whole clear screen, including its
		// stars line in Show, stays hidden until a script activates it.
		c.SetActive (false);
		return c;
	}

	static void Background ()
	{
		Cs_BgMgr bg = Add<Cs_BgMgr> ("Background");
		bg.lvlatlas = Atlases ();
		bg.mainSprite = Add<UISprite> ("BgSprite");
		Cs_BgOrthographicCamera fit = Add<Cs_BgOrthographicCamera> ("BgCamera");
		fit.mCam = fit.gameObject.AddComponent<Camera> ();
		fit.bgSpritetop = Add<UISprite> ("BgTop");
		fit.bgSpritebottom = Add<UISprite> ("BgBottom");
		fit.bgSpritebg = bg.mainSprite;
	}

	/// <summary>
	/// Used by both the level picker and the stage grid, with a stageMax of 6 and 2 respectively.
	/// </summary>
	static Cs_DageStageMagnet Magnet (string sceneName, int stageMax)
	{
		Cs_DageStageMagnet magnet = Add<Cs_DageStageMagnet> ("Magnet");
		magnet.viewCamera = Add<Camera> ("ViewCamera");
		magnet.SceneName = sceneName;
		magnet.lvlatlas = Atlases ();
		magnet.mainSprite = Add<UISprite> ("BgSprite");
		magnet.stageMax = stageMax;
		return magnet;
	}

	static void LevelPicker ()
	{
		Cs_SelectLevel select = Add<Cs_SelectLevel> ("SelectLevel");
		select.viewCamera = Magnet ("loadgame1", 6).viewCamera.gameObject.AddComponent<UIDraggableCamera> ();
		select.lblDeviceInfo = Add<UILabel> ("DeviceInfo");
		// UIButtonMessage passes the clicked button's object to the handler, so OnClickLevel can
		// read targetLevel, which runs from 1 to 6.
		for (int level = 1; level <= 6; level++)
			Button ("level" + level, select.gameObject, "OnClickLevel").AddComponent<Cs_Level1StageItem> ().targetLevel = level;
	}

	static void StageGrid (string sceneName)
	{
		Cs_loadgameinit grid = Add<Cs_loadgameinit> ("StageGrid");
		grid.viewCamera = Magnet (sceneName, 2).viewCamera.gameObject.AddComponent<UIDraggableCamera> ();
		grid.levelNum = Add<UILabel> ("LevelNum");
		// With no target set, a click sends OnOpenStageClick to the stage object itself. Its
		// children are StageBg, then StageNum at index 1, then the five stars.
		grid.opengame = Host.Prefab ("Stage");
		grid.opengame.AddComponent<UIButtonMessage> ().functionName = "OnOpenStageClick";
		grid.opengame.AddComponent<UIDragCamera> ();
		grid.opengame.AddComponent<Collider> ();
		Cs_loadgameclick click = grid.opengame.AddComponent<Cs_loadgameclick> ();
		Add<UISprite> ("StageBg", grid.opengame);
		Add<UILabel> ("StageNum", grid.opengame);
		UISprite[] stars = Stars (grid.opengame);
		click.image_01 = stars [0];
		click.image_02 = stars [1];
		click.image_03 = stars [2];
		click.image_04 = stars [3];
		click.image_05 = stars [4];
		grid.lockgame = Host.Prefab ("Locked");
		grid.lockgame.AddComponent<UIDragCamera> ();
		grid.parent = Obj ("Grid");
		grid.btnMessageTarget = grid.gameObject;
		// The not-started panel begins active, with its close and purchase buttons sending to the
		// grid's object.
		grid.notStart_panel = Obj ("NotStartPanel");
		Button ("close", grid.gameObject, "closepanel", grid.notStart_panel);
		Button ("purchase", grid.gameObject, "purchasegame", grid.notStart_panel);
	}
}
