using UnityEngine;

/// <summary>
/// Game type 3: the player taps correct_count cubes in order against the clock.
/// </summary>
public class Cs_GameData3 : MonoBehaviour {
	public static int correct_num = 0;
	public static int correct_count = 5;
	public static STATE gamestate = STATE.START;

	public GameObject clearPanel;
	public int maxTime = 30;
	private float startTime;

	void Start () {
		correct_num = 0;
		startTime = Time.time;
	}

	public int getMaxTime () {
		return maxTime;
	}

	// Whole seconds left, never below 0.
	public int getRemainTime () {
		return Mathf.Max (0, (int)(maxTime - (Time.time - startTime)));
	}

	public void setScore () {
		Cs_LevelMgr3 levelmgr = Cs_LevelMgr3.getInstance ();
		int score = levelmgr.getStageBonus () * levelmgr.getTargetStage () + levelmgr.getTimerBonus () * getRemainTime ();
		PlayerPrefs.SetInt ("totalscore", PlayerPrefs.GetInt ("totalscore", 0) + score);
	}

	public void clearStart () {
		clearPanel.SetActive (true);
	}
}
