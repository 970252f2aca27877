using UnityEngine;

/// <summary>
/// Holds integer fields x, y, z and c set from outside; it has no behaviour of its own.
/// </summary>
public class Cs_SubCube : MonoBehaviour {

	public int x;
	public int y;
	public int z;
	public int c;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

}
