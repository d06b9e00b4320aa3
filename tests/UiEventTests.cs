/*
 * Exercises the UI event listener and button components by sending pointer, select and drag events
 * straight to bare GameObjects, as the event system would, and recording each callback's output in
 * the shared got list. Domain.Reload runs before and after every test. Dispose also empties
 * Input.touches because the finger test fills it. Frames advances the player loop so that
 * time-based behaviour can run between events: double-click windows, scale tweens and per-frame
 * finger tracking. Send builds a fresh PointerEventData carrying only a delta.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// EventTriggerListener and the button components, driven as the EventSystem drives them.
/// </summary>
public class UiEventTests : IDisposable
{
    /// <summary>
    /// Each callback appends a line here and tests compare the whole list in order, so the order of
    /// events is part of what is checked.
    /// </summary>
    private readonly List<string> got = new List<string>();

    public UiEventTests()
    {
        Domain.Reload();
    }

    public void Dispose()
    {
        Input.touches.Clear();
        Domain.Reload();
    }

    /// <summary>
    /// Runs count player-loop frames of dt seconds each; with the default 0.1 s, Frames(6) advances
    /// 0.6 s.
    /// </summary>
    private static void Frames(int count, float dt = 0.1f)
    {
        for (int i = 0; i < count; i++)
        {
            PlayerLoop.RunFrame(dt);
        }
    }

    /// <summary>
    /// Dispatches one event of type T directly to go through ExecuteEvents, with no raycast; the
    /// event data has a null event system and only delta set.
    /// </summary>
    private static void Send<T>(GameObject go, Action<T, BaseEventData> handler, Vector2 delta = default(Vector2)) where T : IEventSystemHandler
    {
        ExecuteEvents.Execute(go, new PointerEventData(null) { delta = delta }, handler);
    }

    [Fact]
    public void ClickCountsOnlyWhenReleasedWithinTenPixels()
    {
        var go = new GameObject("Btn");
        EventTriggerListener.BindClickedNoButton(go, g => got.Add("click " + g.name));
        EventTriggerListener.BindClickedNoButton(go, (g, e) => got.Add("click2 " + e.position));
        // The press at (100,100) and release at (106,107) are about 9.2 px apart (the square root
        // of 36 + 49), under ten, so both overloads fire and the second one receives the release
        // position.
        EventSystem.Tap(go, new Vector2(100, 100), new Vector2(106, 107));
        Assert.Equal(new[] { "click Btn", "click2 (106.0, 107.0)" }, got.ToArray());

        // A release exactly 10 px away on x is expected not to count, so the limit is strictly
        // below ten and the count stays at two.
        EventSystem.Tap(go, new Vector2(100, 100), new Vector2(110, 100));
        Assert.Equal(2, got.Count);
    }

    [Fact]
    public void BindClickedStacksListenersAndNullClearsThem()
    {
        var go = new GameObject("Btn");
        // BindClicked returns the Button it uses; the second call adds to the same Button, and
        // both listeners fire in bind order.
        Button button = EventTriggerListener.BindClicked(go, g => got.Add("first"));
        EventTriggerListener.BindClicked(go, g => got.Add("second"));
        EventSystem.Tap(go, Vector2.zero, Vector2.zero);
        Assert.Equal(new[] { "first", "second" }, got.ToArray());

        // Passing null is expected to clear the listeners while still returning the same Button,
        // so the next tap adds nothing.
        Assert.Same(button, EventTriggerListener.BindClicked(go, null));
        EventSystem.Tap(go, Vector2.zero, Vector2.zero);
        Assert.Equal(2, got.Count);
    }

    [Fact]
    public void PressReportsDownUpAndExit()
    {
        var go = new GameObject("Btn");
        // The bool is true on pointer down and false for the other events.
        EventTriggerListener.BindPress(go, (g, p) => got.Add(p ? "down" : "up"));
        Send(go, ExecuteEvents.pointerDownHandler);
        Send(go, ExecuteEvents.pointerUpHandler);
        // Pointer exit is reported as a release too, so a finger that slides off ends the press.
        Send(go, ExecuteEvents.pointerExitHandler);
        Assert.Equal(new[] { "down", "up", "up" }, got.ToArray());
    }

    [Fact]
    public void DoubleClickNeedsTheSecondPressWithinHalfASecond()
    {
        var go = new GameObject("Btn");
        EventTriggerListener.BindDoubleClicked(go, g => got.Add("double"));
        Frames(1);
        Send(go, ExecuteEvents.pointerDownHandler);
        // Two presses 0.2 s apart (two frames of 0.1 s) fall inside the half-second window and
        // give one double click.
        Frames(2);
        Send(go, ExecuteEvents.pointerDownHandler);
        Assert.Single(got);

        // This press comes at the same instant as the previous one, yet the count stays at one, so
        // a fired double does not pair with the next press; the following press comes 0.6 s later,
        // outside the window.
        Send(go, ExecuteEvents.pointerDownHandler);
        Frames(6);
        Send(go, ExecuteEvents.pointerDownHandler);
        Assert.Single(got);
    }

    [Fact]
    public void ToggleCallsBackAndShowsItsCheckBox()
    {
        var go = new GameObject("Toggle");
        var check = new GameObject("Check");
        // check is the box that is shown while the toggle is on; the callback receives the toggle
        // object and its new state.
        EventTriggerListener.BindToggle(go, check, (g, on) => got.Add(g.name + " " + on));
        // The first tap turns the toggle on and shows the box; the second turns it off and hides
        // it again.
        EventSystem.Tap(go, Vector2.zero, Vector2.zero);
        Assert.True(check.activeSelf);
        EventSystem.Tap(go, Vector2.zero, Vector2.zero);
        Assert.False(check.activeSelf);
        Assert.Equal(new[] { "Toggle True", "Toggle False" }, got.ToArray());
    }

    [Fact]
    public void EnterExitSelectAndUpdateSelectedReachTheirCallbacks()
    {
        var go = new GameObject("Item");
        EventTriggerListener.BindEnter(go, g => got.Add("enter"));
        EventTriggerListener.BindExit(go, g => got.Add("exit"));
        EventTriggerListener.BindSelect(go, g => got.Add("select"));
        EventTriggerListener.BindUpdateSelected(go, g => got.Add("update"));
        // Each event reaches only its own binding and triggers no other, so exactly four lines
        // arrive, in send order.
        Send(go, ExecuteEvents.pointerEnterHandler);
        Send(go, ExecuteEvents.pointerExitHandler);
        Send(go, ExecuteEvents.selectHandler);
        Send(go, ExecuteEvents.updateSelectedHandler);
        Assert.Equal(new[] { "enter", "exit", "select", "update" }, got.ToArray());
    }

    [Fact]
    public void DragsGoToTheParentScrollRectAndTheCallbacks()
    {
        // Both objects carry a RectTransform and item is a child of list, which lets the item's
        // drag events be passed up to the ScrollRect.
        var list = new GameObject("List", typeof(RectTransform));
        ScrollRect scroll = list.AddComponent<ScrollRect>();
        var item = new GameObject("Item", typeof(RectTransform));
        item.transform.SetParent(list.transform);
        EventTriggerListener.BindOnBeginDrag(item, (g, e) => got.Add("begin"));
        EventTriggerListener.BindOnDrag(item, (g, e) => got.Add("drag " + e.delta));
        EventTriggerListener.BindOnEndDrag(item, (g, e) => got.Add("end"));
        Frames(1);

        Send(item, ExecuteEvents.beginDragHandler);
        Send(item, ExecuteEvents.dragHandler, new Vector2(3, 4));
        // The ScrollRect reports dragging while the item's own callbacks also fire, so passing the
        // events up does not consume them.
        Assert.True(scroll.dragging);
        Send(item, ExecuteEvents.endDragHandler);
        Assert.False(scroll.dragging);
        // dragged holds what the ScrollRect received, here the single (3,4) move.
        Assert.Equal(new Vector2(3, 4), scroll.dragged);
        Assert.Equal(new[] { "begin", "drag (3.0, 4.0)", "end" }, got.ToArray());
    }

    [Fact]
    public void SetUseEventTurnsOffTheRaycastFilterAndTheButton()
    {
        var go = new GameObject("Btn");
        Button button = go.AddComponent<Button>();
        // Get returns the listener on go; BindPress adds a PressEvent component, which the
        // per-type SetUseEvent below reaches.
        EventTriggerListener listener = EventTriggerListener.Get(go);
        EventTriggerListener.BindPress(go, (g, p) => { });
        // Turning events off makes the raycast filter reject the point and also makes the Button
        // non-interactable.
        listener.SetUseEvent(false);
        Assert.False(listener.IsRaycastLocationValid(Vector2.zero, null));
        Assert.False(button.interactable);

        // The static overload picks a component by event type: Press reaches the PressEvent, while
        // Normal reaches the plain listener and turns the Button back on.
        EventTriggerListener.SetUseEvent(go, UIEventType.Press, false);
        Assert.False(go.GetComponent<EventTriggerListener.PressEvent>().IsRaycastLocationValid(Vector2.zero, null));
        EventTriggerListener.SetUseEvent(go, UIEventType.Normal, true);
        Assert.True(listener.IsRaycastLocationValid(Vector2.zero, null));
        Assert.True(button.interactable);
    }

    [Fact]
    public void FingerEventsTellOneAndTwoFingerMovesAndTheEnd()
    {
        var go = new GameObject("Map");
        // Three callbacks: one finger with its delta, two fingers with two deltas, and no finger.
        EventTriggerListener.BindFingerEvent(go, (g, d) => got.Add("one " + d), (g, l, r) => got.Add("two " + l + " " + r), g => got.Add("none"));
        Frames(1);
        Send(go, ExecuteEvents.pointerDownHandler);
        Input.touches.Add(new Touch { position = new Vector2(300, 0), deltaPosition = new Vector2(5, 0) });
        Frames(1);
        Input.touches.Add(new Touch { position = new Vector2(100, 0), deltaPosition = new Vector2(0, 2) });
        Send(go, ExecuteEvents.pointerDownHandler);
        Frames(1);
        // The first finger is lifted; the second still moves.
        Input.touches.RemoveAt(0);
        Send(go, ExecuteEvents.pointerUpHandler);
        Frames(1);
        Input.touches.Clear();
        Send(go, ExecuteEvents.pointerUpHandler);
        Frames(1);
        // Expected: "none" first, then the single finger's delta negated, so (5,0) becomes (-5,0).
        // With two fingers, the one at x 100 comes first even though it was added second, and both
        // deltas are negated. After the first finger lifts, the remaining one is reported alone,
        // and "none" comes once all fingers are gone.
        Assert.Equal(new[] { "none", "one (-5.0, 0.0)", "two (0.0, -2.0) (-5.0, 0.0)", "one (0.0, -2.0)", "none" }, got.ToArray());
    }

    [Fact]
    public void ButtonComponentsScaleOnPressAndPlayTheirSoundOnClick()
    {
        // Points streaming assets at the build output under the repository root, then starts the
        // frame, resource and script managers, in that order, before any button is created.
        Application.streamingAssetsPath = System.IO.Path.Combine(TestPaths.Repo, "build", "StreamingAssets");
        GameFrame.Instance().Startup();
        ResManager.getInstance().Startup();
        ILScriptManager.Instance().Startup();
        var sounds = new List<string>();
        // Keeps only the sound log lines and strips their 13-character bracketed prefix and space,
        // leaving for example SoundManager.PlayByName(Play_Click).
        Action<LogType, string> record = (t, l) => { if (l.StartsWith("[EdenScript] SoundManager")) sounds.Add(l.Substring(13)); };
        Debug.OnLog += record;
        try
        {
            var close = new GameObject("Close").AddComponent<UIButtonScale>();
            close.IsCloseBtn = true;
            var setting = new GameObject("Setting").AddComponent<UISettingButton>();
            var music = new GameObject("Music").AddComponent<UISettingMusic>();
            Frames(1);
            foreach (Component c in new Component[] { close, setting, music })
            {
                // start and end are public fields read by reflection; the pressed scale is
                // expected to reach end within three frames and to return to start, which equals
                // Vector3.one, after release.
                Vector3 start = (Vector3)c.GetType().GetField("start").GetValue(c);
                Vector3 end = (Vector3)c.GetType().GetField("end").GetValue(c);
                Send(c.gameObject, ExecuteEvents.pointerDownHandler);
                Frames(3);
                Assert.Equal(end, c.transform.localScale);
                Send(c.gameObject, ExecuteEvents.pointerUpHandler);
                Frames(3);
                Assert.Equal(start, c.transform.localScale);
                Assert.Equal(Vector3.one, c.transform.localScale);
                // The tap plays the sound; the close button is expected to play a different sound
                // from the other two.
                EventSystem.Tap(c.gameObject, Vector2.zero, Vector2.zero);
            }
        }
        finally
        {
            // Unhooked in finally so that a failing assert does not leave the recorder attached to
            // the shared log event.
            Debug.OnLog -= record;
        }
        Assert.Equal(new[] { "SoundManager.PlayByName(Play_ClosePanel)", "SoundManager.PlayByName(Play_Click)", "SoundManager.PlayByName(Play_Click)" }, sounds.ToArray());
    }
}
