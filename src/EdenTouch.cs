/*
 * Touch-input state holders: Finger adds a gesture type, a Unity touch phase and a tap count to
 * BaseFinger, and TwoFingerGesture keeps both finger ids with current and previous gesture,
 * distance, position, twist and pinch values.
 */
using UnityEngine;

public class Finger : BaseFinger
{
    public EdenTouch.GestureType gesture;
    public TouchPhase phase;
    public int tapCount = 0;
}

public class TwoFingerGesture : Gesture
{
    public int finger0;
    public int finger1;
    public EdenTouch.GestureType currentGesture = EdenTouch.GestureType.None;
    public EdenTouch.GestureType oldGesture = EdenTouch.GestureType.None;
    public float startDistance;
    public float fingerDistance;
    public float oldFingerDistance;
    public Vector2 oldStartPosition = Vector2.zero;
    public float lastTwistAngle = 0;
    public float lastPinch = 0;
}
