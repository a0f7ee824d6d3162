// A plain stand-in for the Unity engine: the frame loop, timers, coroutines, scenes and input, and the few
// members of its own (Engine) that the start program and the tests drive it with.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
            public float rate;
        }

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public double until;
        }

        internal const float frameTime = 1f / 60;
        const double fixedStep = 0.02;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(GameObject obj, double due)> destroys = new List<(GameObject, double)>();
        internal static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static Vector3 mouse;
        internal static double time;
        static double fixedTime;
        internal static int loaded;
        internal static int? pending;

        /// <summary>Set by Application.Quit: the host ends its loop.</summary>
        public static bool quit { get; internal set; }

        /// <summary>The objects of the loaded scene, active or not; prefabs are not among them.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>Registers the code that builds a scene, under its build index and name.</summary>
        public static void Register(int buildIndex, string name, Action build) => scenes[buildIndex] = (name, build);

        internal static int IndexOf(string name) => scenes.First(s => s.Value.name == name).Key;

        /// <summary>Keeps an object and its children out of the scene, as a prefab.</summary>
        public static GameObject Prefab(GameObject prefab)
        {
            objects.Remove(prefab);
            foreach (Transform child in prefab.transform)
            {
                Prefab(child.gameObject);
            }
            return prefab;
        }

        /// <summary>Sets a field, private or not, as the engine's scene loader does for [SerializeField].</summary>
        public static void Set(object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

        public static void Press(KeyCode key)
        {
            held.Add(key);
            pressed.Add(key);
        }

        public static void Release(KeyCode key) => held.Remove(key);

        public static void MoveMouse(float x, float y) => mouse = new Vector3(x, y, 0);

        /// <summary>Loads a scene asked for since the last frame, then runs frames for that much game time.</summary>
        public static void Run(float seconds)
        {
            LoadPending();
            for (int i = 0; i < Math.Round(seconds / frameTime); i++)
            {
                Frame();
            }
        }

        static void Frame()
        {
            time += frameTime;
            down = new HashSet<KeyCode>(pressed);
            pressed.Clear();
            while (fixedTime + fixedStep <= time + 1e-9)
            {
                fixedTime += fixedStep;
                Message("FixedUpdate", b => b.started);
                Physics2D.Step((float)fixedStep);
                Physics.Step((float)fixedStep);
            }
            Wake(objects);
            // Start once, before the first Update, and only for an enabled behaviour.
            Message("Start", b => !b.started && (b.started = true));
            Message("Update", b => b.started);
            for (Timer t; (t = timers.Where(x => x.due <= time + 1e-9).OrderBy(x => x.due).FirstOrDefault()) != null;)
            {
                if (t.rate > 0 && t.owner)
                {
                    t.due += t.rate;
                }
                else
                {
                    timers.Remove(t);
                }
                if (t.owner)
                {
                    Call(t.owner, t.method);
                }
            }
            foreach (Routine r in routines.ToArray())
            {
                if (!r.owner || !r.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(r);
                }
                else if (time >= r.until)
                {
                    Step(r);
                }
            }
            foreach (var d in destroys.Where(d => d.due <= time + 1e-9).ToList())
            {
                destroys.Remove(d);
                Kill(d.obj);
            }
            LoadPending();
        }

        /// <summary>Sends a message to each enabled behaviour of the active objects that passes the filter.</summary>
        static void Message(string name, Func<Behaviour, bool> filter)
        {
            foreach (Behaviour b in objects.ToArray().SelectMany(o => o.components.OfType<Behaviour>()).ToArray())
            {
                if (b && b.enabled && b.gameObject.activeInHierarchy && filter(b))
                {
                    Call(b, name);
                }
            }
        }

        /// <summary>Sends a message to every script on one object, with the other collider.</summary>
        internal static void Send(GameObject target, string name, Component other)
        {
            if (target && target.activeInHierarchy)
            {
                foreach (Behaviour b in target.components.OfType<Behaviour>().ToArray())
                {
                    Call(b, name, other);
                }
            }
        }

        /// <summary>Calls the named method, private or not; an exception is printed as an error line.</summary>
        internal static void Call(Behaviour target, string name, object argument = null)
        {
            var key = (target.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                methods[key] = method = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            try
            {
                method?.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Error(e.InnerException, target.GetType().Name + "." + name);
            }
        }

        static void Error(Exception e, string where) => Console.WriteLine($"{e.GetType().Name}: {e.Message} ({where})");

        /// <summary>Runs a coroutine to its next yield; it resumes next frame, or when its WaitForSeconds ends.</summary>
        internal static void Step(Routine r)
        {
            routines.Remove(r);
            try
            {
                if (!r.routine.MoveNext())
                {
                    return;
                }
            }
            catch (Exception e)
            {
                Error(e, r.owner.GetType().Name + " coroutine");
                return;
            }
            r.until = time + (r.routine.Current is WaitForSeconds w ? w.seconds : 1e-6);
            routines.Add(r);
        }

        /// <summary>Calls Awake once on each behaviour of the active objects.</summary>
        internal static void Wake(IEnumerable<GameObject> targets)
        {
            foreach (GameObject o in targets.ToArray())
            {
                foreach (Behaviour b in o.components.OfType<Behaviour>().ToArray())
                {
                    if (o.activeInHierarchy && !b.awoken)
                    {
                        b.awoken = true;
                        Call(b, "Awake");
                    }
                }
            }
        }

        static void Kill(GameObject target)
        {
            foreach (Transform child in target.transform)
            {
                Kill(child.gameObject);
            }
            target.transform.SetParent(null, Vector3.zero, Quaternion.identity);
            target.destroyed = true;
            target.components.ForEach(c => c.destroyed = true);
            objects.Remove(target);
        }

        static void LoadPending()
        {
            if (pending is not int index)
            {
                return;
            }
            pending = null;
            objects.ToList().ForEach(Kill);
            timers.Clear();
            routines.Clear();
            destroys.Clear();
            Physics2D.pairs.Clear();
            Physics.pairs.Clear();
            loaded = index;
            scenes[index].build();
            Wake(objects);
        }
    }

    public static class Time
    {
        public static float deltaTime => Engine.frameTime;
    }

    public enum KeyCode
    {
        None, Space, Alpha1, Alpha2, Alpha3, A, D, S, W, UpArrow, DownArrow, RightArrow, LeftArrow, Mouse0, Mouse1
    }

    public static class Input
    {
        public static Vector3 mousePosition => Engine.mouse;
        public static bool anyKeyDown => Engine.down.Count > 0;

        public static bool GetKeyDown(KeyCode key) => Engine.down.Contains(key);
        public static bool GetKey(KeyCode key) => Engine.held.Contains(key);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);

        /// <summary>-1, 0 or 1 from the keys held: A/D and the side arrows, W/S and the up and down arrows.</summary>
        public static float GetAxis(string axisName) => axisName == "Horizontal"
            ? Axis(KeyCode.D, KeyCode.RightArrow) - Axis(KeyCode.A, KeyCode.LeftArrow)
            : Axis(KeyCode.W, KeyCode.UpArrow) - Axis(KeyCode.S, KeyCode.DownArrow);

        static float Axis(KeyCode key, KeyCode arrow) => GetKey(key) || GetKey(arrow) ? 1 : 0;
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }
    }

    public static class Application
    {
        public static int loadedLevel => Engine.loaded;

        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
        public static void Quit() => Engine.quit = true;
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>The scene is replaced at the end of the frame.</summary>
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.pending = sceneBuildIndex;
        public static void LoadScene(string sceneName) => Engine.pending = Engine.IndexOf(sceneName);
    }
}
