/*
 * Keeps the mute button's sprite and the saved "muteon" flag in step. Start restores volume and
 * sprite from the flag, and ChangeTheDamnSprite flips both whenever mute calls it.
 */
using UnityEngine;

public class mute_sprite : MonoBehaviour {
	public Sprite sprite1;
	public Sprite sprite2;
	public SpriteRenderer spriteRenderer;

	/// <summary>
	/// Assigned in Start, so mute's click handler needs this Start to have run first.
	/// </summary>
	public static mute_sprite Instance;
	// Use this for initialization
	void Start () {
		Instance=this;
		spriteRenderer=GetComponent<SpriteRenderer>();
		if(spriteRenderer.sprite==null){
			spriteRenderer.sprite=sprite1;
		}
		if(PlayerPrefs.GetString("muteon")=="true")
		{
			print("in muteeeeeeeeee");
			AudioListener.volume=0f;
			spriteRenderer.sprite=sprite2;
		}
		else
		{
			AudioListener.volume=1f;
			print("sounddddddddddd");
			spriteRenderer.sprite=sprite1;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0)){
			
		}
	}
	
	/// <summary>
	/// Chooses by the sprite shown, not by the saved flag: sprite1 means sound on, so it saves
	/// "true" and shows sprite2.
	/// </summary>
	public void ChangeTheDamnSprite(){
		if(spriteRenderer.sprite==sprite1){
			PlayerPrefs.SetString("muteon","true");
			spriteRenderer.sprite=sprite2;
		}
		else{
			PlayerPrefs.SetString("muteon","false");
			spriteRenderer.sprite=sprite1;
		}
	}
}
