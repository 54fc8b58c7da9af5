// A plain stand-in for the Unity engine; no scenes, rendering or input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class HideInInspectorAttribute : Attribute
{
}

public class Object
{
    /// <summary>
    /// Removes the component at once, whereas Unity delays destruction until after the current
    /// Update loop.
    /// </summary>
    public static void Destroy(MonoBehaviour component) => component.gameObject.components.Remove(component);

    public static void DontDestroyOnLoad(Object target)
    {
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }

    public Transform transform => gameObject.transform;

    public void SendMessage(string methodName, object value = null)
    {
        var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        // Invokes only this component's method and stays silent if none exists; Unity's
        // SendMessage calls every MonoBehaviour on the GameObject.
        method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
    }
}

public class Transform : Component
{
    public Transform parent { get; set; }
}

public class MonoBehaviour : Component
{
    private bool isEnabled = true;
    internal bool started;

    public bool enabled
    {
        get => isEnabled;
        set
        {
            var changed = isEnabled != value;
            isEnabled = value;
            if (changed && gameObject.activeSelf)
            {
                SendMessage(value ? "OnEnable" : "OnDisable");
            }
        }
    }
}

public class GameObject : Object
{
    private static readonly List<GameObject> all = new List<GameObject>();
    internal readonly List<MonoBehaviour> components = new List<MonoBehaviour>();

    public GameObject()
    {
        transform = new Transform { gameObject = this };
        all.Add(this);
    }

    public Transform transform { get; }

    public bool activeSelf { get; private set; } = true;

    public T AddComponent<T>() where T : MonoBehaviour, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        // Awake runs even on an inactive object here; Unity defers it until the object is
        // activated.
        component.SendMessage("Awake");
        if (activeSelf && component.enabled && components.Contains(component))
        {
            component.SendMessage("OnEnable");
        }
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SetActive(bool value)
    {
        if (activeSelf != value)
        {
            activeSelf = value;
            components.Where(c => c.enabled).ToList().ForEach(c => c.SendMessage(value ? "OnEnable" : "OnDisable"));
        }
    }

    // One frame: Start once, then Update, on each enabled component.
    public static void Step(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        foreach (var component in all.Where(o => o.activeSelf).SelectMany(o => o.components).Where(c => c.enabled).ToList())
        {
            if (!component.started)
            {
                component.started = true;
                component.SendMessage("Start");
            }
            component.SendMessage("Update");
        }
    }
}

public static class Application
{
    public static bool isEditor { get; set; }

    public static void Quit() => Console.WriteLine("The application quits");
}

public static class Time
{
    public static float deltaTime { get; set; }
}
