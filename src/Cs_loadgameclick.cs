/*
 * Stage button: a mouse press saves its target stage and loads the main scene. Init draws up to
 * five stars from a score, one star per 20 points.
 */
using UnityEngine;

public class Cs_loadgameclick : MonoBehaviour {
	public int targetstage;
	
	public UILabel lblStage;
	public UILabel lblScore;
	
	private Cs_LevelMgr levelmgr;
	public static int curstage;
	public static int curlevel = 1;
	
	public UIAtlas aAtlas;
	public UISprite image_01;
	public UISprite image_02;
	public UISprite image_03;
	public UISprite image_04;
	public UISprite image_05;
	private UISprite[] images = new UISprite[5];
	
	// Use this for initialization
	void Start () {	
		levelmgr = Cs_LevelMgr.getInstance();
		curlevel = levelmgr.getCurLevel();
		curstage = levelmgr.getTargetStage();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnMouseDown(){
	   	Debug.Log ("game click!");
		PlayerPrefs.SetInt("TargetStage", targetstage);
		Application.LoadLevel("main");
	}
	
	public void init(int stage, int score){
		targetstage = stage;
		
		images [0] = image_01;
		images [1] = image_02;
		images [2] = image_03;
		images [3] = image_04;
		images [4] = image_05;
		
		if(score > 0){
			for(int i=0; i<images.Length; i++){
				
				// Index (score-1)/20 is the last star drawn, so 1 to 20 points show one star and
				// 100 shows five.
				if(i > (score-1)/20 )
					break;
				
				
				// A last star with 1 to 10 leftover points is drawn half filled: 50 gives two full
				// stars and a half, while 55 gives three full.
				if(i == score/20 && score%20 > 0 && score%20 <= 10){
					images[i].spriteName = "favorites_selected_50";
				}else{
					images[i].spriteName = "favorites_selected";
				}
			}
		}
	}
}
