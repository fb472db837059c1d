// Stand-in for the Unity engine: only the members the game's scripts call, plus the Runner that the
// host uses to load scenes, run frames and set input. It runs the scripts for real; nothing is drawn
// or heard.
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
        public virtual string name { get; set; }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = ((GameObject)original).Copy(null);
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.localRotation = rotation;
            return clone;
        }

        /// <summary>
        /// Removal happens at once and only for GameObjects; a component passed here fails the
        /// cast. Unity destroys at the end of the frame and can remove a single component.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject go = (GameObject)obj;
            foreach (Transform t in go.transform.Tree().ToList())
            {
                t.gameObject.destroyed = true;
                Runner.Objects.Remove(t.gameObject);
            }
            go.transform.parent = null;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool destroyed;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Runner.Objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Only an exact name matches here, while Unity's Find also takes a path through parents
        /// separated by slashes.
        /// </summary>
        public static GameObject Find(string name) => Runner.Objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);

        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Runner.Objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();

        // Copies the object, its components (fields as they are) and its children under parent.
        internal GameObject Copy(Transform parent)
        {
            GameObject go = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            go.components.Clear();
            foreach (Component c in components)
            {
                Component k = c.Copy(go);
                if (k is Transform t) { go.transform = t; t.children = new List<Transform>(); t.parent = parent; }
            }
            foreach (Transform child in transform.children) child.gameObject.Copy(go.transform);
            return go;
        }
    }

    public class Component : Object
    {
        internal bool started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public T[] GetComponentsInChildren<T>() where T : Component =>
            transform.Tree().Where(t => t.gameObject.activeInHierarchy).Select(t => t.GetComponent<T>()).Where(c => c != null).ToArray();

        internal Component Copy(GameObject to)
        {
            Component k = (Component)MemberwiseClone();
            k.gameObject = to;
            k.started = false;
            to.components.Add(k);
            return k;
        }
    }

    public class Transform : Component
    {
        private Transform _parent;
        internal List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Quaternion localRotation = Quaternion.identity;
        // Only a root's rotation is read, so it is its local one.
        public Quaternion rotation => localRotation;

        public Transform parent
        {
            get => _parent;
            set { _parent?.children.Remove(this); _parent = value; value?.children.Add(this); }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        internal IEnumerable<Transform> Tree() => new[] { this }.Concat(children.SelectMany(c => c.Tree()));
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time) => Runner.invokes.Add((this, methodName, Time.time + time));

        public void StartCoroutine(IEnumerator routine) => new Runner.Routine(this, routine).Next();

        public void StopAllCoroutines() => Runner.routines.RemoveAll(r => r.owner == this);

        internal void Send(string message) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
    }

    /// <summary>What Unity itself does for the game: scenes, frames, input, gizmos.</summary>
    public static class Runner
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
        public static Action<int> Builder;
        public static bool Quitting;
        internal static int? pending;
        internal static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<Routine> routines = new List<Routine>();

        internal class Routine
        {
            internal readonly MonoBehaviour owner;
            private readonly IEnumerator it;
            private float wake;

            internal Routine(MonoBehaviour owner, IEnumerator it) { this.owner = owner; this.it = it; }

            // Runs to the next yield; a WaitForSeconds puts the next run that far off, else it is next frame.
            internal void Next()
            {
                routines.Remove(this);
                if (!it.MoveNext()) return;
                wake = Time.time + (it.Current is WaitForSeconds w ? w.seconds : 0);
                routines.Add(this);
            }

            internal bool Due => Time.time > wake && !owner.gameObject.destroyed;
        }

        public static void Load(int scene)
        {
            foreach (GameObject o in Objects) o.destroyed = true;
            Objects.Clear();
            invokes.Clear();
            routines.Clear();
            pending = null;
            Time.timeSinceLevelLoad = 0;
            Application.loadedLevel = scene;
            Builder(scene);
        }

        static IEnumerable<MonoBehaviour> Behaviours() =>
            Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static bool Live(MonoBehaviour b) => !b.gameObject.destroyed && b.gameObject.activeInHierarchy;

        public static void Step(float seconds)
        {
            Time.deltaTime = seconds;
            Time.time += seconds;
            Time.timeSinceLevelLoad += seconds;
            foreach (MonoBehaviour b in Behaviours().Where(Live))
            {
                if (!b.started)
                {
                    b.started = true;
                    // OnEnable and Start run together just before an object's first Update. Unity
                    // calls OnEnable when the object is enabled, ahead of any Start.
                    b.Send("OnEnable");
                    b.Send("Start");
                }
                b.Send("Update");
            }
            foreach (var i in invokes.Where(i => i.at <= Time.time).ToList())
            {
                invokes.Remove(i);
                if (!i.owner.gameObject.destroyed) i.owner.Send(i.method);
            }
            foreach (Routine r in routines.Where(r => r.Due).ToList()) r.Next();
            if (pending is int scene) Load(scene);
        }

        public static void DrawGizmos()
        {
            foreach (MonoBehaviour b in Behaviours()) b.Send("OnDrawGizmos");
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

        public static void LoadLevel(int index) => Runner.pending = index;

        public static void OpenURL(string url) => Console.WriteLine("Open " + url);

        public static void Quit()
        {
            Console.WriteLine("Quit");
            Runner.Quitting = true;
        }
    }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public enum KeyCode { Escape }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
    }

    public static class Input
    {
        /// <summary>
        /// An axis that was never set reads 0 and a set value applies at once. Unity throws for an
        /// undefined axis and smooths keyboard axes toward their target.
        /// </summary>
        public static float GetAxis(string axisName) => Runner.Axes.TryGetValue(axisName, out float v) ? v : 0;

        public static bool GetKey(KeyCode key) => Runner.Keys.Contains(key);
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;

        public static void SetInt(string key, int value) => prefs[key] = value;

        public static string GetString(string key) => prefs.TryGetValue(key, out object v) && v is string s ? s : "";

        public static void SetString(string key, string value) => prefs[key] = value;

        /// <summary>
        /// Prefs live only in memory, so nothing outlives the process, unlike Unity, where Save
        /// writes them to disk.
        /// </summary>
        public static void Save() { }

        public static void DeleteAll() => prefs.Clear();
    }

    public static class Resources
    {
        /// <summary>
        /// The type argument is ignored and a .txt file is read from disk. A missing file throws
        /// here, while Unity's Load returns null.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance) =>
            new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt"))) { name = path };
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Gizmos
    {
        public static Color color;

        public static void DrawLine(Vector3 from, Vector3 to) => Console.WriteLine($"Gizmo line {from} -> {to} {color}");
    }

    public enum AudioRolloffMode { Logarithmic, Linear }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        public AudioRolloffMode rolloffMode;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// With no clip length, a source that was played keeps isPlaying true until Stop. In Unity
        /// it turns false when a non-looping clip ends.
        /// </summary>
        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;

        public void PlayOneShot(AudioClip clip) { }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        /// <summary>
        /// Trailing zeros are dropped, so a vector prints as (10, 0, 5) rather than with Unity's
        /// fixed decimal places. The tests compare these strings.
        /// </summary>
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        // Eases toward b along the shorter way and returns a unit quaternion; t is clamped to [0, 1].
        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            float s = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
            Quaternion q = new Quaternion(a.x + (s * b.x - a.x) * t, a.y + (s * b.y - a.y) * t, a.z + (s * b.z - a.z) * t, a.w + (s * b.w - a.w) * t);
            float n = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
        }

        public override string ToString() => $"({x:0.####}, {y:0.####}, {z:0.####}, {w:0.####})";
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color red => new Color(1, 0, 0);
        public static Color white => new Color(1, 1, 1);

        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color Lerp(Color a, Color b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }

        public override string ToString() => $"RGBA({r:0.###}, {g:0.###}, {b:0.###}, {a:0.###})";
    }

    public static class Mathf
    {
        /// <summary>
        /// A negative t gives a result outside [0, length] here, because C# % keeps the sign.
        /// Unity's PingPong wraps it back into range.
        /// </summary>
        public static float PingPong(float t, float length) => length - Math.Abs(t % (2 * length) - length);
    }

    public class Material
    {
        public Color color = new Color(1, 1, 1);
    }

    public class Sprite : Object { }

    public class TextAsset : Object
    {
        public string text { get; }

        public TextAsset(string text) => this.text = text;
    }

    public class Camera : Component { }

    public struct RaycastHit { }

    public class HideInInspectorAttribute : Attribute { }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}

namespace UnityEngine.SocialPlatforms
{
    public static class Social { }
}
