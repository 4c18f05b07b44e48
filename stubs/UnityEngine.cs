// Stand-in for the Unity engine (namespace UnityEngine): only the members that the game's scripts
// use, with the engine rules that they rely on. EngineHost is the host side: it loads the scene,
// runs frames and feeds the player's input, as Unity's player loop would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        public override string ToString() => name;
    }

    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool self = true;
        public Transform transform { get; }
        /// <summary>
        /// Any string is accepted as a tag in this stub; Unity throws when a tag is set that is not
        /// defined in the project's tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public GameObject gameObject => this;
        public bool activeSelf => self;
        public bool activeInHierarchy => self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { owner = this };
            components.Add(transform);
            EngineHost.roots.Add(transform);
        }

        public void SetActive(bool value)
        {
            if (self == value) return;
            bool was = activeInHierarchy;
            self = value;
            if (was != activeInHierarchy) EngineHost.Propagate(this);
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { owner = this };
            components.Add(c);
            if (c is MonoBehaviour b && activeInHierarchy) EngineHost.Refresh(b);
            return c;
        }

        /// <summary>
        /// Matches the whole name only; Unity's GameObject.Find also treats a name containing '/'
        /// as a path down the hierarchy.
        /// </summary>
        public static GameObject Find(string name) =>
            EngineHost.ActiveObjects().FirstOrDefault(g => g.name == name);
    }

    public class Component : Object
    {
        internal GameObject owner;
        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public override string name { get => owner.name; set => owner.name = value; }
        public string tag { get => owner.tag; set => owner.tag = value; }
        public T GetComponent<T>() where T : class => owner.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 position { get; set; }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent)
        {
            bool was = gameObject.activeInHierarchy;
            if (parent == null) EngineHost.roots.Remove(this); else parent.children.Remove(this);
            parent = newParent;
            if (parent == null) EngineHost.roots.Add(this); else parent.children.Add(this);
            if (was != gameObject.activeInHierarchy) EngineHost.Propagate(gameObject);
        }

        /// <summary>A direct child by name, active or not; "a/b" walks down.</summary>
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (var part in n.Split('/'))
                if ((t = t?.children.FirstOrDefault(c => c.gameObject.name == part)) == null) return null;
            return t;
        }
    }

    public class Behaviour : Component
    {
        bool on = true;
        public bool enabled
        {
            get => on;
            set { if (on == value) return; on = value; if (this is MonoBehaviour b) EngineHost.Refresh(b); }
        }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = this, routine = routine };
            EngineHost.coroutines.Add(c);
            EngineHost.Step(c);
            return c;
        }

        public void StopAllCoroutines() => EngineHost.coroutines.RemoveAll(c => c.owner == this);

        public void Invoke(string methodName, float time) =>
            EngineHost.invokes.Add((this, methodName, EngineHost.now + time));

        public void CancelInvoke(string methodName) =>
            EngineHost.invokes.RemoveAll(i => i.target == this && i.method == methodName);
    }

    public static class EngineHost
    {
        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour target, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static float now;
        internal static bool loaded, mouseDown, mouseUp, mouseHeld;
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static GameObject pressed;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Length of one frame in seconds, before Time.timeScale.</summary>
        public const float FrameSeconds = 0.1f;
        /// <summary>Exceptions thrown by scripts; Unity logs them and goes on with the frame.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();
        public static string LastOpenedUrl { get; internal set; }
        public static bool QuitRequested { get; internal set; }

        /// <summary>Drops the scene and its pending work; PlayerPrefs and static fields stay, as in Unity.</summary>
        public static void NewScene()
        {
            roots.Clear(); coroutines.Clear(); invokes.Clear(); keysDown.Clear(); Exceptions.Clear();
            loaded = mouseDown = mouseUp = mouseHeld = QuitRequested = false;
            pressed = null; LastOpenedUrl = null; now = 0; Time.timeScale = 1; Time.deltaTime = 0;
        }

        /// <summary>Sends Awake and OnEnable to the scene's active objects, as a scene load does.</summary>
        public static void LoadScene()
        {
            loaded = true;
            foreach (var t in roots.ToList()) if (t.gameObject.activeInHierarchy) Propagate(t.gameObject);
        }

        public static void PointerDown(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); mouseDown = mouseHeld = true; }
        public static void PointerMove(float x, float y) => Input.mousePosition = new Vector3(x, y, 0);
        public static void PointerUp(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); mouseUp = true; mouseHeld = false; }
        public static void KeyDown(KeyCode key) => keysDown.Add(key);

        /// <summary>One frame: mouse messages, Start, Update, then due Invokes and coroutines.</summary>
        public static void Frame()
        {
            Time.deltaTime = FrameSeconds * Time.timeScale;
            now += Time.deltaTime;
            if (mouseDown)
                pressed = Physics.Hits(Camera.main.ScreenPointToRay(Input.mousePosition), float.MaxValue, ~0).FirstOrDefault()?.gameObject;
            // Only OnMouseDrag is sent here; Unity also sends OnMouseDown, OnMouseUp,
            // OnMouseUpAsButton and the hover messages, which never arrive in this stub.
            if (mouseHeld && pressed != null && pressed.activeInHierarchy)
                foreach (var b in pressed.components.OfType<MonoBehaviour>().ToList()) Send(b, "OnMouseDrag");
            var live = ActiveObjects().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.live).ToList();
            foreach (var b in live.Where(b => !b.started)) { b.started = true; Send(b, "Start"); }
            foreach (var b in live.Where(b => b.live && b.started)) Send(b, "Update");
            foreach (var i in invokes.Where(i => i.at <= now + 1e-4f).ToList()) { invokes.Remove(i); Send(i.target, i.method); }
            foreach (var c in coroutines.Where(c => c.resumeAt <= now + 1e-4f).ToList()) if (coroutines.Contains(c)) Step(c);
            mouseDown = mouseUp = false;
            if (!mouseHeld) pressed = null;
            keysDown.Clear();
        }

        internal static IEnumerable<GameObject> ActiveObjects()
        {
            var stack = new Stack<Transform>(Enumerable.Reverse(roots));
            while (stack.Count > 0)
            {
                var t = stack.Pop();
                if (!t.gameObject.activeSelf) continue;
                yield return t.gameObject;
                for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
            }
        }

        /// <summary>Sends the activation messages to an object and its children after a change of activeInHierarchy.</summary>
        internal static void Propagate(GameObject g)
        {
            if (!loaded) return;
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
            {
                Refresh(b);
                if (!g.activeInHierarchy) b.StopAllCoroutines();
            }
            foreach (var child in g.transform.children.ToList()) if (child.gameObject.activeSelf) Propagate(child.gameObject);
        }

        /// <summary>Awake on first activation, then OnEnable or OnDisable when "active and enabled" changes.</summary>
        internal static void Refresh(MonoBehaviour b)
        {
            if (!loaded || !b.gameObject.activeInHierarchy && !b.live) return;
            if (!b.awoken && b.gameObject.activeInHierarchy) { b.awoken = true; Send(b, "Awake"); }
            bool want = b.enabled && b.gameObject.activeInHierarchy;
            if (want == b.live) return;
            b.live = want;
            Send(b, want ? "OnEnable" : "OnDisable");
        }

        internal static void Step(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Report(e); more = false; }
            if (!more) { coroutines.Remove(c); return; }
            c.resumeAt = now + (c.routine.Current is WaitForSeconds w ? w.seconds : 0.0001f);
        }

        internal static void Send(MonoBehaviour b, string message)
        {
            var key = (b.GetType(), message);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m == null) return;
            // A message declared to return IEnumerator is only called here and its result dropped,
            // so its body never runs; Unity runs such a Start as a coroutine.
            try { m.Invoke(b, null); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        internal static void Report(Exception e)
        {
            Exceptions.Add(e);
            Debug.LogError(e);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Always FrameSeconds times timeScale, 0.1 s at scale 1, where Unity measures each real
        /// frame; a timer filling 0.2 per second passes 0.98 after about 50 frames here.
        /// </summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }
        /// <summary>
        /// Only button 0 is ever down in this stub; Unity also reports buttons 1 and 2, which
        /// always give false here.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && EngineHost.mouseDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && EngineHost.mouseUp;
        public static bool GetKeyDown(KeyCode key) => EngineHost.keysDown.Contains(key);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public struct LayerMask
    {
        public int value { get; set; }
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    /// <summary>The scene looks along +z from its position; ScreenPointToRay maps screen x, y straight onto the scene.</summary>
    public class Camera : Behaviour
    {
        public static Camera main => EngineHost.ActiveObjects().FirstOrDefault(g => g.tag == "MainCamera")?.GetComponent<Camera>();
        public Ray ScreenPointToRay(Vector3 position) =>
            new Ray(new Vector3(position.x, position.y, transform.position.z), new Vector3(0, 0, 1));
    }

    public class Collider : Component { }

    /// <summary>A box of the given size around its transform's position.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = new Vector3(1, 1, 1);
        /// <summary>
        /// Tests only x and y against half the size around the position, ignoring the collider's
        /// center, scale, rotation and depth, which Unity's BoxCollider takes into account.
        /// </summary>
        internal bool Contains(float x, float y) =>
            Math.Abs(x - transform.position.x) <= size.x / 2 && Math.Abs(y - transform.position.y) <= size.y / 2;
    }

    public static class Physics
    {
        const int IgnoreRaycastLayer = 2;

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) =>
            Raycast(ray, out hitInfo, maxDistance, ~(1 << IgnoreRaycastLayer));

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit { collider = Hits(ray, maxDistance, layerMask).FirstOrDefault() };
            return hitInfo.collider != null;
        }

        /// <summary>The active colliders on the ray within the distance, nearest first.</summary>
        internal static IEnumerable<Collider> Hits(Ray ray, float maxDistance, int layerMask) =>
            EngineHost.ActiveObjects()
                .Where(g => (layerMask & (1 << g.layer)) != 0)
                .SelectMany(g => g.components.OfType<BoxCollider>())
                .Where(c => c.Contains(ray.origin.x, ray.origin.y))
                .Select(c => (c, d: c.transform.position.z - ray.origin.z))
                .Where(h => h.d >= 0 && h.d <= maxDistance)
                .OrderBy(h => h.d).Select(h => (Collider)h.c);
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();
        public static int Range(int min, int max) => min < max ? rng.Next(min, max) : min;
    }

    /// <summary>Kept in memory for the life of the process.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Application
    {
        public static void OpenURL(string url) => EngineHost.LastOpenedUrl = url;
        /// <summary>
        /// Only records the request; Unity's player would close.
        /// </summary>
        public static void Quit() => EngineHost.QuitRequested = true;
    }

    public enum ScreenOrientation { Portrait, AutoRotation }

    public static class Screen
    {
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.AutoRotation;
    }

    public static class Resources
    {
        /// <summary>
        /// Does nothing and returns nothing; Unity's version frees assets that are no longer
        /// referenced and returns an AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }

    public sealed class Sprite : Object { }

    /// <summary>Animates nothing: keeps the last trigger set, which Stop leaves in place.</summary>
    public class Animator : Behaviour
    {
        public string LastTrigger { get; private set; }
        public void SetTrigger(string name) => LastTrigger = name;
        public void Stop() { }
    }

    /// <summary>No sound device: Play does nothing.</summary>
    public class AudioSource : Behaviour
    {
        public void Play() { }
    }

    public class SpriteRenderer : Component
    {
        public Color color { get; set; } = new Color(1, 1, 1, 1);
        public int sortingOrder { get; set; }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveAllListeners() => listeners.Clear();
        public void Invoke()
        {
            foreach (var l in listeners.ToList())
                try { l(); } catch (Exception e) { EngineHost.Report(e); }
        }
    }
}

namespace UnityEngine.SceneManagement { /// <summary>Imported by scripts; none of its members is used.</summary>
    public static class SceneManager { } }
namespace UnityEngine.SocialPlatforms { /// <summary>Imported by scripts; none of its members is used.</summary>
    public static class Social { } }
namespace UnityEngine.EventSystems { /// <summary>Imported by scripts; none of its members is used.</summary>
    public class EventSystem { } }
