// En enkel ersättare (stand-in) för Unity-motorn, inte Unity självt: bara de UnityEngine-delar som skripten anropar,
// och Unitys bildrutor (Awake, Start, FixedUpdate, OnTriggerEnter2D, Update), som starten src/Program.cs driver.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 up => new(0, 1);
        public static Vector2 down => new(0, -1);
        public static Vector2 left => new(-1, 0);
        public static Vector2 right => new(1, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new(0, 0, 0);
    }

    public struct Bounds { public Vector3 min, max; }

    public static class Mathf { public static float Round(float f) => MathF.Round(f); }

    public static class Random
    {
        static readonly System.Random random = new();
        /// <summary>
        /// NextDouble lies in [0, 1), so max is never returned, while Unity's float Range can
        /// return max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public class Object
    {
        // kopierar prefabens objekt (tagg och komponenter) in i scenen
        public static T Instantiate<T>(T original) where T : Component
        {
            // The copies get no Awake, while Unity sends Awake to the components of an active
            // copy. Start still comes on the next frame.
            var copy = new GameObject(original.gameObject.name) { tag = original.tag };
            copy.components.Clear();
            foreach (var component in original.gameObject.components)
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            return (T)copy.components[original.gameObject.components.IndexOf(original)];
        }

        /// <summary>
        /// The object leaves the scene at once, while Unity delays destruction until after the
        /// current Update loop.
        /// </summary>
        public static void Destroy(GameObject gameObject) => Engine.scene.Remove(gameObject);
        public static T FindObjectOfType<T>() where T : Component => Engine.Active().Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new();
        internal bool active = true;
        public string name, tag = "Untagged";
        public Transform transform => GetComponent<Transform>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public static GameObject Find(string name) => Engine.Active().FirstOrDefault(o => o.name == name);
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Engine.Send(component, "Awake");
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component { public Vector3 position; }
    public class MonoBehaviour : Component { }
    public class Rigidbody2D : Component { }
    public class Collider2D : Component { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new(1, 1);
        public Bounds bounds => new()
        {
            min = new(transform.position.x - size.x / 2, transform.position.y - size.y / 2, 0),
            max = new(transform.position.x + size.x / 2, transform.position.y + size.y / 2, 0)
        };
    }

    public class AudioSource : Component
    {
        public float volume = 1;
        public bool isPlaying;
        /// <summary>
        /// This only sets isPlaying, which stays true. Unity plays the clip and clears isPlaying
        /// when it ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow, P }

    public static class Input
    {
        internal static KeyCode? pressed;
        public static bool GetKeyDown(KeyCode key) => pressed == key;
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// A fixed 0.1 s per frame, scaled by timeScale, unlike Unity, which measures how long the
        /// last frame really took.
        /// </summary>
        public static float deltaTime => 0.1f * timeScale;
    }

    // varje nyckel sparas i en liten fil i arbetskatalogen, så att highscore finns kvar till nästa körning
    public static class PlayerPrefs
    {
        public static int GetInt(string key) => File.Exists("PlayerPrefs." + key) ? int.Parse(File.ReadAllText("PlayerPrefs." + key)) : 0;
        public static void SetInt(string key, int value) => File.WriteAllText("PlayerPrefs." + key, value.ToString());
    }

    public static class Application
    {
        public static bool hasQuit;
        /// <summary>
        /// Only sets the flag that Program.Main checks, while Unity closes the running player.
        /// </summary>
        public static void Quit() => hasQuit = true;
    }

    // Unitys egen del: scenen som är laddad, och en bildruta i taget av dess skript
    static class Engine
    {
        internal static readonly List<GameObject> scene = new();
        internal static readonly Dictionary<string, Action> builders = new();
        internal static string next;
        static readonly HashSet<MonoBehaviour> started = new();
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new();

        internal static IEnumerable<GameObject> Active() => scene.Where(o => o.active).ToList();

        internal static void Send(Component component, string message, params object[] args) =>
            component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, args);

        static void SendAll(string message)
        {
            foreach (var script in Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
                if (message != "Start" || started.Add(script)) Send(script, message);
        }

        internal static void Frame()
        {
            if (next != null)
            {
                scene.Clear();
                var build = builders[next];
                next = null;
                build();
            }
            SendAll("Start");
            if (Time.timeScale > 0)
            {
                // Exactly one FixedUpdate runs per frame, with no fixed time step, unlike Unity,
                // which may run several or none.
                SendAll("FixedUpdate");
                var colliders = Active().Select(o => o.GetComponent<BoxCollider2D>()).Where(c => c != null).ToList();
                // Overlap is tested on bounds alone, and edges that only touch do not count.
                // OnTriggerEnter2D goes out with no isTrigger check, which Unity requires on one
                // of the two colliders.
                var pairs = (from a in colliders
                             from b in colliders
                             where a != b && (a.GetComponent<Rigidbody2D>() ?? b.GetComponent<Rigidbody2D>()) != null
                                 && a.bounds.min.x < b.bounds.max.x && b.bounds.min.x < a.bounds.max.x
                                 && a.bounds.min.y < b.bounds.max.y && b.bounds.min.y < a.bounds.max.y
                             select (a, b)).ToHashSet();
                foreach (var (a, b) in pairs.Except(touching).ToList())
                    foreach (var script in a.gameObject.components.OfType<MonoBehaviour>())
                        Send(script, "OnTriggerEnter2D", b);
                touching = pairs;
            }
            SendAll("Update");
            Input.pressed = null;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string name) => Engine.next = name;
    }
}
