/*
 * Turns short clicks on a cube into edits of the player's shape. A raycast from the mouse finds
 * which tagged face was hit, and a copy of the cube is placed one grid step beyond it, with its
 * coordinates appended to GameData.mycube, cube_count raised and the player's bounds widened. Once
 * the count reaches correct_count, check_correct compares mycube with the answer in
 * GameData.cube_array under each rotation and sets the shared state to CLEAR or GAMEOVER. OnGUI
 * then turns that state into a clear or game-over menu.
 */
using UnityEngine;

[System.Serializable]
public class panel : MonoBehaviour
{
		/// <summary>
		/// Copied for each placement and, in minus mode, removed; the copy starts from this cube's
		/// position, rotation and SubCube coordinates.
		/// </summary>
		public GameObject cube;
		/// <summary>
		/// Receives each placed cube as a child, which is where GameData.UndoCube looks for the
		/// last one.
		/// </summary>
		public GameObject MainObject;
		// The clear screen's object, activated when the answer is judged right.
		public GameObject ClearScreen;
		public bool mousepos;
		public bool mousedraging = false;

	void Start ()
	{
		// Gives OnMouseUp a press time from scene start even before the first real press.
		this.OnMouseDown ();
	}

	void Update ()
	{
	}

	public virtual void OnMouseDown ()
	{
		
		GameData.clicktime = Time.time;
	}

	public virtual void OnMouseUp ()
	{
		// A press held over 0.2 seconds counts as a drag and edits nothing; pressed at 3.00 and
		// released at 3.15, the 0.15 second gap lets the click through.
		if ((Time.time - GameData.clicktime) > 0.2f) {
			return;
		}

		// The shape is full once it holds as many cells as the answer; this test comes before the
		// mode test, so a full shape can't be shrunk either.
		if (GameData.cube_count >= GameData.correct_count) {
			return;
		}

		// In minus mode the click takes the clicked cube away instead.
		if (!GameData.addmode) {
			// GameData.RemoveCube never takes out mycube's first entry, so the origin cube
			// survives a minus click.
			GameData.RemoveCube (cube);
			return;
		}


		int[] posCube = new int[3];

		// The copy carries the clicked cube's coordinates in its own SubCube; x, y and z start
		// from them and then move one step.
		GameObject clone = (GameObject)Instantiate (this.cube, cube.transform.position, cube.transform.rotation);
		SubCube controller = (SubCube)clone.GetComponent ("SubCube");
		int x = controller.x;
		int y = controller.y;
		int z = controller.z;

		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		
		// Translate moves the copy one unit along its own axes, while the stored coordinate steps
		// along the grid axis the tag names, so a hit on the left face of (0,0,0) gives (-1,0,0).
		if (Physics.Raycast (ray, out hit, 100)) {

			switch (hit.collider.tag) {
			case "top": 
				clone.transform.Translate (Vector3.up);
				y++;
				break;
			case "left": 
				clone.transform.Translate (Vector3.left);
				x--;
				break;
			case "right": 
				clone.transform.Translate (Vector3.right);
				x++;
				break;
			case "front": 
				clone.transform.Translate (Vector3.forward);
				z++;
				break;
			case "bottom": 
				clone.transform.Translate (Vector3.down);
				y--;
				break;
			case "back": 
				clone.transform.Translate (Vector3.back);
				z--;
				break;

			}
			
		}
		// Written back so a later click on this copy starts from its own cell.
		controller.x = x;
		controller.y = y;
		controller.z = z;

		clone.transform.parent = MainObject.transform;

		posCube [0] = x;
		posCube [1] = y;
		posCube [2] = z;
		
		// Entry 0 is the origin added by GameData.Start, and placements append in order, which
		// UndoCube relies on to find the newest.
		GameData.mycube.Add (posCube);
		GameData.cube_count++;

		// Bounds only widen here; RemoveCube recomputes them from mycube. They start at 0 because
		// the origin sits at (0,0,0).
		if (GameData.my_min_x > x)
			GameData.my_min_x = x;

		if (GameData.my_min_y > y)
			GameData.my_min_y = y;

		if (GameData.my_min_z > z)
			GameData.my_min_z = z;

		if (GameData.my_max_x < x)
			GameData.my_max_x = x;

		if (GameData.my_max_y < y)
			GameData.my_max_y = y;
		
		if (GameData.my_max_z < z)
			GameData.my_max_z = z;


		// The origin counts as one, so with correct_count 5 the fourth placement triggers the
		// judgement, and the guard above then blocks further edits.
		if (GameData.cube_count == GameData.correct_count) {
			
			Debug.Log (GameData.correct_count + "개를 생성하였습니다.");

			if (check_correct ()) {
				Debug.Log ("정답입니다.");
				// The state leaves START before scoring, so GameData's clock is frozen and
				// setStarScore reads the time left at this moment; an object named "GameData" must
				// be in the scene.
				GameData.gamestate = STATE.CLEAR;
				GameObject.Find ("GameData").GetComponent<GameData> ().setStarScore ();
				ClearScreen.SetActive (true);
			} else {
				Debug.Log ("오답입니다.");
				GameData.gamestate = STATE.GAMEOVER;
			}
		}
		
	}

