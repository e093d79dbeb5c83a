// Stand-in for the Unity engine: only the members that the game's scripts and the start call, and
// its player loop: Awake and OnEnable when an object is first active (OnEnable again on each
// SetActive(true)), Start before a script's first update, and Engine.Run, the clock in fixed
// 0.02 s steps calling FixedUpdate and Update, then the Invokes that have fallen due.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement { }
namespace UnityEngine.Purchasing { }
namespace UnityEngine.UI { public class Text : Component { public string text; } }

namespace UnityEngine
{
    public class Object
    {
        public string name;
        public static implicit operator bool(Object o) => o != null;
        public static void DontDestroyOnLoad(Object target) { }
        /// <summary>
        /// Only a named empty object at the position; Unity's Instantiate also copies the
        /// original's components, children and rotation.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name + "(Clone)");
            clone.transform.position = position;
            return clone;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new();
        public bool activeSelf = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (Engine.loaded && activeSelf) (c as MonoBehaviour)?.Enable();
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Deactivating calls no OnDisable, unlike Unity; and since only each object's own flag
        /// counts, a child of a hidden parent keeps updating, which Unity would not do.
        /// </summary>
        public void SetActive(bool value)
        {
            bool wasActive = activeSelf;
            activeSelf = value;
            if (value && !wasActive && Engine.loaded) Wake();
        }

        internal void Wake()
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.Enable();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        bool awoken, started;

        internal void Enable()
        {
            if (!awoken) { awoken = true; Call("Awake"); }
            Call("OnEnable");
        }

        internal void Step()
        {
            if (!started) { started = true; Call("Start"); }
            Call("FixedUpdate");
            Call("Update");
        }

        internal void Call(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
    }

    public static class Engine
    {
        public static List<GameObject> scene = new();
        internal static List<(MonoBehaviour target, string method, float time)> invokes = new();
        internal static bool loaded;
        static int steps;

        public static void Reset()
        {
            scene.Clear();
            invokes.Clear();
            loaded = false;
            Time.time = steps = 0;
        }

        public static void Load()
        {
            loaded = true;
            foreach (var g in scene.ToList()) if (g.activeSelf) g.Wake();
        }

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / Time.deltaTime); n > 0; n--)
            {
                Time.time = ++steps * Time.deltaTime;
                foreach (var g in scene.ToList())
                    if (g.activeSelf) foreach (var b in g.components.OfType<MonoBehaviour>().ToList()) b.Step();
                for (int i; (i = invokes.FindIndex(v => v.time <= Time.time + 1e-3f)) >= 0;)
                {
                    var due = invokes[i];
                    invokes.RemoveAt(i);
                    due.target.Call(due.method);
                }
            }
        }
    }

    public class Transform : Component
    {
        List<Transform> children = new();
        Transform parentTransform;
        public Vector3 localPosition, localScale = Vector3.one;

        public Transform parent
        {
            get => parentTransform;
            // Keeps localPosition, so the world position shifts with the new parent, while Unity's
            // parent setter keeps the world position; the old parent also keeps this child in its
            // list.
            set { parentTransform = value; value.children.Add(this); }
        }

        public Vector3 position
        {
            // Parent rotation and scale are ignored, unlike Unity.
            get => parent ? parent.position + localPosition : localPosition;
            set => localPosition = parent ? value - parent.position : value;
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 one => new(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Quaternion { public static Quaternion identity; }

    public static class Time { public static float time, deltaTime = 0.02f; }

    public class Material { public Vector2 mainTextureOffset; }

    public class Renderer : Component { public Material material = new(); }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> prefs = new();
        /// <summary>
        /// Values live only in memory for the process, unlike Unity, which saves them to disk.
        /// </summary>
        public static int GetInt(string key, int defaultValue) => prefs.GetValueOrDefault(key, defaultValue);
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();
    }

    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
}
