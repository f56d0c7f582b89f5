// Stand-in for the Unity engine, the host that loads these scripts; it is not rebuilt here. Only the
// members the scripts call, kept in memory. Time.Advance is the frame loop: the start and the tests
// call it to run pending Starts and the Invokes that come due.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

        // The prefabs here are blank placeholders, so a copy is a new empty object in the scene.
        public static Object Instantiate(Object original) { return new GameObject(original.name + "(Clone)"); }

        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject g)
            {
                GameObject.inScene.Remove(g);
                foreach (var c in g.components) c.destroyed = true;
                foreach (var child in g.transform.children.ToArray()) Destroy(child.gameObject);
            }
        }

        public static Object FindObjectOfType(Type type)
        {
            return GameObject.inScene.SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
        }
    }

    public class GameObject : Object
    {
        // The live objects of the scene, in the order they were made.
        public static readonly List<GameObject> inScene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag;
        public Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool live)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (live) inScene.Add(this);
        }

        public void SetActive(bool value) { activeSelf = value; }

        // Runs Awake at once; Start waits for the next frame.
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour b)
            {
                b.Call("Awake");
                MonoBehaviour.toStart.Add(b);
            }
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return inScene.FirstOrDefault(g => g.tag == tag && g.activeSelf);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal static readonly List<MonoBehaviour> toStart = new List<MonoBehaviour>();
        internal static readonly List<(float due, MonoBehaviour target, string method)> invokes =
            new List<(float, MonoBehaviour, string)>();

        internal void Call(string method)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        public void Invoke(string methodName, float time) { invokes.Add((Time.time + time, this, methodName)); }
    }

    public static class Time
    {
        public static float time;

        // The frame loop: runs the pending Starts, then each Invoke that comes due within the seconds
        // given, at its own time, unless its object was destroyed.
        public static void Advance(float seconds)
        {
            var end = time + seconds;
            while (MonoBehaviour.toStart.Count > 0)
            {
                var b = MonoBehaviour.toStart[0];
                MonoBehaviour.toStart.RemoveAt(0);
                if (b) b.Call("Start");
            }
            while (MonoBehaviour.invokes.Any(i => i.due <= end))
            {
                var next = MonoBehaviour.invokes.Where(i => i.due <= end).MinBy(i => i.due);
                MonoBehaviour.invokes.Remove(next);
                time = next.due;
                if (next.target) next.target.Call(next.method);
            }
            time = end;
        }
    }

    // Positions ignore rotation and scale: nothing here rotates.
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Transform root { get { return parent == null ? this : parent.root; } }

        public Transform GetChild(int index) { return children[index]; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        public override string ToString() { return FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})"); }
    }

    public class Sprite : Object { }
    public class Material : Object { }
    public class Animator : Behaviour { }

    // No prefab or art ships: each load is a blank placeholder named after its path.
    public static class Resources
    {
        public static Object Load(string path) { return new GameObject(path, false); }

        public static T Load<T>(string path) where T : Object
        {
            return typeof(T) == typeof(Sprite) ? new Sprite { name = path } as T : Load(path) as T;
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> saved = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) { return saved.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { saved[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return saved.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { saved[key] = value; }
        public static void DeleteAll() { saved.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    // Only records the scene last loaded: no other scene ships, so the objects here stay.
    public static class SceneManager
    {
        static Scene active;

        public static void LoadScene(string sceneName) { active.name = sceneName; }
        public static Scene GetActiveScene() { return active; }
    }
}
