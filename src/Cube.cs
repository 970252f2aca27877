/*
 * Rotates this object while the left mouse button is held, with the drag summed into xDeg and yDeg
 * and reset on release. Holding the right button sets the shared GameData.pause. OnGUI then
 * freezes time and offers RESUME, which unfreezes it, or EXIT, which also loads the menu scene.
 */
using UnityEngine;

[System.Serializable]
public class Cube : MonoBehaviour
{
		public int speed = 5;
		public int friction = 1;
		public int lerpSpeed = 2;

		float xDeg;
		float yDeg;

		Quaternion fromRotation;
		Quaternion toRotation;

		public bool isMove;

		public Transform cube2;

		// Use this for initialization
		void Start ()
		{
			
		}

		// Update is called once per frame
		void Update ()
		{
	
			if (Input.GetMouseButton (0)) {
				
				// The angles are sums over the whole drag, so each frame's turn, angle times
				// deltaTime times 0.1, grows while the mouse keeps moving one way.
				xDeg -= Input.GetAxis ("Mouse X") * speed * friction;
				yDeg += Input.GetAxis ("Mouse Y") * speed * friction;

				transform.RotateAround (Vector3.right, yDeg * Time.deltaTime * 0.1f);
				transform.RotateAround (Vector3.up, xDeg * Time.deltaTime * 0.1f);
		}


		if (Input.GetMouseButtonUp (0)) {
			xDeg = 0;
			yDeg = 0;
				
				
		}
        
		if (Input.GetMouseButton (1)) {

			GameData.pause = true;
		}
		
	}

	void OnGUI ()
	{
		if (GameData.pause) {
			
				Time.timeScale = 0;
			
			GUI.Label (new Rect (Screen.width * 0.5f - 100, Screen.height * 0.5f - 40, 200, 80), "PAUSE", "button");
			if (GUI.Button (new Rect (Screen.width * 0.5f - 50, Screen.height * 0.5f + 40, 100, 40), "RESUME")) {
					GameData.pause = false;
					Time.timeScale = 1;
			} else if (GUI.Button (new Rect (Screen.width * 0.5f - 50, Screen.height * 0.5f + 90, 100, 40), "EXIT")) {
					GameData.pause= false;
					Time.timeScale = 1;
					Application.LoadLevel ("menu");
				}
			
				}
	}
}
