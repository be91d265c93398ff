// Stand-in for the Unity engine: only the members that are called. No rendering and no physics: a
// run sends OnTriggerEnter and OnGUI with SendMessage, and PlayerLoop.Frame plays the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static float Distance(Vector3 a, Vector3 b) => (b - a).magnitude;
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";

    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
    {
        float distance = Distance(current, target);
        return distance <= maxDistanceDelta ? target : current - (current - target) * (maxDistanceDelta / distance);
    }
}

// Kept as the direction that it faces.
public struct Quaternion
{
    public Vector3 forward;
    public static Quaternion identity => new Quaternion { forward = new Vector3(0, 0, 1) };

    public static Quaternion LookRotation(Vector3 forward) => forward.magnitude == 0 ? identity : new Quaternion { forward = forward * (1 / forward.magnitude) };
    public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => LookRotation(a.forward - (a.forward - b.forward) * Math.Clamp(t, 0, 1));
}

public static class Mathf
{
    public static float Abs(float f) => Math.Abs(f);
}

public static class Random
{
    private static System.Random random = new();
    public static int Range(int min, int max) => random.Next(min, max);
}

public static class Time
{
    public static float time, deltaTime, fixedDeltaTime;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public class HideInInspector : Attribute
{
}

public class HeaderAttribute(string header) : Attribute
{
    public string header = header;
}

public class TextAsset
{
    public string text;
}

/// <summary>
/// A missing file throws here, whereas Unity's Resources.Load gives null.
/// </summary>
public static class Resources
{
    // Reads Resources/<path>.json beside the program.
    public static T Load<T>(string path) where T : TextAsset, new() => new T { text = File.ReadAllText(AppContext.BaseDirectory + "Resources/" + path + ".json") };
}

public class WaitForSeconds(float seconds)
{
    public float seconds = seconds;
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Vector3 position, localScale = new Vector3(1, 1, 1);
    public Quaternion rotation = Quaternion.identity;
    public Transform parent;
    // No child moves or turns with its parent here, so local and world values are one.
    public Vector3 localPosition { get => position; set => position = value; }
    public Quaternion localRotation { get => rotation; set => rotation = value; }
    public bool IsChildOf(Transform other) => this == other || parent != null && parent.IsChildOf(other);
}

public class Collider : Component
{
    /// <summary>
    /// Clearing enabled stops nothing here, since contacts are sent by hand. In Unity a disabled
    /// collider takes part in no contacts.
    /// </summary>
    public bool enabled = true;
}

public class BoxCollider : Collider
{
}

public class Animator : Component
{
    public void Play(string stateName, int layer) => Console.WriteLine(gameObject.name + " plays " + stateName);
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine) => PlayerLoop.Step(this, routine);
}

public class GameObject
{
    public string name, tag;
    public Transform transform;
    private List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        PlayerLoop.scene.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        if (component is MonoBehaviour behaviour)
        {
            // Awake waits for the next PlayerLoop.Frame here, whereas Unity calls it inside
            // AddComponent on an active object.
            PlayerLoop.added.Add(behaviour);
        }
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public static GameObject Find(string name) => PlayerLoop.scene.Find(go => go.name == name);
    public static GameObject FindGameObjectWithTag(string tag) => PlayerLoop.scene.Find(go => go.tag == tag);
    // Removes the object and every object under it.
    public static void Destroy(GameObject obj) => PlayerLoop.scene.RemoveAll(go => go.transform.IsChildOf(obj.transform));

    /// <summary>
    /// A message that no script takes passes silently here, whereas Unity's default options log an
    /// error.
    /// </summary>
    public void SendMessage(string methodName, object value = null) => components.OfType<MonoBehaviour>().ToList().ForEach(behaviour => PlayerLoop.Send(behaviour, methodName, value));
}

// The engine's frame loop: scripts added since the last frame get Awake, then Start; then every
// script gets FixedUpdate, Update and LateUpdate; then coroutines whose wait is over go on.
public static class PlayerLoop
{
    public static List<GameObject> scene = new();
    internal static List<MonoBehaviour> added = new();
    private static List<MonoBehaviour> awake = new();
    private static List<(MonoBehaviour owner, IEnumerator routine, float wake)> routines = new();

    public static void Frame(float deltaTime)
    {
        // FixedUpdate runs once per frame here, with a step equal to the frame's. Unity keeps its
        // own fixed step and may run it zero or several times a frame.
        Time.deltaTime = Time.fixedDeltaTime = deltaTime;
        Time.time += deltaTime;
        List<MonoBehaviour> starting = added.ToList();
        added.Clear();
        awake.AddRange(starting);
        starting.ForEach(behaviour => Send(behaviour, "Awake", null));
        starting.ForEach(behaviour => Send(behaviour, "Start", null));
        foreach (string message in new[] { "FixedUpdate", "Update", "LateUpdate" })
        {
            awake.ToList().ForEach(behaviour => Send(behaviour, message, null));
        }
        foreach (var routine in routines.Where(routine => routine.wake <= Time.time).ToList())
        {
            routines.Remove(routine);
            Step(routine.owner, routine.routine);
        }
    }

    internal static void Step(MonoBehaviour owner, IEnumerator routine)
    {
        if (scene.Contains(owner.gameObject) && routine.MoveNext())
        {
            routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }
    }

    // Reaches private methods too, by reflection, as Unity's messages do.
    internal static void Send(MonoBehaviour behaviour, string methodName, object value)
    {
        MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (method != null && scene.Contains(behaviour.gameObject))
        {
            method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}

// The Android device: the activity prints each call that it gets.
public class AndroidJavaObject
{
    public void Call(string methodName, params object[] args) => Console.WriteLine($"activity.{methodName}({string.Join(", ", args.Select(arg => arg ?? "null"))})");
}

public class AndroidJavaClass(string className)
{
    public string className = className;

    /// <summary>
    /// Ignores both names and always gives a new printing object. Unity's reads the named static
    /// field through JNI.
    /// </summary>
    public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject();
}
