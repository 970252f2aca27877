using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameData : MonoBehaviour
{
		[System.NonSerialized]

		public static int cube_count = 1;
		/// <summary>
		/// The target shape's cube count, including the origin cube. It is never reset by Gameinit,
		/// so stages keep growing.
		/// </summary>
		public static int correct_count = 5;

		public GameObject cube;
		public GameObject Correct_Object;
		public static ArrayList cube_array = new ArrayList ();
		public static ArrayList mycube = new ArrayList ();

		public static  int min_x = 0, min_y = 0, min_z = 0;
		public static int max_x = 0, max_y = 0, max_z = 0;
		public static int my_min_x = 0, my_min_y = 0, my_min_z = 0;
		public static int my_max_x = 0, my_max_y = 0, my_max_z = 0;
		public static float clicktime;

		public int distance = 6;
		/// <summary>
		/// Start picks from all six with Random.Range(0, direction.Length), whose integer form excludes the bound.
		/// </summary>
		public static string[] direction = new string[]{ "x", "y", "z", "-x", "-y", "-z" };
		public static int curstage = 1;

		public static STATE gamestate = STATE.START;

		public static bool pause = false;

		public static bool gameover = false;
		public static bool gameclear = false;

		// Plus mode adds cubes, minus mode removes the clicked one.
		public static bool addmode = true;
		// Cleared without a retry, and without the hint.
		public static bool oneshot = true;
		public static bool NoHint = true;

		// The player's root, where the placed cubes hang.
		public GameObject MainObject;
		// The round's time limit in seconds.
		public int maxTime = 60;
		// The clock runs from startTime until the state leaves START; stopTime is its last reading in START.
		float startTime, stopTime;

		public static void NextStage ()
		{
			correct_count++;
			oneshot = true;
			NoHint = true;
		}

		public void SetstartTime ()
		{
			startTime = stopTime = Time.time;
		}

		void Update ()
		{
			if (gamestate == STATE.START)
				stopTime = Time.time;
		}

		/// <summary>
		/// Whole seconds left of the time limit, never below 0; they stop once the state leaves START.
		/// </summary>
		public int getRemainTime ()
		{
			return Mathf.Max (0, (int)(maxTime - ((gamestate == STATE.START ? Time.time : stopTime) - startTime)));
		}

		public void ReStart ()
		{
			Time.timeScale = 1;
			oneshot = false;
		}

		public void CurStage ()
		{
			gamestate = STATE.START;
		}

		public void increaseScore (int score)
		{
			PlayerPrefs.SetInt ("totalscore", getTotalScore () + score);
		}

		/// <summary>
		/// Stars for the cleared stage, 10 for each tenth of the time limit left or begun: the latest under
		/// "starscore", the best under "starscore<level>-<stage on its grid>".
		/// </summary>
		public void setStarScore ()
		{
			int score = (getRemainTime () * 10 + maxTime - 1) / maxTime * 10;
			int level = Cs_LevelMgr.getInstance ().getCurLevel ();
			string key = "starscore" + level + "-" + (Cs_LevelMgr.getInstance ().getTargetStage () - (level - 1) * 30);
			PlayerPrefs.SetInt ("starscore", score);
			if (PlayerPrefs.GetInt (key, 0) < score)
				PlayerPrefs.SetInt (key, score);
		}

		public int getTotalScore ()
		{
			return PlayerPrefs.GetInt ("totalscore", 0);
		}

		/// <summary>
		/// Removes the last placed cube; the origin stays.
		/// </summary>
		public void UndoCube ()
		{
			if (mycube.Count < 2)
				return;
			int[] last = (int[])mycube [mycube.Count - 1];
			for (int i = MainObject.transform.childCount - 1; i >= 0; i--) {
				SubCube placed = MainObject.transform.GetChild (i).GetComponent<SubCube> ();
				if (placed.x == last [0] && placed.y == last [1] && placed.z == last [2]) {
					RemoveCube (placed.gameObject);
					return;
				}
			}
		}

		/// <summary>
		/// Takes a placed cube out: its entry in mycube (never the origin's), its object, one from cube_count, and
		/// the player's bounds computed again.
		/// </summary>
		public static void RemoveCube (GameObject placed)
		{
			SubCube sub = placed.GetComponent<SubCube> ();
			for (int i = mycube.Count - 1; i > 0; i--) {
				int[] c = (int[])mycube [i];
				if (c [0] == sub.x && c [1] == sub.y && c [2] == sub.z) {
					mycube.RemoveAt (i);
					Destroy (placed);
					cube_count--;
					my_min_x = my_min_y = my_min_z = my_max_x = my_max_y = my_max_z = 0;
					foreach (int[] m in mycube) {
						my_min_x = Mathf.Min (my_min_x, m [0]);
						my_min_y = Mathf.Min (my_min_y, m [1]);
						my_min_z = Mathf.Min (my_min_z, m [2]);
						my_max_x = Mathf.Max (my_max_x, m [0]);
						my_max_y = Mathf.Max (my_max_y, m [1]);
						my_max_z = Mathf.Max (my_max_z, m [2]);
					}
					return;
				}
			}
		}

		/// <summary>
		/// Resets shape data, bounds and flags for a fresh round, but leaves correct_count and
		/// curstage alone so stage progress survives.
		/// </summary>
		public static void Gameinit ()
		{
			cube_count = 1;

			cube_array.Clear ();
			mycube.Clear ();

			min_x = 0;
			min_y = 0;
			min_z = 0;
			max_x = 0;
			max_y = 0;
			max_z = 0;

			my_min_x = 0;
			my_min_y = 0;
			my_min_z = 0;
			my_max_x = 0;
			my_max_y = 0;
			my_max_z = 0;


			pause = false;
			gameover = false;
			gameclear = false;
			
		}


		/// <summary>
		/// Builds the target as a random walk of unit steps from the origin, and never steps the
		/// same direction twice in a row.
		/// </summary>
		void Start ()
		{
			// A round reached through Back, the menu or the stage grid starts clean too.
			Gameinit ();
			CurStage ();
			SetstartTime ();
			int[] posObj = new int[3] ;
			int[] posObj2 = new int[3] ;
			mycube.Add (posObj);
			cube_array.Add (posObj2);



			int[] prevObj = new int[]{ posObj [0], posObj [1], posObj [2] };

			int curNum = 1;
			//prevdirection
			string prevdir = direction [Random.Range (0, direction.Length)];

			while (curNum < correct_count) {
				string new_dir = direction [Random.Range (0, direction.Length)];

				while (prevdir == new_dir)
					new_dir = direction [Random.Range (0, direction.Length)];

				prevdir = new_dir;

				//new dirction is new_dir

				switch (new_dir) {
				case "x":
					prevObj [0]++;
					break;
				case "y":
					prevObj [1]++;
					break;
				case "z":
					prevObj [2]++;
					break;
				case "-x":
					prevObj [0]--;
					break;
				case "-y":
					prevObj [1]--;
					break;
				case "-z":
					prevObj [2]--;
					break;
				}

				Debug.Log ("n:" + prevObj [0]);
				Debug.Log ("n:" + prevObj [1]);
				Debug.Log ("n:" + prevObj [2]);

				//curObj hardcopy; 

				int[] curObj = new int[]{ prevObj [0], prevObj [1], prevObj [2] };

				// On a duplicate, prevObj has already moved, so the walk continues from that
				// occupied cell without adding a cube; curNum does not advance, and the loop
				// retries.
				if (check_duple (curObj)) {

					continue;
				}


				if (min_x > curObj [0])
					min_x = curObj [0];
				
				if (min_y > curObj [1])
					min_y = curObj [1];
				
				if (min_z > curObj [2])
					min_z = curObj [2];
				
				if (max_x < curObj [0])
					max_x = curObj [0];
				
				if (max_y < curObj [1])
					max_y = curObj [1];
				
				if (max_z < curObj [2])
					max_z = curObj [2];


				cube_array.Add (curObj);

				Debug.Log (curObj [0] + " " + curObj [1] + " " + curObj [2]);

				float cox = Correct_Object.transform.position.x;
				float coy = Correct_Object.transform.position.y;
				float coz = Correct_Object.transform.position.z;

				// The origin cube is spawned once, on the first iteration. Every cube sits 4 units
				// in +z from Correct_Object.
				if (curNum == 1) {
					GameObject origin = (GameObject)Instantiate (cube, new Vector3 (cox, coy, coz + 4), cube.transform.rotation);
					origin.transform.parent = Correct_Object.transform;
				}
				GameObject clone = (GameObject)Instantiate (cube, new Vector3 (cox + curObj [0], coy + curObj [1], coz + curObj [2] + 4), cube.transform.rotation);

				clone.transform.parent = Correct_Object.transform;

				spear controller = (spear)clone.GetComponent ("spear");

				controller.x = curObj [0];
				controller.y = curObj [1];
				controller.z = curObj [2];


				curNum++;
			}

		}


		/// <summary>
		/// Linear scan of cube_array, which also holds the origin entry.
		/// </summary>
		public virtual bool check_duple (int[] temp_cube)
		{

			for (int i = 0; i < cube_array.Count; i++) {
				int[] temp_obj = (int[])cube_array [i];

				if (temp_obj [0] == temp_cube [0] && temp_obj [1] == temp_cube [1] && temp_obj [2] == temp_cube [2]) {
				
				
					Debug.Log ("중복 존재");
					return true; 
				}
			}
			return false;


		}

}
