// Stand-in for the Unity engine (UnityEngine), not the engine: only the members that src/ and the
// example call, doing their work plainly so that the level scripts run in a console program.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>A GameObject leaves the scene (no hits, no Update, no pending Invoke); a component leaves its object.</summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                go.destroyed = true;
                GameObject.scene.Remove(go);
                go.components.ForEach(c => MonoBehaviour.invokes.RemoveAll(i => i.who == c));
            }
            else if (obj is Component component)
            {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
                MonoBehaviour.invokes.RemoveAll(i => i.who == component);
            }
        }

        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object =>
            GameObject.scene.Where(g => includeInactive || g.activeSelf)
                .SelectMany(g => g.components.Cast<Object>().Prepend(g)).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public GameObject gameObject => this;
        public Transform transform => GetComponent<Transform>() ?? AddComponent<Transform>();

        public bool CompareTag(string tag) => this.tag == tag;
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>Adds the component and, for a script, runs its Awake.</summary>
        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            (component as MonoBehaviour)?.Call("Awake");
            return component;
        }

        /// <summary>Calls the method of that name, private ones too, on every script of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
                script.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal static readonly List<(MonoBehaviour who, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        internal bool started;

        /// <summary>Runs the method of that name once the clock has passed the delay.</summary>
        public void Invoke(string methodName, float time) => invokes.Add((this, methodName, Time.time + time));

        /// <summary>Drops this behaviour's pending calls of that name, and no others.</summary>
        public void CancelInvoke(string methodName) => invokes.RemoveAll(i => i.who == this && i.method == methodName);

        internal void Call(string method, params object[] args) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args.Length == 0 ? null : args, null);
    }

    /// <summary>
    /// Not a Unity class: the stand-in's frame, the part of the engine's player loop that the scripts
    /// rest on, which the example drives.
    /// </summary>
    public static class Engine
    {
        /// <summary>
        /// Moves the clock on, runs Start once before a script's first Update, Update on every script
        /// whose object is active and still there, then the Invokes that are due. A click is down in
        /// this frame alone. A scene asked for is the active one once the frame ends.
        /// </summary>
        public static void Frame(float deltaTime, Vector3? click = null)
        {
            Time.time += deltaTime;
            Input.clicked = click.HasValue;
            Input.mousePosition = click ?? Input.mousePosition;
            var scripts = Object.FindObjectsOfType<MonoBehaviour>(false).Where(s => s.enabled).ToList();
            foreach (var script in scripts.Where(s => !s.started))
            {
                script.started = true;
                script.Call("Start");
            }
            foreach (var script in scripts.Where(s => !s.destroyed && !s.gameObject.destroyed && s.gameObject.activeSelf))
                script.Call("Update");
            Input.clicked = false;
            foreach (var due in MonoBehaviour.invokes.Where(i => i.at <= Time.time).OrderBy(i => i.at).ToList())
                if (MonoBehaviour.invokes.Remove(due))
                    due.who.Call(due.method);
            SceneManagement.SceneManager.FinishLoad();
        }

        /// <summary>Empties the scene, as loading another one does.</summary>
        public static void Clear()
        {
            foreach (var go in GameObject.scene.ToList())
                Object.Destroy(go);
        }
    }

    public class Transform : Component
    {
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 position;
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##})");
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color green => new Color(0, 1, 0, 1);
        public override string ToString() => FormattableString.Invariant($"RGBA({r}, {g}, {b}, {a})");
    }

    public class Camera : Behaviour
    {
        public static Camera main => FindObjectsOfType<Camera>(false).FirstOrDefault(c => c.gameObject.CompareTag("MainCamera"));

        /// <summary>The stand-in's screen and world are one: a point maps to itself.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public static class Input
    {
        internal static bool clicked;

        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButtonDown(int button) => button == 0 && clicked;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        /// <summary>The point test that the scripts ask for with a zero direction: the first collider of an active object at that point.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => new RaycastHit2D
        {
            collider = Object.FindObjectsOfType<Collider2D>(false).FirstOrDefault(c => c.enabled && c.OverlapPoint(origin))
        };
    }

    /// <summary>A unit square around its object's place.</summary>
    public class Collider2D : Behaviour
    {
        public bool OverlapPoint(Vector2 point) =>
            Math.Abs(point.x - transform.position.x) <= 0.5f && Math.Abs(point.y - transform.position.y) <= 0.5f;
    }

    public class PolygonCollider2D : Collider2D
    {
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Mathf
    {
        public static float Sin(float f) => (float)Math.Sin(f);
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    public enum CursorMode
    {
        Auto
    }

    public static class Cursor
    {
        /// <summary>The stand-in's record of the cursor last set, for the example to show.</summary>
        public static Texture2D current { get; private set; }

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) => current = texture;
    }

    public class Texture2D : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        /// <summary>The stand-in's record of the clips played, for the example to show.</summary>
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip) => played.Add(clip);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
