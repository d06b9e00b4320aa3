/*
 * Attaches pointer handling to UI GameObjects. Static Bind helpers find or add a component on the
 * target and store a callback in it. Unity's event system later calls that component's handlers,
 * which pass the GameObject to the stored callback. EventTriggerListener covers clicks,
 * enter/exit, selection and drags, and passes drags on to a parent ScrollRect. The nested
 * PressEvent, DoubleClickEvent and TwoFingerEvent components handle press state, double taps and
 * per-frame touch deltas. EventTriggerListener and PressEvent are also raycast filters, so
 * SetUseEvent can make an element ignore the pointer. Most Bind helpers assign rather than add, so
 * a later bind replaces the earlier callback.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 增加 eventTirgger 组件，自定义点击事件
/// </summary>
public class EventTriggerListener : EventTrigger, ICanvasRaycastFilter
{
    /// <summary>
    /// Callbacks that receive only the GameObject this component sits on; the overrides below skip
    /// any that is null.
    /// </summary>
    public VoidDelegate onClick;
    public VoidDelegate onEnter;
    public VoidDelegate onExit;
    public VoidDelegate onUp;
    public VoidDelegate onSelect;
    public VoidDelegate onUpdateSelect;
    public VoidDelegate onDragStart;
    public VoidDelegate onDraging;
    public VoidDelegate onDragEnd;
    public VoidDelegate onDrog;
    
    /// <summary>
    /// Callbacks that also receive the PointerEventData, so a handler can read the press and
    /// current positions or the drag delta.
    /// </summary>
    public EventDataDelegate onBeginDrag;
    public EventDataDelegate onEndDrag;
    public EventDataDelegate onDrag;
    public EventDataDelegate onClick2;

    /// <summary>
    /// ScrollRect that drag events are passed on to; if it is left unset, Start looks one up on
    /// this object or its parents.
    /// </summary>
    public ScrollRect sr;
    /// <summary>
    /// Largest distance in screen pixels between press and release that still counts as a click;
    /// the test is strictly less than 10.
    /// </summary>
    private const int CLICK_DIS = 10;
    /// <summary>
    /// When false, IsRaycastLocationValid rejects every raycast, so this element stops receiving
    /// pointer events.
    /// </summary>
    private bool isUse = true;

	public EventTriggerListener()
    {
        
    }

    /// <summary>
    /// get or auto add event listener on the gameObject
    /// </summary>
    public static EventTriggerListener Get(GameObject go)
    {
        // There is one listener per GameObject, and the single-event Bind helpers fill fields on
        // this same instance. Binds of different events therefore coexist, while a second bind of
        // the same event overwrites the first.
        EventTriggerListener listener = go.GetComponent<EventTriggerListener>();

        if (listener == null)
        {
            listener = go.AddComponent<EventTriggerListener>();
        }

        return listener;
    }

    /// <summary>
    /// 是否使用鼠标事件
    /// </summary>
    /// <param name="use"></param>
    public void SetUseEvent( bool use )
    {
        // Changes both raycast hits and, when a Button is present, its interactable state, so the
        // Button's disabled look follows.
        isUse = use;

        Button button = this.gameObject.GetComponent<Button>();
        if (button != null)
        {
            button.interactable = use;
        }
    }

    /// <summary>
    /// The canvas raycaster asks every ICanvasRaycastFilter on the object. Returning false lets the
    /// pointer pass through to whatever lies behind, whatever the position sp is.
    /// </summary>
    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        return isUse;
    }

    // Use this for initialization
    void Start()
    {
        // Runs once before the first frame. GetComponentInParent checks this GameObject first,
        // then its ancestors. If no ScrollRect is found, sr stays null and the drag forwarding
        // below does nothing.
        if (sr == null)
        {
            sr = GetComponentInParent<UnityEngine.UI.ScrollRect>();
        }
    }

    public override void OnBeginDrag(UnityEngine.EventSystems.PointerEventData eventData)
    {
        // Because this component handles drag events itself, the event system stops here and does
        // not bubble them to an enclosing ScrollRect. Forwarding keeps the list scrollable when a
        // drag starts on this element. The ScrollRect is called before the callback.
        if (sr != null)
        {
            this.sr.OnBeginDrag(eventData);
        }
        if (onBeginDrag != null) onBeginDrag(gameObject, eventData);
    }
    public override void OnEndDrag(UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (sr != null)
        {
            this.sr.OnEndDrag(eventData);
        }
        if (onEndDrag != null) onEndDrag(gameObject, eventData);
    }
    public override void OnDrag(UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (sr != null)
        {
            this.sr.OnDrag(eventData);
        }

        if (onDrag != null) onDrag(gameObject, eventData);
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        // Rejects releases that moved too far, so a drag that ends on the element is not a click.
        // For example, a press at (100,100) and a release at (106,108) are exactly 10 apart, which
        // is not below CLICK_DIS, so neither callback runs.
        if (Vector2.Distance(eventData.pressPosition, eventData.position) < CLICK_DIS)
        {
            // Both click callbacks may be bound at once; onClick runs first.
            if (onClick != null) onClick(gameObject);
            if (onClick2 != null) onClick2(gameObject, eventData);
        }
    }
    public override void OnPointerEnter(UnityEngine.EventSystems.PointerEventData eventData) { if (onEnter != null) onEnter(gameObject); }
    public override void OnPointerExit(UnityEngine.EventSystems.PointerEventData eventData) { if (onExit != null) onExit(gameObject); }
    /// <summary>
    /// Unity sends pointer-up to the object that received the pointer-down, even if the pointer has
    /// since moved off it.
    /// </summary>
    public override void OnPointerUp(UnityEngine.EventSystems.PointerEventData eventData) { if (onUp != null) onUp(gameObject); }
    public override void OnSelect(UnityEngine.EventSystems.BaseEventData eventData) { if (onSelect != null) onSelect(gameObject); }
    /// <summary>
    /// Unity sends this every frame while the object stays selected, so onUpdateSelect runs
    /// repeatedly, not once.
    /// </summary>
    public override void OnUpdateSelected(UnityEngine.EventSystems.BaseEventData eventData) { if (onUpdateSelect != null) onUpdateSelect(gameObject); }

    public static void BindOnBeginDrag(GameObject go, EventDataDelegate func)
    {
        // Replaces any earlier begin-drag callback; the ScrollRect forwarding in OnBeginDrag
        // happens whether or not one is bound.
        EventTriggerListener.Get(go).onBeginDrag = func;
    }

    public static void BindOnDrag(GameObject go, EventDataDelegate func)
    {
        EventTriggerListener.Get(go).onDrag = func;
    }

    public static void BindOnEndDrag(GameObject go, EventDataDelegate func)
    {
        EventTriggerListener.Get(go).onEndDrag = func;
    }

    /// <summary>
    /// 点击事件
    /// </summary>
    /// <param name="go"></param>
    /// <param name="function"></param>
    /// <returns></returns>
    public static Button BindClicked(GameObject go, VoidDelegate function)
    {
        // Clicks bound here go through the Button, not through this listener. The CLICK_DIS test
        // does not apply, and no EventTriggerListener is added.
        Button btn = go.GetComponent<Button>();
        if (btn == null)
            btn = go.AddComponent<Button>();

        if (function != null)
        {
            // AddListener accumulates, so two BindClicked calls with different functions make one
            // click call both. The lambda captures go, so the callback receives the bound object.
            btn.onClick.AddListener(() => {
                function(go);
            });
        }
        else {
            // Passing null unbinds: it removes every non-persistent listener on the Button,
            // including ones added outside this class.
            btn.onClick.RemoveAllListeners();
        }

        return btn;
    }

    public static void BindClickedNoButton(GameObject go, VoidDelegate func)
    {
        // Unlike BindClicked, no Button is added; clicks arrive through OnPointerClick and are
        // subject to the CLICK_DIS distance test.
        EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
        if (listener == null)
           listener=go.AddComponent<EventTriggerListener>();

        listener.onClick = func;
    }

    public static void BindClickedNoButton(GameObject go, EventDataDelegate func)
    {
        EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
        if (listener == null)
            listener = go.AddComponent<EventTriggerListener>();

        // Fills onClick2 rather than onClick, so both overloads can be bound at once and each
        // click runs both.
        listener.onClick2 = func;
    }

    /// <summary>
    /// Reports press state: the callback gets true on pointer-down and false on pointer-up. It also
    /// gets false on pointer-exit when isOtherEnterUnPress is set. With that flag on, leaving the
    /// element while pressed reports false at once, and the later pointer-up reports false again.
    /// </summary>
    public class PressEvent : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, ICanvasRaycastFilter, IPointerExitHandler
    {
        private PressDelegate m_DownFunction;
        private bool useEvent = true;
        private bool isOtherEnterUnPress = true;

        public void SetPressFunction(PressDelegate function, bool otherUnpress)
        {
            m_DownFunction = function;
            isOtherEnterUnPress = otherUnpress;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (m_DownFunction != null)
            {
                m_DownFunction(gameObject, true);
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (m_DownFunction != null)
            {
                m_DownFunction(this.gameObject, false);
            }
        }

        /// <summary>
        /// Works like the outer class's filter, but only raycast hits change; no Button is updated.
        /// </summary>
        public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
        {
            return useEvent;
        }

        public void SetUseEvent(bool isUse)
        {
            useEvent = isUse;
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            // Pointer-exit also fires when the pointer merely hovers away without a press, so with
            // the flag on the callback can get false with no earlier true.
            if (isOtherEnterUnPress && m_DownFunction != null)
            {
                m_DownFunction(this.gameObject, false);
            }
        }
    }

    /// <summary>
    /// 长按事件
    /// </summary>
    /// <param name="go"></param>
    /// <param name="function"></param>
    public static void BindPress(GameObject go, PressDelegate function, bool isOtherEnterUnPress = true)
    {
        // Reuses an existing PressEvent, so a second BindPress replaces both the callback and the
        // exit flag.
        PressEvent mEvent = go.GetComponent<PressEvent>();
        if (mEvent == null)
        {
            mEvent = go.AddComponent<PressEvent>();
        }

        mEvent.SetPressFunction(function, isOtherEnterUnPress);
    }

    /// <summary>
    /// 双击事件
    /// </summary>
    public class DoubleClickEvent : MonoBehaviour, IPointerDownHandler
    {
        /// <summary>
        /// Runs on the second press of a pair; the first press only starts the timer.
        /// </summary>
        private VoidDelegate doubleEvent;
        /// <summary>
        /// Seconds left in the double-tap window; any value at or below zero means no first press
        /// is pending.
        /// </summary>
        private float time = -1;
        public void OnPointerDown(PointerEventData eventData)
        {
            if (time <= 0) //没有计时
            {
                // 30 / 60 gives a 0.5-second window. A press at t=0 followed by one at t=0.4 fires
                // doubleEvent. A second press at t=0.6 finds time below zero and starts a new
                // window instead.
                time = 30 * 1f / 60;
            }
            else  //已经计时
            {
                if (doubleEvent != null)
                {
                    doubleEvent(gameObject);
                    // Resetting to -1 means a third quick press does not fire again; it starts a
                    // fresh window.
                    time = -1;
                }
            }
        }
        public void SetEvent(VoidDelegate e)
        {
            doubleEvent = e;
        }
        void LateUpdate()
        {
            // Counts the window down by frame time and stops once it drops below zero.
            if (time >= 0)
            {
                time -= Time.deltaTime;
            }
        }
    }
    /// <summary>
    /// The Button added here gets no listener; double clicks are detected by DoubleClickEvent's
    /// pointer-down handler. The component is returned so callers can rebind it with SetEvent.
    /// </summary>
    public static DoubleClickEvent BindDoubleClicked(GameObject go, VoidDelegate function, bool isButton = true)
    {
        if (isButton)
        {
            Button btn = go.GetComponent<Button>();
            if (btn == null)
            {
                btn = go.AddComponent<Button>();
            }
        }

        DoubleClickEvent doubleClicked = go.GetComponent<DoubleClickEvent>();
        if (doubleClicked == null)
        {
            doubleClicked = go.AddComponent<DoubleClickEvent>();
        }
        doubleClicked.SetEvent(function);

        return doubleClicked;
    }

    public static Toggle BindToggle(GameObject go, GameObject checkBox, ToggleDelegate function)
    {
        Toggle toggle = go.GetComponent<Toggle>();
        if (toggle == null)
        {
            toggle = go.AddComponent<Toggle>();
        }
        // Each call adds another listener. The callback runs before the checkbox object is shown
        // or hidden to match the new state b.
        toggle.onValueChanged.AddListener((b) => {
            function(go, b);

            if (checkBox != null)
            {
                checkBox.SetActive(b);
            }
            
        });
        return toggle;
    }

    public static void BindEnter(GameObject go, VoidDelegate function)
    {
        EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
        if (listener == null)
        {
            listener = go.AddComponent<EventTriggerListener>();
        }
        // Assigns rather than adds, replacing any earlier enter callback on the shared listener;
        // BindExit, BindSelect and BindUpdateSelected do the same for their fields.
        listener.onEnter = function;
    }

    public static void BindExit(GameObject go, VoidDelegate function)
    {
        EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
        if (listener == null)
        {
            listener = go.AddComponent<EventTriggerListener>();
        }
        listener.onExit = function;
    }

    public static void BindSelect(GameObject go, VoidDelegate function)
    {
        EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
        if (listener == null)
        {
            listener = go.AddComponent<EventTriggerListener>();
        }
        listener.onSelect = function;
    }

    public static void BindUpdateSelected(GameObject go, VoidDelegate function)
    {
        EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
        if (listener == null)
        {
            listener = go.AddComponent<EventTriggerListener>();
        }
        listener.onUpdateSelect = function;
    }

    /// <summary>
    /// 绑定单指和双指事件
    /// </summary>
    public static void BindFingerEvent(GameObject go, TouchDelegate one, TouchTwoFingerDelegate two, VoidDelegate none)
    {
        // Reuses an existing TwoFingerEvent. SetEvent replaces all three callbacks, so passing
        // null for one clears it.
        TwoFingerEvent fingerEvent = go.GetComponent<TwoFingerEvent>();
        if (fingerEvent == null)
        {
            fingerEvent = go.AddComponent<TwoFingerEvent>();
        }
        fingerEvent.SetEvent(one, two, none);
    }

    /// <summary>
    /// 按类型设置是否使用事件
    /// </summary>
    public static void SetUseEvent(GameObject go, UIEventType type, bool use)
    {
        // Only Normal and Press are handled. Any other type, or a GameObject without the matching
        // component, leaves everything unchanged.
        switch (type)
        {
            case UIEventType.Normal:
                EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
                if (listener != null)
                {
                    listener.SetUseEvent(use);
                }
                break;
            case UIEventType.Press:
                PressEvent pressEvent = go.GetComponent<PressEvent>();
                if (pressEvent != null)
                {
                    pressEvent.SetUseEvent(use);
                }
                break;
        }
    }

    /// <summary>
    /// 双指事件
    /// </summary>
    public class TwoFingerEvent : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        /// <summary>
        /// UP is the first member, so a new TwoFingerEvent starts in UP and reports m_NoneEvent
        /// every frame until it is first pressed.
        /// </summary>
        public enum Touch
        {
            UP,
            USE
        }
        private Touch m_touch;
        private VoidDelegate m_NoneEvent;
        private TouchDelegate m_OneFinger;
        private TouchTwoFingerDelegate m_TwoFinger;
        private Vector3 windowTouchV;
        /// <summary>
        /// Touch indices of the left and right finger, chosen on the first two-finger frame after a
        /// press; -1 means not yet chosen.
        /// </summary>
        private int leftIndex = -1;
        private int rightIndex = -1;
        private int pressCount;

        public void SetEvent(TouchDelegate one, TouchTwoFingerDelegate two, VoidDelegate upevent = null)
        {
            m_OneFinger = one;
            m_TwoFinger = two;
            m_NoneEvent = upevent;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            // Any pointer-down on the element switches LateUpdate to per-frame finger reporting.
            m_touch = Touch.USE;
            // A first finger starts the count afresh; each further finger on the element adds to
            // it.
            pressCount = Input.touchCount > 1 ? pressCount + 1 : 1;
            leftIndex = -1;
            rightIndex = -1;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            // Each finger on the element is pressed and lifted on its own; the touch ends with the
            // last.
            if (--pressCount <= 0)
            {
                m_touch = Touch.UP;
            }
        }

        /// <summary>
        /// If m_touch is USE but no touch is on screen, as with mouse input, no callback runs that
        /// frame.
        /// </summary>
        public void LateUpdate()
        {
            // While no finger is on the element, the none callback runs every frame, not only once
            // on release.
            if (m_touch == Touch.UP)  // 没有手指事件了
            {
                if (m_NoneEvent !=null)
                {
                    m_NoneEvent(this.gameObject);
                }
                
            }
            
            else if (Input.touchCount == 1 ) // 只有一个手指事件
            {
                if (m_OneFinger != null)
                {
                    // Input.touchCount counts every touch on screen, not only those on this
                    // element. The delta is negated, so a finger moving right by 5 pixels reports
                    // x = -5.
                    m_OneFinger(this.gameObject,  -Input.GetTouch(0).deltaPosition);
                }
                
            }
            else if (Input.touchCount >= 2) //有两个以上手指的事件
            {
                if (leftIndex == -1) {
                    // Fingers are ordered by x. Touches at x=300 (index 0) and x=120 (index 1)
                    // give leftIndex 1 and rightIndex 0. The choice holds for the rest of the
                    // press, even if the fingers cross.
                    if (Input.GetTouch(0).position.x <= Input.GetTouch(1).position.x)
                    {
                        leftIndex = 0;
                        rightIndex = 1;
                    }
                    else {
                        leftIndex = 1;
                        rightIndex = 0;
                    }
                }

                if (m_TwoFinger != null)
                {
                    m_TwoFinger(this.gameObject, -Input.GetTouch(leftIndex).deltaPosition, -Input.GetTouch(rightIndex).deltaPosition);
                }
            }

        }
    }
}


