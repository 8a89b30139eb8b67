// A plain stand-in for the Unity engine: the members the game's scripts call, and the little of its runtime that a
// start needs. No physics or rendering: the host names each contact.
using System.Collections;
using System.Reflection;
using Quaternion = System.Numerics.Quaternion;
using V = System.Numerics.Vector3;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 down => new(0, -1, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => (V)a + (V)b;
    public static Vector3 operator *(Vector3 a, float d) => (V)a * d;
    public static implicit operator V(Vector3 v) => new(v.x, v.y, v.z);
    public static implicit operator Vector3(V v) => new(v.X, v.Y, v.Z);
}

public enum Space { World, Self }

public class SerializeField : Attribute { }

public static class Time { public static float deltaTime, time; }

public static class Input
{
    public static readonly Dictionary<string, float> axes = new();
    public static readonly HashSet<string> pressed = new();
    /// <summary>
    /// An axis never set reads 0 here, while Unity throws for an axis missing from its input
    /// settings.
    /// </summary>
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    public static bool GetButtonDown(string buttonName) => pressed.Contains(buttonName);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
    public static void LogWarning(object message, object context) => Log(message);
}

public class GameObject
{
    internal static readonly List<GameObject> all = new();
    internal readonly List<Component> parts = new();
    /// <summary>
    /// Any tag string is accepted here, while Unity throws when a tag is not defined in its tag
    /// settings.
    /// </summary>
    public string name, tag = "Untagged";
    public bool activeSelf { get; private set; } = true;
    public Transform transform { get; }

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        all.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        parts.Add(new T { gameObject = this });
        return (T)parts[^1];
    }

    public T GetComponent<T>() => parts.OfType<T>().FirstOrDefault();
    /// <summary>
    /// Only the flag changes here, while Unity also stops the coroutines running on the object's
    /// behaviours.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;
    public static GameObject Find(string name) => all.Find(o => o.activeSelf && o.name == name);
    public static GameObject[] FindGameObjectsWithTag(string tag) => all.FindAll(o => o.activeSelf && o.tag == tag).ToArray();
}

public class Component
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = Quaternion.Identity;

    public void Translate(Vector3 translation) => position = TransformPoint(translation);
    public Vector3 TransformPoint(Vector3 position) => (V)this.position + V.Transform(position, rotation);
    public void Rotate(Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z);

    const float Degree = MathF.PI / 180;

    // Unity's Euler order: z, then x, then y; +y turns +z toward +x.
    public void Rotate(float x, float y, float z, Space relativeTo = Space.Self)
    {
        var turn = Quaternion.CreateFromYawPitchRoll(y * Degree, x * Degree, z * Degree);
        rotation = relativeTo == Space.Self ? rotation * turn : turn * rotation;
    }

    public void LookAt(Transform target)
    {
        V d = (V)target.position - position;
        rotation = Quaternion.CreateFromYawPitchRoll(MathF.Atan2(d.X, d.Z), MathF.Atan2(-d.Y, MathF.Sqrt(d.X * d.X + d.Z * d.Z)), 0);
    }
}

public class Rigidbody : Component
{
    /// <summary>
    /// useGravity is never read here, and velocity never moves the object, while Unity applies
    /// gravity and moves the body by its velocity each physics step.
    /// </summary>
    public bool useGravity = true;
    public Vector3 velocity;
    public void AddForce(Vector3 force) => velocity += force * Time.deltaTime;
}

public class Collider : Component { public bool enabled = true; }

public class Animator : Component
{
    readonly Dictionary<string, bool> parameters = new();
    public void SetBool(string name, bool value) => parameters[name] = value;
    /// <summary>
    /// The parameter stays true here, while Unity resets a trigger once a transition consumes it.
    /// </summary>
    public void SetTrigger(string name) => parameters[name] = true;
    public bool GetBool(string name) => parameters.GetValueOrDefault(name);
}

public class Collision { public GameObject gameObject; }

public class WaitForSeconds(float seconds) { internal readonly float seconds = seconds; }

public class MonoBehaviour : Component
{
    internal static readonly List<(IEnumerator routine, float at)> routines = new();
    bool started;

    public void StartCoroutine(IEnumerator routine) => Resume(routine);

    static void Resume(IEnumerator routine)
    {
        if (routine.MoveNext()) routines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
    }

    internal void Send(string message, object argument = null)
    {
        var method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { argument });
    }

    static List<MonoBehaviour> Active() => GameObject.all.Where(o => o.activeSelf).SelectMany(o => o.parts.OfType<MonoBehaviour>()).ToList();

    // Start runs once for each behaviour before it gets any other message.
    internal static void Begin() => Active().Where(b => !b.started).ToList().ForEach(b => { b.started = true; b.Send("Start"); });

    // The host's frame.
    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        Begin();
        foreach (var behaviour in Active()) behaviour.Send("Update");
        foreach (var entry in routines.ToList().Where(r => r.at <= Time.time))
        {
            routines.Remove(entry);
            Resume(entry.routine);
        }
        Input.pressed.Clear();
    }
}

public static class Physics
{
    static readonly HashSet<(Collider, Collider)> ignored = new();

    public static void IgnoreCollision(Collider collider1, Collider collider2) => ignored.Add((collider1, collider2));

    // The host's contact between two objects.
    public static void Contact(GameObject a, GameObject b, bool enter)
    {
        Collider first = a.GetComponent<Collider>(), second = b.GetComponent<Collider>();
        if (!a.activeSelf || !b.activeSelf || !first.enabled || !second.enabled || ignored.Contains((first, second))
            || ignored.Contains((second, first))) return;
        MonoBehaviour.Begin();
        foreach (var (self, other) in new[] { (a, b), (b, a) })
            foreach (var behaviour in self.parts.OfType<MonoBehaviour>().ToList())
                behaviour.Send(enter ? "OnCollisionEnter" : "OnCollisionExit", new Collision { gameObject = other });
    }
}
