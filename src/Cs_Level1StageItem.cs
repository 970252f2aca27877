using UnityEngine;

/// <summary>
/// A level item of the level picker: the level it opens.
/// </summary>
public class Cs_Level1StageItem : MonoBehaviour {
	public int targetLevel;
}
