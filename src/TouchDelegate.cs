/*
 * Touch callbacks for one Vector2 delta or two Vector2 arguments, plus UI event kinds.
 */
using UnityEngine;


public delegate void TouchDelegate(GameObject go, Vector2 delta);
public delegate void TouchTwoFingerDelegate (GameObject go, Vector2 left, Vector2 right);


public enum UIEventType{
    Normal,
    Press,
    Drag,
    Drop,
}
