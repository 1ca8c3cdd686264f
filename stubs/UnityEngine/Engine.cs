// Stand-in for the Unity engine, which does not run here: the host's frames, scenes, time, input
// and the printed lines that stand for what a player would see and hear.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>What the engine does between the scripts: the host calls Frame, the scripts run.</summary>
    public static class Engine
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<(MonoBehaviour owner, IEnumerator steps, float at)> routines = new();
        internal static string sceneToLoad;

        /// <summary>Builds each scene by name, as the scene files would.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
        /// <summary>Mouse axes for the next frame only.</summary>
        public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
        public static IEnumerable<GameObject> Objects => scene;

        public static void Print(string text) => Console.WriteLine($"{Time.time,7:0.00} {text}");

        /// <summary>Keeps an object out of the scene, as a prefab is: found by no Find, run by no frame.</summary>
        public static GameObject Asset(GameObject obj)
        {
            scene.Remove(obj);
            foreach (Transform child in obj.transform) Asset(child.gameObject);
            return obj;
        }

        public static void Frame(float dt)
        {
            Time.time += dt;
            Time.deltaTime = dt;
            foreach (MonoBehaviour b in Scripts().Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            Physics.Step(dt);
            foreach (MonoBehaviour b in Scripts().Where(b => b.started)) Send(b, "Update");
            var due = routines.Where(r => r.at <= Time.time).ToList();
            routines.RemoveAll(due.Contains);
            foreach (var r in due) Step(r.owner, r.steps);
            foreach (Object o in toDestroy) Remove(o);
            toDestroy.Clear();
            Axes.Clear();
            if (sceneToLoad != null) Load();
        }

        static void Load()
        {
            string name = sceneToLoad;
            sceneToLoad = null;
            foreach (GameObject g in scene) g.destroyed = true;
            scene = new List<GameObject>();
            routines.Clear();
            Physics.Forget();
            Print("scene " + name + " loads");
            if (Scenes.TryGetValue(name, out Action build)) build();
            else Debug.LogError("no scene named " + name);
        }

        static void Remove(Object o)
        {
            if (o is GameObject g)
            {
                foreach (Transform child in g.transform.ToList()) Remove(child.gameObject);
                g.transform.SetParent(null, true);
                scene.Remove(g);
            }
            else if (o is Component c) c.gameObject.components.Remove(c);
            o.destroyed = true;
        }

        static List<MonoBehaviour> Scripts() => scene.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator steps) => Step(owner, steps);

        static void Step(MonoBehaviour owner, IEnumerator steps)
        {
            if (!owner) return;
            try
            {
                if (steps.MoveNext())
                    routines.Add((owner, steps, Time.time + (steps.Current is WaitForSeconds w ? w.seconds : 0)));
            }
            catch (Exception e) { Fault(e); }
        }

        /// <summary>Calls a script's message method, private or public, found by name as the engine does.</summary>
        internal static void Send(MonoBehaviour b, string message, params object[] args)
        {
            MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null || !b) return;
            try { m.Invoke(b, args); }
            catch (TargetInvocationException e) { Fault(e.InnerException); }
        }

        internal static void Send(GameObject g, string message, object arg)
        {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) Send(b, message, arg);
        }

        // An exception in a script is printed and the frame goes on, as in the engine.
        static void Fault(Exception e) =>
            Print($"exception: {e.GetType().Name}: {e.Message} {e.StackTrace?.Split('\n')[0].Trim()}");
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { A, D, E, S, W, Space }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.Keys.Contains(key);
        public static float GetAxis(string axisName) => Engine.Axes.GetValueOrDefault(axisName);
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static CursorLockMode lockState { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print("log: " + message);
        public static void LogError(object message) => Engine.Print("error: " + message);
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
    }

    public static class Application
    {
        /// <summary>The folder of the game's files; the host sets it.</summary>
        public static string persistentDataPath { get; set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene replaces the current one at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
    }
}
