using UnityEngine;

public class Cs_CameraSizeControl : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		camera.orthographic = true;
		// Only widths 480 to 799 get size 2; others keep the existing size.
		if(Screen.width >= 480 && Screen.width < 800)
		{
			camera.orthographicSize =2f;
		}
	}
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
