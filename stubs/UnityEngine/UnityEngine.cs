// A plain stand-in for Unity, which is not here: the members that the scripts call,
// and the host's part (Scene). No collision detection, renderer or audio output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute { }
public class HideInInspector : Attribute { }
public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

public enum KeyCode { None, Space, Return, A, D, S, W, UpArrow, DownArrow, RightArrow, LeftArrow }
public enum ForceMode2D { Force, Impulse }
[Flags] public enum RigidbodyConstraints2D { None, FreezePositionX, FreezePositionY, FreezeRotation = 4 }

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public float magnitude => MathF.Sqrt(x * x + y * y);
    public Vector2 normalized => magnitude == 0 ? this : this * (1 / magnitude);
    public void Normalize() => this = normalized;
    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    public override string ToString() => $"({x:F2}, {y:F2})";
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static float Distance(Vector3 a, Vector3 b) { Vector3 d = a - b; return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Color { public Color(float r, float g, float b, float a) { } }

public static class Mathf
{
    public static float Max(float a, float b) => Math.Max(a, b);
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    public static float Clamp01(float value) => Clamp(value, 0, 1);
    public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
    public static int FloorToInt(float f) => (int)MathF.Floor(f);
}

public static class Time
{
    public static float deltaTime, time;
}

public static class Debug
{
    /// <summary>
    /// Writes to standard output, which the tests capture; Unity writes to its own console and log
    /// instead.
    /// </summary>
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Input
{
    internal static readonly HashSet<KeyCode> held = new(), pressed = new();
    public static Vector3 mousePosition;
    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);

    // The host's part: key presses
    public static void Press(KeyCode key) { held.Add(key); pressed.Add(key); }
    public static void Release(KeyCode key) => held.Remove(key);
}

public class Object
{
    public string name;
    public static T FindObjectOfType<T>() => Scene.Components<T>().FirstOrDefault();
    /// <summary>
    /// Only the object and its components are copied, not its children; Unity clones the whole
    /// hierarchy.
    /// </summary>
    public static GameObject Instantiate(GameObject original) => original.Clone();
}

public class GameObject : Object
{
    /// <summary>
    /// Any string is accepted here, while Unity throws when a tag that is not defined is set.
    /// </summary>
    public string tag = "Untagged";
    public bool activeSelf { get; private set; } = true;
    public bool activeInHierarchy => activeSelf && (transform.parent?.gameObject.activeInHierarchy ?? true);
    public readonly Transform transform;
    internal readonly List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        Scene.objects.Add(this);
    }

    public void SetActive(bool value) => activeSelf = value;
    /// <summary>
    /// Here Awake waits for the next Scene.Step, while Unity runs it inside AddComponent on an
    /// active object.
    /// </summary>
    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    /// <summary>
    /// Only the object and its direct children are searched, while Unity searches all descendants.
    /// </summary>
    public T GetComponentInChildren<T>() where T : Component => GetComponent<T>()
        ?? Scene.Components<T>().FirstOrDefault(c => c.transform.parent == transform);

    // Calls the method on each script, as physics does
    public void SendMessage(string methodName, object value) => components.OfType<MonoBehaviour>().ToList().ForEach(s => s.Call(methodName, value));

    internal GameObject Clone()
    {
        var copy = new GameObject(name + "(Clone)") { tag = tag };
        copy.transform.position = transform.position;
        copy.components.AddRange(components.Select(c => c.CopyTo(copy)));
        return copy;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;

    internal Component CopyTo(GameObject owner)
    {
        // The copy's fields still point at the original's components; Unity remaps such references
        // to the clone.
        var copy = (Component)MemberwiseClone();
        copy.gameObject = owner;
        return copy;
    }
}

public class Transform : Component
{
    public Transform parent;
    public Vector3 localPosition, localScale = new Vector3(1, 1, 1);

    public Vector3 position
    {
        // Parent rotation and scale are ignored, unlike Unity.
        get => parent == null ? localPosition : parent.position + localPosition;
        set => localPosition = parent == null ? value : value - parent.position;
    }

    public Transform Find(string n) => Scene.objects.Find(o => o.transform.parent == this && o.name == n)?.transform;
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal void Call(string method, params object[] args)
    {
        MethodInfo info = GetType().GetMethod(method, Scene.Members);
        info?.Invoke(this, info.GetParameters().Length == 0 ? null : args);
    }

    public void Invoke(string methodName, float time) => StartCoroutine(Later(methodName, Time.time + time));

    private IEnumerator Later(string methodName, float due)
    {
        while (Time.time < due)
        {
            yield return null;
        }
        Call(methodName);
    }

    // Runs to the first yield, then resumes once a frame
    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            // Coroutines keep running here after their object is deactivated; Unity stops them.
            Scene.coroutines.Add(routine);
        }
    }
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public RigidbodyConstraints2D constraints;
    /// <summary>
    /// Mass is ignored here, while Unity divides the force by the body's mass.
    /// </summary>
    public void AddForce(Vector2 force, ForceMode2D mode) => velocity += mode == ForceMode2D.Impulse ? force : force * Time.deltaTime;
}

