/*
 * Each frame, shows the current level's background by picking that level's atlas and sprite.
 */
using UnityEngine;

public class Cs_BgMgr : MonoBehaviour {

	public UIAtlas[]	lvlatlas;
	public UISprite		mainSprite;
	
	Cs_LevelMgr 		levelmgr;
	
	int selectedlevel;
	
	void Start () {
		levelmgr = Cs_LevelMgr.getInstance();
	}
	
	void Update () {
		selectedlevel = levelmgr.getCurLevel();
		// Levels start at 1, so level 3 reads lvlatlas[2] and sprite "bg3".
		mainSprite.atlas = lvlatlas[selectedlevel - 1]; 
		mainSprite.spriteName = "bg" + selectedlevel;
	}

}
