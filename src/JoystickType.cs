/// <summary>
/// Declares three joystick kinds named Fixed, Floating and Dynamic.
/// </summary>
public enum JoystickType { Fixed, Floating, Dynamic }