	void OnGUI ()
	{

		// RETRY and MENU set timeScale back to 1, which Cube's pause box sets to 0, and clear
		// GameData's static lists and bounds with Gameinit before loading.
		if (GameData.gamestate == STATE.GAMEOVER) {
			
			
			GUI.Label (new Rect (Screen.width * 0.5f - 100, Screen.height * 0.5f - 60, 200, 80), "GAME OVER", "button");
			if (GUI.Button (new Rect (Screen.width * 0.5f - 50, Screen.height * 0.5f + 40, 100, 40), "RETRY")) {
				
				Time.timeScale = 1;

				GameData.Gameinit ();
				
				Application.LoadLevel ("main");
				GameData.gamestate = STATE.START;

				
			} else if (GUI.Button (new Rect (Screen.width * 0.5f - 50, Screen.height * 0.5f + 90, 100, 40), "MENU")) {
				Time.timeScale = 1;
				GameData.Gameinit ();

				Application.LoadLevel ("menu");

			} else if (GUI.Button (new Rect (Screen.width * 0.5f - 50, Screen.height * 0.5f + 140, 100, 40), "QUIT")) {
				Application.Quit ();
			}
			
		}


		// NEXT and MENU both call NextStage, so the next round's answer has one more cube
		// (correct_count 5 becomes 6), and oneshot and NoHint start true again.
		if (GameData.gamestate == STATE.CLEAR) {
			
			GUI.Label (new Rect (Screen.width * 0.5f - 100, Screen.height * 0.5f - 20, 200, 40), "GAME CLEAR", "button");
			if (GUI.Button (new Rect (Screen.width * 0.5f - 100, Screen.height * 0.5f + 40, 60, 40), "NEXT\t")) {
				
				Time.timeScale = 1;
				
				//NextStage 버튼으로
				GameData.Gameinit ();
				GameData.NextStage ();

				Application.LoadLevel ("main");
				GameData.gamestate = STATE.START;


			}

			if (GUI.Button (new Rect (Screen.width * 0.5f - 40, Screen.height * 0.5f + 40, 60, 40), "MENU")) {
				
				Time.timeScale = 1;
				
				GameData.Gameinit ();
				GameData.NextStage ();
				
				Application.LoadLevel ("menu");
				GameData.gamestate = STATE.START;

			}
		}

		
	}

	//정답 체크 함수, 90도 전환.

	public virtual void rotate_test ()
	{
		// Logs a cell at least as large as the running pick in all three coordinates. It then
		// turns each cell of mycube +90 degrees about x, (x,y,z) to (x,-z,y), editing mycube's
		// arrays themselves, and logs the pick again.
		int i = 0;
		int[] temp = null;
		int[] my_max_cube = (int[])GameData.mycube [0];
		for (i = 0; i < GameData.mycube.Count; ++i) {
			temp = (int[])GameData.mycube [i];
			if (temp [0] >= my_max_cube [0] && temp [1] >= my_max_cube [1] && temp [2] >= my_max_cube [2]) {
				my_max_cube = temp;
			}
		}
		
		Debug.Log ("my_max_cube[0]:" + my_max_cube [0]);
		Debug.Log ("my_max_cube[1]:" + my_max_cube [1]);
		Debug.Log ("my_max_cube[2]:" + my_max_cube [2]);
		

		
		Debug.Log ("x 축 기준 +90");
		int[] rotated = null;
		int swapped = 0;
		for (i = 0; i < GameData.mycube.Count; ++i) {
			rotated = (int[])GameData.mycube [i];
			swapped = rotated [1];
			rotated [1] = -rotated [2];
			rotated [2] = swapped;
		}

		my_max_cube = (int[])GameData.mycube [0];
		for (i = 0; i < GameData.mycube.Count; ++i) {
			temp = (int[])GameData.mycube [i];
			if (temp [0] >= my_max_cube [0] && temp [1] >= my_max_cube [1] && temp [2] >= my_max_cube [2]) {
				my_max_cube = temp;
			}
		}
		
		Debug.Log ("my_max_cube[0]:" + my_max_cube [0]);
		Debug.Log ("my_max_cube[1]:" + my_max_cube [1]);
		Debug.Log ("my_max_cube[2]:" + my_max_cube [2]);
	}

