// A stand-in for the Unity engine, which does not run here: only what src/ calls, and a plain player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
    {
        float distance = Distance(current, target);
        return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
    }
    public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => Math.Min(Math.Max(value, min), max);
}

public static class Time
{
    /// <summary>
    /// deltaTime is fixed here, unlike Unity, where it is the measured length of each frame.
    /// </summary>
    public static float deltaTime = 0.02f, time;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Application
{
    public static bool isQuitting;
    public static void Quit() => isQuitting = true;
}

// The start sets these for each frame.
public static class Input
{
    public static Dictionary<string, float> axes;
    public static string buttonDown;
    /// <summary>
    /// An axis that is not in the dictionary gives 0 in this stub, unlike Unity, which throws for
    /// an axis that is not set up.
    /// </summary>
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    public static bool GetButtonDown(string buttonName) => buttonDown == buttonName;
}

public class WaitForSeconds
{
    public float seconds;
    public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public class GameObject
{
    public string tag;
    public bool activeSelf = true;
    public List<Component> components = new();
    /// <summary>
    /// The string sets the tag here, whereas Unity's constructor takes it as the object's name.
    /// </summary>
    public GameObject(string tag = "Untagged")
    {
        this.tag = tag;
        AddComponent<Transform>();
        PlayerLoop.objects.Add(this);
    }
    public Transform transform => GetComponent<Transform>();
    public bool CompareTag(string tag) => this.tag == tag;
    public void SetActive(bool value) => activeSelf = value;
    public T AddComponent<T>() where T : Component, new()
    {
        components.Add(new T { gameObject = this });
        return (T)components.Last();
    }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Vector3 position;
    public Transform lookingAt;
    /// <summary>
    /// LookAt only records the target here; Unity turns the transform to face it.
    /// </summary>
    public void LookAt(Transform target) => lookingAt = target;
}

public class Rigidbody : Component
{
    public Vector3 velocity;
    public float drag;
    public Vector3 position { get => transform.position; set => transform.position = value; }
    public void AddForce(Vector3 force) => velocity += force * Time.deltaTime;
}

public class Collider : Component
{
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine) => PlayerLoop.Resume(routine);
}

// Runs the scene one frame at a time in Unity's order; Reset clears it for a new scene.
public static class PlayerLoop
{
    public static List<GameObject> objects = new();
    static HashSet<GameObject> started = new();
    static HashSet<(Collider, Collider)> touching = new();
    static Dictionary<IEnumerator, float> waiting = new();

    public static void Reset()
    {
        objects.Clear(); started.Clear(); touching.Clear(); waiting.Clear();
        Time.time = 0; Application.isQuitting = false;
    }

    public static void Frame()
    {
        objects.Where(o => o.activeSelf && started.Add(o)).ToList().ForEach(o => Send(o, "Start"));
        objects.ToList().ForEach(o => Send(o, "FixedUpdate"));
        foreach (Rigidbody rb in Active<Rigidbody>())
        {
            rb.velocity = rb.velocity * Math.Max(0, 1 - rb.drag * Time.deltaTime);
            rb.position += rb.velocity * Time.deltaTime;
        }
        List<Collider> colliders = Active<Collider>();
        foreach (Collider a in colliders)
        {
            foreach (Collider b in colliders.SkipWhile(b => b != a).Skip(1))
            {
                // Contact here is any two active colliders less than 1 apart; Unity uses the
                // colliders' shapes.
                if (Vector3.Distance(a.transform.position, b.transform.position) >= 1)
                    touching.Remove((a, b));
                else if (touching.Add((a, b)))
                {
                    Send(a.gameObject, "OnTriggerEnter", b);
                    Send(b.gameObject, "OnTriggerEnter", a);
                }
            }
        }
        objects.ToList().ForEach(o => Send(o, "Update"));
        Time.time += Time.deltaTime;
        foreach (IEnumerator routine in waiting.Where(w => w.Value <= Time.time).Select(w => w.Key).ToList())
        {
            waiting.Remove(routine);
            Resume(routine);
        }
    }

    public static void Resume(IEnumerator routine)
    {
        if (routine.MoveNext())
            waiting[routine] = Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
    }

    static List<T> Active<T>() => objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToList();

    static void Send(GameObject o, string message, params object[] args)
    {
        foreach (Component c in o.components.ToList().Where(c => o.activeSelf))
            c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)?.Invoke(c, args);
    }
}
