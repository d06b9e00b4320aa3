// Stand-in for Unity's rendering side: shaders, materials, textures, cameras, lights, command
// buffers. Nothing is drawn; each call keeps what it is given so that it can be read back.
using System;
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        private static readonly Dictionary<string, Shader> Known = new Dictionary<string, Shader>();
        private static readonly Dictionary<string, int> Ids = new Dictionary<string, int>();
        private static readonly Dictionary<int, object> Globals = new Dictionary<int, object>();

        private Shader(string name)
        {
            this.name = name;
        }

        /// <summary>A shader the player holds (built in, or from a loaded bundle).</summary>
        public static Shader Create(string name)
        {
            Shader shader;
            if (!Known.TryGetValue(name, out shader))
            {
                shader = new Shader(name);
                Known[name] = shader;
            }
            return shader;
        }

        public static Shader Find(string name)
        {
            Shader shader;
            return Known.TryGetValue(name, out shader) ? shader : null;
        }

        public static int PropertyToID(string name)
        {
            lock (Ids)
            {
                int id;
                if (!Ids.TryGetValue(name, out id))
                {
                    id = Ids.Count + 1;
                    Ids[name] = id;
                }
                return id;
            }
        }

        public static void SetGlobalFloat(string name, float value) { Globals[PropertyToID(name)] = value; }
        public static void SetGlobalMatrix(string name, Matrix4x4 value) { Globals[PropertyToID(name)] = value; }
        public static void SetGlobalTexture(string name, Texture value) { Globals[PropertyToID(name)] = value; }
        public static float GetGlobalFloat(string name) { object v; return Globals.TryGetValue(PropertyToID(name), out v) ? (float)v : 0; }
        public static Matrix4x4 GetGlobalMatrix(string name) { object v; return Globals.TryGetValue(PropertyToID(name), out v) ? (Matrix4x4)v : Matrix4x4.identity; }
        public static Texture GetGlobalTexture(string name) { object v; return Globals.TryGetValue(PropertyToID(name), out v) ? (Texture)v : null; }
    }

    public class Material : Object
    {
        private readonly Dictionary<int, object> _values = new Dictionary<int, object>();

        public Material(Shader shader)
        {
            this.shader = shader;
            name = shader == null ? "Material" : shader.name;
        }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            foreach (KeyValuePair<int, object> pair in source._values)
            {
                _values[pair.Key] = pair.Value;
            }
        }

        public Shader shader { get; set; }

        public void SetColor(int id, Color value) { _values[id] = value; }
        public void SetColor(string name, Color value) { SetColor(Shader.PropertyToID(name), value); }
        public void SetFloat(int id, float value) { _values[id] = value; }
        public void SetFloat(string name, float value) { SetFloat(Shader.PropertyToID(name), value); }
        public void SetInt(int id, int value) { _values[id] = (float)value; }
        public void SetInt(string name, int value) { SetInt(Shader.PropertyToID(name), value); }
        public Color GetColor(int id) { object v; return _values.TryGetValue(id, out v) ? (Color)v : Color.white; }
        public Color GetColor(string name) { return GetColor(Shader.PropertyToID(name)); }
        public float GetFloat(int id) { object v; return _values.TryGetValue(id, out v) ? (float)v : 0; }
        public float GetFloat(string name) { return GetFloat(Shader.PropertyToID(name)); }
        public int GetInt(int id) { return (int)GetFloat(id); }
        public int GetInt(string name) { return (int)GetFloat(name); }
    }

    public enum FilterMode
    {
        Point,
        Bilinear,
        Trilinear
    }

    public enum RenderTextureFormat
    {
        ARGB32 = 0,
        Depth = 1,
        Shadowmap = 3,
        RFloat = 14,
    }

    public class Texture : Object
    {
        private static int _nextId;
        private readonly int _id = ++_nextId;

        public int width { get; set; }
        public int height { get; set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;

        public int GetInstanceID()
        {
            return _id;
        }
    }

    public sealed class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
            : this(width, height, depth, RenderTextureFormat.ARGB32)
        {
        }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
            this.format = format;
        }

        public int depth { get; private set; }
        public RenderTextureFormat format { get; private set; }
        public bool released { get; private set; }

        /// <summary>
        /// Always builds a new texture. Unity hands back a pooled texture of matching size and
        /// format when it has one, and ReleaseTemporary returns it to that pool rather than only
        /// marking it released as here.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format)
        {
            return new RenderTexture(width, height, depthBuffer, format);
        }

        public static void ReleaseTemporary(RenderTexture temp)
        {
            if (temp != null)
            {
                temp.Release();
            }
        }

        public void Release()
        {
            released = true;
        }
    }

    public static class Graphics
    {
        /// <summary>
        /// Does nothing here, so dest keeps whatever it held; Unity copies source into dest through
        /// a full-screen pass.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest)
        {
        }
    }

    public enum CameraClearFlags
    {
        Skybox = 1,
        SolidColor = 2,
        Depth = 3,
        Nothing = 4
    }

    [Flags]
    public enum DepthTextureMode
    {
        None = 0,
        Depth = 1,
        DepthNormals = 2
    }

    public sealed class Camera : Behaviour
    {
        private static readonly List<Camera> All = new List<Camera>();

        public Camera()
        {
            All.Add(this);
        }

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                All.RemoveAll(c => c.destroyed);
                foreach (Camera c in All)
                {
                    if (c.isActiveAndEnabled && c.tag == "MainCamera")
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; }
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000;
        public float fieldOfView { get; set; } = 60;
        public bool useOcclusionCulling { get; set; } = true;
        public bool allowMSAA { get; set; } = true;
        public bool allowHDR { get; set; } = true;
        public DepthTextureMode depthTextureMode { get; set; }
        public int cullingMask { get; set; } = -1;
        public RenderTexture targetTexture { get; set; }
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public int targetDisplay { get; set; }
        public Shader replacementShader { get; private set; }
        public string replacementTag { get; private set; }

        public void SetReplacementShader(Shader shader, string replacementTag)
        {
            replacementShader = shader;
            this.replacementTag = replacementTag;
        }

        /// <summary>World to camera space, with the camera looking down -Z as in OpenGL.</summary>
        public Matrix4x4 worldToCameraMatrix
        {
            get { return Matrix4x4.Scale(new Vector3(1, 1, -1)) * transform.worldToLocalMatrix; }
        }

        public Matrix4x4 projectionMatrix
        {
            get
            {
                // The aspect comes from the whole screen, so rect and targetTexture play no part;
                // Unity takes the camera's own aspect from its pixel rect or target texture.
                float aspect = (float)Screen.width / Screen.height;
                if (orthographic)
                {
                    return Matrix4x4.Ortho(-orthographicSize * aspect, orthographicSize * aspect, -orthographicSize, orthographicSize, nearClipPlane, farClipPlane);
                }
                float f = 1f / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
                var m = new Matrix4x4();
                m.m00 = f / aspect;
                m.m11 = f;
                m.m22 = (farClipPlane + nearClipPlane) / (nearClipPlane - farClipPlane);
                m.m23 = 2 * farClipPlane * nearClipPlane / (nearClipPlane - farClipPlane);
                m.m32 = -1;
                return m;
            }
        }

        /// <summary>Screen pixels, z the distance in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            // Maps onto the full Screen size and ignores rect: clip x of -1 gives 0 and 1 gives
            // Screen.width. Unity maps into the camera's pixel rect instead.
            Vector3 view = worldToCameraMatrix.MultiplyPoint3x4(position);
            Vector3 clip = projectionMatrix.MultiplyPoint(view);
            return new Vector3((clip.x + 1) / 2 * Screen.width, (clip.y + 1) / 2 * Screen.height, -view.z);
        }
    }

    public enum LightType
    {
        Spot,
        Directional,
        Point
    }

    public enum LightShadows
    {
        None,
        Hard,
        Soft
    }

    public enum LightEvent
    {
        BeforeShadowMap,
        AfterShadowMap
    }

    public sealed class Light : Behaviour
    {
        private readonly List<KeyValuePair<LightEvent, CommandBuffer>> _buffers = new List<KeyValuePair<LightEvent, CommandBuffer>>();

        public LightType type { get; set; } = LightType.Point;
        public LightShadows shadows { get; set; }

        public void AddCommandBuffer(LightEvent evt, CommandBuffer buffer)
        {
            _buffers.Add(new KeyValuePair<LightEvent, CommandBuffer>(evt, buffer));
        }

        public void RemoveCommandBuffer(LightEvent evt, CommandBuffer buffer)
        {
            _buffers.Remove(new KeyValuePair<LightEvent, CommandBuffer>(evt, buffer));
        }

        public CommandBuffer[] GetCommandBuffers(LightEvent evt)
        {
            var list = new List<CommandBuffer>();
            foreach (KeyValuePair<LightEvent, CommandBuffer> pair in _buffers)
            {
                if (pair.Key == evt)
                {
                    list.Add(pair.Value);
                }
            }
            return list.ToArray();
        }
    }

    public sealed class LightmapData
    {
    }

    public static class LightmapSettings
    {
        public static LightmapData[] lightmaps { get; set; }
    }
}

