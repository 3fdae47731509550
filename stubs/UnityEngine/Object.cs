// Stand-in for the Unity engine, which is not here: objects, components and their messages.
#pragma warning disable 660, 661
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    internal bool destroyed;

    public virtual string name { get; set; }
    public HideFlags hideFlags;

    // A destroyed Object equals null.
    static bool gone(Object o) => o is null || o.destroyed;
    public static bool operator ==(Object a, Object b) => gone(a) ? gone(b) : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);
    public static implicit operator bool(Object o) => !gone(o);

    public static void Destroy(Object obj)
    {
        // Destruction here is immediate, with OnDestroy run at once; Unity waits until the end of
        // the frame.
        if (obj is GameObject g && Engine.objects.Remove(g))
        {
            g.components.ForEach(c => c.call("OnDestroy"));
            g.components.ForEach(c => c.destroyed = true);
        }
        obj.destroyed = true;
    }

    /// <summary>
    /// Casts to GameObject, so passing a component throws here, unlike Unity, which keeps that
    /// component's object.
    /// </summary>
    public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

    public static T[] FindObjectsOfType<T>() where T : Object => Engine.objects.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>()).ToArray();

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        Transform copy = Instantiate(original, null).transform;
        (copy.position, copy.rotation) = (position, rotation);
        return copy.gameObject;
    }

    public static GameObject Instantiate(GameObject original, Transform parent)
    {
        var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
        copy.transform.parent = parent;
        foreach (var c in original.components.Skip(1))
            copy.add((Component)c.MemberwiseClone());
        return copy;
    }
}

public class GameObject : Object
{
    internal List<Component> components = new();
    internal bool kept;

    public string tag = "Untagged";
    public bool activeSelf { get; private set; } = true;
    public Transform transform => (Transform)components[0];

    public GameObject(string name)
    {
        this.name = name;
        add(new Transform());
        Engine.objects.Add(this);
    }

    public static GameObject Find(string name) => Engine.objects.Find(g => g.activeSelf && g.name == name);

    public void SetActive(bool value) => activeSelf = value;
    public bool CompareTag(string tag) => this.tag == tag;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T AddComponent<T>() where T : Component, new() => (T)add(new T());

    internal Component add(Component c)
    {
        c.gameObject = this;
        c.started = false;
        components.Add(c);
        c.call("Awake");
        c.call("OnEnable");
        return c;
    }

    public void SendMessage(string methodName, object value = null)
    {
        if (components.ToList().Count(c => c.call(methodName, value)) == 0)
            Debug.Log("SendMessage " + methodName + " has no receiver!");
    }

    // Trigger messages need no receiver.
    public void SendMessageUpwards(string methodName, object value = null)
    {
        for (Transform t = transform; t != null; t = t.parent)
            t.gameObject.components.ToList().ForEach(c => c.call(methodName, value));
    }
}

public class Component : Object
{
    internal bool started;

    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public override string name { get => gameObject.name; set => gameObject.name = value; }

    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public bool CompareTag(string tag) => gameObject.CompareTag(tag);

    // Runs the named method, private ones too; false if none.
    internal bool call(string message, object value = null)
    {
        MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
        return m != null;
    }
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine) => Engine.resume(this, routine);
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;
    /// <summary>
    /// Here position never follows the parent's moves, unlike Unity, where a child moves with its
    /// parent.
    /// </summary>
    public Transform parent;

    public Vector3 forward => rotation * Vector3.forward;
    public Vector3 right => rotation * Vector3.right;
}
