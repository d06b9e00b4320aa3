/// <summary>
/// Touch input: the kinds of gesture a finger or a pair of fingers can make.
/// </summary>
public class EdenTouch
{
    public enum GestureType
    {
        None,
    }
}

/// <summary>
/// Base of the per-finger touch state (Finger).
/// </summary>
public class BaseFinger
{
}

/// <summary>
/// Base of the multi-finger gesture state (TwoFingerGesture).
/// </summary>
public class Gesture
{
}
