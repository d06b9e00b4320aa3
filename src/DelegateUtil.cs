/*
 * Declares the shared delegate types for task completion and UI pointer events. DelegateUtil
 * itself is empty.
 */
using UnityEngine;

public delegate void TaskFinishedHandler(bool stopped);

public delegate void VoidDelegate(GameObject go);
public delegate void EventDataDelegate(GameObject go, UnityEngine.EventSystems.PointerEventData eventData);

public class DelegateUtil
{
}
