/*
 * Level selection screen: Escape goes back to the GameSelect scene. Clicking a level button reads
 * the target level from the hovered object's stage item, saves it under both SelectedLevel and
 * Level, and loads loadgameEx.
 */
using UnityEngine;


public class Cs_SelectLevel : MonoBehaviour {	
	
	public UIDraggableCamera viewCamera;
	public GameObject opengame;
	public GameObject parent;
	public GameObject btnMessageTarget;
	public UILabel lblDeviceInfo;

	public UIAtlas mAtlas;
	


	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if( Input.GetKeyDown(KeyCode.Escape) ){
			        Application.LoadLevel("GameSelect");
			}
	}

	public void OnClickLevel()
	{
		Debug.Log ("Clicked " + UICamera.hoveredObject);
		Cs_Level1StageItem item = UICamera.hoveredObject.GetComponent("Cs_Level1StageItem") as Cs_Level1StageItem;
		Debug.Log ("targetLevel = " + item.targetLevel);
		// The stage grid reads SelectedLevel to pick which block of 30 stages it shows.
		PlayerPrefs.SetInt("SelectedLevel", item.targetLevel);
		PlayerPrefs.SetInt("Level", item.targetLevel);
		Application.LoadLevel("loadgameEx");
	}

	
}
