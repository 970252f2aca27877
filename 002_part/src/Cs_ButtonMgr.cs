using UnityEngine;


public class Cs_ButtonMgr : MonoBehaviour {
	
	Cs_GameData     gd;
	
	public    GameObject    gameover;
	public    GameObject    Pause_panel;
	
	
	// Use this for initialization
	void Start () {
		gd = GameObject.Find("GameData").GetComponent("Cs_GameData") as Cs_GameData;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Back (Escape) loads "loadgameEx" in any state, even while paused.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("loadgameEx");

		}
		
	}
	
	public void NextGame()
	{
		Cs_GameData.Gameinit();
		
		gd.NextStage();
		Application.LoadLevel("main"); 
	}
	
	public void OnclickPlus()
	{
		Cs_GameData.addmode = true;
	
	}
	
	public void OnclickMinus()
	{
		
		Cs_GameData.addmode = false;
		
	}
	
	public void OnclickAxis() 
	{
		
		gd.SetstartTime();
	}
	
	public void OnclickPause()
	{
		// Pause and undo work only while the state is START.
		if(Cs_GameData.gamestate != Cs_GameData.STATE.START) return;
		Pause_panel.SetActive(true);
		// Time stays frozen until Resume or Menu sets timeScale back to 1.
		Time.timeScale = 0;
		
	}
	
	public void OnclickUndo()
	{
		if(Cs_GameData.gamestate != Cs_GameData.STATE.START) return;
		gd.UndoCube();
	}
	

	public void OnclickResume()
	{
		
		Pause_panel.SetActive(false);
		
		Time.timeScale = 1;
	}
	
	public void OnclickMenu()
	{
		// timeScale carries over into the loaded scene, so it is reset first.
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
		
		Cs_GameData.Gameinit();
		
		gd.CurStage();
		
		Application.LoadLevel("main");
		
	}
	
}