public class Collider2D : Behaviour { }
public class CircleCollider2D : Collider2D { }
public class CapsuleCollider2D : Collider2D { }
public struct ContactPoint2D { public Vector2 normal; }

public class Collision2D
{
    private readonly Vector2 normal;
    public GameObject gameObject { get; }
    public Transform transform => gameObject.transform;
    public Collision2D(GameObject other, Vector2 normal) { gameObject = other; this.normal = normal; }
    public ContactPoint2D GetContact(int index) => new ContactPoint2D { normal = normal };
}

public class Animator : Behaviour
{
    private readonly Dictionary<string, float> parameters = new();
    public void SetFloat(string name, float value) => parameters[name] = value;
    public void SetBool(string name, bool value) => SetFloat(name, value ? 1 : 0);
    public float GetFloat(string name) => parameters.GetValueOrDefault(name);
    public bool GetBool(string name) => GetFloat(name) != 0;
}

public class Camera : Behaviour
{
    public float orthographicSize = 5, pixelWidth = 1920, pixelHeight = 1080;
    public static Camera main => Scene.Components<Camera>().Find(c => c.gameObject.tag == "MainCamera");

    public Vector3 ScreenToWorldPoint(Vector3 point)
    {
        float unit = 2 * orthographicSize / pixelHeight;
        Vector3 at = transform.position;
        return new Vector3(at.x + (point.x - pixelWidth / 2) * unit, at.y + (point.y - pixelHeight / 2) * unit, at.z + point.z);
    }
}

public class Renderer : Component { }
public class SpriteRenderer : Renderer { }
public class Material : Object { }
public class Sprite : Object { }
public class AudioClip : Object { }

public class AudioSource : Behaviour
{
    public AudioClip clip;
    public float volume = 1, pitch = 1;
    public bool isPlaying { get; private set; }
    /// <summary>
    /// isPlaying never turns false again here, whereas Unity's does when the clip ends.
    /// </summary>
    public void Play() => isPlaying = true;
}

// The host's part: the loaded scene and its frame loop
public static class Scene
{
    public static readonly List<GameObject> objects = new();
    internal static readonly List<IEnumerator> coroutines = new();
    private static readonly HashSet<MonoBehaviour> awoken = new(), started = new();
    internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    // Empties the scene, as before a scene file is read
    public static void Load()
    {
        objects.Clear();
        coroutines.Clear();
        Input.held.Clear();
    }

    // Sets a field, [SerializeField] private ones too, as the scene file does
    public static T Set<T>(this T target, string field, object value) where T : Component
    {
        target.GetType().GetField(field, Members).SetValue(target, value);
        return target;
    }

    internal static List<T> Components<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
    private static List<MonoBehaviour> Scripts() => Components<MonoBehaviour>().FindAll(s => s.enabled);

    // One frame: Awake and Start once, FixedUpdate, bodies move, Update, then coroutines and due Invoke calls
    public static void Step(float deltaTime = .02f)
    {
        Time.deltaTime = deltaTime;
        Components<MonoBehaviour>().FindAll(awoken.Add).ForEach(s => s.Call("Awake"));
        Scripts().FindAll(started.Add).ForEach(s => s.Call("Start"));
        // FixedUpdate runs exactly once a frame with the frame's deltaTime, and bodies get no
        // gravity or collisions, unlike Unity's fixed-step physics.
        Scripts().ForEach(s => s.Call("FixedUpdate"));
        foreach (var body in Components<Rigidbody2D>())
        {
            Vector3 at = body.transform.position;
            at.x += body.constraints.HasFlag(RigidbodyConstraints2D.FreezePositionX) ? 0 : body.velocity.x * deltaTime;
            at.y += body.constraints.HasFlag(RigidbodyConstraints2D.FreezePositionY) ? 0 : body.velocity.y * deltaTime;
            body.transform.position = at;
        }
        Scripts().ForEach(s => s.Call("Update"));
        Time.time += deltaTime;
        coroutines.RemoveAll(c => !c.MoveNext());
        Input.pressed.Clear();
    }
}