namespace UnityEngine.Rendering
{
    public enum BuiltinRenderTextureType
    {
        CurrentActive = 1,
        CameraTarget = 2
    }

    public enum ShadowSamplingMode
    {
        CompareDepths,
        RawDepth
    }

    public enum StencilOp
    {
        Keep,
        Zero,
        Replace
    }

    public enum CompareFunction
    {
        Disabled,
        Never,
        Less,
        Equal,
        LessEqual,
        Greater,
        NotEqual,
        GreaterEqual,
        Always
    }

    [Flags]
    public enum ColorWriteMask
    {
        Alpha = 1,
        Blue = 2,
        Green = 4,
        Red = 8,
        All = 15
    }

    public struct RenderTargetIdentifier
    {
        public readonly BuiltinRenderTextureType type;
        public readonly Texture texture;

        public RenderTargetIdentifier(BuiltinRenderTextureType type) { this.type = type; texture = null; }
        public RenderTargetIdentifier(Texture texture) { type = 0; this.texture = texture; }
    }

    /// <summary>Records its commands by name; nothing runs them.</summary>
    public class CommandBuffer
    {
        public readonly List<string> commands = new List<string>();

        public void SetShadowSamplingMode(RenderTargetIdentifier shadowmap, ShadowSamplingMode mode)
        {
            commands.Add("SetShadowSamplingMode " + mode);
        }

        public void Blit(RenderTargetIdentifier source, RenderTargetIdentifier dest)
        {
            commands.Add("Blit");
        }
    }
}

namespace UnityEngine
{
    /// <summary>Shader variants to compile ahead; WarmUp only records that it ran.</summary>
    public sealed class ShaderVariantCollection : Object
    {
        public bool isWarmedUp { get; private set; }

        public void WarmUp()
        {
            isWarmedUp = true;
        }
    }
}
