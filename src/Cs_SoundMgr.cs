using UnityEngine;

public class Cs_SoundMgr : MonoBehaviour {

	public GameObject main_camera;
	public GameObject pref_cube;
	public GameObject gamedata;
	
	// Use this for initialization
	void Start () {

		// Sound defaults to on; only the exact string "off" mutes these three audio sources.
		string isSound = PlayerPrefs.GetString ("option_sound", "on");
		Debug.Log ("isSound:" + isSound);
		if (isSound == "off") {

			main_camera.audio.enabled = false;
			pref_cube.audio.enabled = false;
			gamedata.audio.enabled = false;

		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
