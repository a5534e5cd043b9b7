// Stand-in for the game engine (UnityEngine, its UI and scene manager): not the engine, only the
// members the game's scripts call, plus the few a host (the example, the tests) uses to build
// scenes and run frames. No rendering, no physics beyond an impulse, no disk.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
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
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public class SerializeField : Attribute { }

    /// <summary>Art is not part of the scripts: a blank placeholder.</summary>
    public class Sprite { }

    public class GameObject
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject()
        {
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

        public void SetActive(bool value) => activeSelf = value;

        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(o => o.activeSelf && o.tag == tag);

        /// <summary>Calls the method of that name, private ones included, on each component.</summary>
        public void SendMessage(string name, object value)
        {
            foreach (var component in components.ToArray())
                component.Send(name, value);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal bool started;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal void Send(string name, object value)
        {
            var method = GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }

        /// <summary>A new live object with a copy of each of the original's components, at position.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject { tag = original.tag };
            copy.transform.position = position;
            foreach (var component in original.components)
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                clone.started = false;
                copy.components.Add(clone);
            }
            return copy;
        }

        /// <summary>Takes the object out of the scene at the end of the frame.</summary>
        public static void Destroy(GameObject obj) => Engine.destroyed.Add(obj);
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 up => new Vector3(0, 1, 0);
        readonly List<Transform> children = new List<Transform>();
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public void SetParent(Transform parent) => parent.children.Add(this);
    }

    public enum ForceMode2D { Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f;

        /// <summary>An impulse changes the velocity at once by force / mass.</summary>
        public void AddForce(Vector2 force, ForceMode2D mode) =>
            velocity = new Vector2(velocity.x + force.x / mass, velocity.y + force.y / mass);
    }

    public class Collider2D : Component { }

    public class Collision2D
    {
        public readonly GameObject gameObject;
        public Collision2D(GameObject other) { gameObject = other; }
    }

    public static class Time
    {
        public static float time, deltaTime, timeScale = 1f;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public enum KeyCode { P }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        /// <summary>The key is down for the next frame only.</summary>
        public static void PressKey(KeyCode key) => pressed.Add(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key) => values.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void Save() { }
    }

    public static class Application
    {
        public static int loadedLevel => SceneManager.GetActiveScene().buildIndex;
        public static void LoadLevel(int index) => SceneManager.LoadScene(index);
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    /// <summary>The host's side: the objects of the active scene, and the frame loop.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();

        /// <summary>Runs one frame: Awake and Start on new components, then Update, then FixedUpdate.</summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            var all = new List<Component>();
            foreach (var o in objects)
                if (o.activeSelf)
                    all.AddRange(o.components);
            var fresh = all.FindAll(c => !c.started);
            fresh.ForEach(c => c.started = true);
            Call(fresh, "Awake");
            Call(fresh, "Start");
            Call(all, "Update");
            Call(all, "FixedUpdate");
            destroyed.ForEach(o => objects.Remove(o));
            destroyed.Clear();
            Input.pressed.Clear();
            UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.buttonsDown.Clear();
        }

        static void Call(List<Component> components, string message)
        {
            foreach (var component in components)
                if (objects.Contains(component.gameObject) && component.gameObject.activeSelf)
                    component.Send(message, null);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static int active;

        /// <summary>Raised after a load, so that the host builds the new scene's objects.</summary>
        public static event Action<Scene> sceneLoaded;

        public static Scene GetActiveScene() => new Scene { buildIndex = active };

        /// <summary>Destroys every object of the scene being left; statics keep their values.</summary>
        public static void LoadScene(int index)
        {
            active = index;
            Engine.objects.Clear();
            Engine.destroyed.Clear();
            sceneLoaded?.Invoke(GetActiveScene());
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}
