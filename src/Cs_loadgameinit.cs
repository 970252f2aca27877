/*
 * Builds the selected level's 30-stage grid. The chosen difficulty's cleared-stage count decides
 * which stages get an open button and which a locked one, laid out as two blocks of five rows by
 * three. Open buttons carry their target stage and star score. Clicking one saves TargetStage and
 * loads the main scene, and Escape returns to loadgame1.
 */
using UnityEngine;

public class Cs_loadgameinit : MonoBehaviour {	
	public static int curlevel = 1;
	private int clearstage;	
	private string difficulty;
	private int level;
	
	public UIDraggableCamera viewCamera;
	public UILabel levelNum;
	public GameObject opengame;
	public GameObject lockgame;
	public GameObject parent;
	public GameObject btnMessageTarget;
	public GameObject notStart_panel;
	private bool firstopen = true;
	
	private int selectedLevel;
	
	private Cs_LevelMgr levelmgr;
	public static int curstage;
	
	private Cs_CubeManager cubeMng;

	
	// Use this for initialization
	void Start () {	
		cubeMng = Cs_CubeManager.getInstance ();

		selectedLevel = PlayerPrefs.GetInt("SelectedLevel", 1);
		levelNum.text = selectedLevel + string.Empty;
		
		levelmgr = Cs_LevelMgr.getInstance();
		curlevel = levelmgr.getCurLevel();
		curstage = levelmgr.getTargetStage();
		
		difficulty = PlayerPrefs.GetString("Difficulty");
		// No stored difficulty counts as easy, and any value other than E or N reads the hard
		// count.
		if(string.IsNullOrEmpty(difficulty)){
			difficulty = "E";
		}

		if(difficulty == "E"){
			clearstage = PlayerPrefs.GetInt("EasyClearStage", 0);
		}else if(difficulty == "N"){
			clearstage = PlayerPrefs.GetInt("NormalClearStage", 0);
		}else{
			clearstage = PlayerPrefs.GetInt("HardClearStage", 0);
		}

		// Counts full 30-stage blocks cleared: 45 cleared stages gives level 1, saved as Level 2.
		level = clearstage/30;
		Debug.Log("level = " + (level+1));
		PlayerPrefs.SetInt("Level",level+1);

		if(level < selectedLevel){
			firstopen = false;
		}
		Debug.Log("clearstage:"+clearstage);

		GameObject _button = null;
		float w_interval =0.13f;
		float h_interval =-0.1f;
		float firstposY = 2.95f;
		float scale = 0.23f;
		float w_interval2 =0.4f;
		
		for (int i=0;i<30;i++)
		{
			// A stage is open when its zero-based index is at most clearstage, so the stage after
			// the last cleared one is playable: clearstage 10 on level 1 opens stages 1 to 11.
			if(  (selectedLevel-1) * 30 + i <= clearstage ){
				// Three columns 0.13 apart, rows 0.1 lower starting from 2.95, and stages 16 to 30
				// shifted 0.4 right; i = 20 lands at x 0.66, y 2.85.
				_button = Instantiate(opengame, new Vector3( (i % 3 * w_interval) + i / 15 * w_interval2, (i % 15/3) * h_interval + firstposY ,0f), Quaternion.identity) as GameObject;
				string strdif = Cs_CubeManager.getFullDifficultyStr(difficulty);
				// Keyed by the level manager's current level and the stage's position 1 to 30, for
				// example starscore1-4.
				int starscore = PlayerPrefs.GetInt ("starscore" + curlevel + "-" + (i + 1), 0);
				Cs_loadgameclick item = _button.GetComponent("Cs_loadgameclick") as Cs_loadgameclick;
				// The button starts the stage it unlocks: stage i+1 of the selected level's block of 30.
				item.targetstage = (selectedLevel-1) * 30 + (i+1);
				item.init ((selectedLevel-1) * 30 + (i+1), starscore);
				Debug.Log((selectedLevel-1) * 30 + (i+1) + ", " + starscore);
				
				UIButtonMessage _btn_message = _button.GetComponent("UIButtonMessage") as UIButtonMessage;
				_btn_message.target = btnMessageTarget;
				_button.transform.GetChild(1).gameObject.GetComponent<UILabel>().text =  ""+(i+1);
				
				
			}else{
				_button = Instantiate(lockgame, new Vector3( (i % 3 *w_interval) + i / 15 * w_interval2, (i % 15/3) *h_interval + firstposY ,0f), Quaternion.identity) as GameObject;
			}
			// Every button, open or locked, is linked to the draggable view camera and parented
			// under the grid root at scale 0.23.
			UIDragCamera _drag_scene = _button.GetComponent("UIDragCamera") as UIDragCamera;
			_drag_scene.draggableCamera = viewCamera;
			_button.transform.parent = parent.transform;
			_button.transform.localScale = new Vector3(scale,scale,1f);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if( Input.GetKeyDown(KeyCode.Escape) ){
			        Application.LoadLevel("loadgame1");
			}
	}
	
	void NextButton(){
		
	}
	
	void PrevButton(){
		
	}
	
	void OnOpenStageClick(){
		
		Debug.Log ("Clicked " + UICamera.hoveredObject);
		Cs_loadgameclick item = UICamera.hoveredObject.GetComponent("Cs_loadgameclick") as Cs_loadgameclick;
		Debug.Log ("targetstage = " + item.targetstage);

		Debug.Log ("game click!");
		PlayerPrefs.SetInt("TargetStage", item.targetstage);
		Application.LoadLevel("main");
	}
	
	void closepanel(){
		notStart_panel.SetActive(false);
	}
	
	void purchasegame(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.pelraria.cube");
		notStart_panel.SetActive(false);
		
	}
	
}
