using UnityEngine;

/// <summary>
/// The stage button of game type 2: Cs_loadgameclick, but its click keeps the stage under GT2_TargetStage and
/// opens game type 2's scene.
/// </summary>
public class Cs_loadgameclick2 : Cs_loadgameclick {
	void OnMouseDown () {
		PlayerPrefs.SetInt ("GT2_TargetStage", targetstage);
		Application.LoadLevel ("main2");
	}
}
