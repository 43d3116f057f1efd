// Stand-in for the Unity engine's frame loop, time, input, randomness, saved settings and scenes. The
// host (the example or a test) builds the scene and calls Engine.Step once a frame.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(Object obj, double at)> destroys = new List<(Object, double)>();
        static List<(MonoBehaviour owner, IEnumerator routine, int frame, double at)> routines = new List<(MonoBehaviour, IEnumerator, int, double)>();
        static HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>(), started = new HashSet<MonoBehaviour>();
        internal static double now;
        static int frame;

        internal static IEnumerable<GameObject> Active()
        {
            return objects.Where(o => o.active).ToList();
        }

        static List<MonoBehaviour> Scripts()
        {
            return Active().SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        }

        static void Call(MonoBehaviour script, string message)
        {
            script.GetType().GetMethod(message, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)?.Invoke(script, null);
        }

        /// <summary>
        /// Runs one frame: Awake then Start on new scripts, FixedUpdate and Update on enabled ones,
        /// then coroutines, then the destroys that are due.
        /// </summary>
        public static void Step(float deltaTime)
        {
            frame++;
            Time.unscaledDeltaTime = deltaTime;
            Time.deltaTime = deltaTime * Time.timeScale;
            now += Time.deltaTime;
            Time.time = (float)now;
            Input.NextFrame();
            foreach (MonoBehaviour script in Scripts().Where(awoken.Add))
            {
                Call(script, "Awake");
            }
            foreach (MonoBehaviour script in Scripts().Where(started.Add))
            {
                Call(script, "Start");
            }
            foreach (string message in new[] { "FixedUpdate", "Update" })
            {
                foreach (MonoBehaviour script in Scripts().Where(s => s.enabled && started.Contains(s)))
                {
                    Call(script, message);
                }
            }
            foreach (var routine in routines.ToList())
            {
                if (routine.owner.destroyed || !routine.owner.gameObject.active)
                {
                    routines.Remove(routine);
                }
                else if (routine.frame < frame && routine.at <= now + 1e-6)
                {
                    routines.Remove(routine);
                    StartCoroutine(routine.owner, routine.routine);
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
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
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
            awoken.Clear();
            started.Clear();
            now = 0;
            frame = 0;
            Time.time = 0;
            Time.timeScale = 1;
            Input.axes.Clear();
            Input.pressed.Clear();
            SceneManagement.SceneManager.LoadScene(0);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float deltaTime, unscaledDeltaTime, time;
        public static float timeScale = 1;
    }

    public static class Input
    {
        internal static Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static HashSet<string> pressed = new HashSet<string>();
        static HashSet<string> down = new HashSet<string>();

        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        /// <summary>
        /// The key is down during the next frame only.
        /// </summary>
        public static void PressKey(string key)
        {
            pressed.Add(key);
        }

        internal static void NextFrame()
        {
            down = new HashSet<string>(pressed);
            pressed.Clear();
        }

        public static float GetAxis(string axisName)
        {
            return axes.GetValueOrDefault(axisName);
        }

        public static bool GetKeyDown(string name)
        {
            return down.Contains(name);
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
        }

        public static int Range(int minInclusive, int maxExclusive)
        {
            return random.Next(minInclusive, maxExclusive);
        }
    }

    /// <summary>
    /// Kept in memory: there is no disk here.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            return prefs.TryGetValue(key, out object value) ? (int)value : 0;
        }

        public static void SetInt(string key, int value)
        {
            prefs[key] = value;
        }

        public static float GetFloat(string key)
        {
            return prefs.TryGetValue(key, out object value) ? (float)value : 0;
        }

        public static void SetFloat(string key, float value)
        {
            prefs[key] = value;
        }

        public static void Save()
        {
        }

        public static void DeleteAll()
        {
            prefs.Clear();
        }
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
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    /// <summary>
    /// No scene files exist here, so loading only changes the active scene's index.
    /// </summary>
    public static class SceneManager
    {
        static Scene active;

        public static void LoadScene(int sceneBuildIndex)
        {
            active.buildIndex = sceneBuildIndex;
        }

        public static Scene GetActiveScene()
        {
            return active;
        }
    }
}

namespace Unity
{
}
