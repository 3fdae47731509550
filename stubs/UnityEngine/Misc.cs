// Stand-in for the Unity engine, which is not here: rendering, audio and the rest, doing nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public enum HideFlags
{
    None,
    DontSave
}

public class Shader : Object
{
    static List<Shader> loaded = new();
    static Dictionary<string, int> ids = new();

    // The host loads what Find gives.
    public static void Load(string name) => loaded.Add(new Shader { name = name });
    public static Shader Find(string name) => loaded.Find(s => s.name == name);
    public static int PropertyToID(string name) => ids.TryAdd(name, ids.Count) ? ids.Count - 1 : ids[name];
}

public class Material : Object
{
    Dictionary<int, object> values = new();

    /// <summary>
    /// The shader is dropped, so this material has none, unlike Unity, where a material keeps the
    /// shader given.
    /// </summary>
    public Material(Shader shader)
    {
    }

    public void SetColor(string name, Color value) => values[Shader.PropertyToID(name)] = value;
    public Color GetColor(string name) => (Color)values.GetValueOrDefault(Shader.PropertyToID(name), new Color());
    public void SetFloat(int nameID, float value) => values[nameID] = value;
    public float GetFloat(int nameID) => (float)values.GetValueOrDefault(nameID, 0f);
}

public class Renderer : Component
{
    public Material material;
}

public class Sprite : Object
{
}

public class AudioClip : Object
{
}

// With no sound device, it records what plays.
public class AudioSource : Component
{
    public AudioClip clip;
    public bool loop, isPlaying;

    public void Play() => isPlaying = true;
}

public class CanvasGroup : Component
{
    public float alpha = 1;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Application
{
    public static bool quitRequested;

    /// <summary>
    /// Only sets the flag that the host loop checks; Unity's Quit shuts the player down.
    /// </summary>
    public static void Quit() => quitRequested = true;
}

public class WaitForSeconds
{
    internal float seconds;

    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class WaitForEndOfFrame
{
}

public class SerializeField : Attribute
{
}

public class RequireComponent : Attribute
{
    public RequireComponent(Type requiredComponent)
    {
    }
}
