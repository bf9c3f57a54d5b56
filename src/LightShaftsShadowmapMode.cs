/// <summary>
/// Lists two shadowmap modes, Dynamic and Static, with implicit values zero and one.
/// </summary>
public enum LightShaftsShadowmapMode
{
	Dynamic,
	Static
}
