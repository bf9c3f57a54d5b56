/// <summary>
/// The throttle's input; MobileControls holds one.
/// </summary>
public class InputController {
}
