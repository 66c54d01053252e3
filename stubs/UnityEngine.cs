// Stand-in for the Unity engine (not served here): what src/ calls, and Engine, which runs a scene
// frame by frame. It draws and plays nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    public static readonly List<GameObject> Objects = new();
    static readonly List<(float time, Action action)> due = new();
    static HashSet<(Collider2D, Collider2D)> touching = new();
    // KeyCodes and button names that are down in the next frame only.
    public static readonly HashSet<object> Pressed = new();

    public static void Load(params GameObject[] objects)
    {
        Objects.AddRange(objects);
        foreach (var gameObject in objects)
            Send(gameObject, "Awake");
    }

    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        var objects = Objects.ToList();
        foreach (var gameObject in objects.Where(o => !o.started))
        {
            gameObject.started = true;
            Send(gameObject, "Start");
        }
        // Unity skips Update on disabled behaviours, but here every script gets it.
        foreach (var gameObject in objects)
            Send(gameObject, "Update");
        // Colliders of radius 0.5 touch while both are enabled and nearer than 1.
        var colliders = Objects.SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
        var now = colliders.SelectMany((a, i) => colliders.Skip(i + 1).Select(b => (a, b)))
            .Where(p => (p.a.transform.position - p.b.transform.position) is var d && d.x * d.x + d.y * d.y + d.z * d.z < 1).ToHashSet();
        // Unity sends OnTriggerEnter2D only when a trigger collider and a Rigidbody2D are
        // involved, but here any enabled pair that newly touches gets it.
        foreach (var (a, b) in now.Except(touching))
        {
            Send(a.gameObject, "OnTriggerEnter2D", b);
            Send(b.gameObject, "OnTriggerEnter2D", a);
        }
        touching = now;
        foreach (var item in due.Where(d => d.time <= Time.time).ToList())
        {
            due.Remove(item);
            item.action();
        }
        Pressed.Clear();
    }

    internal static void Later(float delay, Action action) => due.Add((Time.time + delay, action));

    internal static void Unload()
    {
        Objects.ForEach(o => Send(o, "OnDestroy"));
        Objects.Clear();
        due.Clear();
    }

    static void Send(GameObject gameObject, string message, params object[] args)
    {
        foreach (var script in gameObject.components.OfType<MonoBehaviour>().ToList())
            Send(script, message, args);
    }

    // Messages are usually private: the most derived class declaring one answers.
    internal static void Send(MonoBehaviour script, string message, params object[] args)
    {
        for (var type = script.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            if (type.GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly) is MethodInfo method)
            {
                method.Invoke(script, args);
                return;
            }
    }
}

public class Object
{
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent = null)
    {
        var clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
        clone.transform.parent = parent;
        clone.transform.position = position;
        // Unlike Unity, children are not cloned and component fields are copied shallowly, so
        // references stay shared with the original.
        foreach (var component in original.components)
        {
            var copy = (Component)component.MemberwiseClone();
            copy.gameObject = clone;
            clone.components.Add(copy);
        }
        Engine.Load(clone);
        return clone;
    }

    /// <summary>
    /// Unity also calls OnDestroy on the object's scripts, but this stub only drops the object from
    /// Objects after t seconds.
    /// </summary>
    public static void Destroy(GameObject obj, float t) => Engine.Later(t, () => Engine.Objects.Remove(obj));
}

public class GameObject(string name) : Object
{
    public string name = name, tag = "Untagged";
    public readonly Transform transform = new();
    internal readonly List<Component> components = new();
    internal bool started;

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Component : Object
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
    public void Invoke(string methodName, float time) => Engine.Later(time, () => Engine.Send(this, methodName));
    public static void print(object message) => Console.WriteLine(message);
}

public class Transform
{
    public Vector3 localPosition;
    public Transform parent;

    /// <summary>
    /// Parent rotation and scale, which Unity applies, are ignored here.
    /// </summary>
    public Vector3 position
    {
        get => (parent?.position ?? default) + localPosition;
        set => localPosition = value - (parent?.position ?? default);
    }
}

public class Collider2D : Behaviour;

public class Animator : Behaviour
{
    readonly Dictionary<string, bool> bools = new();

    public void SetBool(string name, bool value) => bools[name] = value;
    public bool GetBool(string name) => bools.GetValueOrDefault(name);
}

public class AudioSource : Behaviour
{
    public bool playOnAwake = true, isPlaying;
    public AudioClip clip;

    /// <summary>
    /// Unity clears isPlaying when the clip ends, but here it stays true.
    /// </summary>
    public void Play() => isPlaying = true;
}

public class AudioClip : Object;

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
}

public record struct Vector2(float x, float y)
{
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
}

public struct Quaternion
{
    public static Quaternion identity;
}

public static class Time
{
    public static float deltaTime, time;
}

public static class Random
{
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public enum KeyCode { Escape }

public static class Input
{
    public static bool GetKeyDown(KeyCode key) => Engine.Pressed.Contains(key);
    public static bool GetButtonDown(string buttonName) => Engine.Pressed.Contains(buttonName);
}

public class SerializeField : Attribute;
public class TooltipAttribute(string tooltip) : Attribute;
public class HelpURLAttribute(string url) : Attribute;
public class AddComponentMenu(string menuName) : Attribute;
public class RequireComponent(Type requiredComponent) : Attribute;
