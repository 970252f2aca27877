/*
 * Gets a persistent user id on first run. When the UserSeq preference is empty, it asks the cube
 * manager's user/getid call for an id and saves it as a string.
 */
using UnityEngine;

public class Cs_ServerData : MonoBehaviour {

	private Cs_CubeManager cubeMng;
	
	// Use this for initialization
	void Start () {
		
		Debug.Log ("init PlayerPrefs:" + PlayerPrefs.GetString ("UserSeq"));
		
		cubeMng = Cs_CubeManager.getInstance ();
		if (PlayerPrefs.GetString ("UserSeq") == null || PlayerPrefs.GetString ("UserSeq") == string.Empty) {
			if(cubeMng != null) {
				WWWResult wwwresult = cubeMng.POSTJson("user", "getid", null);
				long id = (long)wwwresult.data["id"];
				PlayerPrefs.SetString ("UserSeq", id.ToString());
				Debug.Log ("id = " + id);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
