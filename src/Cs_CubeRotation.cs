using UnityEngine;

public class Cs_CubeRotation : MonoBehaviour {
	public int rot_velocity = 100;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Spins about its own Y axis at rot_velocity degrees per second.
		transform.Rotate(new Vector3(0, Time.deltaTime*rot_velocity, 0),Space.Self);
			
	}
}
