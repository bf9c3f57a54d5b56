using UnityEngine;

/// <summary>
/// The Loading scene's script: loads levelName, which the screen before it has set.
/// </summary>
public class Loading : MonoBehaviour {
	public static string levelName;

	void Start () {
		Application.LoadLevel (levelName);
	}
}
