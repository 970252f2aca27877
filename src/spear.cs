using UnityEngine;

/// <summary>
/// Serializable lets Unity save these fields with the scene and show them in the Inspector.
/// </summary>
[System.Serializable]
public class spear : MonoBehaviour {
	
	public int x;
	public int y;
	public int z;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
