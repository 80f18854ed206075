// Stand-in for the Unity engine: only what src/ and the example use, under Unity's names.
// Unity cannot run here; the example plays the engine's part with these types.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public static Vector3 forward => new Vector3(0f, 0f, 1f);
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1f; }
    }

    public enum Space { World, Self }
    public enum KeyCode { Return, Space, X }

    /// <summary>
    /// Position and a rotation about z; the scene has no parents, so localPosition is position.
    /// </summary>
    public class Transform
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        public Vector3 localPosition { get => position; set => position = value; }
        public Vector3 right => new Vector3(MathF.Cos(eulerAngles.z * MathF.PI / 180f), MathF.Sin(eulerAngles.z * MathF.PI / 180f), 0f);
        public void Rotate(Vector3 eulers, Space relativeTo) { eulerAngles = eulerAngles + eulers; }
    }

    public class GameObject
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        readonly List<Component> components = new List<Component>();
        public string name;
        public string tag = "Untagged";
        public Transform transform = new Transform();
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name) { this.name = name; scene.Add(this); }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (activeSelf && component is MonoBehaviour behaviour)
            {
                behaviour.Message("Awake");
                behaviour.Message("OnEnable");
            }
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            SendMessage(value ? "OnEnable" : "OnDisable");
        }

        /// <summary>Calls the named method, if it has one, on every script of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>())
                behaviour.Message(methodName, value);
        }

        /// <summary>Finds active objects only, as Unity does.</summary>
        public static GameObject Find(string name) => scene.FirstOrDefault(o => o.activeSelf && o.name == name);

        /// <summary>The components of type T on the active objects of the scene.</summary>
        public static T[] FindObjectsOfType<T>() => scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToArray();
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Not Unity's: the engine's side of its messages (Awake, Start, Update, ...), which are the
        /// scripts' private methods found by name. Does nothing where the script has no such method.
        /// </summary>
        public void Message(string name, object value = null)
        {
            var method = GetType().GetMethod(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            if (method != null)
                method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    public class Material
    {
        public Color color;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Time
    {
        /// <summary>The fixed step of every frame that the example runs.</summary>
        public static float deltaTime = 0.02f;
    }

    public static class Input
    {
        /// <summary>Not Unity's: the key the example holds down for the current frame.</summary>
        public static KeyCode? held;
        public static bool GetKey(KeyCode key) => held == key;
    }

    public static class Application
    {
        public static event Action quitting;

        /// <summary>Prints the address; the stand-in opens nothing.</summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

        /// <summary>Raises quitting; the process goes on, and the example ends on it.</summary>
        public static void Quit() { quitting?.Invoke(); }

        /// <summary>Nothing is loaded as a library here, so there is nothing to unload.</summary>
        public static void Unload() { }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool simulated = true;
        public float gravityScale = 1f;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    /// <summary>The one collider shape of the stand-in: a box of size around the position.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0f, -9.81f);
        static readonly HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        /// <summary>
        /// Moves each simulated body of an active object, then tells its object of each collider it
        /// has newly come to overlap: OnTriggerEnter2D where either is a trigger, else
        /// OnCollisionEnter2D.
        /// </summary>
        public static void Simulate(float step)
        {
            foreach (Rigidbody2D body in GameObject.FindObjectsOfType<Rigidbody2D>())
            {
                GameObject self = body.gameObject;
                if (!self.activeSelf || !body.simulated) continue;
                body.velocity = body.velocity + gravity * (body.gravityScale * step);
                self.transform.position = self.transform.position + (Vector3)(body.velocity * step);
                BoxCollider2D own = self.GetComponent<BoxCollider2D>();
                if (own == null) continue;
                foreach (BoxCollider2D other in GameObject.FindObjectsOfType<BoxCollider2D>())
                {
                    bool touching = other.gameObject != self && other.gameObject.activeSelf && self.activeSelf && Overlap(own, other);
                    if (!touching) contacts.Remove((own, other));
                    else if (contacts.Add((own, other)))
                    {
                        if (own.isTrigger || other.isTrigger) self.SendMessage("OnTriggerEnter2D", other);
                        else self.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other.gameObject });
                    }
                }
            }
        }

        static bool Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            Vector3 p = a.transform.position, q = b.transform.position;
            return MathF.Abs(p.x - q.x) * 2f < a.size.x + b.size.x && MathF.Abs(p.y - q.y) * 2f < a.size.y + b.size.y;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static Scene active;

        public static Scene GetActiveScene() => active;

        /// <summary>Drops every object of the old scene and makes an empty scene of that name active.</summary>
        public static void LoadScene(string sceneName)
        {
            GameObject.scene.Clear();
            active = new Scene { name = sceneName };
        }
    }
}
