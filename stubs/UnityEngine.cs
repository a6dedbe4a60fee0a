// Stand-in for the Unity engine: only what the scripts call.
global using Vector2 = System.Numerics.Vector2;
global using Vector3 = System.Numerics.Vector3;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    bool destroyed;
    public static implicit operator bool(Object o) => o != null && !o.destroyed;
    /// <summary>
    /// In this stub, Destroy takes effect at once, so the object tests false immediately, while
    /// Unity waits until the end of the current frame.
    /// </summary>
    public static void Destroy(Object o) => o.destroyed = true;

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        GameObject copy = new() { transform = new() { position = position, rotation = rotation } };
        // MemberwiseClone makes the original and the copy share reference fields, and the tag is
        // not copied, unlike Unity's Instantiate.
        original.components.ForEach(c => copy.Add((Component)c.MemberwiseClone()));
        return copy;
    }
}

public class GameObject : Object
{
    public static List<GameObject> scene = new();
    public string tag;
    public Transform transform = new();
    internal List<Component> components = new();
    public GameObject() => scene.Add(this);
    public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

    internal Component Add(Component c)
    {
        c.gameObject = this;
        components.Add(c);
        Engine.Send(c, "Awake");
        return c;
    }

    public T GetComponent<T>() where T : Component => components.Find(c => c is T) as T;
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class Behaviour : Component { public bool enabled = true; }

public class MonoBehaviour : Behaviour
{
    public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
    public void StopAllCoroutines() => Engine.routines.RemoveAll(r => r.owner == this);
}

public static class Engine
{
    internal static List<(MonoBehaviour owner, IEnumerator body, float at)> routines = new();
    static HashSet<Component> started = new();

    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        foreach (MonoBehaviour m in GameObject.scene.Where(g => g).SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray())
        {
            if (m.enabled && started.Add(m)) Send(m, "Start");
            if (m.enabled) Send(m, "Update");
        }
        foreach (var r in routines.ToArray())
        {
            if (r.at < Time.time && routines.Remove(r) && r.owner.gameObject) Resume(r.owner, r.body);
        }
    }

    internal static void Resume(MonoBehaviour owner, IEnumerator body)
    {
        // Here, only WaitForSeconds delays a resume. Any other yielded value, including a nested
        // IEnumerator, waits a single frame, unlike Unity.
        if (body.MoveNext()) routines.Add((owner, body, Time.time + ((body.Current as WaitForSeconds)?.seconds ?? 0)));
    }

    internal static void Send(Component c, string message) =>
        c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, null);

    extension(Vector3)
    {
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) =>
            Vector3.Distance(current, target) <= maxDistanceDelta ? target : current + Vector3.Normalize(target - current) * maxDistanceDelta;
    }
}

public static class Time { public static float deltaTime, time; }

public record WaitForSeconds(float seconds);

public struct Quaternion { }
public struct Color { public float a; }

public class Transform
{
    public Vector3 position;
    public Quaternion rotation;
}

public class RectTransform : Transform { public Vector2 sizeDelta; }
public class Material { public Color color; }
public class Renderer : Component { public Material material = new(); }
public class AudioClip : Object { }

public class AudioSource : Behaviour
{
    public List<float> played = new();
    /// <summary>
    /// Records the volume and plays no audio, unlike Unity.
    /// </summary>
    public void PlayOneShot(AudioClip clip, float volumeScale = 1f) => played.Add(volumeScale);
}

public class Animator : Behaviour
{
    public List<string> triggers = new();
    public void SetTrigger(string name) => triggers.Add(name);
}

public class CapsuleCollider2D : Behaviour { }
public enum RigidbodyType2D { Dynamic, Static }
public class Rigidbody2D : Component { public RigidbodyType2D bodyType; }
