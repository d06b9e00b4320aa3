// Stand-in for Unity's runtime services: Application (platform and paths set by the host),
// Time (advanced by PlayerLoop), Screen, Debug (to the console), PlayerPrefs (kept in a file),
// Resources (plain-text prefabs), SystemInfo, Input, TextAsset, WWW for local files,
// audio, particles and the serialization attributes.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
    }

    public static class Application
    {
        /// <summary>Set by the host; a desktop player by default.</summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsPlayer;
        public static string dataPath { get; set; } = Path.GetFullPath("Data");
        public static string streamingAssetsPath { get; set; } = Path.GetFullPath("StreamingAssets");
        public static string persistentDataPath { get; set; } = Path.GetFullPath("PersistentData");
        public static int targetFrameRate { get; set; } = -1;
        public static bool isPlaying { get { return true; } }
        public static bool isQuitting { get; private set; }

        public static bool isMobilePlatform
        {
            get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; }
        }

        /// <summary>Sends OnApplicationQuit to the behaviours; the host stops its loop when it sees isQuitting.</summary>
        public static void Quit()
        {
            if (isQuitting)
            {
                return;
            }
            isQuitting = true;
            PlayerLoop.Broadcast("OnApplicationQuit");
            PlayerPrefs.Save();
        }

        /// <summary>For the host and tests: a fresh start after Quit.</summary>
        public static void ResetQuit()
        {
            isQuitting = false;
        }
    }

    public static class Time
    {
        private static readonly Stopwatch Clock = Stopwatch.StartNew();

        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1;
        public static float realtimeSinceStartup { get { return (float)Clock.Elapsed.TotalSeconds; } }

        /// <summary>
        /// deltaTime is dt times timeScale with no upper cap, so one slow frame passes its whole
        /// length on; Unity clamps deltaTime to Time.maximumDeltaTime. With dt 0.5 and timeScale 2,
        /// time grows by 1 while unscaledTime grows by 0.5.
        /// </summary>
        internal static void Advance(float dt)
        {
            deltaTime = dt * timeScale;
            unscaledTime += dt;
            time += deltaTime;
            frameCount++;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class SystemInfo
    {
        public static int processorCount { get; set; } = Environment.ProcessorCount;
        /// <summary>
        /// These are fixed figures rather than the machine's, unlike Unity, which reports the real
        /// processor frequency and memory size; processorCount does come from the machine.
        /// </summary>
        public static int processorFrequency { get; set; } = 2000;
        public static int systemMemorySize { get; set; } = 4096;
    }

    public enum BlendWeights
    {
        OneBone = 1,
        TwoBones = 2,
        FourBones = 4
    }

    public static class QualitySettings
    {
        public static BlendWeights blendWeights { get; set; } = BlendWeights.FourBones;
    }

    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }

    public static class Debug
    {
        public static void Log(object message) { Write(LogType.Log, message); }
        /// <summary>
        /// The context is dropped; Unity uses it to point the editor at that object.
        /// </summary>
        public static void Log(object message, Object context) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogError(object message, Object context) { Write(LogType.Error, message); }
        public static void LogException(Exception e) { Write(LogType.Exception, e); }
        /// <summary>
        /// The body is empty, so nothing pauses, whereas in the Unity editor this pauses play mode.
        /// </summary>
        public static void Break() { }

        /// <summary>Every line also goes to this sink when set (tests read the log through it).</summary>
        public static event Action<LogType, string> OnLog;

        private static void Write(LogType type, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            if (type == LogType.Log)
            {
                Console.WriteLine(text);
            }
            else
            {
                Console.WriteLine(type + ": " + text);
            }
            Action<LogType, string> sink = OnLog;
            if (sink != null)
            {
                sink(type, text);
            }
        }
    }

    /// <summary>Kept as lines of "key\ttype\tvalue" in persistentDataPath/PlayerPrefs.txt.</summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> _values;
        private static string _loadedFrom;

        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        private static Dictionary<string, object> Values
        {
            get
            {
                if (_values == null || _loadedFrom != FilePath)
                {
                    _loadedFrom = FilePath;
                    _values = new Dictionary<string, object>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
                        {
                            string[] parts = line.Split(new[] { '\t' }, 3);
                            if (parts.Length == 3)
                            {
                                _values[Unescape(parts[0])] = parts[1] == "i" ? (object)int.Parse(parts[2]) : Unescape(parts[2]);
                            }
                        }
                    }
                }
                return _values;
            }
        }

        private static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }

        private static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c);
                }
                else
                {
                    sb.Append(s[i]);
                }
            }
            return sb.ToString();
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value ?? string.Empty; }

        public static int GetInt(string key, int defaultValue = 0)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            object v;
            return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
        }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            var sb = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in Values)
            {
                string type = pair.Value is int ? "i" : "s";
                string value = pair.Value is string ? Escape((string)pair.Value) : pair.Value.ToString();
                sb.Append(Escape(pair.Key)).Append('\t').Append(type).Append('\t').Append(value).Append('\n');
            }
            File.WriteAllText(FilePath, sb.ToString(), Encoding.UTF8);
        }
    }

    /// <summary>
    /// Loads the prefabs of the Resources folder under Application.dataPath. A prefab here is a
    /// plain text file (path.prefab), one object a line: "a/b: Component, Component(property=value)",
    /// the first line naming the root. Components are found by their class name in the loaded
    /// assemblies; properties are set from their text.
    /// </summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            string file = Path.Combine(Path.Combine(Application.dataPath, "Resources"), path + ".prefab");
            if (!File.Exists(file))
            {
                return null;
            }
            GameObject root = null;
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                int colon = line.IndexOf(':');
                string objectPath = (colon < 0 ? line : line.Substring(0, colon)).Trim();
                GameObject go;
                if (root == null)
                {
                    go = root = new GameObject(objectPath, typeof(RectTransform));
                    // An asset, not a scene object: no life cycle until it is instantiated.
                    root.SetActive(false);
                    root.prefabAsset = true;
                }
                else
                {
                    int slash = objectPath.LastIndexOf('/');
                    Transform parent = slash < 0 ? root.transform : root.transform.Find(objectPath.Substring(0, slash));
                    go = new GameObject(objectPath.Substring(slash + 1), typeof(RectTransform));
                    go.transform.SetParent(parent, false);
                }
                if (colon >= 0)
                {
                    // "Type" or "Type(property=value; property=value)".
                    foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(line.Substring(colon + 1), @"(\w+)(?:\(([^)]*)\))?"))
                    {
                        Component c = go.AddComponent(FindType(m.Groups[1].Value));
                        foreach (string assignment in m.Groups[2].Value.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            string[] pair = assignment.Split('=');
                            System.Reflection.PropertyInfo property = c.GetType().GetProperty(pair[0].Trim());
                            string value = pair[1].Trim();
                            property.SetValue(c, property.PropertyType.IsEnum ? Enum.Parse(property.PropertyType, value)
                                : Convert.ChangeType(value, property.PropertyType, System.Globalization.CultureInfo.InvariantCulture));
                        }
                    }
                }
            }
            return root;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }

        private static Type FindType(string name)
        {
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                foreach (string ns in new[] { "", "UnityEngine.", "UnityEngine.UI.", "UnityEngine.EventSystems." })
                {
                    Type type = assembly.GetType(ns + name);
                    if (type != null && typeof(Component).IsAssignableFrom(type))
                    {
                        return type;
                    }
                }
            }
            throw new ArgumentException("No component type " + name);
        }
    }

    public class TextAsset : Object
    {
        private readonly byte[] _bytes;

        public TextAsset(byte[] bytes)
        {
            _bytes = bytes;
        }

        public TextAsset(string text) : this(Encoding.UTF8.GetBytes(text))
        {
        }

        public byte[] bytes { get { return _bytes; } }
        public string text { get { return Encoding.UTF8.GetString(_bytes); } }
    }

    /// <summary>Reads local files (a path or a file:// URL) at once.</summary>
    public class WWW : IDisposable
    {
        private readonly byte[] _bytes;

        public WWW(string url)
        {
            string path = url.StartsWith("file://") ? new Uri(url).LocalPath : url;
            try
            {
                _bytes = File.ReadAllBytes(path);
            }
            catch (Exception)
            {
                // A missing or unreadable file gives empty text with no error kept; Unity's WWW
                // reports the failure through its error property.
                _bytes = new byte[0];
            }
        }

        public bool isDone { get { return true; } }
        public string text { get { return Encoding.UTF8.GetString(_bytes); } }
        public void Dispose() { }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
    }

    /// <summary>The touches are set by the host or a test, as a device would report them.</summary>
    public static class Input
    {
        public static readonly List<Touch> touches = new List<Touch>();

        public static int touchCount { get { return touches.Count; } }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }
    }

    public sealed class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1;
    }

    public sealed class AudioListener : Behaviour
    {
    }

    public sealed class ParticleSystem : Component
    {
    }

    /// <summary>A curve the components keep as serialized data; nothing here evaluates it.</summary>
    public class AnimationCurve
    {
        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            // Returns a curve without keys, whatever the arguments; Unity's builds a two-key
            // straight line from (timeStart, valueStart) to (timeEnd, valueEnd).
            return new AnimationCurve();
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        /// <summary>
        /// The bounds are dropped; Unity's RangeAttribute keeps them as min and max.
        /// </summary>
        public RangeAttribute(float min, float max) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;

        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}
