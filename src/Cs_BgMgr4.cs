using UnityEngine;

public class Cs_BgMgr4 : MonoBehaviour {

	public UIAtlas[] lvlatlas;
	public UISprite mainSprite;
	private Cs_LevelMgr4 levelmgr;
	private int selectedlevel;

	// Use this for initialization
	void Start () {
		levelmgr = Cs_LevelMgr4.getInstance();
	}
	
	// Update is called once per frame
	void Update () {
		selectedlevel = levelmgr.getCurLevel();
		// Levels start at 1, so lvlatlas needs at least as many entries as the highest level.
		mainSprite.atlas = lvlatlas[selectedlevel-1];
		mainSprite.spriteName = "bg" + selectedlevel;
	}
}
