/*
 * Handles the game screen's button callbacks and the Back key, moving between scenes and pausing
 * through Time.timeScale. Play actions go to the GameData instance found at Start, while mode and
 * stage changes use GameData's static members.
 */
using UnityEngine;


public class Cs_ButtonMgr : MonoBehaviour {
	
	GameData     gd;
	
	public    GameObject    gameover;
	public    GameObject    Pause_panel;
	
	
	// Use this for initialization
	void Start () {
		// Needs a scene object named GameData with a GameData component, as gd serves axis, undo
		// and retry.
		gd = GameObject.Find("GameData").GetComponent("GameData") as GameData;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Back (Escape) loads "loadgameEx" in any state; a pause's frozen time is not carried over.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Time.timeScale = 1;
			Application.LoadLevel("loadgameEx");

		}
		
	}
	
	public void NextGame()
	{
		GameData.Gameinit();
		
		GameData.NextStage();
		Application.LoadLevel("main"); 
	}
	
	public void OnclickPlus()
	{
		GameData.addmode = true;
	
	}
	
	public void OnclickMinus()
	{
		
		GameData.addmode = false;
		
	}
	
	public void OnclickAxis() 
	{
		
		gd.SetstartTime();
	}
	
	public void OnclickPause()
	{
		// Pause and undo act only while gamestate is START.
		if(GameData.gamestate != STATE.START) return;
		Pause_panel.SetActive(true);
		Time.timeScale = 0;
		
	}
	
	public void OnclickUndo()
	{
		if(GameData.gamestate != STATE.START) return;
		gd.UndoCube();
	}
	

	public void OnclickResume()
	{
		
		Pause_panel.SetActive(false);
		
		Time.timeScale = 1;
	}
	
	public void OnclickMenu()
	{
		// Time is restored before leaving, as pausing sets it to 0.
		Time.timeScale = 1;
		Application.LoadLevel("menu");
	}
	
	
	public void clicktest()
	{
		Debug.Log("click test");
	}
	
	public void Retry()
	{
		Debug.Log("retry");
		
		gameover.SetActive(false);
		
		gd.ReStart();
		
		GameData.Gameinit();
		
		gd.CurStage();
		
		Application.LoadLevel("main");
		
	}
	
}
