/*
 * Callback type that receives a GameObject and a boolean value.
 */
using UnityEngine;
public delegate void ToggleDelegate(GameObject go, bool value);
