using UnityEngine;

/// <summary>
/// The touch panel over the target: while started, a mouse drag turns the target shape the way Cs_Cube turns
/// the player's.
/// </summary>
public class Cs_HintMove : MonoBehaviour {
	public GameObject target;
	private bool isUpdate = true;
	private int pc_speed = 7;
	private float xDeg;
	private float yDeg;

	void Update () {
		if (!isUpdate)
			return;
		if (Input.GetMouseButton (0)) {
			xDeg -= Input.GetAxis ("Mouse X") * pc_speed;
			yDeg += Input.GetAxis ("Mouse Y") * pc_speed;
			target.transform.RotateAround (Vector3.right, yDeg * Time.deltaTime);
			target.transform.RotateAround (Vector3.up, xDeg * Time.deltaTime);
		}
		if (Input.GetMouseButtonUp (0)) {
			xDeg = 0;
			yDeg = 0;
		}
	}

	public void updateStop () {
		isUpdate = false;
	}

	public void updateStart () {
		isUpdate = true;
	}
}
