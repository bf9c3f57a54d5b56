using UnityEngine;

public class moregamesBtn : MonoBehaviour {	
	GameObject count;
	GUIText countext;
	 GUITexture notification;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			downFun();
		}
	}
	
	void downFun()
	{
		// Every click is checked, but only one landing on this object's GUITexture opens more
		// games.
		if (guiTexture.HitTest (Input.mousePosition)) {
			GameConfigs.Instance.ShowMoreGames();
			Debug.Log("More");
		}
	}
}
