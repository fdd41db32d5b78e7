// Stand-in for Unity's engine (namespace UnityEngine), the host that runs the game's scripts. It is
// not Unity: it holds only the members the scripts call, written from the way they use them, and a
// plain frame loop that runs MonoBehaviours in Unity's order. Nothing is drawn or played. Host is
// not Unity's API: it is the host's side, by which an example or a test runs frames, registers
// assets, presses keys and sets the streaming-assets folder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's part: the scene, the clock, the keyboard and the Resources table.
    /// </summary>
    public static class Host
    {
        internal static readonly List<GameObject> s_Objects = new List<GameObject>();
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<Object> s_ToDestroy = new List<Object>();
        internal static readonly Dictionary<string, Object> s_Resources = new Dictionary<string, Object>();
        static HashSet<KeyCode> s_Pressed = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
        internal static double s_Time;
        internal static float s_DeltaTime;
        internal static int s_Frame;

        /// <summary>
        /// Runs one frame of deltaTime seconds: pending Starts, Update, coroutines, LateUpdate, then
        /// the destroys asked for during the frame.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            s_Frame++;
            s_Time += deltaTime;
            s_DeltaTime = deltaTime;
            s_Down = s_Pressed;
            s_Pressed = new HashSet<KeyCode>();

            // Unity also calls FixedUpdate and OnGUI each frame; this loop never does, and runs
            // only Start, Update, coroutines and LateUpdate.
            List<MonoBehaviour> behaviours = s_Objects.SelectMany(g => g.m_Components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in behaviours)
            {
                if (!b.m_Started && b.isActiveAndEnabled)
                {
                    b.m_Started = true;
                    if (b.Call("Start") is IEnumerator routine)
                    {
                        b.StartCoroutine(routine);
                    }
                }
            }
            foreach (MonoBehaviour b in behaviours)
            {
                if (b.m_Started && b.isActiveAndEnabled)
                {
                    b.Call("Update");
                }
            }
            foreach (Coroutine c in s_Coroutines.ToList())
            {
                if (!c.m_Done && c.m_Frame < s_Frame && s_Time >= c.m_Until)
                {
                    c.Step();
                }
            }
            foreach (MonoBehaviour b in behaviours)
            {
                if (b.m_Started && b.isActiveAndEnabled)
                {
                    b.Call("LateUpdate");
                }
            }
            while (s_ToDestroy.Count > 0)
            {
                Object o = s_ToDestroy[0];
                s_ToDestroy.RemoveAt(0);
                if (o is GameObject g)
                {
                    DestroyNow(g);
                }
                else if (o is Component c && !c.m_Destroyed)
                {
                    DestroyComponent(c);
                    c.m_GameObject.m_Components.Remove(c);
                }
                else
                {
                    o.m_Destroyed = true;
                }
            }
        }

        /// <summary>
        /// Makes asset loadable by Resources.Load(path). A GameObject becomes an asset (a prefab): it
        /// leaves the scene, so it is neither found nor updated.
        /// </summary>
        public static void Register(string path, Object asset)
        {
            if (asset is GameObject g)
            {
                g.MakeAsset();
            }
            s_Resources[path] = asset;
        }

        /// <summary>
        /// The key goes down in the next frame: Input.GetKeyDown answers true during that frame.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            s_Pressed.Add(key);
        }

        public static void SetStreamingAssetsPath(string path)
        {
            Application.streamingAssetsPath = path;
        }

        /// <summary>
        /// Starts again from an empty scene at time 0, with no assets, keys or saved preferences.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject g in s_Objects)
            {
                g.m_Destroyed = true;
            }
            s_Objects.Clear();
            s_Coroutines.Clear();
            s_ToDestroy.Clear();
            s_Resources.Clear();
            s_Pressed.Clear();
            s_Down.Clear();
            s_Time = 0;
            s_DeltaTime = 0;
            s_Frame = 0;
            PlayerPrefs.DeleteAll();
            SceneManagement.SceneManager.s_Active = 0;
            Application.streamingAssetsPath = Application.DefaultStreamingAssetsPath;
        }

        internal static void Destroy(Object obj)
        {
            if (obj != null && !s_ToDestroy.Contains(obj))
            {
                s_ToDestroy.Add(obj);
            }
        }

        static void DestroyNow(GameObject g)
        {
            if (g.m_Destroyed)
            {
                return;
            }
            foreach (Transform child in g.transform.m_Children.ToList())
            {
                DestroyNow(child.gameObject);
            }
            foreach (Component c in g.m_Components.ToList())
            {
                DestroyComponent(c);
            }
            g.m_Destroyed = true;
            g.transform.Detach();
            s_Objects.Remove(g);
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour m)
            {
                if (m.m_Awoken)
                {
                    if (c.gameObject.activeInHierarchy && m.m_Enabled)
                    {
                        m.Call("OnDisable");
                    }
                    m.Call("OnDestroy");
                }
                m.StopAllCoroutines();
            }
            c.m_Destroyed = true;
        }
    }

    public class Object
    {
        string m_Name;
        internal bool m_Destroyed;

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// A destroyed object compares equal to null, as Unity's objects do.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.m_Destroyed;
            bool bNull = b is null || b.m_Destroyed;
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

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other is null && m_Destroyed;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Clone(original, null, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Clone(original, parent, null);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Clone(original, null, Tuple.Create(position, rotation));
        }

        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Host.Destroy(obj);
        }

        internal virtual Object Copy()
        {
            Object copy = (Object)MemberwiseClone();
            copy.name = name + "(Clone)";
            return copy;
        }

        static Object Clone(Object original, Transform parent, Tuple<Vector3, Quaternion> placement)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original is Component component ? component.gameObject : original as GameObject;
            if (source == null)
            {
                return original.Copy();
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject root = GameObject.CopyTree(source, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    Cloner.CopyFields(pair.Key, pair.Value, map);
                }
            }
            root.name = source.name + "(Clone)";
            if (parent != null)
            {
                root.transform.SetParent(parent, false);
            }
            if (placement != null)
            {
                root.transform.position = placement.Item1;
                root.transform.rotation = placement.Item2;
            }
            root.Enter();
            return map[original];
        }
    }

    /// <summary>
    /// What Instantiate copies: public and [SerializeField] fields, with arrays, lists and
    /// [Serializable] classes copied deep and references into the cloned hierarchy pointed at the
    /// clones.
    /// </summary>
    static class Cloner
    {
        internal static void CopyFields(object source, object target, Dictionary<Object, Object> map)
        {
            for (Type t = source.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && Serializable(f.FieldType))
                    {
                        f.SetValue(target, CopyValue(f.GetValue(source), map));
                    }
                }
            }
        }

        static bool Serializable(Type type)
        {
            if (type.IsArray)
            {
                return Serializable(type.GetElementType());
            }
            if (type.IsGenericType)
            {
                return type.GetGenericTypeDefinition() == typeof(List<>) && Serializable(type.GetGenericArguments()[0]);
            }
            return type.IsValueType || type == typeof(string) || typeof(Object).IsAssignableFrom(type) || type.IsDefined(typeof(SerializableAttribute), false);
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
            {
                return map.TryGetValue(o, out Object mapped) ? mapped : o;
            }
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(CopyValue(array.GetValue(i), map), i);
                }
                return copy;
            }
            if (value is IList list)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(CopyValue(item, map));
                }
                return copy;
            }
            Type type = value == null ? null : value.GetType();
            if (type != null && type.IsDefined(typeof(SerializableAttribute), false) && !type.IsPrimitive && !type.IsEnum && type != typeof(string))
            {
                object copy = Activator.CreateInstance(type, true);
                CopyFields(value, copy, map);
                return copy;
            }
            return value;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_Active = true;
        internal bool m_IsAsset;

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            Transform t = new Transform();
            t.m_GameObject = this;
            m_Components.Add(t);
            if (inScene)
            {
                Host.s_Objects.Add(this);
            }
            else
            {
                m_IsAsset = true;
            }
        }

        public Transform transform
        {
            get { return (Transform)m_Components[0]; }
        }

        public bool activeSelf
        {
            get { return m_Active; }
        }

        internal bool activeInHierarchy
        {
            get
            {
                Transform parent = transform.m_Parent;
                return m_Active && !m_IsAsset && (parent == null || parent.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            if (m_Active == value)
            {
                return;
            }
            Transform parent = transform.m_Parent;
            bool parentActive = parent == null ? !m_IsAsset : parent.gameObject.activeInHierarchy;
            if (!value && parentActive)
            {
                Activation(this, false);
            }
            m_Active = value;
            if (value && parentActive)
            {
                Activation(this, true);
            }
        }

        static void Activation(GameObject g, bool on)
        {
            if (!g.m_Active)
            {
                return;
            }
            foreach (MonoBehaviour b in g.m_Components.OfType<MonoBehaviour>().ToList())
            {
                if (on)
                {
                    b.Awaken();
                }
                else
                {
                    if (b.m_Enabled && b.m_Awoken)
                    {
                        b.Call("OnDisable");
                    }
                    b.StopAllCoroutines();
                }
            }
            foreach (Transform child in g.transform.m_Children.ToList())
            {
                Activation(child.gameObject, on);
            }
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
            {
                if (c is T found && !c.m_Destroyed)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.m_Parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.m_GameObject = this;
            m_Components.Add(c);
            if (c is MonoBehaviour b && activeInHierarchy)
            {
                b.Awaken();
            }
            return c;
        }

        /// <summary>
        /// Finds an active object by name, or by a path of names down the hierarchy ("A/B/C").
        /// </summary>
        public static GameObject Find(string name)
        {
            string[] parts = name.TrimStart('/').Split('/');
            foreach (GameObject g in Host.s_Objects)
            {
                if (g.name != parts[parts.Length - 1] || !g.activeInHierarchy)
                {
                    continue;
                }
                Transform t = g.transform.m_Parent;
                int i = parts.Length - 2;
                while (i >= 0 && t != null && t.name == parts[i])
                {
                    t = t.m_Parent;
                    i--;
                }
                if (i < 0 && (!name.StartsWith("/") || t == null))
                {
                    return g;
                }
            }
            return null;
        }

        internal void MakeAsset()
        {
            m_IsAsset = true;
            Host.s_Objects.Remove(this);
            foreach (Transform child in transform.m_Children)
            {
                child.gameObject.MakeAsset();
            }
        }

        /// <summary>
        /// Puts a new copy into the scene, then wakes its behaviours.
        /// </summary>
        internal void Enter()
        {
            List<GameObject> tree = new List<GameObject>();
            Collect(this, tree);
            foreach (GameObject g in tree)
            {
                g.m_IsAsset = false;
                Host.s_Objects.Add(g);
            }
            foreach (GameObject g in tree)
            {
                if (g.activeInHierarchy)
                {
                    foreach (MonoBehaviour b in g.m_Components.OfType<MonoBehaviour>().ToList())
                    {
                        b.Awaken();
                    }
                }
            }
        }

        static void Collect(GameObject g, List<GameObject> tree)
        {
            tree.Add(g);
            foreach (Transform child in g.transform.m_Children)
            {
                Collect(child.gameObject, tree);
            }
        }

        internal static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, false);
            copy.m_Active = source.m_Active;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.m_Components.Skip(1))
            {
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.m_GameObject = copy;
                copy.m_Components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.m_Children)
            {
                CopyTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject
        {
            get { return m_GameObject; }
        }

        public Transform transform
        {
            get { return m_GameObject.transform; }
        }

        public override string name
        {
            get { return m_GameObject.name; }
            set { m_GameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return m_GameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        [SerializeField]
        internal bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value)
                {
                    return;
                }
                m_Enabled = value;
                if (this is MonoBehaviour b && b.m_Awoken && gameObject.activeInHierarchy)
                {
                    b.Call(value ? "OnEnable" : "OnDisable");
                }
            }
        }

        internal bool isActiveAndEnabled
        {
            get { return m_Enabled && !m_Destroyed && gameObject.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<Tuple<Type, string>, MethodInfo> s_Methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
        internal bool m_Awoken;
        internal bool m_Started;

        internal void Awaken()
        {
            if (!m_Awoken)
            {
                m_Awoken = true;
                Call("Awake");
            }
            if (m_Enabled && !m_Destroyed && gameObject.activeInHierarchy)
            {
                Call("OnEnable");
            }
        }

        /// <summary>
        /// Calls the script's own method of that name, private ones too. An exception is logged and
        /// the frame goes on, as in Unity.
        /// </summary>
        internal object Call(string method)
        {
            MethodInfo m = Method(method);
            if (m == null)
            {
                return null;
            }
            try
            {
                return m.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        MethodInfo Method(string method)
        {
            Tuple<Type, string> key = Tuple.Create(GetType(), method);
            if (!s_Methods.TryGetValue(key, out MethodInfo found))
            {
                for (Type t = GetType(); found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    found = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                s_Methods[key] = found;
            }
            return found;
        }

        /// <summary>
        /// Runs the routine at once up to its first yield.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine(this, routine);
            Host.s_Coroutines.Add(c);
            c.Step();
            return c;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = Method(methodName);
            if (m == null)
            {
                Debug.Log("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return StartCoroutine((IEnumerator)m.Invoke(this, null));
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
            {
                routine.Stop();
            }
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in Host.s_Coroutines.Where(c => c.m_Owner == this).ToList())
            {
                c.Stop();
            }
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        readonly IEnumerator m_Routine;
        internal bool m_Done;
        internal int m_Frame;
        internal double m_Until;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Routine = routine;
        }

        internal void Step()
        {
            m_Frame = Host.s_Frame;
            bool more;
            try
            {
                more = m_Routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more)
            {
                Stop();
                return;
            }
            // Only WaitForSeconds waits here. Any other yielded value, including a Coroutine from
            // StartCoroutine, resumes next frame, whereas Unity waits for a yielded coroutine to
            // finish.
            WaitForSeconds wait = m_Routine.Current as WaitForSeconds;
            m_Until = wait != null ? Host.s_Time + wait.m_Seconds : 0;
        }

        internal void Stop()
        {
            m_Done = true;
            Host.s_Coroutines.Remove(this);
        }
    }

    public class Transform : Component
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();

        public Vector3 localPosition { get; set; } = Vector3.zero;
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value); }
        }

        public Transform root
        {
            get { return m_Parent == null ? this : m_Parent.root; }
        }

        public int childCount
        {
            get { return m_Children.Count; }
        }

        public Vector3 position
        {
            get { return m_Parent == null ? localPosition : m_Parent.TransformPoint(localPosition); }
            set { localPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return m_Parent == null ? localRotation : m_Parent.rotation * localRotation; }
            set { localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }

        internal Vector3 lossyScale
        {
            get { return m_Parent == null ? localScale : Vector3.Scale(m_Parent.lossyScale, localScale); }
        }

        /// <summary>
        /// Keeps the world position, rotation and scale, as Unity's does.
        /// </summary>
        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        internal void SetParent(Transform parent, bool worldPositionStays)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            Vector3 worldScale = lossyScale;
            Detach();
            m_Parent = parent;
            if (parent != null)
            {
                parent.m_Children.Add(this);
            }
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
                Vector3 parentScale = parent == null ? Vector3.one : parent.lossyScale;
                localScale = new Vector3(worldScale.x / parentScale.x, worldScale.y / parentScale.y, worldScale.z / parentScale.z);
            }
        }

        internal void Detach()
        {
            if (m_Parent != null)
            {
                m_Parent.m_Children.Remove(this);
                m_Parent = null;
            }
        }

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= m_Children.Count)
            {
                // Unity throws UnityException for an index out of range; this stub throws
                // ArgumentOutOfRangeException with the same message.
                throw new ArgumentOutOfRangeException(nameof(index), "Transform child out of bounds");
            }
            return m_Children[index];
        }

        /// <summary>
        /// The direct child of that name, or null.
        /// </summary>
        public Transform FindChild(string name)
        {
            // Matches direct children by exact name only, whereas Unity's FindChild, like
            // Transform.Find, also follows a path such as "a/b".
            return m_Children.FirstOrDefault(c => c.name == name);
        }

        public void Rotate(Vector3 axis, float angle)
        {
            localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
        }

        public void Translate(float x, float y, float z)
        {
            position = position + rotation * new Vector3(x, y, z);
        }

        Vector3 TransformPoint(Vector3 point)
        {
            return position + rotation * Vector3.Scale(lossyScale, point);
        }

        Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 local = Quaternion.Inverse(rotation) * (point - position);
            Vector3 scale = lossyScale;
            return new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
        }
    }

    public class RectTransform : Transform
    {
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public Vector3(float x, float y) : this(x, y, 0f)
        {
        }

        public static Vector3 zero
        {
            get { return new Vector3(0f, 0f, 0f); }
        }

        public static Vector3 one
        {
            get { return new Vector3(1f, 1f, 1f); }
        }

        public static Vector3 up
        {
            get { return new Vector3(0f, 1f, 0f); }
        }

        public float magnitude
        {
            get { return (float)Math.Sqrt(x * x + y * y + z * z); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public static Vector3 operator /(Vector3 a, float d)
        {
            return new Vector3(a.x / d, a.y / d, a.z / d);
        }

        internal static Vector3 Scale(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        }

        internal static float Dot(Vector3 a, Vector3 b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z;
        }

        internal static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }

        /// <summary>
        /// Turns the direction along the arc and moves the length in a straight line; t is clamped
        /// to [0, 1]. A zero or opposite vector falls back to a straight line.
        /// </summary>
        public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Clamp01(t);
            float ma = a.magnitude;
            float mb = b.magnitude;
            Vector3 straight = a + (b - a) * t;
            if (ma < 1e-6f || mb < 1e-6f)
            {
                return straight;
            }
            Vector3 da = a / ma;
            Vector3 db = b / mb;
            float dot = Math.Max(-1f, Math.Min(1f, Dot(da, db)));
            Vector3 across = db - da * dot;
            if (across.magnitude < 1e-6f)
            {
                return straight;
            }
            float angle = (float)Math.Acos(dot) * t;
            Vector3 direction = da * (float)Math.Cos(angle) + across / across.magnitude * (float)Math.Sin(angle);
            return direction * (ma + (mb - ma) * t);
        }

    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity
        {
            get { return new Quaternion(0f, 0f, 0f, 1f); }
        }

        /// <summary>
        /// Degrees, applied about Z, then X, then Y, as Unity's.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            return AngleAxis(y, Vector3.up) * AngleAxis(x, new Vector3(1f, 0f, 0f)) * AngleAxis(z, new Vector3(0f, 0f, 1f));
        }

        public static Quaternion Euler(Vector3 euler)
        {
            return Euler(euler.x, euler.y, euler.z);
        }

        internal static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            Vector3 n = axis / axis.magnitude;
            double half = angle * Mathf.Deg2Rad / 2.0;
            float s = (float)Math.Sin(half);
            return new Quaternion(n.x * s, n.y * s, n.z * s, (float)Math.Cos(half));
        }

        internal static Quaternion Inverse(Quaternion q)
        {
            return new Quaternion(-q.x, -q.y, -q.z, q.w);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = Vector3.Cross(u, v) * 2f;
            return v + t * q.w + Vector3.Cross(u, t);
        }

        static float Dot(Quaternion a, Quaternion b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
        }

        static Quaternion Normalize(Quaternion q)
        {
            float n = (float)Math.Sqrt(Dot(q, q));
            return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
        }

        /// <summary>
        /// Straight-line blend along the shorter way, normalised; t is clamped to [0, 1].
        /// </summary>
        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp01(t);
            float sign = Dot(a, b) < 0f ? -1f : 1f;
            return Normalize(new Quaternion(
                a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t,
                a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t));
        }

        /// <summary>
        /// Blend at constant angular speed along the shorter way; t is clamped to [0, 1].
        /// </summary>
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp01(t);
            float dot = Dot(a, b);
            if (dot < 0f)
            {
                b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
                dot = -dot;
            }
            if (dot > 0.9995f)
            {
                return Lerp(a, b, t);
            }
            double theta = Math.Acos(dot);
            float wa = (float)(Math.Sin((1 - t) * theta) / Math.Sin(theta));
            float wb = (float)(Math.Sin(t * theta) / Math.Sin(theta));
            return new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
        }

        /// <summary>
        /// The Z-X-Y angles in degrees, each in [0, 360).
        /// </summary>
        public Vector3 eulerAngles
        {
            get
            {
                double m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y);
                double m12 = 2 * (y * z - w * x), m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
                double ax = Math.Asin(Math.Max(-1, Math.Min(1, -m12)));
                double ay = Math.Atan2(m02, m22);
                double az = Math.Atan2(m10, m11);
                return new Vector3(Degrees(ax), Degrees(ay), Degrees(az));
            }
        }

        static float Degrees(double radians)
        {
            float d = (float)(radians * 180.0 / Math.PI) % 360f;
            return d < 0f ? d + 360f : d;
        }

    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public Color(float r, float g, float b) : this(r, g, b, 1f)
        {
        }

        public static Color black
        {
            get { return new Color(0f, 0f, 0f, 1f); }
        }
    }

    public struct Color32
    {
        public byte r;
        public byte g;
        public byte b;
        public byte a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c)
        {
            return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
        }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180.0);

        public static float Sin(float f)
        {
            return (float)Math.Sin(f);
        }

        public static float Log10(float f)
        {
            return (float)Math.Log10(f);
        }

        /// <summary>
        /// Rounds half to even, as Unity's does.
        /// </summary>
        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }

        public static float Max(float a, float b)
        {
            return a > b ? a : b;
        }

        public static int Max(int a, int b)
        {
            return a > b ? a : b;
        }

        internal static float Clamp01(float t)
        {
            return t < 0f ? 0f : t > 1f ? 1f : t;
        }

        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Clamp01(t);
        }

        public static float InverseLerp(float a, float b, float value)
        {
            return a != b ? Clamp01((value - a) / (b - a)) : 0f;
        }
    }

    public static class Random
    {
        static readonly System.Random s_Random = new System.Random();

        /// <summary>
        /// A whole number from min up to max, max excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return max > min ? s_Random.Next(min, max) : min;
        }
    }

    public static class Time
    {
        public static float time
        {
            get { return (float)Host.s_Time; }
        }

        public static float deltaTime
        {
            get { return Host.s_DeltaTime; }
        }
    }

    public enum KeyCode
    {
        Return = 13,
        Escape = 27,
        J = 106
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            // Keys go down only through Host.PressKey; no keyboard is read.
            return Host.s_Down.Contains(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            // Writes to the console, and LogException to standard error, instead of Unity's log.
            Console.WriteLine(message);
        }

        public static void LogException(Exception exception)
        {
            Console.Error.WriteLine(exception);
        }
    }

    public static class Application
    {
        /// <summary>
        /// Unity places this under the player's data folder; here it sits beside the program and
        /// can be changed through Host.SetStreamingAssetsPath.
        /// </summary>
        internal static readonly string DefaultStreamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

        public static string streamingAssetsPath { get; internal set; } = DefaultStreamingAssetsPath;
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            return Host.s_Resources.TryGetValue(path, out Object asset) ? asset : null;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }
    }

    /// <summary>
    /// A bundle file here is a plain text list, one asset a line: its type and its name
    /// ("Material color1", "Scene Assets/Scenes/dock.unity"). Each asset loads as a blank object
    /// of that type and name.
    /// </summary>
    public class AssetBundle : Object
    {
        readonly List<Object> m_Assets = new List<Object>();
        readonly List<string> m_Scenes = new List<string>();

        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path))
            {
                Debug.Log("Unable to open archive file: " + path);
                return null;
            }
            AssetBundle bundle = new AssetBundle();
            bundle.name = Path.GetFileName(path);
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Trim().Split(new[] { ' ' }, 2);
                if (parts.Length < 2)
                {
                    continue;
                }
                if (parts[0] == "Scene")
                {
                    bundle.m_Scenes.Add(parts[1]);
                    continue;
                }
                Type type = typeof(Object).Assembly.GetType("UnityEngine." + parts[0]);
                Object asset = type == typeof(GameObject) ? new GameObject(parts[1], false) : (Object)Activator.CreateInstance(type, true);
                asset.name = parts[1];
                bundle.m_Assets.Add(asset);
            }
            return bundle;
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            return m_Assets.OfType<T>().FirstOrDefault(a => a.name == name);
        }

        public T[] LoadAllAssets<T>() where T : Object
        {
            return m_Assets.OfType<T>().ToArray();
        }

        public string[] GetAllScenePaths()
        {
            return m_Scenes.ToArray();
        }
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

        /// <summary>
        /// Any name gives a shader, made and cached on first use, whereas Unity returns null for a
        /// shader it cannot find.
        /// </summary>
        public static Shader Find(string name)
        {
            if (!s_Shaders.TryGetValue(name, out Shader shader))
            {
                shader = new Shader();
                shader.name = name;
                s_Shaders[name] = shader;
            }
            return shader;
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
        readonly HashSet<string> m_Keywords = new HashSet<string>();

        internal Material()
        {
        }

        public Material(Shader shader)
        {
            this.shader = shader;
            name = "";
        }

        /// <summary>
        /// A copy with its own properties.
        /// </summary>
        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            renderQueue = source.renderQueue;
            mainTexture = source.mainTexture;
            m_Floats = new Dictionary<string, float>(source.m_Floats);
            m_Colors = new Dictionary<string, Color>(source.m_Colors);
            m_Keywords = new HashSet<string>(source.m_Keywords);
        }

        public Shader shader { get; set; }
        public int renderQueue { get; set; } = 2000;
        public Texture mainTexture { get; set; }

        internal override Object Copy()
        {
            return new Material(this) { name = name + "(Clone)" };
        }

        public void SetFloat(string name, float value)
        {
            m_Floats[name] = value;
        }

        public float GetFloat(string name)
        {
            return m_Floats.TryGetValue(name, out float value) ? value : 0f;
        }

        public void SetInt(string name, int value)
        {
            m_Floats[name] = value;
        }

        public int GetInt(string name)
        {
            return (int)GetFloat(name);
        }

        public void SetColor(string name, Color value)
        {
            m_Colors[name] = value;
        }

        public Color GetColor(string name)
        {
            return m_Colors.TryGetValue(name, out Color value) ? value : new Color(0f, 0f, 0f, 0f);
        }

        public void EnableKeyword(string keyword)
        {
            m_Keywords.Add(keyword);
        }

        public void DisableKeyword(string keyword)
        {
            m_Keywords.Remove(keyword);
        }

        public bool IsKeywordEnabled(string keyword)
        {
            return m_Keywords.Contains(keyword);
        }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        internal Texture2D()
        {
        }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            name = "";
        }
    }

    public class Sprite : Object
    {
        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            // The texture and pivot are dropped and only rect is kept, whereas Unity's sprite
            // keeps its texture and pivot.
            Sprite sprite = new Sprite();
            sprite.rect = rect;
            sprite.name = "";
            return sprite;
        }
    }

    public class Font : Object
    {
    }

    public class Renderer : Component
    {
        [SerializeField]
        bool m_Enabled = true;
        public Material sharedMaterial;
        Material m_Instance;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        /// <summary>
        /// The renderer's own copy of its material, made on first read.
        /// </summary>
        public Material material
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = sharedMaterial != null ? new Material(sharedMaterial) { name = sharedMaterial.name + " (Instance)" } : new Material((Shader)null);
                }
                return m_Instance;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Collider : Component
    {
        [SerializeField]
        bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }
    }

    public class BoxCollider : Collider
    {
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// Plays nothing aloud; it keeps the clip and whether it is playing.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            isPlaying = clip != null;
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> s_Ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            return s_Ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            s_Ints[key] = value;
        }

        /// <summary>
        /// The preferences live as long as the process; there is no disk to write.
        /// </summary>
        public static void Save()
        {
        }

        public static void DeleteAll()
        {
            s_Ints.Clear();
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }
}
