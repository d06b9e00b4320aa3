// Stand-in for Unity's UI (UnityEngine.UI): graphics with a rebuilt vertex list and mesh
// modifiers, Image, Text, Button and Toggle with their events, ScrollRect, layout components,
// Canvas, masks and stencil materials, the graphic registry and the graphic raycaster.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }

    [Flags]
    public enum AdditionalCanvasShaderChannels
    {
        None = 0,
        TexCoord1 = 1,
        TexCoord2 = 2,
        TexCoord3 = 4,
        Normal = 8,
        Tangent = 16
    }

    public enum RenderMode
    {
        ScreenSpaceOverlay,
        ScreenSpaceCamera,
        WorldSpace
    }

    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public AdditionalCanvasShaderChannels additionalShaderChannels { get; set; }
        public int sortingLayerID { get; set; }
        public int sortingOrder { get; set; }
        public bool overrideSorting { get; set; }
        public int targetDisplay { get; set; }
        public bool isRootCanvas { get { return transform.parent == null || transform.parent.GetComponentInParent<Canvas>() == null; } }
    }

    public sealed class CanvasRenderer : Component
    {
        public bool cull { get; set; }
    }

    public sealed class PolygonCollider2D : Behaviour
    {
        public Vector2 offset { get; set; }
        public Vector2[] points { get; set; } = new Vector2[0];

        /// <summary>True when the world point lies inside the polygon (even-odd rule, local space).</summary>
        public bool OverlapPoint(Vector2 point)
        {
            Vector3 local3 = transform.InverseTransformPoint(new Vector3(point.x, point.y, transform.position.z));
            Vector2 p = new Vector2(local3.x, local3.y) - offset;
            bool inside = false;
            for (int i = 0, j = points.Length - 1; i < points.Length; j = i++)
            {
                Vector2 a = points[i], b = points[j];
                if ((a.y > p.y) != (b.y > p.y) && p.x < (b.x - a.x) * (p.y - a.y) / (b.y - a.y) + a.x)
                {
                    inside = !inside;
                }
            }
            return inside;
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        private Vector3 _direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            _direction = direction.normalized;
        }

        public Vector3 direction { get { return _direction; } }
        public Vector3 GetPoint(float distance) { return origin + _direction * distance; }
    }

    public static class Display
    {
        /// <summary>One display: zero, so the caller uses the position as it is.</summary>
        public static Vector3 RelativeMouseAt(Vector3 inputMouseCoordinates)
        {
            return Vector3.zero;
        }
    }

    public static class CameraExtensions
    {
        public static Vector3 ScreenToViewportPoint(this Camera camera, Vector3 position)
        {
            // The camera is ignored and the whole screen is the viewport. Unity divides by the
            // camera's pixel rect.
            return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
        }

        public static Ray ScreenPointToRay(this Camera camera, Vector3 position)
        {
            Matrix4x4 inv = (camera.projectionMatrix * camera.worldToCameraMatrix).inverse;
            float nx = position.x / Screen.width * 2 - 1, ny = position.y / Screen.height * 2 - 1;
            Vector3 near = inv.MultiplyPoint(new Vector3(nx, ny, -1));
            Vector3 far = inv.MultiplyPoint(new Vector3(nx, ny, 1));
            return new Ray(near, far - near);
        }
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            // With no camera, this stub keeps the screen x and y with the rect's z and always
            // succeeds. Unity casts a ray along +z onto the rect's plane and fails when the rect
            // is edge-on.
            if (cam == null)
            {
                worldPoint = new Vector3(screenPoint.x, screenPoint.y, rect.position.z);
                return true;
            }
            Ray ray = cam.ScreenPointToRay(screenPoint);
            Vector3 normal = rect.forward;
            float denom = Vector3.Dot(normal, ray.direction);
            if (Math.Abs(denom) < 1e-6f)
            {
                worldPoint = Vector3.zero;
                return false;
            }
            float d = Vector3.Dot(normal, rect.position - ray.origin) / denom;
            worldPoint = ray.GetPoint(d);
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            Vector3 world;
            if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out world))
            {
                return false;
            }
            Vector3 local = rect.InverseTransformPoint(world);
            Rect r = rect.rect;
            return local.x >= r.xMin && local.x <= r.xMax && local.y >= r.yMin && local.y <= r.yMax;
        }
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Vector3 normal;
        public Color32 color;
        public Vector2 uv0;
        public Vector2 uv1;
        public Vector2 uv2;

        public static UIVertex simpleVert
        {
            get { return new UIVertex { color = new Color32(255, 255, 255, 255), normal = Vector3.forward }; }
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        private readonly List<UnityAction> _listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { _listeners.Add(call); }
        public void RemoveAllListeners() { _listeners.Clear(); }

        public void Invoke()
        {
            foreach (UnityAction call in _listeners.ToArray())
            {
                call();
            }
        }
    }

    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> _listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { _listeners.Add(call); }
        public void RemoveAllListeners() { _listeners.Clear(); }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in _listeners.ToArray())
            {
                call(arg0);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public interface IMeshModifier
    {
        void ModifyMesh(VertexHelper vh);
    }

    public interface IMaterialModifier
    {
        Material GetModifiedMaterial(Material baseMaterial);
    }

    /// <summary>Vertices and triangle indices, as the UI builds them for a graphic.</summary>
    public class VertexHelper
    {
        private readonly List<UIVertex> _verts = new List<UIVertex>();
        private readonly List<int> _indices = new List<int>();

        public int currentVertCount { get { return _verts.Count; } }

        public void Clear()
        {
            _verts.Clear();
            _indices.Clear();
        }

        public void AddVert(UIVertex v) { _verts.Add(v); }

        public void AddVert(Vector3 position, Color32 color, Vector2 uv0)
        {
            UIVertex v = UIVertex.simpleVert;
            v.position = position;
            v.color = color;
            v.uv0 = uv0;
            _verts.Add(v);
        }

        public void AddTriangle(int idx0, int idx1, int idx2)
        {
            _indices.Add(idx0);
            _indices.Add(idx1);
            _indices.Add(idx2);
        }

        public void PopulateUIVertex(ref UIVertex vertex, int i) { vertex = _verts[i]; }
        public void SetUIVertex(UIVertex vertex, int i) { _verts[i] = vertex; }

        /// <summary>One vertex per triangle corner.</summary>
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            foreach (int i in _indices)
            {
                stream.Add(_verts[i]);
            }
        }

        public void AddUIVertexTriangleStream(List<UIVertex> verts)
        {
            int start = _verts.Count;
            _verts.AddRange(verts);
            for (int i = 0; i < verts.Count; i++)
            {
                _indices.Add(start + i);
            }
        }
    }

    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void Start() { }
        protected virtual void OnDisable() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnTransformParentChanged() { }

        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }
    }

    public abstract class Graphic : UIBehaviour
    {
        protected Material m_Material;
        private static Material _defaultMaterial;

        /// <summary>The vertices of the last rebuild, after the mesh modifiers.</summary>
        public readonly List<UIVertex> vertices = new List<UIVertex>();

        public Color color { get; set; } = Color.white;
        public bool raycastTarget { get; set; } = true;

        public static Material defaultGraphicMaterial
        {
            get { return _defaultMaterial ?? (_defaultMaterial = new Material(Shader.Create("UI/Default"))); }
        }

        public virtual Material material
        {
            get { return m_Material ?? defaultGraphicMaterial; }
            set { m_Material = value; SetMaterialDirty(); }
        }

        public virtual Material materialForRendering
        {
            get
            {
                Material current = material;
                foreach (IMaterialModifier modifier in GetComponents<IMaterialModifier>())
                {
                    current = modifier.GetModifiedMaterial(current);
                }
                return current;
            }
        }

        public Canvas canvas { get { return GetComponentInParent<Canvas>(); } }
        public RectTransform rectTransform { get { return transform as RectTransform; } }

        public CanvasRenderer canvasRenderer
        {
            get { return GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>(); }
        }

        /// <summary>Draw order under the canvas, -1 when not drawn.</summary>
        public int depth
        {
            // Unity reads depth from the canvas renderer's batching result. Here it is the
            // graphic's position, counted from 0, in the canvas's GetComponentsInChildren list.
            get
            {
                Canvas c = canvas;
                if (c == null || !IsActive())
                {
                    return -1;
                }
                int index = 0;
                foreach (Graphic g in c.GetComponentsInChildren<Graphic>())
                {
                    if (g == this)
                    {
                        return index;
                    }
                    index++;
                }
                return -1;
            }
        }

        protected override void OnEnable()
        {
            SetVerticesDirty();
        }

        /// <summary>
        /// Unity only marks the graphic dirty and rebuilds it in the next canvas update. This stub
        /// rebuilds the vertex list at once on every call.
        /// </summary>
        public virtual void SetVerticesDirty()
        {
            if (gameObject == null)
            {
                return;
            }
            var vh = new VertexHelper();
            OnPopulateMesh(vh);
            foreach (IMeshModifier modifier in GetComponents<IMeshModifier>())
            {
                modifier.ModifyMesh(vh);
            }
            vertices.Clear();
            var stream = new List<UIVertex>();
            vh.GetUIVertexStream(stream);
            vertices.AddRange(stream);
        }

        /// <summary>
        /// This is empty here. In Unity it registers the graphic for a material rebuild on the next
        /// canvas update.
        /// </summary>
        public virtual void SetMaterialDirty()
        {
        }

        /// <summary>A quad over the rect, uv from (0,0) to (1,1).</summary>
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            RectTransform rt = rectTransform;
            Rect r = rt == null ? new Rect(-50, -50, 100, 100) : rt.rect;
            Color32 c = color;
            vh.AddVert(new Vector3(r.xMin, r.yMin), c, new Vector2(0, 0));
            vh.AddVert(new Vector3(r.xMin, r.yMax), c, new Vector2(0, 1));
            vh.AddVert(new Vector3(r.xMax, r.yMax), c, new Vector2(1, 1));
            vh.AddVert(new Vector3(r.xMax, r.yMin), c, new Vector2(1, 0));
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }

        /// <summary>Asks each raycast filter on the object and its parents, as the UI does.</summary>
        public virtual bool Raycast(Vector2 sp, Camera eventCamera)
        {
            if (!isActiveAndEnabled)
            {
                return false;
            }
            // This walk goes all the way to the scene root. Unity stops after a canvas that
            // overrides sorting and also respects CanvasGroup settings.
            for (Transform t = transform; t != null; t = t.parent)
            {
                foreach (ICanvasRaycastFilter filter in t.GetComponents<ICanvasRaycastFilter>())
                {
                    var behaviour = filter as Behaviour;
                    if (behaviour != null && !behaviour.enabled)
                    {
                        continue;
                    }
                    if (!filter.IsRaycastLocationValid(sp, eventCamera))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }

    public abstract class MaskableGraphic : Graphic, IMaterialModifier
    {
        protected bool m_ShouldRecalculateStencil = true;
        protected Material m_MaskMaterial;
        protected int m_StencilValue;

        public bool maskable { get; set; } = true;

        public virtual Material GetModifiedMaterial(Material baseMaterial)
        {
            return baseMaterial;
        }

        public override Material materialForRendering
        {
            // Unity's MaskableGraphic keeps the Graphic version, which runs every
            // IMaterialModifier. This override applies only its own, and that returns the base
            // material, where Unity builds a stencil material for masked graphics.
            get { return GetModifiedMaterial(material); }
        }
    }

    public class Image : MaskableGraphic, ICanvasRaycastFilter
    {
        public virtual bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
        {
            return true;
        }
    }

    public class Text : MaskableGraphic
    {
        public string text { get; set; } = string.Empty;
        public int fontSize { get; set; } = 14;

        /// <summary>Each line of the text takes 1.2 times the font size.</summary>
        public float preferredHeight
        {
            // Unity measures with the font and wraps long lines to the width. This stub counts
            // only newline-separated lines.
            get { return (text ?? string.Empty).Split('\n').Length * fontSize * 1.2f; }
        }
    }



    public static class MaskUtilities
    {
        public static Transform FindRootSortOverrideCanvas(Transform start)
        {
            Transform found = null;
            for (Transform t = start; t != null; t = t.parent)
            {
                Canvas c = t.GetComponent<Canvas>();
                if (c != null && c.isActiveAndEnabled)
                {
                    found = t;
                    if (c.isRootCanvas || c.overrideSorting)
                    {
                        break;
                    }
                }
            }
            return found;
        }

        /// <summary>How many active masks lie above the object, up to the canvas.</summary>
        public static int GetStencilDepth(Transform transform, Transform stopAfter)
        {
            int depth = 0;
            if (transform == stopAfter)
            {
                return depth;
            }
            for (Transform t = transform.parent; t != null; t = t.parent)
            {
                Mask mask = t.GetComponent<Mask>();
                if (mask != null && mask.IsActive())
                {
                    depth++;
                }
                if (t == stopAfter)
                {
                    break;
                }
            }
            return depth;
        }
    }

    public static class StencilMaterial
    {
        public static Material Add(Material baseMat, int stencilID, StencilOp operation, CompareFunction compareFunction, ColorWriteMask colorWriteMask, int readMask, int writeMask)
        {
            // Unity caches stencil materials by their settings and counts references, freeing them
            // in Remove. This stub makes a new material on every call, and Remove does nothing.
            var mat = new Material(baseMat);
            mat.name = "Stencil Id:" + stencilID + ", Op:" + operation + ", Comp:" + compareFunction + ", WriteMask:" + writeMask + ", ReadMask:" + readMask + ", ColorMask:" + colorWriteMask + " (" + baseMat.name + ")";
            mat.SetInt("_Stencil", stencilID);
            mat.SetInt("_StencilOp", (int)operation);
            mat.SetInt("_StencilComp", (int)compareFunction);
            mat.SetInt("_StencilReadMask", readMask);
            mat.SetInt("_StencilWriteMask", writeMask);
            mat.SetInt("_ColorMask", (int)colorWriteMask);
            return mat;
        }

        public static void Remove(Material customMat)
        {
        }
    }

    public abstract class BaseMeshEffect : UIBehaviour, IMeshModifier
    {
        public Graphic graphic { get { return GetComponent<Graphic>(); } }

        protected override void OnEnable()
        {
            if (graphic != null) graphic.SetVerticesDirty();
        }

        protected override void OnDisable()
        {
            if (graphic != null) graphic.SetVerticesDirty();
        }

        public abstract void ModifyMesh(VertexHelper vh);
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            // Unity ignores clicks from any button but the left one. This stub, like its Toggle,
            // accepts any button.
            if (IsActive() && interactable)
            {
                onClick.Invoke();
            }
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        private bool _isOn;

        public ToggleEvent onValueChanged { get; } = new ToggleEvent();

        public bool isOn
        {
            get { return _isOn; }
            set
            {
                if (_isOn != value)
                {
                    _isOn = value;
                    onValueChanged.Invoke(value);
                }
            }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (IsActive() && interactable)
            {
                isOn = !isOn;
            }
        }
    }

    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public bool dragging { get; private set; }
        public Vector2 dragged { get; private set; }

        public virtual void OnBeginDrag(PointerEventData eventData) { dragging = true; }
        /// <summary>
        /// Unity moves the content rect while dragging and accepts only the left button. This stub
        /// only sums the drag deltas into dragged.
        /// </summary>
        public virtual void OnDrag(PointerEventData eventData) { if (dragging) dragged += eventData.delta; }
        public virtual void OnEndDrag(PointerEventData eventData) { dragging = false; }
    }

    public class Mask : UIBehaviour
    {
    }

    public abstract class LayoutGroup : UIBehaviour
    {
        public virtual void SetLayoutHorizontal() { }
        public virtual void SetLayoutVertical() { }
    }

    public class HorizontalLayoutGroup : LayoutGroup
    {
    }

    public class ContentSizeFitter : UIBehaviour
    {
        public enum FitMode
        {
            Unconstrained,
            MinSize,
            PreferredSize
        }

        public FitMode verticalFit { get; set; }
        public virtual void SetLayoutHorizontal() { }

        /// <summary>With PreferredSize, the height becomes the text's preferred height.</summary>
        public virtual void SetLayoutVertical()
        {
            Text text = GetComponent<Text>();
            RectTransform rect = transform as RectTransform;
            // Unity sizes to the preferred height of any layout element. Here only a Text on the
            // same object counts, and the horizontal fit is ignored.
            if (verticalFit == FitMode.PreferredSize && text != null && rect != null)
            {
                rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, text.preferredHeight);
            }
        }
    }

    public static class GraphicRegistry
    {
        public static IList<Graphic> GetGraphicsForCanvas(Canvas canvas)
        {
            var list = new List<Graphic>();
            foreach (Graphic g in canvas.GetComponentsInChildren<Graphic>())
            {
                if (g.canvas == canvas)
                {
                    list.Add(g);
                }
            }
            return list;
        }
    }

    [RequireComponent(typeof(Canvas))]
    public class GraphicRaycaster : BaseRaycaster
    {
        public bool ignoreReversedGraphics { get; set; } = true;

        public override Camera eventCamera
        {
            get
            {
                Canvas canvas = GetComponent<Canvas>();
                // Unity returns null for a ScreenSpaceCamera canvas without a worldCamera. This
                // stub falls back to Camera.main there.
                if (canvas == null || canvas.renderMode == RenderMode.ScreenSpaceOverlay)
                {
                    return null;
                }
                return canvas.worldCamera ?? Camera.main;
            }
        }

        /// <summary>The graphics under the pointer that pass their filters, topmost first.</summary>
        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            Canvas canvas = GetComponent<Canvas>();
            if (canvas == null)
            {
                return;
            }
            var hits = new List<Graphic>();
            foreach (Graphic g in GraphicRegistry.GetGraphicsForCanvas(canvas))
            {
                // ignoreReversedGraphics is never read, so graphics facing away still hit, unlike
                // Unity. Unity also skips graphics whose canvas renderer is culled, which this
                // stub does not check.
                if (g.raycastTarget && g.depth != -1 && RectTransformUtility.RectangleContainsScreenPoint(g.rectTransform, eventData.position, eventCamera) && g.Raycast(eventData.position, eventCamera))
                {
                    hits.Add(g);
                }
            }
            hits.Sort((a, b) => b.depth.CompareTo(a.depth));
            foreach (Graphic g in hits)
            {
                resultAppendList.Add(new RaycastResult { gameObject = g.gameObject, module = this, depth = g.depth, screenPosition = eventData.position, index = resultAppendList.Count });
            }
        }
    }
}
