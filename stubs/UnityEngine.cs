// Stand-in for the Unity engine (UnityEngine): only what the scripts call, and EngineHost for the host program.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public virtual string name { get; set; }

    public static void DontDestroyOnLoad(Object target)
    {
        (target is Component ? ((Component)target).gameObject : (GameObject)target).kept = true;
    }

    /// <summary>
    /// Only GameObjects can be cloned here: a Component argument throws InvalidCastException, while
    /// Unity clones that component's object.
    /// </summary>
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
    {
        GameObject source = (GameObject)original;
        GameObject clone = new GameObject(source.name + "(Clone)");
        clone.tag = source.tag;
        clone.transform.position = position;
        clone.transform.rotation = rotation;
        // Its first component is its Transform.
        foreach (Component component in source.components.Skip(1))
        {
            clone.Attach((Component)component.MemberwiseClone());
        }
        return clone;
    }

    public static T[] FindObjectsOfType<T>() where T : Object
    {
        return GameObject.live.ToArray().SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
    }
}

public class GameObject : Object
{
    internal static List<GameObject> live = new List<GameObject>();
    internal List<Component> components = new List<Component>();
    internal bool kept;
    public string tag = "Untagged";
    public Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        live.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        return (T)Attach(new T());
    }

    internal Component Attach(Component component)
    {
        component.gameObject = this;
        components.Add(component);
        component.Call("Awake");
        return component;
    }

    public T GetComponent<T>() where T : Component
    {
        return components.OfType<T>().FirstOrDefault();
    }

    public void SendMessage(string methodName)
    {
        if (components.ToArray().Count(c => c.Call(methodName)) == 0)
        {
            Debug.Log("SendMessage " + methodName + " has no receiver!");
        }
    }

    public static GameObject Find(string name)
    {
        return live.FirstOrDefault(g => g.name == name);
    }

    public static GameObject FindGameObjectWithTag(string tag)
    {
        return live.FirstOrDefault(g => g.tag == tag);
    }

    public static GameObject[] FindGameObjectsWithTag(string tag)
    {
        return live.Where(g => g.tag == tag).ToArray();
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform { get { return gameObject.transform; } }
    public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

    internal bool Call(string methodName)
    {
        MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (method != null)
        {
            method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
        return method != null;
    }
}

public class MonoBehaviour : Component
{
    internal bool started;
    List<IEnumerator> coroutines = new List<IEnumerator>();

    public static void print(object message)
    {
        Debug.Log(message);
    }

    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            coroutines.Add(routine);
        }
    }

    /// <summary>
    /// Every yield waits exactly one frame, whatever it returns; Unity gives yielded values such as
    /// WaitForSeconds their own wait.
    /// </summary>
    internal void StepCoroutines()
    {
        foreach (IEnumerator routine in coroutines.ToArray())
        {
            if (!routine.MoveNext())
            {
                coroutines.Remove(routine);
            }
        }
    }
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = new Quaternion(0, 0, 0, 1);
    /// <summary>
    /// Objects have no parents here, so localPosition is the world position; in Unity it is
    /// relative to the parent.
    /// </summary>
    public Vector3 localPosition { get { return position; } set { position = value; } }

    public void Rotate(Vector3 eulers)
    {
        // Unity's order: about z, then x, then y.
        rotation = rotation * Quaternion.Axis(eulers.y, 0, 1, 0) * Quaternion.Axis(eulers.x, 1, 0, 0) * Quaternion.Axis(eulers.z, 0, 0, 1);
    }
}

public class Camera : Component
{
    public float fieldOfView = 60f;

    public static Camera main
    {
        // With no object tagged MainCamera this throws NullReferenceException, whereas Unity's
        // Camera.main returns null.
        get { return GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>(); }
    }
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

    public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
    {
        return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
    }

    public override string ToString()
    {
        return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
    }
}

public struct Quaternion
{
    public float x, y, z, w;

    public Quaternion(float x, float y, float z, float w)
    {
        this.x = x;
        this.y = y;
        this.z = z;
        this.w = w;
    }

    internal static Quaternion Axis(float degrees, float ax, float ay, float az)
    {
        double half = degrees * Math.PI / 360;
        float s = (float)Math.Sin(half);
        return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
    }

    public static Quaternion operator *(Quaternion a, Quaternion b)
    {
        return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
            a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
    }

    public override string ToString()
    {
        return string.Format("({0:F2}, {1:F2}, {2:F2}, {3:F2})", x, y, z, w);
    }
}

public static class Debug
{
    public static void Log(object message)
    {
        Console.WriteLine(message);
    }
}

public static class Time
{
    public static float timeScale = 1f;
    public static float deltaTime { get; internal set; }
}

public static class Application
{
    public static string loadedLevelName;

    public static void LoadLevel(string name)
    {
        Debug.Log("LoadLevel " + name);
        // Dropped objects get no OnDestroy call here, unlike in Unity.
        GameObject.live.RemoveAll(g => !g.kept);
        loadedLevelName = name;
        EngineHost.BuildScene(name);
    }
}

// Saved in a plain text file in the working folder, so values last between runs.
public static class PlayerPrefs
{
    const string file = "PlayerPrefs.txt";
    static Dictionary<string, int> values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();

    public static int GetInt(string key, int defaultValue)
    {
        int value;
        return values.TryGetValue(key, out value) ? value : defaultValue;
    }

    public static void SetInt(string key, int value)
    {
        values[key] = value;
        File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
    }
}

public class SerializeField : Attribute { }

public class RangeAttribute : Attribute
{
    public RangeAttribute(float min, float max) { }
}

// Not Unity's: what the engine does around the scripts, handed to the host program.
public static class EngineHost
{
    public static Action<string> BuildScene;

    // One frame: Start where not yet called, then Update, then one step of each coroutine.
    public static void RunFrame(float seconds)
    {
        Time.deltaTime = seconds * Time.timeScale;
        MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>();
        foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
        {
            behaviour.started = true;
            behaviour.Call("Start");
        }
        foreach (MonoBehaviour behaviour in behaviours)
        {
            behaviour.Call("Update");
        }
        foreach (MonoBehaviour behaviour in behaviours)
        {
            behaviour.StepCoroutines();
        }
    }
}
