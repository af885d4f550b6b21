// Stand-in for the Unity engine, which these machines lack and which is not rebuilt here: only the
// members that the game's scripts and the example (which does the host's part) call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        /// <summary>
        /// A zero vector gives NaN components here; Unity gives the zero vector.
        /// </summary>
        public Vector3 normalized => this * (1 / Distance(this, zero));
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static float Distance(Vector3 a, Vector3 b)
        {
            var d = a - b;
            return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0, 1);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Min(Math.Max(value, min), max);
    }

    public static class Time { public static float deltaTime; }

    // Kept in memory for as long as the process runs.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public class GameObject
    {
        static readonly List<GameObject> all = new List<GameObject>();
        readonly List<Component> components = new List<Component>();
        public string name;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
            transform = AddComponent<Transform>();
        }
        /// <summary>
        /// Only the flag is set; Unity would also send OnEnable or OnDisable.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);
        public T AddComponent<T>() where T : Component, new()
        {
            // Unlike Unity, adding a behaviour does not run its Awake; callers send it.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
        // Of active objects named alike, the newest.
        public static GameObject Find(string name) => all.FindLast(g => g.activeSelf && g.name == name);
        // The host's Awake and Update; like Unity's frame loop, it skips disabled behaviours.
        public void SendMessage(string methodName)
        {
            foreach (var c in components.ToArray())
                if (!(c is MonoBehaviour m) || m.enabled)
                    c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, null);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string name => gameObject.name;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    // position is the parent's position plus the local one; rotation and scale do not enter it.
    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition, localEulerAngles, localScale = Vector3.one;
        public Transform parent
        {
            get => parentTransform;
            // Keeps the local position, so the world one moves; Unity's parent setter keeps the
            // world position.
            set { parentTransform?.children.Remove(this); (parentTransform = value)?.children.Add(this); }
        }
        Vector3 origin => parent == null ? Vector3.zero : parent.position;
        public Vector3 position { get => origin + localPosition; set => localPosition = value - origin; }
        public Transform GetChild(int index) => children[index];
    }

    public class MonoBehaviour : Component
    {
        public bool enabled = true;

        // Runs to the first yield now, and on once each WaitForSeconds has passed.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Run(routine);
            return new Coroutine();
        }

        /// <summary>
        /// Resumes after a wait on a pool thread, and goes past other yields at once; Unity resumes
        /// on the main thread, a frame later for null.
        /// </summary>
        async void Run(IEnumerator routine)
        {
            while (routine.MoveNext())
                if (routine.Current is WaitForSeconds wait)
                    await Task.Delay(TimeSpan.FromSeconds(wait.seconds));
        }
    }

    public class Coroutine { }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
    public class Button : Component { public bool interactable = true; }
    public class Image : Component { public float fillAmount = 1; }
}

namespace UnityEngine.SceneManagement { }
