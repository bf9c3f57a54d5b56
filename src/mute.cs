/*
 * Click toggle for sound that reads the saved "muteon" flag and sets the global listener volume.
 * It leaves saving the new state to mute_sprite.
 */
using UnityEngine;

public class mute : MonoBehaviour {
	public static bool muted=false;
	public Texture2D muteTex;
	public Texture2D unMuteTex;
	void Start () 
	{	
			
	}
	
	void OnMouseDown()
	{
		print("OnMouseDown");
		if(PlayerPrefs.GetString("muteon")!="true")
		{

			muted=true;

			AudioListener.volume=0f;
			mute_sprite.Instance.ChangeTheDamnSprite();
		}
		else
		{
			muted=false;
			AudioListener.volume=1f;
			mute_sprite.Instance.ChangeTheDamnSprite();
		}
	}
}
