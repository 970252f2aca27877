/*
 * Draws four centred buttons on every GUI pass; LOAD GAME loads the "loadgame2" scene, the other
 * three load "main", and each sets the shared game state to START.
 */
using UnityEngine;

[System.Serializable]
public class GameMenu : MonoBehaviour
{

	void Start ()
	{
	}
	
	void Update ()
	{
		
	}

	void OnGUI ()
	{
		
		
			// Each button is offset from the screen centre, 60 pixels below the one before, so the
			// stack follows any window size.
			if (GUI.Button (new Rect (Screen.width * 0.5f - 40, Screen.height * 0.5f - 60, 200, 50), "START GAME")) {
				Application.LoadLevel ("main");
				GameData.gamestate = STATE.START;
			}
			

			
			if (GUI.Button (new Rect (Screen.width * 0.5f - 40, Screen.height * 0.5f, 200, 50), "LOAD GAME")) {
				Application.LoadLevel ("loadgame2");
				GameData.gamestate = STATE.START;
			}
						
			if (GUI.Button (new Rect (Screen.width * 0.5f - 40, Screen.height * 0.5f + 60, 200, 50), "HOW TO PLAY")) {
				Application.LoadLevel ("main");
				GameData.gamestate = STATE.START;
			}
			
			if (GUI.Button (new Rect (Screen.width * 0.5f - 40, Screen.height * 0.5f + 120, 200, 50), "RANKING")) {
				Application.LoadLevel ("main");
				GameData.gamestate = STATE.START;
			}
	}

	
}
