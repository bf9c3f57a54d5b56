using UnityEngine;

/// <summary>
/// Fits x positions and x scales, laid out for 1280 by 800, to the screen's aspect ratio.
/// </summary>
public static class UIResolutionSet
{
	static float widthFactor () {
		return ((float)Screen.width / Screen.height) / (1280f / 800f);
	}
	public static float newPosX (float x) {
		return x * widthFactor ();
	}
	public static float newScaleValue (float value) {
		return value * widthFactor ();
	}
}
