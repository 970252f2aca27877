using UnityEngine;

/// <summary>
/// The player's place in game type 1: the level and stage picked, the clear count of each difficulty, and the
/// score constants. Cs_LevelMgr2-4 are the same under their game type's key prefix.
/// </summary>
public class Cs_LevelMgr {
	private static Cs_LevelMgr instance;
	protected string prefix;

	protected Cs_LevelMgr (string prefix) {
		this.prefix = prefix;
	}

	public static Cs_LevelMgr getInstance () {
		if (instance == null)
			instance = new Cs_LevelMgr ("");
		return instance;
	}

	public int getCurLevel () {
		return PlayerPrefs.GetInt (prefix + "SelectedLevel", 1);
	}

	public int getTargetStage () {
		return PlayerPrefs.GetInt (prefix + "TargetStage", 1);
	}

	/// <summary>
	/// Raises the clear count of the current difficulty (none counts as easy) to stage.
	/// </summary>
	public void clearStage (int stage) {
		string difficulty = PlayerPrefs.GetString ("Difficulty");
		string key = prefix + (difficulty == "" || difficulty == "E" ? "EasyClearStage" : difficulty == "N" ? "NormalClearStage" : "HardClearStage");
		if (PlayerPrefs.GetInt (key, 0) < stage)
			PlayerPrefs.SetInt (key, stage);
	}

	public int getStageBonus () { return 10; }
	public int getTimerBonus () { return 1; }
	public int getOneshotBonus () { return 5; }
	public int getNoHintBonus () { return 5; }
	// A bar of width 1 empties in 60 seconds.
	public float getTimebarspeed () { return 1f / 60; }
}
