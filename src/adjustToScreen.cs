/*
 * Moves and optionally rescales its object once at Start through UIResolutionSet. The x position
 * is always remapped, and then either the x scale alone or both the x and y scales are remapped.
 */
using UnityEngine;

public class adjustToScreen : MonoBehaviour {
	public bool ShouldScale;
	public bool scalexy;
	
	void Awake ()
	{	
		
	}
	
	// Use this for initialization
	void Start () {
		transform.position = new Vector3 (UIResolutionSet.newPosX (transform.position.x), transform.position.y, transform.position.z);
		// ShouldScale wins when both flags are set, so scalexy only takes effect while ShouldScale
		// is false.
		if(ShouldScale)
		{ 
			transform.localScale = new Vector3(UIResolutionSet.newScaleValue(transform.localScale.x), transform.localScale.y, transform.localScale.z );
		}
		else if(scalexy)
		{
			transform.localScale = new Vector3(UIResolutionSet.newScaleValue(transform.localScale.x), UIResolutionSet.newScaleValue(transform.localScale.y), transform.localScale.z );
			
		}
	}
	
	
	void Update () {
	}
				
}
