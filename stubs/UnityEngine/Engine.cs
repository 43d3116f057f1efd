// Stand-in for the Unity engine's frame loop, time, input, randomness and saved settings. The host
// (the example or a test) builds the scene and calls Engine.Step once a frame.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public static class Engine
{
    internal static List<GameObject> objects = new();
    internal static List<(Object obj, double at)> destroys = new();
    static List<(MonoBehaviour owner, IEnumerator routine, int frame, double at)> routines = new();
    static HashSet<MonoBehaviour> awoken = new(), started = new();
    internal static double now;
    static int frame;

    internal static IEnumerable<GameObject> Active() => objects.Where(o => o.active);

    static void Call(string message, IEnumerable<MonoBehaviour> scripts)
    {
        foreach (MonoBehaviour script in scripts.ToList())
        {
            script.GetType().GetMethod(message, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)?.Invoke(script, null);
        }
    }

    /// <summary>
    /// Runs one frame: Awake, then Start, on new scripts; FixedUpdate and Update on enabled ones;
    /// then coroutines; then the destroys that are due.
    /// </summary>
    public static void Step(float deltaTime)
    {
        frame++;
        Time.deltaTime = deltaTime * Time.timeScale;
        now += Time.deltaTime;
        Input.down = Input.pressed;
        Input.pressed = new();
        IEnumerable<MonoBehaviour> scripts = Active().SelectMany(o => o.components).OfType<MonoBehaviour>();
        Call("Awake", scripts.Where(awoken.Add));
        Call("Start", scripts.Where(started.Add));
        Call("FixedUpdate", scripts.Where(s => s.enabled && started.Contains(s)));
        Call("Update", scripts.Where(s => s.enabled && started.Contains(s)));
        foreach (var routine in routines.ToList())
        {
            bool alive = !routine.owner.destroyed && routine.owner.gameObject.active;
            if (!alive || (routine.frame < frame && routine.at <= now + 1e-6))
            {
                routines.Remove(routine);
                if (alive)
                {
                    StartCoroutine(routine.owner, routine.routine);
                }
            }
        }
        foreach (var due in destroys.Where(d => d.at <= now + 1e-6).ToList())
        {
            destroys.Remove(due);
            Remove(due.obj);
        }
    }

    /// <summary>
    /// Runs the routine to its next yield and keeps it until what it waits for is over.
    /// </summary>
    internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            routines.Add((owner, routine, frame, now + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }
    }

    static void Remove(Object obj)
    {
        obj.destroyed = true;
        if (obj is GameObject gameObject)
        {
            objects.Remove(gameObject);
            gameObject.transform.parent = null;
            gameObject.components.ForEach(c => c.destroyed = true);
            gameObject.transform.children.ToList().ForEach(c => Remove(c.gameObject));
        }
        else
        {
            (obj as Component).gameObject.components.Remove(obj as Component);
        }
    }

    /// <summary>
    /// Empties the scene and resets Time, Input and the active scene.
    /// </summary>
    public static void Clear()
    {
        objects.ToList().ForEach(Remove);
        destroys.Clear();
        routines.Clear();
        now = frame = 0;
        Time.timeScale = 1;
        Input.axes.Clear();
        Input.pressed.Clear();
        SceneManagement.SceneManager.LoadScene(0);
    }
}

public class WaitForSeconds
{
    internal float seconds;

    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public static class Time
{
    public static float deltaTime, timeScale = 1;
}

public static class Input
{
    internal static Dictionary<string, float> axes = new();
    internal static HashSet<string> pressed = new(), down = new();

    public static void SetAxis(string axisName, float value) => axes[axisName] = value;

    /// <summary>
    /// The key is down during the next frame only.
    /// </summary>
    public static void PressKey(string key) => pressed.Add(key);

    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);

    public static bool GetKeyDown(string name) => down.Contains(name);
}

public static class Random
{
    static System.Random random = new();

    public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);

    public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
}

/// <summary>
/// Kept in memory: there is no disk here.
/// </summary>
public static class PlayerPrefs
{
    static Dictionary<string, float> prefs = new();

    public static int GetInt(string key) => (int)prefs.GetValueOrDefault(key);

    public static void SetInt(string key, int value) => prefs[key] = value;

    public static float GetFloat(string key) => prefs.GetValueOrDefault(key);

    public static void SetFloat(string key, float value) => prefs[key] = value;

    public static void Save()
    {
    }

    public static void DeleteAll() => prefs.Clear();
}

public class SerializeField : System.Attribute
{
}

public class HideInInspector : System.Attribute
{
}

public class RangeAttribute : System.Attribute
{
    public RangeAttribute(float min, float max)
    {
    }
}
