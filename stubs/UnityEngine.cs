// Stand-in for the Unity engine, not Unity: only the members that Game Factory's scripts and its
// console host call, doing that work in the plainest way. There is no renderer: nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Keeps every object in the active scene's list and runs its scripts by reflection:
    /// PlayerLoop.RunFrame loads any pending scene, calls Start, Update, due coroutines and
    /// LateUpdate on running scripts, then clears the one-frame input. Instantiate copies an object
    /// tree and wakes its scripts, while Physics, PlayerPrefs and Camera do simple arithmetic or
    /// file work in place of the engine's.
    /// </summary>
    public class Object
    {
        // Copies the object with its children and components into the active scene; fields that point
        // into the copied tree point at the copy.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copies = new Dictionary<object, object>();
            GameObject copy = Copy(original, copies);
            foreach (var pair in copies.Where(p => p.Key is Component && !(p.Key is Transform)))
                for (Type type = pair.Key.GetType(); type != typeof(Component) && type != typeof(MonoBehaviour); type = type.BaseType)
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        field.SetValue(pair.Value, CopyValue(field.GetValue(pair.Key), copies));
            copy.name = original.name + "(Clone)";
            // Only the position is applied: the rotation argument is ignored, unlike Unity, which
            // also sets the copy's rotation.
            copy.transform.position = position;
            foreach (GameObject o in copy.Tree()) SceneManager.activeScene.Add(o);
            PlayerLoop.Wake(copy.Tree());
            return copy;
        }

        static GameObject Copy(GameObject original, Dictionary<object, object> copies)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.localPosition = original.transform.localPosition;
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
                copies[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType()));
            foreach (Transform child in original.transform.children)
                Copy(child.gameObject, copies).transform.SetParent(copy.transform);
            return copy;
        }

        static object CopyValue(object value, Dictionary<object, object> copies)
        {
            if (value != null && copies.TryGetValue(value, out object copy)) return copy;
            if (!(value is Array array)) return value;
            var items = (Array)array.Clone();
            for (int i = 0; i < items.Length; i++) items.SetValue(CopyValue(array.GetValue(i), copies), i);
            return items;
        }

        // Takes the object and its children out of the scene; their scripts and coroutines stop.
        public static void Destroy(GameObject obj)
        {
            // Objects go at once, unlike Unity, which destroys them only after the current Update
            // loop.
            foreach (GameObject o in obj.Tree())
            {
                o.destroyed = true;
                o.scene?.objects.Remove(o);
            }
            obj.transform.SetParent(null);
        }

        // The components of type T on the active scene's objects that are active in the hierarchy.
        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return SceneManager.activeScene.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal Scene scene; // null for a prefab: kept outside any scene, it never runs
        internal bool destroyed;

        // An object made while a scene is being built belongs to that scene; one made outside is a prefab.
        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Attach(new Transform());
            SceneManager.loading?.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        internal IEnumerable<GameObject> Tree()
        {
            return new[] { this }.Concat(transform.children.ToList().SelectMany(c => c.gameObject.Tree()));
        }

        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public bool CompareTag(string tag) => this.tag == tag;

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value && scene != null) PlayerLoop.Wake(Tree());
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // Gives null for any tag that is not found, with no check that the tag is defined,
            // unlike Unity, which throws for an undefined tag.
            return SceneManager.activeScene.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Transform parent { get; private set; }
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            // Position is a plain sum of offsets: unlike Unity, the parent's rotation and scale
            // play no part.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        // Keeps the local position: the child moves with its new parent.
        public void SetParent(Transform newParent)
        {
            // Unity's one-argument SetParent keeps the world position instead, so a child moved
            // here can land elsewhere than it would in Unity.
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    // The engine calls a script's private Awake, Start, Update and LateUpdate (see PlayerLoop).
    public class MonoBehaviour : Component
    {
        internal bool awoken, started;
        internal bool running => !gameObject.destroyed && gameObject.scene != null && gameObject.activeInHierarchy;

        public void StartCoroutine(IEnumerator routine) => PlayerLoop.StartRoutine(this, routine);
    }

    // The player loop that Unity runs; the host calls RunFrame once a frame.
    public static class PlayerLoop
    {
        public const float deltaTime = 0.02f;
        public static double time { get; private set; }
        static int frameCount;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double due;
            public int frame;
        }
        static readonly List<Routine> routines = new List<Routine>();

        public static void RunFrame()
        {
            SceneManager.Flush();
            time += deltaTime;
            frameCount++;
            MonoBehaviour[] scripts = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (MonoBehaviour s in scripts.Where(s => !s.started))
                if (s.running) { s.started = true; Call(s, "Start"); }
            foreach (MonoBehaviour s in scripts.Where(s => s.started))
                if (s.running) Call(s, "Update");
            foreach (Routine r in routines.ToList())
            {
                if (!r.owner.running) routines.Remove(r);
                else if (r.frame < frameCount && time + 1e-9 >= r.due && !Step(r)) routines.Remove(r);
            }
            foreach (MonoBehaviour s in Object.FindObjectsOfType<MonoBehaviour>().Where(s => s.started))
                if (s.running) Call(s, "LateUpdate");
            Input.EndFrame();
            SceneManager.Flush();
        }

        // Awake, once, for the scripts of the objects that are active in the hierarchy.
        internal static void Wake(IEnumerable<GameObject> objects)
        {
            if (SceneManager.loading != null) return;
            foreach (GameObject o in objects.ToList().Where(o => o.activeInHierarchy))
                foreach (MonoBehaviour s in o.components.OfType<MonoBehaviour>().Where(s => !s.awoken).ToList())
                {
                    s.awoken = true;
                    Call(s, "Awake");
                }
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            if (Step(routine)) routines.Add(routine);
        }

        static bool Step(Routine r)
        {
            if (!r.body.MoveNext()) return false;
            r.due = time + (r.body.Current is WaitForSeconds wait ? wait.seconds : 0);
            r.frame = frameCount;
            return true;
        }

        static void Call(MonoBehaviour script, string message)
        {
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            try { method?.Invoke(script, null); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Camera : Component
    {
        // One world unit per screen unit, offset by the camera's x and y.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return new Vector3(position.x + transform.position.x, position.y + transform.position.y, position.z);
        }
    }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Component
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class AudioSource : Component
    {
        public int timesPlayed; // there is no sound: the host shows what played

        public void Play() => timesPlayed++;
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public static class Physics
    {
        // The nearest box collider that the ray enters within the distance; a box that holds the origin is not hit.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float nearest = maxDistance;
            float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
            foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
            {
                Vector3 c = box.transform.position + box.center;
                float[] lo = { c.x - box.size.x / 2, c.y - box.size.y / 2, c.z - box.size.z / 2 };
                float[] hi = { c.x + box.size.x / 2, c.y + box.size.y / 2, c.z + box.size.z / 2 };
                if (Enumerable.Range(0, 3).All(a => o[a] >= lo[a] && o[a] <= hi[a])) continue;
                float enter = 0, exit = nearest;
                for (int a = 0; a < 3 && enter <= exit; a++)
                {
                    if (d[a] == 0)
                    {
                        if (o[a] < lo[a] || o[a] > hi[a]) enter = float.PositiveInfinity;
                        continue;
                    }
                    float t1 = (lo[a] - o[a]) / d[a], t2 = (hi[a] - o[a]) / d[a];
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (enter > exit) continue;
                nearest = enter;
                hitInfo.transform = box.transform;
            }
            return hitInfo.transform != null;
        }
    }

    public enum KeyCode { Space, Escape, RightShift }

    // The host presses keys and mouse buttons for the next frame; they are down in that frame only.
    public static class Input
    {
        public static Vector3 mousePosition;
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly HashSet<int> buttons = new HashSet<int>();

        public static void SetKeyDown(KeyCode key) => keys.Add(key);
        public static void SetMouseButtonDown(int button) => buttons.Add(button);
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        /// <summary>
        /// Same as GetMouseButtonDown here, so it is true only in the frame the host pressed the
        /// button, unlike Unity, where it stays true while the button is held.
        /// </summary>
        public static bool GetMouseButton(int button) => buttons.Contains(button);
        public static bool GetMouseButtonDown(int button) => buttons.Contains(button);

        internal static void EndFrame()
        {
            keys.Clear();
            buttons.Clear();
        }
    }

    // Ints kept in a plain text file, written on each change; UNITY_PLAYERPREFS names the file.
    public static class PlayerPrefs
    {
        static string loadedPath;
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? "PlayerPrefs.txt";
                if (path != loadedPath)
                {
                    loadedPath = path;
                    values = File.Exists(path)
                        ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                        : new Dictionary<string, int>();
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Save() => File.WriteAllLines(loadedPath, values.Select(p => p.Key + "=" + p.Value));
    }

    public static class Application
    {
        public static event Action quitting;

        /// <summary>
        /// Only raises quitting and closes nothing, unlike a Unity player, which also ends the
        /// application.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        /// <summary>
        /// Draws nothing, unlike Unity, which shows the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;

        public static float Floor(float f) => (float)Math.Floor(f);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color red => new Color(1, 0, 0);
        public static Color green => new Color(0, 1, 0);
        public static Color gray => new Color(0.5f, 0.5f, 0.5f);
        public static Color white => new Color(1, 1, 1);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}
