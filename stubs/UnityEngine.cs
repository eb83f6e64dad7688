// Stands in for the Unity engine: the members these scripts call and a small frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine;

public class Object
{
    public string name;
}

public class GameObject : Object
{
    List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        AddComponent<RectTransform>();
        Engine.objects.Add(this);
    }

    public Transform transform => (Transform)components[0];
    public bool activeSelf { get; private set; } = true;
    public bool activeInHierarchy => activeSelf && (transform.parent?.gameObject.activeInHierarchy ?? true);
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
    public T[] GetComponents<T>() => components.OfType<T>().ToArray();
    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    public Component AddComponent(Type type)
    {
        Component component = (Component)Activator.CreateInstance(type);
        component.gameObject = this;
        components.Add(component);
        (component as MonoBehaviour)?.Call("Awake");
        return component;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();

    public T GetComponentInParent<T>()
    {
        for (Transform t = transform; t != null; t = t.parent)
            if (t.GetComponent<T>() is T found)
                return found;
        return default;
    }
}

public class Transform : Component
{
    public Transform parent { get; private set; }
    public Vector3 localPosition;
    public Vector3 localScale = Vector3.one;
    public Quaternion localRotation;

    /// <summary>
    /// Only the parent changes here; Unity's one-argument SetParent also adjusts the local values
    /// so the world position stays the same.
    /// </summary>
    public void SetParent(Transform parent) => this.parent = parent;

    /// <summary>
    /// Rotation is ignored here, unlike Unity, which also rotates the point.
    /// </summary>
    public Vector3 TransformPoint(Vector3 p)
    {
        p = new Vector3(localPosition.x + localScale.x * p.x, localPosition.y + localScale.y * p.y, localPosition.z + localScale.z * p.z);
        return parent == null ? p : parent.TransformPoint(p);
    }

    public Vector3 InverseTransformPoint(Vector3 p)
    {
        p = parent == null ? p : parent.InverseTransformPoint(p);
        return new Vector3((p.x - localPosition.x) / localScale.x, (p.y - localPosition.y) / localScale.y, (p.z - localPosition.z) / localScale.z);
    }
}

// Every GameObject has one.
public class RectTransform : Transform
{
    public Vector2 anchoredPosition { get => localPosition; set => localPosition = value; }
    /// <summary>
    /// A fixed 100 by 100 rect around the pivot here; in Unity it follows the object's size.
    /// </summary>
    public Rect rect => new Rect(-50, -50, 100, 100);
}

public class MonoBehaviour : Component
{
    internal bool started;
    List<(IEnumerator routine, float at)> routines = new();
    List<(string method, float at)> invokes = new();

    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
            routines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
    }

    public void Invoke(string method, float delay) => invokes.Add((method, Time.time + delay));

    internal void Call(string method) =>
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

    internal void Resume()
    {
        foreach (var r in routines.ToArray())
            if (Time.time > r.at && routines.Remove(r))
                StartCoroutine(r.routine);
        foreach (var i in invokes.ToArray())
            if (Time.time > i.at && invokes.Remove(i))
                Call(i.method);
    }
}

public record WaitForSeconds(float seconds);

public static class Time
{
    /// <summary>
    /// A fixed step here; in Unity it is the measured length of the last frame.
    /// </summary>
    public static float deltaTime = 0.02f;
    public static float time;
}

// The host's side: the scene's objects and its frames.
public static class Engine
{
    public static List<GameObject> objects = new();

    public static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++)
        {
            Time.time += Time.deltaTime;
            MonoBehaviour[] active = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).ToArray();
            foreach (MonoBehaviour m in active.Where(m => !m.started))
            {
                m.started = true;
                m.Call("Start");
            }
            foreach (MonoBehaviour m in active)
                m.Call("Update");
            foreach (MonoBehaviour m in active)
                m.Resume();
        }
    }

    // As a scene file: unset public GameObject, component and Sprite fields get new objects named after them.
    public static void Wire(MonoBehaviour script)
    {
        foreach (FieldInfo f in script.GetType().GetFields())
        {
            Type type = f.FieldType;
            if (f.IsStatic || f.GetValue(script) != null || f.IsDefined(typeof(HideInInspector)))
                continue;
            if (type == typeof(Sprite))
                f.SetValue(script, new Sprite { name = f.Name });
            else if (type == typeof(GameObject) || type.IsSubclassOf(typeof(Component)))
            {
                GameObject g = new GameObject(f.Name);
                g.transform.SetParent(script.transform);
                f.SetValue(script, type == typeof(GameObject) ? g : type.IsInstanceOfType(g.transform) ? g.transform : g.AddComponent(type));
            }
        }
    }
}

public record struct Vector2(float x, float y)
{
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 zero => default;
    public static Vector3 one => new Vector3(1, 1, 1);
    public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));
}

public record struct Quaternion(Vector3 eulerAngles)
{
    public static Quaternion Euler(float x, float y, float z) => new(new Vector3(x, y, z));
}

public record struct Rect(float x, float y, float width, float height);

public static class Mathf
{
    public static float Sin(float f) => MathF.Sin(f);
    public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
}

public record struct Keyframe(float time, float value);

public class AnimationCurve
{
    public Keyframe[] keys;
    public AnimationCurve(params Keyframe[] keys) => this.keys = keys;
    public int length => keys.Length;

    /// <summary>
    /// Straight lines between keys here, where Unity's curve follows each key's tangents.
    /// </summary>
    public float Evaluate(float time)
    {
        int i = Array.FindIndex(keys, k => time <= k.time);
        if (i <= 0)
            return keys[i < 0 ? ^1 : 0].value;
        return Mathf.Lerp(keys[i - 1].value, keys[i].value, (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time));
    }
}

public class Sprite : Object { }
public class AudioClip : Object { }
public class TextAsset : Object
{
    public string text;
}

public static class Resources
{
    public static T Load<T>(string path) where T : Object, new()
    {
        string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
        string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
        if (file == null)
            return null;
        T asset = new T { name = Path.GetFileNameWithoutExtension(file) };
        if (asset is TextAsset textAsset)
            textAsset.text = File.ReadAllText(file);
        return asset;
    }
}

public static class JsonUtility
{
    public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
}

public static class Random
{
    static System.Random random = new();
    public static int Range(int min, int max) => random.Next(min, max);
}

// Makes no sound.
public class AudioSource : Component
{
    public float volume = 1;
    public bool isPlaying { get; private set; }
    public void Pause() => isPlaying = false;
    public void UnPause() => isPlaying = true;
    public void PlayOneShot(AudioClip clip) => Debug.Log("(suara) " + clip.name);
}

public static class AudioListener
{
    public static float volume = 1;
}

public class Canvas : Component { }
public class Camera : Component { }
public class CanvasGroup : Component
{
    public bool blocksRaycasts = true;
}

public static class RectTransformUtility
{
    public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
    {
        // The camera is ignored, the point is treated as world space and the result is always true
        // here; Unity converts the point through the camera.
        localPoint = rect.InverseTransformPoint(screenPoint);
        return true;
    }
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Application
{
    public static bool quitAsked;
    /// <summary>
    /// Only sets a flag here; Unity closes the player.
    /// </summary>
    public static void Quit() => quitAsked = true;
}

public class HeaderAttribute(string header) : Attribute;
public class HideInInspector : Attribute;
