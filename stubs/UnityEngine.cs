// Stand-in for the Unity engine (UnityEngine), written from what src/, stubs/iTween.cs, GameConfigs
// and the console start call. A plain stand-in, not a rebuild: no rendering and no physics, one scene
// at a time, an orthographic camera and box hits for clicks. Engine is the player loop that the
// console start drives frame by frame; it is not Unity's API.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        public static void DontDestroyOnLoad(Object o) { ((o as Component)?.gameObject ?? (GameObject)o).kept = true; }
        /// <summary>
        /// Destroy here takes only a component and removes it at once; Unity's Object.Destroy takes
        /// any Object and destroys it after the current Update loop.
        /// </summary>
        public static void Destroy(Component c) { c.gameObject.components.Remove(c); }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public string tag = "Untagged";
        /// <summary>
        /// A settable field here; Unity's activeSelf is read-only and changes only through
        /// SetActive.
        /// </summary>
        public bool activeSelf = true;
        public readonly Transform transform;

        public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); all.Add(this); }
        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public GUITexture guiTexture => GetComponent<GUITexture>();
        public void SetActive(bool value) { activeSelf = value; }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            // Awake waits for the next Engine.Frame here; Unity calls Awake during AddComponent on
            // an active object.
            var c = (Component)Activator.CreateInstance(type);
            c.owner = this;
            components.Add(c);
            return c;
        }
        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public static GameObject Find(string name) => all.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        public static GameObject FindWithTag(string tag) => all.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
        public void SendMessage(string method)
        {
            // A method missing on every script is skipped silently here; Unity's SendMessage logs
            // an error by default when no receiver is found.
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.Call(method);
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public override string name { get => owner.name; set => owner.name = value; }
        public GUITexture guiTexture => owner.guiTexture;
        public T GetComponent<T>() where T : class => owner.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition, localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 position
        {
            // Only parent positions add up here; Unity's world position also applies the parents'
            // rotation and scale.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
        public Transform root => parent == null ? this : parent.root;
        public void LookAt(Transform target) { localRotation = Quaternion.LookRotation(target.position - position); }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;
        public static void print(object message) { Debug.Log(message); }
        public void Invoke(string method, float delay) { Engine.invokes.Add((this, method, Time.time + delay)); }
        internal void Call(string method)
        {
            var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { m?.Invoke(this, null); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        }
    }

    /// <summary>The player loop: scene loads, Awake, Start, mouse presses, Update and Invoke.</summary>
    public static class Engine
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
        internal static readonly List<(MonoBehaviour b, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static string pending;
        static int frame;
        public static IEnumerable<GameObject> objects => GameObject.all;
        internal static string Text(string format, params float[] v) =>
            string.Format(format, v.Select(f => (object)f.ToString("0.##", CultureInfo.InvariantCulture)).ToArray());
        static bool Alive(MonoBehaviour b) => GameObject.all.Contains(b.gameObject) && b.gameObject.components.Contains(b);

        public static void Reset()
        {
            GameObject.all.Clear();
            invokes.Clear();
            pending = null;
            frame = 0;
            Time.time = 0;
            Input.mouseHeld = false;
            Input.Frame();
        }

        static List<MonoBehaviour> Live() =>
            GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        public static void Frame()
        {
            if (pending != null)
            {
                var name = pending;
                pending = null;
                if (!scenes.TryGetValue(name, out var build)) Debug.LogError("Scene '" + name + "' couldn't be loaded");
                else
                {
                    GameObject.all.RemoveAll(g => !g.transform.root.gameObject.kept);
                    invokes.RemoveAll(i => !GameObject.all.Contains(i.b.gameObject));
                    build();
                }
            }
            List<MonoBehaviour> fresh;
            while ((fresh = Live().Where(b => !b.started).ToList()).Count > 0)
            {
                foreach (var b in fresh.Where(b => !b.awoken)) { b.awoken = true; b.Call("Awake"); }
                foreach (var b in fresh) { b.started = true; b.Call("Start"); }
            }
            if (Input.GetMouseButtonDown(0) && Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out var hit))
                hit.transform.gameObject.SendMessage("OnMouseDown");
            foreach (var b in Live().Where(b => b.started))
                if (b.gameObject.activeInHierarchy && Alive(b)) b.Call("Update");
            foreach (var i in invokes.Where(i => i.at <= Time.time).ToList())
            {
                invokes.Remove(i);
                if (Alive(i.b)) i.b.Call(i.method);
            }
            Time.time = ++frame * Time.deltaTime;
            Input.Frame();
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name) { Engine.pending = name ?? ""; }
    }

    public static class Time
    {
        public static float time;
        /// <summary>
        /// Fixed at one thirtieth here; in Unity deltaTime is measured each frame.
        /// </summary>
        public static float deltaTime = 1f / 30;
    }

    public static class Screen
    {
        /// <summary>
        /// Settable fields here; Unity's Screen.width and height are read-only.
        /// </summary>
        public static int width = 1280, height = 800;
    }

    public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow, Alpha2, B, C }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseHeld;
        static bool heldBefore;
        internal static void Frame() { heldBefore = mouseHeld; }
        public static bool GetMouseButton(int button) => mouseHeld;
        public static bool GetMouseButtonDown(int button) => mouseHeld && !heldBefore;
        public static bool GetMouseButtonUp(int button) => !mouseHeld && heldBefore;
        /// <summary>
        /// Keys always read as not pressed here; Unity reports the keyboard.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => false;
        public static bool GetKeyUp(KeyCode key) => false;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("error: " + message); }
    }

    /// <summary>Saved prefs; with a file opened, every change is written to it.</summary>
    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();
        static string file;
        public static IEnumerable<KeyValuePair<string, object>> all => values;
        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static void DeleteAll() { values.Clear(); file = null; }

        public static void Open(string path)
        {
            file = path;
            if (!File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(p => p.Length == 3))
                values[line[0]] = line[1] == "int" ? int.Parse(line[2], CultureInfo.InvariantCulture) : (object)line[2];
        }

        static void Set(string key, object value)
        {
            values[key] = value;
            // Each change rewrites the whole file here; Unity writes prefs to disk on
            // PlayerPrefs.Save or when the application quits.
            if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public override string ToString() => Engine.Text("({0}, {1})", x, y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static readonly Vector3 one = new Vector3(1, 1, 1), forward = new Vector3(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => Engine.Text("({0}, {1}, {2})", x, y, z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);

        /// <summary>Turns +z towards the direction, keeping up as near to +y as it can (yaw, then pitch).</summary>
        public static Quaternion LookRotation(Vector3 d)
        {
            double yaw = Math.Atan2(d.x, d.z) / 2, pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) / 2;
            return new Quaternion((float)(Math.Cos(yaw) * Math.Sin(pitch)), (float)(Math.Sin(yaw) * Math.Cos(pitch)),
                (float)(-Math.Sin(yaw) * Math.Sin(pitch)), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
        }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
        public override string ToString() => Engine.Text("({0}, {1}, {2}, {3})", x, y, width, height);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static readonly Color white = new Color(1, 1, 1, 1);
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    /// <summary>An orthographic camera looking down +z, orthographicSize world units above and below its centre.</summary>
    public class Camera : Component
    {
        public float orthographicSize = 5;
        /// <summary>
        /// Any active object's camera counts here; Unity's Camera.main is the first enabled camera
        /// tagged MainCamera.
        /// </summary>
        public static Camera main => GameObject.all.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
        float unit => Screen.height / (2 * orthographicSize);
        public Ray ScreenPointToRay(Vector3 p) =>
            new Ray(transform.position + new Vector3((p.x - Screen.width / 2f) / unit, (p.y - Screen.height / 2f) / unit), Vector3.forward);
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var d = p - transform.position;
            return new Vector3(d.x * unit + Screen.width / 2f, d.y * unit + Screen.height / 2f, d.z);
        }
    }

    /// <summary>A box of the object's scale around its position, facing the camera.</summary>
    public class BoxCollider : Component { }

    public static class Physics
    {
        /// <summary>
        /// Only BoxCollider objects, as axis-aligned boxes of their x and y scale, are hit here;
        /// Unity casts against every collider's real shape.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity)
        {
            var o = ray.origin;
            var g = GameObject.all.Where(c => c.activeInHierarchy && c.GetComponent<BoxCollider>() != null)
                .Select(c => (c, p: c.transform.position, s: c.transform.localScale))
                .Where(c => Math.Abs(c.p.x - o.x) <= Math.Abs(c.s.x) / 2 && Math.Abs(c.p.y - o.y) <= Math.Abs(c.s.y) / 2)
                .Where(c => c.p.z >= o.z && c.p.z - o.z <= maxDistance)
                .OrderBy(c => c.p.z).Select(c => c.c).FirstOrDefault();
            hit = new RaycastHit { transform = g?.transform };
            return g != null;
        }
    }

    public class Rigidbody : Component { }

    public class Material
    {
        public Vector2 mainTextureOffset;
        /// <summary>
        /// A field here, so its parts can be set in place; Unity's Material.color is a property.
        /// </summary>
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        /// <summary>
        /// A plain field here; Unity's Renderer.material instantiates a copy of the material for
        /// that renderer on first access.
        /// </summary>
        public Material material = new Material();
    }

    public class Sprite : Object { }

    public class Texture2D : Object { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    /// <summary>A screen-space image: placed at its position in screen fractions, plus pixelInset in pixels.</summary>
    public class GUITexture : Component
    {
        public Rect pixelInset;
        public Rect GetScreenRect() =>
            new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
        public bool HitTest(Vector3 screenPosition) => GetScreenRect().Contains(screenPosition);
    }

    public class GUIText : Component
    {
        public int fontSize;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }
}