	public virtual bool check_correct ()
	{
		int i = 0;

		for (i = 0; i < GameData.mycube.Count; i++) {

			int[] temp = (int[])GameData.mycube [i];
			int[] tmp = (int[])GameData.cube_array [i];

			Debug.Log ("1내꺼 x:" + temp [0] + "y:" + temp [1] + "z:" + temp [2]);

			Debug.Log ("1정답 x:" + tmp [0] + "y:" + tmp [1] + "z:" + tmp [2]);
		}
		
		
		
		// Side lengths of each shape's bounding box, 1 plus max minus min; a player x range of -1
		// to 2 gives 4.
		int blx = 1 + GameData.my_max_x - GameData.my_min_x;
		int bly = 1 + GameData.my_max_y - GameData.my_min_y;
		int blz = 1 + GameData.my_max_z - GameData.my_min_z;
		
		int slx = 1 + GameData.max_x - GameData.min_x;
		int sly = 1 + GameData.max_y - GameData.min_y;
		int slz = 1 + GameData.max_z - GameData.min_z;
		
		
		Debug.Log ("mylengthx" + blx);
		Debug.Log ("mylengthy" + bly);
		Debug.Log ("mylengthz" + blz);
		
		Debug.Log ("slengthx" + slx);
		Debug.Log ("slengthy" + sly);
		Debug.Log ("slengthz" + slz);
		
		
		// Each player length must equal one of the answer's three in any order, since a rotation
		// can exchange axes; a miss returns false before any rotation is tried.
		if ((blx != slx) && (blx != sly) && (blx != slz)) {
			Debug.Log ("x가 다틀림.");
			return false;
		}
		if ((bly != slx) && (bly != sly) && (bly != slz)) {
			Debug.Log ("y가 다틀림.");
			return false;
		}
		
		if ((blz != slx) && (blz != sly) && (blz != slz)) {
			Debug.Log ("z가 다틀림.");
			return false;
		}
		

		// Used only in the log below; the rotations are chosen from j.
		string direction = null;
		
		// After facings 0-2 the shape turns around y, after 3 y is brought into x, and after 4 x and y
		// flip. Together with the 4 turns, this visits every face.
		for (int j = 0; j < 6; j++) {
			
			if (j == 0 || j == 2)
				direction = "x";
			else if (j == 1 || j == 3)
				direction = "z";
			else
				direction = "y";
			
			Debug.Log ("현재면 " + direction);
			
			//x 축 기준으로만 회전
			
			//4번 회전.
			for (int turn = 0; turn < 4; turn++) {
				int offset_x = 0, offset_y = 0, offset_z = 0;
				
				// Both scans keep the lexicographically largest cell, comparing x, then y, then z,
				// so (1,1,-1) beats (1,0,2); the -10 triples are only starting values.
				int[] my_max_cube = new int[]{ -10, -10, -10 };
				int[] s_max_cube = new int[]{ -10, -10, -10 };
				
				int[] tp = null;
				int[] e = null;
				int[] s = null;
				int[] te = null;
				
				//my_max_cube는 최종회전한 큐브배열 중 max값.
				for (i = 0; i < GameData.mycube.Count; ++i) {
					tp = (int[])GameData.mycube [i];
					
					if (tp [0] > my_max_cube [0]) {
						my_max_cube = tp;
					} else if (tp [0] == my_max_cube [0]) {
						if (tp [1] > my_max_cube [1]) {
							my_max_cube = tp;
						} else if (tp [1] == my_max_cube [1] && tp [2] >= my_max_cube [2]) {
							my_max_cube = tp;
						}
					}
				}
				
				for (i = 0; i < GameData.cube_array.Count; ++i) {
					te = (int[])GameData.cube_array [i];
					
					if (te [0] > s_max_cube [0]) {
						s_max_cube = te;
					} else if (te [0] == s_max_cube [0]) {
						if (te [1] > s_max_cube [1]) {
							s_max_cube = te;
						} else if (te [1] == s_max_cube [1] && te [2] >= s_max_cube [2]) {
							s_max_cube = te;
						}
					}
				}

			
				Debug.Log ("my_max_cube[0]:" + my_max_cube [0]);
				Debug.Log ("my_max_cube[1]:" + my_max_cube [1]);
				Debug.Log ("my_max_cube[2]:" + my_max_cube [2]);
				
				Debug.Log ("s_max_cube[0]:" + s_max_cube [0]);
				Debug.Log ("s_max_cube[1]:" + s_max_cube [1]);
				Debug.Log ("s_max_cube[2]:" + s_max_cube [2]);
				
				
				// Shifting by the difference puts the player's largest cell on the answer's. Two
				// equal shapes in the same orientation share the same largest cell, so they then
				// overlap exactly; mine (0,2,1) and answer (1,0,1) give offset (1,-2,0).
				offset_x = s_max_cube [0] - my_max_cube [0];
				offset_y = s_max_cube [1] - my_max_cube [1];
				offset_z = s_max_cube [2] - my_max_cube [2];
				
				Debug.Log ("offset_x:" + offset_x);
				Debug.Log ("offset_y:" + offset_y);
				Debug.Log ("offset_z:" + offset_z);
				
				
				
				// This shift and each rotation below edit mycube's arrays in place, so each try
				// starts from the previous try's result.
				for (i = 0; i < GameData.mycube.Count; ++i) {
					s = (int[])GameData.mycube [i];
					s [0] = s [0] + offset_x;
					s [1] = s [1] + offset_y;
					s [2] = s [2] + offset_z;
				}
				
				for (i = 0; i < GameData.mycube.Count; ++i) {
					e = (int[])GameData.mycube [i];
					Debug.Log ("내꺼 x:" + e [0] + "y:" + e [1] + "z:" + e [2]);
				}
				
				
				
				// have becomes true only when the last player cell finds a match, which needs
				// every earlier cell to have matched; post only counts comparisons for the log.
				bool have = false;
				int post = 0;
				
				for (i = 0; i < GameData.mycube.Count; i++) {
					bool find = false;
					
					for (int j1 = 0; j1 < GameData.cube_array.Count; j1++) {
						post = post + 1;
						int[] temp_correct = (int[])GameData.cube_array [j1];
						int[] mine = (int[])GameData.mycube [i];
						
						
						if (temp_correct [0] == mine [0] && temp_correct [1] == mine [1] && temp_correct [2] == mine [2]) {
							
							find = true;
							Debug.Log ("내 큐브 " + i + "번째 " + post + "에서 맞음 ");
							if (i == GameData.mycube.Count - 1) {
								
								have = true;
							}
							break;
						}
					}
					
					if (find)
						continue;
					have = false;
					break;
					
				}
				
				// A miss turns the shape +90 degrees about x, (x,y,z) to (x,-z,y), so (0,1,0)
				// becomes (0,0,1); four turns bring it back to where this facing began.
				if (!have) {
					int[] rotated ;
					int changevariable;
					Debug.Log ("x 축 기준 +90 " + turn + "번째");
					//x 축 회전 y<->z
					for (int k = 0; k < GameData.mycube.Count; k++) {
						rotated = (int[])GameData.mycube [k];
						
						changevariable = rotated [1];
						rotated [1] = -rotated [2];
						rotated [2] = changevariable;
					}
				} else {
					//정답자.
					return true;
				}

			
			}
			
			//x 축 -> 다른 방향 전환
			int[] pp ;
			int swapped;
			switch (j) {
				
			// Facings 0 to 2 end with a quarter turn about y, (x,y,z) to (-z,y,x), so (1,0,0)
			// becomes (0,0,1).
			case 0:
			case 1:
			case 2:
				Debug.Log ("x->z 축 변환 +90");
				
				//x -> z 축 회전
				for (i = 0; i < GameData.mycube.Count; i++) {
					pp = (int[])GameData.mycube [i];
					
					//+-바꾸기.
					swapped = pp [0];
					pp [0] = -pp [2];
					pp [2] = swapped;
				}
				break;
				
			// Maps (x,y,z) to (-y,x,z), a quarter turn about z.
			case 3:
				Debug.Log ("x->y 축 변환 +90");
				

				for (i = 0; i < GameData.mycube.Count; i++) {
					pp = (int[])GameData.mycube [i];
					
					//+-바꾸기.
					swapped = pp [0];
					pp [0] = -pp [1];
					pp [1] = swapped;
				}
				
				break;
			// Both x and y change sign, a half turn about z; facing 5 adds no turn, and the loop
			// then ends.
			case 4:
				Debug.Log ("x->y 축 변환 +180");
					
					for (i = 0; i < GameData.mycube.Count; i++) {
					pp = (int[])GameData.mycube [i];
					
						//+-바꾸기.
						pp [0] = -pp [0];
						pp [1] = -pp [1];
					}
				break;
			}
			
		}
		
		// Reached only when none of the 24 orientations lined up cell for cell.
		return false;
	}
}
