// Stand-in for the Unity engine's player loop and its static services (UnityEngine): the host that
// loads levels and runs frames, Time, Input, Screen, PlayerPrefs, Application, Debug, render and audio
// settings. The device's movie player and the Android side are not here: Handheld and the
// AndroidJava classes only print what is asked of them, and no payment ever answers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host program's part, which Unity's player did: level builders, frames, input state, the
    /// PlayerPrefs file, and a fresh world for a test.
    /// </summary>
    public static class Host
    {
        internal class Pending
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public double due;
        }

        const double FixedStep = 0.02;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<SphereCollider> colliders = new List<SphereCollider>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly List<Pending> coroutines = new List<Pending>();
        static HashSet<(SphereCollider, SphereCollider)> pairs = new HashSet<(SphereCollider, SphereCollider)>();
        static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), (MethodInfo, bool)> methods = new Dictionary<(Type, string), (MethodInfo, bool)>();
        internal static int loading;
        internal static double now;
        internal static float frameSeconds;
        static double fixedTime;
        static int pendingLevel = -1;

        public static bool quitting { get; internal set; }
        public static Vector3 acceleration;
        public static Touch[] touches = new Touch[0];
        public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static void Register(int level, Action build) { levels[level] = build; }

        public static void UsePrefsFile(string path) { PlayerPrefs.Open(path); }

        public static GameObject[] Roots() { return roots.ToArray(); }

        public static GameObject[] Children(GameObject go)
        {
            return go.transform.children.ConvertAll(t => t.gameObject).ToArray();
        }

        /// <summary>A new world for a test: no objects, time at 0, prefs in memory, no input.</summary>
        public static void Reset()
        {
            Clear();
            now = fixedTime = 0;
            Time.timeScale = 1;
            Time.deltaTime = 0;
            pendingLevel = -1;
            quitting = false;
            acceleration = Vector3.zero;
            touches = new Touch[0];
            keysHeld.Clear();
            keysDown.Clear();
            PlayerPrefs.Open(null);
            RenderSettings.fog = false;
            AudioListener.volume = 1;
            // Random numbers in this stub come from a fixed seed of 0, so each test sees the same
            // sequence; Unity seeds its generator differently on each run.
            Random.generator = new System.Random(0);
        }

        static void Clear()
        {
            roots.Clear();
            behaviours.Clear();
            colliders.Clear();
            invokes.Clear();
            coroutines.Clear();
            pairs.Clear();
        }

        /// <summary>Ends the current level and builds the given one with its registered builder.</summary>
        public static void Load(int level)
        {
            // The old level's objects are dropped without any OnDisable or OnDestroy, unlike
            // Unity, which calls both on the objects of a level it unloads.
            Clear();
            Application.loadedLevel = level;
            Action build;
            loading++;
            if (levels.TryGetValue(level, out build)) build();
            else Debug.LogError("Level " + level + " is not in the build");
            loading--;
            foreach (GameObject root in roots.ToArray())
                if (root.activeSelf) Activated(root, true);
        }

        /// <summary>
        /// One frame: Start for new components, FixedUpdate and triggers per fixed step of scaled
        /// time, Update, due Invokes and coroutines, OnGUI; then key-downs are cleared and a
        /// requested level is loaded.
        /// </summary>
        public static void Frame(float seconds)
        {
            frameSeconds = seconds;
            // No upper bound is put on the frame's seconds here, so one long frame gives a long
            // deltaTime and many fixed steps; Unity clamps the step to Time.maximumDeltaTime, a
            // third of a second by default.
            Time.deltaTime = seconds * Time.timeScale;
            now += Time.deltaTime;
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (!b.started && Live(b))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            fixedTime += Time.deltaTime;
            while (fixedTime >= FixedStep - 1e-6)
            {
                fixedTime -= FixedStep;
                Each("FixedUpdate");
                Physics();
            }
            Each("Update");
            foreach (Pending p in invokes.ToArray())
            {
                if (now + 1e-4 >= p.due)
                {
                    invokes.Remove(p);
                    Call(p.owner, p.method);
                }
            }
            foreach (Pending c in coroutines.ToArray())
            {
                // A coroutine started during this frame's Update that yields null is due now, so
                // it is stepped a second time in the same frame; in Unity it resumes only in the
                // next frame.
                if (coroutines.Contains(c) && now + 1e-4 >= c.due && !Step(c)) coroutines.Remove(c);
            }
            // OnGUI runs once a frame in this stub, while Unity calls it several times a frame,
            // once per GUI event such as layout and repaint.
            Each("OnGUI");
            keysDown.Clear();
            if (pendingLevel >= 0)
            {
                int level = pendingLevel;
                pendingLevel = -1;
                Load(level);
            }
        }

        internal static void RequestLevel(int level) { pendingLevel = level; }

        static void Each(string method)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.started && Live(b)) Call(b, method);
        }

        static bool Live(MonoBehaviour b) { return b.awake && b.enabled && b.gameObject.active; }
        static bool Live(Collider c) { return c.enabled && c.gameObject.active; }

        /// <summary>
        /// Sphere tests of each collider on an object with a Rigidbody against every other; a pair
        /// with a trigger in it gets OnTriggerEnter, then OnTriggerStay, then OnTriggerExit.
        /// </summary>
        static void Physics()
        {
            List<SphereCollider> live = colliders.FindAll(Live);
            var touching = new HashSet<(SphereCollider, SphereCollider)>();
            var bodies = new HashSet<SphereCollider>();
            foreach (SphereCollider a in live)
            {
                if (a.GetComponent<Rigidbody>() == null) continue;
                bodies.Add(a);
                Vector3 at = a.transform.position;
                foreach (SphereCollider b in live)
                {
                    if (bodies.Contains(b) || !(a.isTrigger || b.isTrigger)) continue;
                    // Only sphere colliders meet, and their radius is used as set, whatever the
                    // object's scale; Unity scales a sphere collider's radius by the transform's
                    // largest scale axis.
                    float reach = a.radius + b.radius;
                    if ((b.transform.position - at).sqrMagnitude <= reach * reach) touching.Add((a, b));
                }
            }
            foreach (var pair in touching) Meet(pair, pairs.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var pair in pairs)
                if (!touching.Contains(pair)) Meet(pair, "OnTriggerExit");
            pairs = touching;
        }

        static void Meet((SphereCollider a, SphereCollider b) pair, string message)
        {
            if (Live(pair.a) && Live(pair.b)) pair.a.gameObject.SendMessage(message, pair.b);
            if (Live(pair.a) && Live(pair.b)) pair.b.gameObject.SendMessage(message, pair.a);
        }

        internal static void Added(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            SphereCollider s = c as SphereCollider;
            if (s != null) colliders.Add(s);
            if (b == null) return;
            behaviours.Add(b);
            if (loading == 0 && c.gameObject.active) Wake(b);
        }

        /// <summary>Awake the first time, then OnEnable while the behaviour is enabled and still active.</summary>
        static void Wake(MonoBehaviour b)
        {
            if (!b.awake)
            {
                b.awake = true;
                Call(b, "Awake");
            }
            if (b.enabled && b.gameObject.active) Call(b, "OnEnable");
        }

        /// <summary>
        /// The object became active or inactive in the hierarchy: Awake and OnEnable, or OnDisable,
        /// down its children; coroutines of a disabled behaviour stop.
        /// </summary>
        internal static void Activated(GameObject go, bool on)
        {
            if (loading > 0) return;
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b == null || go.active != on) continue;
                if (on) Wake(b);
                else if (b.awake && b.enabled)
                {
                    coroutines.RemoveAll(p => p.owner == b);
                    Call(b, "OnDisable");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Activated(child.gameObject, on);
        }

        /// <summary>Calls the named method of any visibility; what it throws is printed and play goes on.</summary>
        internal static void Call(MonoBehaviour b, string method, object value = null)
        {
            (MethodInfo m, bool takesValue) found;
            var key = (b.GetType(), method);
            if (!methods.TryGetValue(key, out found))
            {
                MethodInfo m = null;
                for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    foreach (MethodInfo each in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (each.Name == method && each.GetParameters().Length <= 1)
                        {
                            m = each;
                            break;
                        }
                    }
                }
                found = (m, m != null && m.GetParameters().Length == 1);
                methods[key] = found;
            }
            if (found.m == null) return;
            try
            {
                found.m.Invoke(b, found.takesValue ? new[] { value } : null);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        internal static bool Step(Pending c)
        {
            try
            {
                if (!c.routine.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Report(e);
                return false;
            }
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            c.due = wait == null ? now : now + wait.seconds;
            return true;
        }

        static void Report(Exception e)
        {
            string at = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
            Console.WriteLine(e.GetType().Name + ": " + e.Message + " " + at);
        }
    }

    public static class Time
    {
        public static float time { get { return (float)Host.now; } }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public enum KeyCode { A, D, E, P, R, S, Space }

    public struct Touch
    {
        public Vector2 position;
    }

    /// <summary>Input state that the host sets.</summary>
    public static class Input
    {
        public static Vector3 acceleration { get { return Host.acceleration; } }
        public static int touchCount { get { return Host.touches.Length; } }
        public static Touch GetTouch(int index) { return Host.touches[index]; }
        public static bool GetKey(KeyCode key) { return Host.keysHeld.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return Host.keysDown.Contains(key); }
    }

    public static class Screen
    {
        /// <summary>
        /// The width is fixed at 1280 in this stub, unlike Unity, where it is the width of the
        /// actual screen or window.
        /// </summary>
        public static int width = 1280;
    }

    /// <summary>Values by key, written through to a UTF-8 file of key=value lines when the host names one.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        internal static void Open(string path)
        {
            file = path;
            values.Clear();
            if (path == null || !File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path, System.Text.Encoding.UTF8))
            {
                int eq = line.IndexOf('=');
                if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string s;
            int v;
            return values.TryGetValue(key, out s) && int.TryParse(s, out v) ? v : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            string s;
            float v;
            return values.TryGetValue(key, out s) && float.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v) ? v : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            string s;
            return values.TryGetValue(key, out s) ? s : defaultValue;
        }

        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

        public static void SetString(string key, string value)
        {
            values[key] = value;
            // Every set rewrites the whole file at once; Unity keeps changes in memory until
            // PlayerPrefs.Save or the application quits.
            Save();
        }

        public static void DeleteKey(string key)
        {
            values.Remove(key);
            Save();
        }

        static void Save()
        {
            if (file == null) return;
            var lines = new List<string>();
            foreach (var pair in values) lines.Add(pair.Key + "=" + pair.Value);
            File.WriteAllLines(file, lines, new System.Text.UTF8Encoding(false));
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        /// <summary>The level ends at the end of this frame and the host builds the new one.</summary>
        public static void LoadLevel(int index) { Host.RequestLevel(index); }
        /// <summary>
        /// Quitting here only raises the host's flag and play goes on until the host stops calling
        /// Frame; in Unity the player shuts down.
        /// </summary>
        public static void Quit() { Host.quitting = true; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class RenderSettings
    {
        public static bool fog;
        public static Color fogColor;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class HideInInspector : Attribute { }

    public struct RaycastHit { }

    public enum FullScreenMovieControlMode { Hidden }

    /// <summary>The device's movie player is not here; it prints that the movie plays.</summary>
    public static class Handheld
    {
        public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
        {
            Console.WriteLine("movie plays: " + path);
        }
    }

    /// <summary>The Android side (the Nibiru payment activity) is not here: calls are printed and nothing answers.</summary>
    public class AndroidJavaObject
    {
        readonly string javaName;
        public AndroidJavaObject(string className) { javaName = className; }

        public T GetStatic<T>(string fieldName)
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(javaName + "." + fieldName);
            return default(T);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Console.WriteLine("android: " + javaName + "." + methodName + "(" + string.Join(", ", args) + ")");
            return default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
