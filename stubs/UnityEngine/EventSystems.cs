// Stand-in for Unity's EventSystems: event data, the handler interfaces, EventTrigger with its
// entries, raycasters, and ExecuteEvents / EventSystem.Dispatch, which send a pointer event to a
// GameObject's handlers as the EventSystem does.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        /// <summary>
        /// The eventSystem argument is dropped here. Unity's BaseEventData keeps it to back members
        /// such as currentInputModule and selectedObject, which this stub lacks.
        /// </summary>
        public BaseEventData(EventSystem eventSystem)
        {
        }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }

        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }
        public Vector2 delta { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
        public BaseRaycaster module;
        public float distance;
        public Vector2 screenPosition;
        public int index;
        public int depth;
        public int sortingLayer;
        public int sortingOrder;
    }

    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
    public interface IUpdateSelectedHandler : IEventSystemHandler { void OnUpdateSelected(BaseEventData eventData); }

    public enum EventTriggerType
    {
        PointerEnter = 0,
        PointerExit = 1,
        PointerDown = 2,
        PointerUp = 3,
        PointerClick = 4,
        Drag = 5,
        Drop = 6,
        Scroll = 7,
        UpdateSelected = 8,
        Select = 9,
        Deselect = 10,
        Move = 11,
        InitializePotentialDrag = 12,
        BeginDrag = 13,
        EndDrag = 14,
        Submit = 15,
        Cancel = 16
    }

    /// <summary>
    /// Unity's EventTrigger also handles drop, scroll, deselect, move, initialize-potential-drag,
    /// submit and cancel. This stub implements only the ten handlers below, so entries with those
    /// other EventTriggerType values never run.
    /// </summary>
    public class EventTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler,
        IPointerClickHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, ISelectHandler, IUpdateSelectedHandler
    {
        public class TriggerEvent : UnityEvent<BaseEventData>
        {
        }

        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        private List<Entry> _triggers;

        public List<Entry> triggers
        {
            get { return _triggers ?? (_triggers = new List<Entry>()); }
        }

        private void Execute(EventTriggerType id, BaseEventData eventData)
        {
            foreach (Entry entry in triggers.ToArray())
            {
                if (entry.eventID == id && entry.callback != null)
                {
                    entry.callback.Invoke(eventData);
                }
            }
        }

        public virtual void OnPointerEnter(PointerEventData eventData) { Execute(EventTriggerType.PointerEnter, eventData); }
        public virtual void OnPointerExit(PointerEventData eventData) { Execute(EventTriggerType.PointerExit, eventData); }
        public virtual void OnPointerDown(PointerEventData eventData) { Execute(EventTriggerType.PointerDown, eventData); }
        public virtual void OnPointerUp(PointerEventData eventData) { Execute(EventTriggerType.PointerUp, eventData); }
        public virtual void OnPointerClick(PointerEventData eventData) { Execute(EventTriggerType.PointerClick, eventData); }
        public virtual void OnBeginDrag(PointerEventData eventData) { Execute(EventTriggerType.BeginDrag, eventData); }
        public virtual void OnDrag(PointerEventData eventData) { Execute(EventTriggerType.Drag, eventData); }
        public virtual void OnEndDrag(PointerEventData eventData) { Execute(EventTriggerType.EndDrag, eventData); }
        public virtual void OnSelect(BaseEventData eventData) { Execute(EventTriggerType.Select, eventData); }
        public virtual void OnUpdateSelected(BaseEventData eventData) { Execute(EventTriggerType.UpdateSelected, eventData); }
    }

    public abstract class BaseRaycaster : UnityEngine.UI.UIBehaviour
    {
        public abstract Camera eventCamera { get; }
        public abstract void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList);
    }

    public static class ExecuteEvents
    {
        /// <summary>Calls every enabled handler of type T on the object; false when it has none.</summary>
        public static bool Execute<T>(GameObject target, BaseEventData eventData, Action<T, BaseEventData> functor) where T : IEventSystemHandler
        {
            bool handled = false;
            // A null target throws here, whereas Unity's Execute returns false for a null or
            // inactive GameObject.
            foreach (T handler in target.GetComponents<T>())
            {
                var behaviour = handler as Behaviour;
                if (behaviour != null && !behaviour.isActiveAndEnabled)
                {
                    continue;
                }
                try
                {
                    functor(handler, eventData);
                }
                catch (Exception e)
                {
                    // Like Unity: the handler's exception is logged and the event goes on.
                    Debug.LogException(e);
                }
                handled = true;
            }
            return handled;
        }

        /// <summary>Sends the event to the first object from the target upwards that handles it.</summary>
        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, Action<T, BaseEventData> functor) where T : IEventSystemHandler
        {
            // A null root throws here, where Unity's ExecuteHierarchy returns null.
            for (Transform t = root.transform; t != null; t = t.parent)
            {
                if (Execute(t.gameObject, eventData, functor))
                {
                    return t.gameObject;
                }
            }
            return null;
        }

        /// <summary>
        /// Unity types these as ExecuteEvents.EventFunction&lt;T&gt;, not Action, and rejects wrong
        /// event data with an ArgumentException. Here the cast throws InvalidCastException, which
        /// Execute logs.
        /// </summary>
        public static readonly Action<IPointerDownHandler, BaseEventData> pointerDownHandler = (h, d) => h.OnPointerDown((PointerEventData)d);
        public static readonly Action<IPointerUpHandler, BaseEventData> pointerUpHandler = (h, d) => h.OnPointerUp((PointerEventData)d);
        public static readonly Action<IPointerClickHandler, BaseEventData> pointerClickHandler = (h, d) => h.OnPointerClick((PointerEventData)d);
        public static readonly Action<IPointerEnterHandler, BaseEventData> pointerEnterHandler = (h, d) => h.OnPointerEnter((PointerEventData)d);
        public static readonly Action<IPointerExitHandler, BaseEventData> pointerExitHandler = (h, d) => h.OnPointerExit((PointerEventData)d);
        public static readonly Action<IBeginDragHandler, BaseEventData> beginDragHandler = (h, d) => h.OnBeginDrag((PointerEventData)d);
        public static readonly Action<IDragHandler, BaseEventData> dragHandler = (h, d) => h.OnDrag((PointerEventData)d);
        public static readonly Action<IEndDragHandler, BaseEventData> endDragHandler = (h, d) => h.OnEndDrag((PointerEventData)d);
        public static readonly Action<ISelectHandler, BaseEventData> selectHandler = (h, d) => h.OnSelect(d);
        public static readonly Action<IUpdateSelectedHandler, BaseEventData> updateSelectedHandler = (h, d) => h.OnUpdateSelected(d);
    }

    public class EventSystem : UnityEngine.UI.UIBehaviour
    {
        public static EventSystem current { get; set; }

        /// <summary>A press and release at two points on the object, as a touch would make them.</summary>
        public static void Tap(GameObject target, Vector2 pressAt, Vector2 releaseAt)
        {
            // Unity's EventSystem has no Tap. Here no raycast is made: down, up and click all go
            // up the hierarchy from the same target, with no drag events.
            var data = new PointerEventData(current) { position = pressAt, pressPosition = pressAt };
            ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerDownHandler);
            data.delta = releaseAt - pressAt;
            data.position = releaseAt;
            ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerUpHandler);
            ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerClickHandler);
        }
    }
}
