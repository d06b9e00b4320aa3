// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform,
// Behaviour and MonoBehaviour, with the life cycle (Awake/OnEnable on AddComponent, Start before the
// first Update, OnDisable/OnDestroy), a hierarchy with active state, and coroutines. The frames
// are run by the host through PlayerLoop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string _name;
        internal bool destroyed;

        /// <summary>
        /// Each component keeps its own copy of the name, set when it is attached, so renaming a
        /// GameObject leaves its components' names unchanged, unlike Unity, where a component's
        /// name is its GameObject's name.
        /// </summary>
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        public override bool Equals(object other)
        {
            return this == other as Object;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// The short type name is used, as in "Cube (GameObject)", where Unity prints the full
        /// name, as in "Cube (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString()
        {
            return name + " (" + GetType().Name + ")";
        }

        /// <summary>
        /// Destruction happens at once, with OnDisable and OnDestroy called during this call,
        /// unlike Unity, which delays destruction until after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            var go = obj as GameObject;
            if (go != null)
            {
                go.DestroyHierarchy();
                return;
            }
            var component = obj as Component;
            if (component != null)
            {
                component.gameObject.RemoveComponent(component);
                return;
            }
            obj.destroyed = true;
        }

        public static void DestroyImmediate(Object obj)
        {
            Destroy(obj);
        }

        /// <summary>
        /// The body is empty, so PlayerLoop.Reset still destroys the target, unlike Unity, where it
        /// survives scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        public static Object Instantiate(Object original)
        {
            var go = original as GameObject;
            if (go == null)
            {
                // A component is copied alone and shallowly, still pointing at the original
                // GameObject but not in its component list, unlike Unity, which clones the
                // component's whole GameObject and returns the copy's component.
                return (Object)original.MemberwiseClone();
            }
            return go.CloneHierarchy(null);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in GameObject.all)
            {
                if (go.activeInHierarchy)
                {
                    T found = go.GetComponent(typeof(T)) as T;
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        private bool _activeSelf = true;
        internal bool prefabAsset;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            bool rect = false;
            foreach (Type type in components)
            {
                rect |= typeof(RectTransform).IsAssignableFrom(type);
            }
            Attach(rect ? new RectTransform() : new Transform());
            all.Add(this);
            foreach (Type type in components)
            {
                if (!typeof(Transform).IsAssignableFrom(type))
                {
                    AddComponent(type);
                }
            }
        }

        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public int layer { get; set; }
        /// <summary>
        /// Any string is accepted, unlike Unity, which throws for a tag that is not defined in the
        /// project.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get { return _activeSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !_activeSelf)
                {
                    return false;
                }
                Transform parent = transform.parent;
                return parent == null || parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            _activeSelf = value;
            if (wasActive != activeInHierarchy)
            {
                PropagateActive(!wasActive);
            }
        }

        internal void PropagateActive(bool nowActive)
        {
            foreach (Component c in components.ToArray())
            {
                var b = c as Behaviour;
                if (b != null)
                {
                    b.HierarchyActiveChanged(nowActive);
                }
            }
            foreach (Transform child in transform.children.ToArray())
            {
                if (child.gameObject._activeSelf)
                {
                    child.gameObject.PropagateActive(nowActive);
                }
            }
        }

        private void Attach(Component c)
        {
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            var t = c as Transform;
            if (t != null)
            {
                transform = t;
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform) && !(transform is RectTransform))
                {
                    var rect = new RectTransform();
                    rect.CopyFrom(transform);
                    components[components.IndexOf(transform)] = rect;
                    rect.gameObject = this;
                    rect.name = name;
                    transform = rect;
                }
                return transform;
            }
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type needed in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                {
                    if (needed != null && GetComponent(needed) == null)
                    {
                        AddComponent(needed);
                    }
                }
            }
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            var b = c as Behaviour;
            if (b != null && activeInHierarchy)
            {
                b.HierarchyActiveChanged(true);
            }
            return c;
        }

        internal void RemoveComponent(Component c)
        {
            var b = c as Behaviour;
            if (b != null)
            {
                b.DestroyBehaviour();
            }
            c.destroyed = true;
            components.Remove(c);
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in components)
            {
                if (c is T)
                {
                    list.Add((T)(object)c);
                }
            }
            return list.ToArray();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            CollectInChildren(list, includeInactive);
            return list.ToArray();
        }

        private void CollectInChildren<T>(List<T> list, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return;
            }
            list.AddRange(GetComponents<T>());
            foreach (Transform child in transform.children)
            {
                child.gameObject.CollectInChildren(list, includeInactive);
            }
        }

        /// <summary>
        /// Inactive ancestors are searched too, unlike Unity's overload without includeInactive,
        /// which returns components only on active GameObjects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        /// <summary>
        /// A method name with no receiver is silently ignored, unlike Unity, whose default
        /// SendMessageOptions.RequireReceiver logs an error.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour)
                {
                    MessageInvoker.Invoke(c, methodName, value);
                }
            }
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in all)
            {
                if (go.activeInHierarchy && go.transform.parent == null)
                {
                    if (go.name == name)
                    {
                        return go;
                    }
                    Transform t = go.transform.Find(name);
                    if (t != null && t.gameObject.activeInHierarchy)
                    {
                        return t.gameObject;
                    }
                }
            }
            foreach (GameObject go in all)
            {
                if (go.activeInHierarchy && go.name == name)
                {
                    return go;
                }
            }
            return null;
        }

        internal void DestroyHierarchy()
        {
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.DestroyHierarchy();
            }
            foreach (Component c in components.ToArray())
            {
                var b = c as Behaviour;
                if (b != null)
                {
                    b.DestroyBehaviour();
                }
                c.destroyed = true;
            }
            transform.SetParent(null);
            destroyed = true;
            all.Remove(this);
        }

        internal GameObject CloneHierarchy(Transform parent)
        {
            var map = new Dictionary<object, object>();
            GameObject clone = CloneInto(map);
            foreach (object value in map.Values)
            {
                var c = value as Component;
                if (c != null && !(c is Transform))
                {
                    Remap(c, map);
                }
            }
            if (parent != null)
            {
                clone.transform.SetParent(parent, false);
            }
            clone.name = name + "(Clone)";
            if (clone.activeInHierarchy)
            {
                clone.PropagateActive(true);
            }
            return clone;
        }

        private GameObject CloneInto(Dictionary<object, object> map)
        {
            var clone = new GameObject(name);
            clone._activeSelf = _activeSelf || prefabAsset;
            clone.layer = layer;
            clone.tag = tag;
            clone.components.Clear();
            map[this] = clone;
            foreach (Component c in components)
            {
                Component copy = c.CloneComponent();
                copy.gameObject = clone;
                clone.components.Add(copy);
                map[c] = copy;
                if (copy is Transform)
                {
                    clone.transform = (Transform)copy;
                }
            }
            foreach (Transform child in transform.children)
            {
                GameObject childClone = child.gameObject.CloneInto(map);
                childClone.transform.parentTransform = clone.transform;
                clone.transform.children.Add(childClone.transform);
            }
            return clone;
        }

        private static void Remap(Component c, Dictionary<object, object> map)
        {
            for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(c);
                    object mapped;
                    if (value != null && !f.FieldType.IsValueType && map.TryGetValue(value, out mapped))
                    {
                        f.SetValue(c, mapped);
                    }
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
        public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }

        /// <summary>
        /// A new component with the serialized state copied, as Instantiate does: public and
        /// [SerializeField] fields (all plain fields of the engine's own types) holding values,
        /// strings, arrays or object references.
        /// </summary>
        internal virtual Component CloneComponent()
        {
            var copy = (Component)Activator.CreateInstance(GetType(), true);
            for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    Type ft = f.FieldType;
                    bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField), false) || t.Assembly == typeof(Component).Assembly;
                    bool plain = ft.IsValueType || ft == typeof(string) || ft.IsArray || typeof(Object).IsAssignableFrom(ft);
                    if (!f.IsInitOnly && serialized && plain && !f.IsNotSerialized)
                    {
                        f.SetValue(copy, f.GetValue(this));
                    }
                }
            }
            var b = copy as Behaviour;
            if (b != null)
            {
                b.ResetLifeCycle();
            }
            return copy;
        }
    }

    public class Behaviour : Component
    {
        private bool _enabled = true;
        internal bool awoken;
        internal bool started;
        private bool _onEnabledCalled;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value)
                {
                    return;
                }
                _enabled = value;
                if (gameObject != null && gameObject.activeInHierarchy)
                {
                    SetEnabledState(value);
                }
            }
        }

        public bool isActiveAndEnabled
        {
            get { return !destroyed && _enabled && gameObject != null && gameObject.activeInHierarchy; }
        }

        internal void ResetLifeCycle()
        {
            awoken = false;
            started = false;
            _onEnabledCalled = false;
        }

        internal void HierarchyActiveChanged(bool nowActive)
        {
            if (nowActive)
            {
                if (!awoken)
                {
                    awoken = true;
                    PlayerLoop.Register(this);
                    MessageInvoker.Invoke(this, "Awake");
                }
                if (_enabled)
                {
                    SetEnabledState(true);
                }
            }
            else if (_enabled)
            {
                SetEnabledState(false);
            }
        }

        private void SetEnabledState(bool on)
        {
            if (on == _onEnabledCalled)
            {
                return;
            }
            _onEnabledCalled = on;
            MessageInvoker.Invoke(this, on ? "OnEnable" : "OnDisable");
        }

        internal void DestroyBehaviour()
        {
            if (destroyed)
            {
                return;
            }
            if (_onEnabledCalled)
            {
                SetEnabledState(false);
            }
            if (awoken)
            {
                MessageInvoker.Invoke(this, "OnDestroy");
            }
            var mb = this as MonoBehaviour;
            if (mb != null)
            {
                mb.StopAllCoroutines();
            }
            destroyed = true;
            PlayerLoop.Unregister(this);
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>
        /// The routine starts even when the GameObject is inactive or the behaviour destroyed,
        /// unlike Unity, which logs an error and does not start it.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine(routine);
            coroutines.Add(co);
            // Like Unity, the routine runs at once up to its first yield.
            co.Step();
            if (co.done)
            {
                coroutines.Remove(co);
            }
            return co;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine co in coroutines)
            {
                co.done = true;
            }
            coroutines.Clear();
        }

        internal void StepCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!co.done)
                {
                    co.Step();
                }
                if (co.done)
                {
                    coroutines.Remove(co);
                }
            }
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        private readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        private object _waitFor;
        internal bool done;

        internal Coroutine(IEnumerator routine)
        {
            _stack.Push(routine);
        }

        private bool Waiting()
        {
            if (_waitFor == null)
            {
                return false;
            }
            var seconds = _waitFor as WaitForSeconds;
            if (seconds != null)
            {
                return Time.time < seconds.until;
            }
            var op = _waitFor as AsyncOperation;
            if (op != null)
            {
                return !op.isDone;
            }
            var co = _waitFor as Coroutine;
            if (co != null)
            {
                return !co.done;
            }
            return false;
        }

        /// <summary>Runs the routine until it yields something to wait on, or ends.</summary>
        internal void Step()
        {
            if (Waiting())
            {
                return;
            }
            _waitFor = null;
            while (_stack.Count > 0)
            {
                if (done)
                {
                    // Stopped from inside the routine: it ends at the yield it has reached.
                    return;
                }
                IEnumerator top = _stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    // Like Unity: the exception is logged and ends only this coroutine.
                    Debug.LogException(e);
                    done = true;
                    return;
                }
                if (!more)
                {
                    _stack.Pop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator)
                {
                    _stack.Push((IEnumerator)current);
                    continue;
                }
                var seconds = current as WaitForSeconds;
                if (seconds != null)
                {
                    seconds.until = Time.time + seconds.seconds;
                }
                _waitFor = current;
                return;
            }
            done = true;
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        internal float until;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>Calls a life-cycle or message method by name, public or not, as the engine does.</summary>
    internal static class MessageInvoker
    {
        private static readonly Dictionary<string, MethodInfo> Cache = new Dictionary<string, MethodInfo>();

        internal static void Invoke(object target, string methodName, object arg = null)
        {
            MethodInfo method = Find(target.GetType(), methodName);
            if (method == null)
            {
                return;
            }
            object[] args = method.GetParameters().Length == 0 ? null : new[] { arg };
            try
            {
                object result = method.Invoke(target, args);
                var routine = result as IEnumerator;
                var mb = target as MonoBehaviour;
                if (routine != null && mb != null)
                {
                    mb.StartCoroutine(routine);
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        private static MethodInfo Find(Type type, string methodName)
        {
            string key = type.FullName + "." + methodName;
            MethodInfo method;
            lock (Cache)
            {
                if (Cache.TryGetValue(key, out method))
                {
                    return method;
                }
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name == methodName && m.GetParameters().Length <= 1)
                        {
                            method = m;
                            break;
                        }
                    }
                }
                Cache[key] = method;
            }
            return method;
        }
    }

    /// <summary>
    /// The frame loop the host drives, standing in for Unity's player loop: Start for new
    /// behaviours, FixedUpdate, Update, coroutines, tweens, LateUpdate.
    /// </summary>
    public static class PlayerLoop
    {
        private static readonly List<Behaviour> Behaviours = new List<Behaviour>();

        /// <summary>Called once a frame after the coroutines (tweens hang here).</summary>
        public static event Action<float> OnFrame;

        internal static void Register(Behaviour b)
        {
            Behaviours.Add(b);
        }

        internal static void Unregister(Behaviour b)
        {
            Behaviours.Remove(b);
        }

        public static void RunFrame(float deltaTime)
        {
            Time.Advance(deltaTime);
            Behaviour[] snapshot = Behaviours.ToArray();
            foreach (Behaviour b in snapshot)
            {
                if (!b.started && b.isActiveAndEnabled)
                {
                    b.started = true;
                    MessageInvoker.Invoke(b, "Start");
                }
            }
            // FixedUpdate runs exactly once per frame here, whatever deltaTime is, unlike Unity,
            // which runs it zero or more times per frame on a fixed timestep.
            Call(snapshot, "FixedUpdate");
            Call(snapshot, "Update");
            foreach (Behaviour b in snapshot)
            {
                var mb = b as MonoBehaviour;
                if (mb != null && !mb.destroyed && mb.gameObject.activeInHierarchy)
                {
                    mb.StepCoroutines();
                }
            }
            if (OnFrame != null)
            {
                OnFrame(deltaTime);
            }
            Call(snapshot, "LateUpdate");
        }

        private static void Call(Behaviour[] snapshot, string method)
        {
            foreach (Behaviour b in snapshot)
            {
                if (b.started && b.isActiveAndEnabled)
                {
                    MessageInvoker.Invoke(b, method);
                }
            }
        }

        /// <summary>Sends OnApplicationPause or OnApplicationQuit to every live behaviour.</summary>
        public static void Broadcast(string method, object arg = null)
        {
            foreach (Behaviour b in Behaviours.ToArray())
            {
                if (b.awoken && !b.destroyed)
                {
                    MessageInvoker.Invoke(b, method, arg);
                }
            }
        }

        /// <summary>Destroys every object, as unloading the scene does.</summary>
        public static void Reset()
        {
            foreach (GameObject go in GameObject.all.ToArray())
            {
                if (go.transform.parent == null)
                {
                    Object.Destroy(go);
                }
            }
            GameObject.all.Clear();
            Behaviours.Clear();
        }
    }
}
