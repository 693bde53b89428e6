// Stand-in for the Unity engine (not Unity itself): objects, transforms, prefabs, messages by name,
// coroutines, a player loop that the host drives, scenes, Resources, PlayerPrefs, Time and Debug.
// It draws nothing; it keeps the state the scripts set so the host can print it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        string _name = "";

        public virtual string name { get => _name; set => _name = value; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object other) => other is Object o ? this == o : other is null && this == null;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Only a GameObject original is copied here: a Component reads as null and Copy throws,
        /// where Unity clones the component's GameObject and returns the copied component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object => (T)(Object)Host.Copy(original as GameObject, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)(Object)Host.Copy(original as GameObject, parent);

        /// <summary>Destroys at the end of the frame, as Unity does.</summary>
        public static void Destroy(Object obj) => Host.destroyQueue.Add(obj);
        public static void DestroyImmediate(Object obj) => Host.DestroyNow(obj);
        /// <summary>
        /// Marks the root of whatever object is given; Unity applies this to root objects only and
        /// warns for a child.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj) => ((obj as Component)?.gameObject ?? (GameObject)obj).transform.root.gameObject.keep = true;
        public static T FindObjectOfType<T>() where T : Object => Host.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool asset, keep;
        bool _active = true;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public bool activeSelf => _active;
        public bool active { get => _active; set => SetActive(value); }
        public bool activeInHierarchy => _active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Deactivating sends no OnDisable here, unlike Unity; only a change from inactive to
        /// active in the hierarchy wakes the tree.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            _active = value;
            if (!was && activeInHierarchy) Host.Wake(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = Host.Create(type);
            c.gameObject = this;
            components.Add(c);
            if (c is Behaviour b && Host.playing && !asset && activeInHierarchy) Host.WakeBehaviour(b);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        /// <summary>
        /// Inactive children are included here; Unity's GetComponentsInChildren skips them unless
        /// includeInactive is true.
        /// </summary>
        public T[] GetComponentsInChildren<T>() => transform.Descendants(true).SelectMany(t => t.gameObject.components).OfType<T>().ToArray();

        /// <summary>
        /// Matches the whole name only; Unity reads slashes in the name as a path through children.
        /// </summary>
        public static GameObject Find(string name) => Host.SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        /// <summary>
        /// An undefined tag gives null here; Unity throws for a tag not defined in the tag manager.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Host.SceneObjects().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        public GameObject gameObject { get => go; internal set => go = value; }
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }
        public string tag { get => go.tag; set => go.tag = value; }
        public T GetComponent<T>() => go.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t is not null; t = t.parent)
            {
                T c = t.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }
    }

    public class Behaviour : Component
    {
        [NonSerialized] internal bool awoken, started;
        bool _enabled = true;

        public bool enabled
        {
            get => _enabled;
            set
            {
                bool enabling = value && !_enabled;
                _enabled = value;
                // Disabling sends no OnDisable here, unlike Unity.
                if (enabling && awoken && go.activeInHierarchy) Host.Send(this, "OnEnable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Host.Run(this, routine);
        public Coroutine StartCoroutine(string methodName) =>
            Host.Run(this, (IEnumerator)GetType().GetMethod(methodName, Host.Flags).Invoke(this, null));
        public void StopAllCoroutines() => Host.Stop(this);
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => Activator.CreateInstance<T>();
    }

    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> children = new List<Transform>();
        Transform _parent;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 eulerAngles;

        public Transform parent { get => _parent; set => SetParent(value); }
        public Transform root => _parent is null ? this : _parent.root;
        public int childCount => children.Count;

        public Vector3 position
        {
            // World position is the sum of local positions up the chain; unlike Unity, parent
            // rotation and scale are not applied.
            get => (_parent is null ? Vector3.zero : _parent.position) + localPosition;
            set => localPosition = value - (_parent is null ? Vector3.zero : _parent.position);
        }

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            _parent?.children.Remove(this);
            _parent = p;
            p?.children.Add(this);
            if (worldPositionStays) position = world;
        }

        /// <summary>Throws out of range, as Unity does.</summary>
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Only direct children, by exact name; Unity's Transform.Find also takes paths such as
        /// a/b.
        /// </summary>
        public Transform Find(string n) => children.FirstOrDefault(c => c.name == n);
        /// <summary>
        /// relativeTo is ignored and angles are simply added; Unity rotates differently for
        /// Space.World and Space.Self.
        /// </summary>
        public void Rotate(Vector3 angles, Space relativeTo = Space.Self) => eulerAngles += angles;
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        internal IEnumerable<Transform> Descendants(bool self)
        {
            if (self) yield return this;
            foreach (Transform c in children.ToList())
                foreach (Transform d in c.Descendants(true)) yield return d;
        }
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal Func<bool> ready = () => true;
        internal int frame;
        internal bool done;
    }

    public class AsyncOperation : YieldInstruction
    {
        internal string scene;
        public bool allowSceneActivation = true;
        public bool isDone;
    }

    /// <summary>The player loop: the host plays scenes, steps frames and clicks objects.</summary>
    public static class Host
    {
        internal const BindingFlags Flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        internal static bool playing, constructing;

        /// <summary>Makes a component; as in Unity, PlayerPrefs refuses calls from its constructor.</summary>
        internal static Component Create(Type type)
        {
            constructing = true;
            try { return (Component)Activator.CreateInstance(type, true); }
            finally { constructing = false; }
        }
        static string pendingScene;
        public static string ActiveScene = "";
        public static int Frame, SceneLoads;

        public static void RegisterScene(string name, Action build) => builders[name] = build;
        public static void RegisterPrefab(string path, GameObject prefab) => prefabs[path] = Asset(prefab);

        /// <summary>Makes an object a prefab asset: kept out of the scene, copied by Instantiate.</summary>
        public static GameObject Asset(GameObject go)
        {
            foreach (Transform t in go.transform.Descendants(true)) t.gameObject.asset = true;
            return go;
        }

        public static IEnumerable<GameObject> SceneObjects() => objects.Where(g => !g.asset && !g.destroyed).ToList();
        public static IEnumerable<GameObject> Roots() => SceneObjects().Where(g => g.transform.parent is null);

        /// <summary>Clears every object, coroutine, pending load and the clock.</summary>
        public static void Reset()
        {
            objects.Clear(); destroyQueue.Clear(); coroutines.Clear(); loads.Clear();
            playing = false; pendingScene = null; ActiveScene = ""; Frame = SceneLoads = 0;
            Time.time = 0; Time.timeScale = 1;
        }

        /// <summary>Builds the scene with its registered builder and plays it.</summary>
        public static void Play(string scene)
        {
            playing = false;
            var before = new HashSet<GameObject>(objects);
            builders[scene]();
            ActiveScene = scene;
            SceneLoads++;
            playing = true;
            foreach (GameObject g in objects.ToList())
                if (!before.Contains(g) && !g.asset && g.transform.parent is null) Wake(g);
        }

        public static void Step(int frames = 1)
        {
            for (int f = 0; f < frames; f++)
            {
                Frame++;
                Time.time += Time.deltaTime;
                // FixedUpdate is never sent in this loop, unlike Unity.
                List<Behaviour> all = Behaviours();
                foreach (Behaviour b in all)
                    if (Live(b) && !b.started) { b.started = true; Send(b, "Start"); }
                foreach (Behaviour b in all) if (Live(b) && b.started) Send(b, "Update");
                Resume();
                foreach (Behaviour b in all) if (Live(b) && b.started) Send(b, "LateUpdate");
                GUI.drawn.Clear();
                foreach (Behaviour b in all) if (Live(b) && b.started) Send(b, "OnGUI");
                EndFrame();
            }
        }

        public static void StepSeconds(float seconds) => Step((int)Math.Ceiling(seconds / Time.deltaTime));

        /// <summary>Steps until a scene is loaded, at most the given number of frames.</summary>
        public static void StepUntilLoad(int maxFrames = 2000)
        {
            int loads = SceneLoads;
            for (int i = 0; i < maxFrames && loads == SceneLoads; i++) Step();
        }

        public static void Click(GameObject go)
        {
            if (go == null || !go.activeInHierarchy) return;
            // Unlike Unity, which sends OnMouseDown only to objects with a collider, every enabled
            // Behaviour on an active object gets the message here.
            foreach (Behaviour b in go.components.OfType<Behaviour>().ToList())
                if (b.enabled) Send(b, "OnMouseDown");
        }

        internal static void LoadScene(string name) => pendingScene = name;

        internal static AsyncOperation LoadAsync(string name)
        {
            var op = new AsyncOperation { scene = name };
            loads.Add(op);
            return op;
        }

        static List<Behaviour> Behaviours() => SceneObjects().SelectMany(g => g.components).OfType<Behaviour>().ToList();
        static bool Live(Behaviour b) => !b.destroyed && !b.go.destroyed && b.awoken && b.enabled && b.go.activeInHierarchy;

        internal static void Wake(GameObject go)
        {
            if (!playing || go.asset) return;
            foreach (Transform t in go.transform.Descendants(true))
            {
                if (!t.gameObject.activeInHierarchy) continue;
                foreach (Behaviour b in t.gameObject.components.OfType<Behaviour>().ToList()) WakeBehaviour(b);
            }
        }

        internal static void WakeBehaviour(Behaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled && !b.destroyed) Send(b, "OnEnable");
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static void Send(Behaviour b, string message)
        {
            if (!methods.TryGetValue((b.GetType(), message), out MethodInfo m))
            {
                for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                    m = t.GetMethod(message, Flags | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[(b.GetType(), message)] = m;
            }
            try { m?.Invoke(b, null); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        }

        internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void Stop(MonoBehaviour owner) => coroutines.RemoveAll(c => c.owner == owner);

        static void Advance(Coroutine c)
        {
            c.frame = Frame;
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Debug.LogError(e); more = false; }
            if (!more) { c.done = true; coroutines.Remove(c); return; }
            object y = c.routine.Current;
            float until = Time.time + (y as WaitForSeconds)?.seconds ?? 0;
            c.ready = y switch
            {
                WaitForSeconds => () => Time.time >= until - 1e-4f,
                Coroutine other => () => other.done,
                AsyncOperation op => () => op.isDone,
                _ => () => Frame > c.frame,
            };
        }

        static void Resume()
        {
            bool moved = true;
            while (moved)
            {
                moved = false;
                foreach (Coroutine c in coroutines.ToList())
                {
                    if (c.owner.destroyed || c.owner.go.destroyed || !c.owner.go.activeInHierarchy) { coroutines.Remove(c); continue; }
                    if (c.frame == Frame || !c.ready()) continue;
                    Advance(c);
                    moved = true;
                }
            }
        }

        static void EndFrame()
        {
            foreach (Object o in destroyQueue.ToList()) DestroyNow(o);
            destroyQueue.Clear();
            AsyncOperation op = loads.FirstOrDefault(l => l.allowSceneActivation);
            if (op != null)
            {
                loads.Clear();
                op.isDone = true;
                pendingScene = op.scene;
            }
            if (pendingScene == null) return;
            string scene = pendingScene;
            pendingScene = null;
            foreach (GameObject g in Roots().Where(g => !g.keep)) DestroyNow(g);
            Play(scene);
        }

        /// <summary>
        /// Destroying sends no OnDisable or OnDestroy here, unlike Unity.
        /// </summary>
        internal static void DestroyNow(Object o)
        {
            if (o is null || o.destroyed) return;
            if (o is GameObject g)
            {
                foreach (Transform t in g.transform.Descendants(true))
                {
                    t.gameObject.destroyed = true;
                    t.gameObject.components.ForEach(c => c.destroyed = true);
                    objects.Remove(t.gameObject);
                }
                g.transform.SetParent(null, false);
            }
            else if (o is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        /// <summary>Copies a prefab's tree and components; references inside the tree point at the copies.</summary>
        internal static GameObject Copy(GameObject original, Transform parent)
        {
            if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<object, object>();
            GameObject copy = CopyTree(original, map);
            foreach (GameObject g in map.Values.OfType<GameObject>())
                foreach (Component c in g.components.Skip(1))
                    for (Type t = c.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
                        foreach (FieldInfo f in t.GetFields(Flags | BindingFlags.DeclaredOnly))
                            f.SetValue(c, Remap(f.GetValue(c), map));
            copy.transform.SetParent(parent, false);
            if (parent is null) copy.transform.localPosition = original.transform.position;
            if (parent is null || !parent.gameObject.asset) Wake(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject original, Dictionary<object, object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.active = original.activeSelf;
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.eulerAngles = original.transform.eulerAngles;
            foreach (Component c in original.components.Skip(1))
            {
                var n = Host.Create(c.GetType());
                n.gameObject = copy;
                copy.components.Add(n);
                map[c] = n;
                // Copies every instance field not marked NonSerialized or readonly, private ones
                // included, and shares class instances by reference; Unity's Instantiate copies
                // only serialized fields and gives serializable class fields their own copies.
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(Flags | BindingFlags.DeclaredOnly))
                        if (!f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly) f.SetValue(n, f.GetValue(c));
            }
            foreach (Transform child in original.transform)
                CopyTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value is Object o && map.TryGetValue(o, out object mapped)) return mapped;
            if (value is Array a)
            {
                var n = (Array)a.Clone();
                for (int i = 0; i < n.Length; i++) n.SetValue(Remap(n.GetValue(i), map), i);
                return n;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var n = (IList)Activator.CreateInstance(value.GetType());
                foreach (object e in list) n.Add(Remap(e, map));
                return n;
            }
            return value;
        }
    }

    public static class Time
    {
        public static float time;
        public static float timeScale = 1f;
        public static float unscaledDeltaTime => 1f / 60f;
        public static float deltaTime => unscaledDeltaTime * timeScale;
    }

    public static class Debug
    {
        /// <summary>Every line logged, for the host to print.</summary>
        public static readonly List<string> Lines = new List<string>();

        public static void Log(object message) => Write(message?.ToString());
        public static void LogError(object message) => Write("ERROR " + message);

        static void Write(string line)
        {
            Lines.Add(line);
            Console.WriteLine("log: " + line);
        }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> store = new Dictionary<string, object>();
        static Dictionary<string, object> values => Host.constructing
            ? throw new InvalidOperationException("PlayerPrefs can't be called from a MonoBehaviour constructor; call it in Awake or Start.")
            : store;
        public static IReadOnlyDictionary<string, object> All => values;

        public static int GetInt(string key, int fallback = 0) => values.TryGetValue(key, out object v) && v is int i ? i : fallback;
        public static float GetFloat(string key, float fallback = 0) => values.TryGetValue(key, out object v) && v is float f ? f : fallback;
        public static string GetString(string key, string fallback = "") => values.TryGetValue(key, out object v) && v is string s ? s : fallback;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    /// <summary>Reads the Resources folder beside the program; prefabs come from the host.</summary>
    public static class Resources
    {
        static readonly string root = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static Object Load(string path)
        {
            string file = Path.Combine(root, path);
            // Only .json and .png files are found; Unity also loads other text assets such as .txt
            // and .bytes.
            if (File.Exists(file + ".json")) return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file + ".json") };
            if (File.Exists(file + ".png")) return new Texture2D(1, 1) { name = Path.GetFileName(path) };
            return Host.prefabs.TryGetValue(path, out GameObject prefab) ? prefab : null;
        }

        public static T Load<T>(string path) where T : Object
        {
            Object o = Load(path);
            if (typeof(T) == typeof(Sprite) && o is Texture2D t) return (T)(Object)new Sprite { name = t.name };
            return o as T;
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
        /// <summary>The maximum is included, as Unity's float overload does.</summary>
        public static float Range(float min, float max) => min + (max - min) * rng.Next(int.MaxValue) / (float)(int.MaxValue - 1);
    }

    public static class Mathf
    {
        public static float Sin(float f) => (float)Math.Sin(f);
        public static float Clamp01(float f) => Math.Clamp(f, 0f, 1f);
    }

    public static class Application
    {
        /// <summary>
        /// Not read here; the host steps frames at a fixed 60 per second.
        /// </summary>
        public static int targetFrameRate = -1;
    }

    /// <summary>
    /// Adds nothing here; Unity adds the required component when this one is added.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class HideInInspector : Attribute { }
    public class SerializeField : Attribute { }
    public class ContextMenu : Attribute { public ContextMenu(string item) { } }
    public class CreateAssetMenuAttribute : Attribute { public string fileName, menuName; }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>Loads at the end of the frame.</summary>
        public static void LoadScene(string name) => Host.LoadScene(name);
        public static AsyncOperation LoadSceneAsync(string name) => Host.LoadAsync(name);
        public static Scene GetActiveScene() => new Scene { name = Host.ActiveScene };
    }
}
