// Stand-in for the Unity engine, which is not here: the frame loop, input and scenes, run by the host.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public static class Engine
{
    internal static List<GameObject> objects = new();
    static List<(MonoBehaviour owner, IEnumerator steps, int frame, float until)> routines = new();
    static int frameCount;

    public static void Frame()
    {
        frameCount++;
        Time.time += Time.deltaTime;
        foreach (var c in live().Where(c => !c.started))
        {
            c.started = true;
            c.call("Start");
        }
        each("FixedUpdate");
        each("Update");
        foreach (var r in routines.ToList())
        {
            bool alive = r.owner && r.owner.gameObject.activeSelf;
            if (!alive || r.frame < frameCount && Time.time >= r.until)
            {
                routines.Remove(r);
                if (alive)
                    resume(r.owner, r.steps);
            }
        }
        each("LateUpdate");
        Input.down.Clear();
        SceneManager.loadPending();
    }

    // Destroys every object for a new run.
    public static void Reset()
    {
        objects.ToList().ForEach(Object.Destroy);
        routines.Clear();
        Time.time = 0;
        Input.axes.Clear();
        SceneManager.active = SceneManager.pending = -1;
        Application.quitRequested = false;
    }

    // WaitForSeconds waits its time; the rest, a frame.
    internal static void resume(MonoBehaviour owner, IEnumerator steps)
    {
        // Here WaitForEndOfFrame resumes only in the next frame's coroutine pass, unlike Unity,
        // which resumes it at the end of the same frame.
        if (steps.MoveNext())
            routines.Add((owner, steps, frameCount, steps.Current is WaitForSeconds w ? Time.time + w.seconds : 0));
    }

    static IEnumerable<Component> live() => objects.Where(g => g.activeSelf).SelectMany(g => g.components).ToList().Where(c => c);

    static void each(string message)
    {
        foreach (var c in live())
            c.call(message);
    }
}

public enum KeyCode
{
    UpArrow, DownArrow, JoystickButton0, JoystickButton1, JoystickButton2,
    JoystickButton3, JoystickButton4, JoystickButton5, JoystickButton6, JoystickButton7
}

public static class Input
{
    internal static HashSet<KeyCode> held = new(), down = new();

    public static Dictionary<string, float> axes = new();

    // A key newly held is down the next frame.
    public static void SetKey(KeyCode key, bool isHeld)
    {
        if (isHeld && held.Add(key))
            down.Add(key);
        if (!isHeld)
            held.Remove(key);
    }

    /// <summary>
    /// An axis never set reads 0 here, unlike Unity, which throws for an axis not set up.
    /// </summary>
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => down.Contains(key);
}
