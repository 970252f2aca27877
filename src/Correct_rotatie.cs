/*
 * Tracks whether the mouse is held on this object: a press sets flag, and a release clears it and
 * zeroes the stored drag angles.
 */
using UnityEngine;

[System.Serializable]
public class Correct_rotatie : MonoBehaviour
{
		public bool flag = false;
		public GameObject target_Object;
		float xDeg;
		float yDeg;
		public int speed = 50;
		public int friction = 1;
		public int lerpSpeed = 2;

		// Use this for initialization
		public virtual void Start ()
		{
			
		}


		// Update is called once per frame
		public virtual void Update ()
		{
			
		}

		public virtual void OnMouseDown ()
		{
			flag = true;
		}

		public virtual void OnMouseUp ()
		{
			flag = false;
			xDeg = 0;
			yDeg = 0;
			Debug.Log ("mouse up");

		}
}
