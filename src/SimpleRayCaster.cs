using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// GraphicRaycaster that gives at most one hit per canvas: only the raycast target with the highest
/// depth under the pointer.
/// </summary>
public class SimpleRayCaster : GraphicRaycaster
{
    [System.NonSerialized] private List<Graphic> m_RaycastResults = new List<Graphic>();
    private Camera _targetCamera;
    private Canvas canvas;

    public override Camera eventCamera
    {
        get
        {
            // The camera is cached on first use, so a later change of the canvas camera is not
            // picked up.
            if (_targetCamera == null)
            {
                _targetCamera = base.eventCamera;
            }
            return _targetCamera;
        }
    }

    /// <summary>
    /// Replaces the base Awake without calling it and only caches the Canvas; Raycast does nothing
    /// if there is none.
    /// </summary>
    protected override void Awake()
    {
        canvas = GetComponent<Canvas>();
    }

    public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
    {
        if (canvas == null)
            return;

        // 拿到当前Canvas 下注册的Graphic控件列表
        IList<Graphic> foundGraphics = GraphicRegistry.GetGraphicsForCanvas(canvas);
        if (foundGraphics == null || foundGraphics.Count == 0)
            return;

        var camera = eventCamera;

        // A Screen Space - Overlay canvas has no eventCamera; it shows on the canvas's own display.
        int displayIndex = camera == null ? canvas.targetDisplay : camera.targetDisplay;

        Vector3 eventPosition = Display.RelativeMouseAt(eventData.position);
        if (eventPosition != Vector3.zero)
        {
            // We support multiple display and display identification based on event position.

            int eventDisplayIndex = (int) eventPosition.z;

            // Discard events that are not part of this display so the user does not interact with multiple displays at once.
            if (eventDisplayIndex != displayIndex)
                return;
        }
        else
        {
            // The multiple display system is not supported on all platforms, when it is not supported the returned position
            // will be all zeros so when the returned index is 0 we will default to the event data to be safe.
            eventPosition = eventData.position;

            // We dont really know in which display the event occured. We will process the event assuming it occured in our display.
        }

        // Convert to view space
        Vector3 vp = camera == null ? new Vector3(eventPosition.x / Screen.width, eventPosition.y / Screen.height) : camera.ScreenToViewportPoint(eventPosition);

        // If it's outside the camera's viewport, do nothing
        if (vp.x < 0f || vp.x > 1f || vp.y < 0f || vp.y > 1f)
            return;


        m_RaycastResults.Clear();
        // The helper fills m_RaycastResults with at most one Graphic, so the loop below runs zero
        // or one time.
        Raycast(canvas, camera, eventPosition, foundGraphics, m_RaycastResults);
        int totalCount = m_RaycastResults.Count;

        for (var index = 0; index < totalCount; index++)
        {
            GameObject go = m_RaycastResults[index].gameObject;
            bool appendGraphic = true;

            if (ignoreReversedGraphics)
            {
                // If we have a camera compare the direction against the cameras forward, else against
                // the screen's.
                Vector3 cameraForward = camera == null ? Vector3.forward : camera.transform.rotation * Vector3.forward;
                Vector3 dir = go.transform.rotation * Vector3.forward;
                appendGraphic = Vector3.Dot(cameraForward, dir) > 0;
            }

            // Ignore points behind the ray.
            if (appendGraphic)
            {
                float distance = 0;

                // Without a camera the graphic lies on the screen itself, at distance 0.
                if (camera != null)
                {
                    Ray ray = camera.ScreenPointToRay(eventPosition);

                    Transform trans = go.transform;
                    Vector3 transForward = trans.forward;
                    // Distance along the ray to the graphic's plane; when the ray runs parallel to the
                    // plane this divides by zero.
                    distance = Vector3.Dot(transForward, trans.position - camera.transform.position) /
                               Vector3.Dot(transForward, ray.direction);
                }

                // Check to see if the go is behind the camera.
                if (distance < 0)
                    continue;

                RaycastResult castResult = new RaycastResult
                {
                    gameObject = go,
                    module = this,
                    distance = distance,
                    screenPosition = eventPosition,
                    index = resultAppendList.Count,
                    depth = m_RaycastResults[index].depth,
                    sortingLayer = canvas.sortingLayerID,
                    sortingOrder = canvas.sortingOrder,
                };
                resultAppendList.Add(castResult);
            }
        }
    }

    /// <summary>
    /// Perform a raycast into the screen and collect all graphics underneath it.
    /// </summary>
    private static void Raycast(Canvas canvas, Camera eventCamera, Vector2 pointerPosition,
        IList<Graphic> foundGraphics, List<Graphic> results)
    {
        // Necessary for the event system
        int totalCount = foundGraphics.Count;
        // Only the deepest hit survives, because depth grows with draw order, so the topmost drawn
        // element wins.
        Graphic graphic = null; // 获取点击触发的控件
        int curGraphicDepth = -1;

        for (int i = 0; i < totalCount; ++i)
        {
            Graphic foundGraphic = foundGraphics[i];

            if (!foundGraphic.raycastTarget)
            {
                continue;
            }

            // -1 means it hasn't been processed by the canvas, which means it isn't actually drawn
            int depth = foundGraphic.depth;
            if (depth == -1 || foundGraphic.canvasRenderer.cull)
            {
                continue;
            }
            // 如果没有检测到交点，跳过。rect区域，视角矩形区域是做了裁剪的
            if (!RectTransformUtility.RectangleContainsScreenPoint(foundGraphic.rectTransform, pointerPosition, eventCamera))
            {
                continue;
            }

            if (eventCamera != null)
            {
                // z is the distance in front of the camera; graphics beyond the far clip plane are
                // not hit.
                float depthDistance = eventCamera.WorldToScreenPoint(foundGraphic.rectTransform.position).z;
                if (depthDistance > eventCamera.farClipPlane)
                    continue;
            }
            //调用UI元素自身的Raycast，判断是否在UI范围四边形内。
            // 如果点击坐标 不再 Control中矩形区域内
            // 另外需要注意控件本身有rayCastFilter
            if (foundGraphic.Raycast(pointerPosition, eventCamera) && depth > curGraphicDepth)
            {
                curGraphicDepth = depth;
                graphic = foundGraphic;
            }
        }

        if (graphic != null)
            results.Add(graphic);
    }
}
