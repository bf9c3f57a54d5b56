/// <summary>
/// A callback with no parameters
/// </summary>
public delegate void OnEndCallback();

/// <summary>
/// Which transform component a tween acts on.
/// </summary>
public enum TransformProperty
{
    POSITION,
    ROTATION,
    SCALE
}

/// <summary>
/// How path end points are handled.
/// </summary>
public enum eEndPointsMode
{
    AUTO,
    AUTOCLOSED,
    EXPLICIT
}

public enum eOrientationMode
{
    NODE,
    TANGENT
}

public enum eWrapMode
{
    ONCE,
    LOOP
}
