using UnityEngine;

[System.Serializable]
public class SubCube : MonoBehaviour
{
		/// <summary>
		/// Grid coordinates relative to the player's origin cube; OnMouseUp copies them into each
		/// clone and then advances them.
		/// </summary>
		public int x;
		public int y;
		public int z;

		// Use this for initialization
		void Start ()
		{
			
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
}
