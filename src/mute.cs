using UnityEngine;

public class mute : MonoBehaviour {
	public static bool mute1=false;
	public Texture2D muteTex;
	public Texture2D unMuteTex;
	void Start () 
	{	
			
	}
	
	/// <summary>
	/// Toggles sound on tap. The sprite swap also writes the saved muteon flag.
	/// </summary>
	void OnMouseDown()
	{
		print("OnMouseDown");
		if(PlayerPrefs.GetString("muteon")!="true")
		{

			mute1=true;

			AudioListener.volume=0f;
			mute_sprite.Instance.ChangeTheDamnSprite();
		}
		else
		{
			mute1=false;
			AudioListener.volume=1f;
			mute_sprite.Instance.ChangeTheDamnSprite();
		}
	}
}
