// Plain stand-in for the Unity engine: what src/ and the start call, and Engine.Frame, which runs a frame.
global using Vector3 = System.Numerics.Vector3;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public enum KeyCode { None, W, A, S, D, P, Q, R }

// Vector3 is System.Numerics.Vector3, with Unity's MoveTowards added.
public static class Vector3Motion
{
    extension(Vector3)
    {
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) => Vector3.Distance(current, target) <= maxDistanceDelta ? target : current + Vector3.Normalize(target - current) * maxDistanceDelta;
    }
}

public struct Quaternion
{
    public static Quaternion identity;
}

public class Transform
{
    public Vector3 position;
}

public class Component
{
    public GameObject gameObject;

    public Transform transform => gameObject.transform;

    public bool CompareTag(string tag) => gameObject.tag == tag;

    /// <summary>
    /// Removes the object at once, while Unity destroys it only after the current Update loop.
    /// </summary>
    public static void Destroy(GameObject obj) => GameObject.scene.Remove(obj);

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        // The copy is always active, unlike Unity, where a clone of an inactive original stays
        // inactive.
        var copy = new GameObject { tag = original.tag, transform = { position = position } };
        copy.components = original.components.ConvertAll(c => (Component)c.MemberwiseClone());
        copy.components.ForEach(c => c.gameObject = copy);
        return copy;
    }
}

public class Collider : Component;

public class MonoBehaviour : Component;

public class GameObject
{
    public static List<GameObject> scene = new();
    public string tag;
    public bool activeSelf = true;
    public Transform transform = new();
    public List<Component> components = new();

    public GameObject()
    {
        scene.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SetActive(bool value) => activeSelf = value;

    public static GameObject FindGameObjectWithTag(string tag) => scene.Find(g => g.activeSelf && g.tag == tag);
}

public static class Time
{
    public static float deltaTime, timeScale = 1;
}

public static class Input
{
    internal static KeyCode pressed;

    /// <summary>
    /// At most one key counts per frame, unlike Unity.
    /// </summary>
    public static bool GetKeyDown(KeyCode key) => key == pressed;
}

public static class Random
{
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public static class Application
{
    public static bool quit;

    public static void Quit() => quit = true;
}

public static class Engine
{
    static HashSet<Component> started = new();

    public static void Frame(KeyCode key, float seconds)
    {
        Input.pressed = key;
        Time.deltaTime = seconds * Time.timeScale;
        foreach (var c in GameObject.scene.FindAll(g => g.activeSelf).SelectMany(g => g.components))
        {
            if (started.Add(c))
            {
                Call(c, "Start");
            }
            Call(c, "Update");
        }
        // Colliders are spheres of radius 0.25; touching ones trigger each other every frame.
        var bodies = GameObject.scene.FindAll(g => g.activeSelf && g.GetComponent<Collider>() != null);
        foreach (var (a, b) in from a in bodies from b in bodies where a != b && Vector3.Distance(a.transform.position, b.transform.position) < 0.5f select (a, b))
        {
            foreach (var c in a.components)
            {
                Call(c, "OnTriggerEnter", b.GetComponent<Collider>());
            }
        }
        SceneManagement.SceneManager.LoadAsked();
    }

    /// <summary>
    /// Only non-public methods are found, so a public Update or Start is never called, unlike
    /// Unity.
    /// </summary>
    static void Call(Component c, string method, params object[] args) => c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(c, args);
}
