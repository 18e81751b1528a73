// Stand-in for the Unity engine, which is not on these machines: only the members that the game's
// scripts call, and Engine, which a host uses to drive it. It renders nothing and has no sound device.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(string name, Action build)> levels = new List<(string, Action)>();
        internal static readonly List<(MonoBehaviour mb, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static float time;
        internal static object load;
        static KeyCode? key;
        internal static KeyCode? pressed;

        public static void Register(string name, Action build) => levels.Add((name, build));

        /// <summary>Starts afresh: no objects, and the preferences read again.</summary>
        public static void Reset()
        {
            Unload(); load = null; key = null; time = 0; Time.timeScale = 1;
            PlayerPrefs.Load();
        }

        public static void Press(KeyCode k) => key = k;

        public static void Frame(float seconds)
        {
            pressed = key; key = null;
            foreach (var c in Live()) if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
            foreach (var c in Live()) if (!c.started) { c.started = true; Call(c, "Start"); }
            foreach (var c in Live()) Call(c, "Update");
            time += seconds * Time.timeScale;
            foreach (var i in invokes.Where(i => i.due <= time).ToList()) { invokes.Remove(i); Call(i.mb, i.method); }
            pressed = null;
            if (load == null) return;
            int level = load is int n ? n : levels.FindIndex(l => l.name == (string)load);
            Unload(); load = null;
            Application.loadedLevel = level;
            levels[level].build();
        }

        /// <summary>Destroys the scene's objects, as leaving it does.</summary>
        static void Unload()
        {
            foreach (var c in objects.SelectMany(o => o.components).Where(c => c.awoken).ToList()) Call(c, "OnDestroy");
            objects.Clear(); invokes.Clear();
        }

        static List<Component> Live() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToList();

        static void Call(Component c, string method)
        {
            try { c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null); }
            catch (Exception e) { Debug.Log(e); }
        }
    }

    public class GameObject
    {
        public string name;
        bool active = true;
        internal readonly List<Component> components = new List<Component>();
        public readonly RectTransform transform;

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here, where Unity gives a plain Transform to
            // objects outside a UI.
            transform = AddComponent<RectTransform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only flips the flag: no OnEnable or OnDisable message is sent, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => active = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            // As Unity's serializer does, public lists and arrays start empty.
            foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(c) == null))
                if (f.FieldType.IsArray)
                    f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                    f.SetValue(c, Activator.CreateInstance(f.FieldType));
            components.Add(c);
            return c;
        }
    }

    public class Component
    {
        public GameObject gameObject;
        internal bool awoken, started;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.time + time));
    }

    public class Transform : Component
    {
        Transform p;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        /// <summary>
        /// Setting null throws here, and the old parent keeps this child in its list, unlike Unity,
        /// which detaches the object to the scene root.
        /// </summary>
        public Transform parent { get => p; set { p = value; value.children.Add(this); } }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public class AudioClip
    {
        public string name;
    }

    public static class AudioSource
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Debug.Log("sound: " + clip.name);
    }

    public class Texture2D
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite
    {
        public Texture2D texture;
        /// <summary>
        /// Keeps only the texture and drops the rect and pivot, which Unity's sprite uses for its
        /// area and origin.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
    }

    public record struct Color(float r, float g, float b, float a = 1)
    {
        public static Color gray => new Color(0.5f, 0.5f, 0.5f);
        public static Color grey => gray;
        public static Color red => new Color(1, 0, 0);
        public static Color white => new Color(1, 1, 1);
        public static Color yellow => new Color(1, 0.92156863f, 0.015686275f);
        public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
    }

    public record struct Vector2(float x, float y);
    public record struct Vector3(float x, float y, float z);
    public record struct Rect(float x, float y, float width, float height);

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.pressed == key;
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static string dataPath, persistentDataPath;
        public static int loadedLevel { get; internal set; }
        public static void LoadLevel(string name) => Engine.load = name;
        public static void LoadLevel(int index) => Engine.load = index;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Ints and strings are kept in separate maps, so one key can hold both, whereas Unity
        /// keeps one value per key.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        static readonly Dictionary<string, string> strings = new Dictionary<string, string>();
        static string File => Path.Combine(Application.persistentDataPath, "playerprefs");

        public static int GetInt(string key, int defaultValue = 0) => ints.GetValueOrDefault(key, defaultValue);
        public static void SetInt(string key, int value) => ints[key] = value;
        public static string GetString(string key, string defaultValue = "") => strings.GetValueOrDefault(key, defaultValue);
        public static void SetString(string key, string value) => strings[key] = value;

        public static void Save() => System.IO.File.WriteAllLines(File,
            ints.Select(p => "i " + p.Key + " " + p.Value).Concat(strings.Select(p => "s " + p.Key + " " + p.Value)));

        internal static void Load()
        {
            ints.Clear(); strings.Clear();
            if (!System.IO.File.Exists(File)) return;
            foreach (var line in System.IO.File.ReadAllLines(File).Select(l => l.Split(' ', 3)))
                if (line[0] == "i") ints[line[1]] = int.Parse(line[2]); else strings[line[1]] = line[2];
        }
    }

    /// <summary>Reads "jar:file://package!/entry" out of the installed package, a zip, at once.</summary>
    public class WWW
    {
        public readonly bool isDone = true;
        public readonly byte[] bytes = new byte[0];

        public WWW(string url)
        {
            var parts = url.Substring("jar:file://".Length).Split("!/");
            using var zip = ZipFile.OpenRead(parts[0]);
            var entry = zip.GetEntry(parts[1]);
            if (entry == null) return;
            bytes = new byte[entry.Length];
            using var stream = entry.Open();
            stream.ReadExactly(bytes);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        string value = "";
        public string text { get => value; set => this.value = value ?? ""; }
    }

    public class Image : Component
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    /// <summary>
    /// Has no members, unlike Unity's Scrollbar, which has value, size and an onValueChanged event.
    /// </summary>
    public class Scrollbar : Component
    {
    }
}
