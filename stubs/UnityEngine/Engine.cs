// Stand-in for the part of Unity's player that runs a scene: the objects of the loaded scene, the
// frame loop with its messages and Invoke calls, scene loads, and Time, Input, Screen, Application
// and PlayerPrefs. Engine is not a Unity class: the player (player/) drives the game through it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Where the stand-ins print (OpenURL, ads, analytics, errors in scripts).</summary>
        public static TextWriter Out = Console.Out;

        /// <summary>The builder of each scene, by build index; the player registers them.</summary>
        public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();

        public static bool QuitRequested { get; internal set; }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<(MonoBehaviour target, string method, double due, long seq)> invokes =
            new List<(MonoBehaviour, string, double, long)>();
        static long invokeSeq;
        static int nextOrder;
        internal static int pendingLoad = -1;

        /// <summary>Every live object of the loaded scene, in the order they were made.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        internal static void Register(GameObject g) => objects.Add(g);

        internal static void Register(MonoBehaviour b)
        {
            b.order = nextOrder++;
            behaviours.Add(b);
        }

        internal static GameObject Find(string name)
        {
            foreach (GameObject g in objects)
                if (!g.destroyed && g.name == name && g.activeInHierarchy) return g;
            return null;
        }

        internal static void Destroy(Object o)
        {
            if (o != null && !toDestroy.Contains(o)) toDestroy.Add(o);
        }

        internal static void Invoke(MonoBehaviour b, string method, float delay) =>
            invokes.Add((b, method, Time.now + delay, invokeSeq++));

        /// <summary>Awake for every behaviour of the tree that is active and not yet awake.</summary>
        internal static void AwakeTree(GameObject g)
        {
            if (!g.activeInHierarchy) return;
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour mb) Awake(mb);
            foreach (Transform child in g.transform.children.ToArray()) AwakeTree(child.gameObject);
        }

        internal static void Awake(MonoBehaviour mb)
        {
            if (mb.awoken || mb.destroyed) return;
            mb.awoken = true;
            Call(mb, "Awake", null);
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && x.GetParameters().Length <= 1)
                    .OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
            methods[(type, name)] = m;
            return m;
        }

        /// <summary>Calls a message by name whatever its access, with its parameter if it has one.
        /// An exception is printed and the frame goes on, as Unity's console does.</summary>
        internal static void Call(MonoBehaviour b, string name, object arg)
        {
            MethodInfo m = Method(b.GetType(), name);
            if (m == null) return;
            try
            {
                m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Exception inner = e.InnerException ?? e;
                Out.WriteLine("error: " + inner.GetType().Name + " in " + b.GetType().Name + "." + name + ": " + inner.Message);
                Out.WriteLine(inner.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
            }
        }

        static bool Runs(MonoBehaviour b) => !b.destroyed && b.enabledFlag && b.go.activeInHierarchy;

        static void Each(string message)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (Runs(b) && b.started) Call(b, message, null);
        }

        /// <summary>One frame of 0.02 s: FixedUpdate, the physics step, Start for behaviours not yet
        /// started, Update, due Invoke calls, LateUpdate, OnGUI, destroys, then a scene load.</summary>
        public static void Frame()
        {
            Time.now += Time.fixedDeltaTime;
            Each("FixedUpdate");
            Physics.Step(Time.fixedDeltaTime);
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (Runs(b) && !b.started)
                {
                    b.started = true;
                    Call(b, "Start", null);
                }
            Each("Update");
            RunInvokes();
            Each("LateUpdate");
            GUI.draws.Clear();
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (Runs(b) && b.started)
                {
                    GUIUtility.rotation = 0;
                    Call(b, "OnGUI", null);
                }
            DestroyPending();
            Input.EndFrame();
            if (pendingLoad >= 0)
            {
                int i = pendingLoad;
                pendingLoad = -1;
                LoadScene(i);
            }
        }

        static void RunInvokes()
        {
            var due = invokes.Where(i => i.due <= Time.now + 1e-6).OrderBy(i => i.due).ThenBy(i => i.seq).ToList();
            foreach (var i in due)
            {
                invokes.Remove(i);
                if (!i.target.destroyed) Call(i.target, i.method, null);
            }
        }

        static void DestroyPending()
        {
            while (toDestroy.Count > 0)
            {
                Object[] list = toDestroy.ToArray();
                toDestroy.Clear();
                foreach (Object o in list)
                {
                    if (o.destroyed) continue;
                    if (o is GameObject g)
                    {
                        g.transform.parentT?.children.Remove(g.transform);
                        g.transform.parentT = null;
                        Kill(g);
                    }
                    else if (o is Component c && !(c is Transform))
                    {
                        c.destroyed = true;
                        c.go.components.Remove(c);
                        behaviours.Remove(c as MonoBehaviour);
                    }
                    else o.destroyed = true;
                }
            }
            objects.RemoveAll(g => g.destroyed);
            invokes.RemoveAll(i => i.target.destroyed);
        }

        static void Kill(GameObject g)
        {
            g.destroyed = true;
            foreach (Component c in g.components)
            {
                c.destroyed = true;
                if (c is MonoBehaviour mb) behaviours.Remove(mb);
            }
            foreach (Transform t in g.transform.children) Kill(t.gameObject);
        }

        /// <summary>Ends the scene (but what is kept on load) and builds scene i.</summary>
        public static void LoadScene(int i)
        {
            foreach (GameObject g in objects.ToArray())
                if (g.transform.parent == null && !g.keptOnLoad) Kill(g);
            objects.RemoveAll(g => g.destroyed);
            invokes.RemoveAll(x => x.target.destroyed);
            toDestroy.Clear();
            Physics.Reset();
            Application.loadedLevel = i;
            Scenes[i]();
        }
    }

    public static class Time
    {
        /// <summary>Simulated seconds; scene loads do not reset them.</summary>
        internal static double now;
        public const float fixedDeltaTime = 0.02f;

        public static float deltaTime => fixedDeltaTime;
        public static float time => (float)now;
        public static float realtimeSinceStartup => (float)now;
        public static float timeScale => 1f;
    }

    public enum KeyCode { Escape }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    /// <summary>Keys by Unity's names and touches, fed by the player before each frame.</summary>
    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
        static Touch[] touchList = new Touch[0];

        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKeyDown(string name) => down.Contains(name);
        public static bool GetKeyUp(string name) => up.Contains(name);
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(Name(key));

        static string Name(KeyCode key) => key.ToString().ToLowerInvariant();

        public static Touch[] touches => touchList;

        /// <summary>The player presses a key (down this frame, held from now).</summary>
        public static void Press(string name)
        {
            if (held.Add(name)) down.Add(name);
        }

        /// <summary>The player lets a key go (up in the next frame).</summary>
        public static void Release(string name)
        {
            if (held.Remove(name)) up.Add(name);
        }

        /// <summary>The player sets the touches of the next frame.</summary>
        public static void SetTouches(params Touch[] t) => touchList = t;

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }
    }

    public static class Screen
    {
        public static int width => 1280;
        public static int height => 800;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        /// <summary>Ends the scene at the end of this frame and builds scene i.</summary>
        public static void LoadLevel(int i) => Engine.pendingLoad = i;

        public static void Quit() => Engine.QuitRequested = true;

        public static void OpenURL(string url) => Engine.Out.WriteLine("open url: " + url);

        public static string dataPath => Path.GetTempPath();
    }

    /// <summary>Saved integers; Save writes them all to the player's prefs file.</summary>
    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>(StringComparer.Ordinal);
        static string file;

        public static int GetInt(string key) => values.TryGetValue(key, out int v) ? v : 0;
        public static void SetInt(string key, int value) => values[key] = value;

        public static void Save()
        {
            if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }

        /// <summary>The player's start: reads the prefs file (key=value lines) if it is there.</summary>
        public static void Load(string path)
        {
            file = path;
            values.Clear();
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] kv = line.Split('=');
                if (kv.Length == 2 && int.TryParse(kv[1].Trim(), out int v)) values[kv[0].Trim()] = v;
            }
        }

        /// <summary>The saved keys, for the player's prefs command.</summary>
        public static IEnumerable<KeyValuePair<string, int>> All => values;
    }
}
