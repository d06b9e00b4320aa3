/*
 * Callback type that receives a Unity GameObject and a boolean press flag.
 */
using UnityEngine;
 
public delegate void PressDelegate(GameObject go, bool press);
