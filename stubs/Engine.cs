// Stand-in for the Unity player's loop and its static services (Time, Input, Application,
// SceneManager, PlayerPrefs, Random, Debug). The host names and builds the scenes, says what input
// is held and runs the frames; PlayerPrefs live in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static string[] scenes = new string[0];
        public static Action<string> buildScene;
        public static bool quit;

        internal static List<GameObject> objects = new List<GameObject>();
        internal static int frameCount, sceneToLoad = -1;
        static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        // An empty scene with time, input and PlayerPrefs as at launch.
        public static void Reset()
        {
            DestroyAll();
            Time.time = Time.deltaTime = 0;
            Time.timeScale = 1;
            Input.Hold();
            Input.EndFrame();
            PlayerPrefs.prefs.Clear();
            quit = false;
            sceneToLoad = -1;
            Application.loadedLevel = 0;
        }

        // Destroys every object, then has the host build the scene at that build index.
        public static void Load(int index)
        {
            DestroyAll();
            sceneToLoad = -1;
            Application.loadedLevel = index;
            buildScene(scenes[index]);
        }

        static void DestroyAll()
        {
            foreach (GameObject gameObject in objects.ToArray())
            {
                Object.Destroy(gameObject);
            }
        }

        public static void Frame(float seconds = 1f / 60)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (Component component in Live().Where(c => !c._started))
            {
                component._started = true;
                Call(component, "Start");
            }
            // FixedUpdate and the physics step run exactly once in each frame whose scaled time is
            // above zero, unlike Unity, which runs them on a fixed timestep, so a frame there may
            // hold none or several.
            if (Time.deltaTime > 0)
            {
                Send("FixedUpdate");
                Physics.Step();
            }
            Send("Update");
            foreach (MonoBehaviour behaviour in Live().OfType<MonoBehaviour>())
            {
                foreach (Routine routine in behaviour.routines.ToArray())
                {
                    if (Alive(behaviour) && behaviour.routines.Contains(routine) && routine.frame < frameCount && Time.time >= routine.resumeAt)
                    {
                        behaviour.Resume(routine);
                    }
                }
            }
            Send("LateUpdate");
            Input.EndFrame();
            if (sceneToLoad >= 0)
            {
                Load(sceneToLoad);
            }
        }

        static void Send(string message)
        {
            foreach (Component component in Live().Where(c => c._started))
            {
                Call(component, message);
            }
        }

        internal static void Send(GameObject gameObject, string message, object argument)
        {
            foreach (Component component in gameObject.components.ToArray())
            {
                Call(component, message, argument);
            }
        }

        internal static List<Component> Live() => objects.Where(o => o.activeSelf).SelectMany(o => o.components).ToList();

        internal static bool Alive(Component component) => !component._destroyed && component.gameObject.activeSelf;

        internal static void Enable(Component component)
        {
            if (!component._awoken)
            {
                component._awoken = true;
                Call(component, "Awake");
            }
            Call(component, "OnEnable");
        }

        // Calls the script's method of that name, private or public, if it has one.
        internal static void Call(Component component, string message, params object[] arguments)
        {
            if (!Alive(component))
            {
                return;
            }
            Type type = component.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                messages[(type, message)] = method;
            }
            // An exception thrown by a script leaves this loop and ends the whole frame here,
            // unlike Unity, which logs the exception and goes on to the remaining scripts and
            // messages.
            method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;

        public static float deltaTime { get; internal set; }

        public static float time { get; internal set; }
    }

    public enum KeyCode { Escape, LeftShift, R, T }

    public static class Input
    {
        static Dictionary<string, float> held = new Dictionary<string, float>(), before = held;

        // Keys (KeyCode names), buttons and axes held from now on: "Use", "Vertical=1".
        public static void Hold(params string[] names)
        {
            held = new Dictionary<string, float>();
            foreach (string name in names)
            {
                string[] parts = name.Split('=');
                held[parts[0]] = parts.Length > 1 ? float.Parse(parts[1], CultureInfo.InvariantCulture) : 1;
            }
        }

        internal static void EndFrame()
        {
            before = held;
        }

        /// <summary>
        /// The held value is returned at once, with no smoothing, unlike Unity's GetAxis, which
        /// ramps keyboard and button axes over several frames; GetAxisRaw is therefore the same
        /// call here.
        /// </summary>
        public static float GetAxis(string axisName) => held.TryGetValue(axisName, out float value) ? value : 0;

        public static float GetAxisRaw(string axisName) => GetAxis(axisName);

        public static bool GetButtonDown(string buttonName) => held.ContainsKey(buttonName) && !before.ContainsKey(buttonName);

        public static bool GetKey(KeyCode key) => held.ContainsKey(key.ToString());

        public static bool GetKeyDown(KeyCode key) => GetButtonDown(key.ToString());
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(int index)
        {
            Engine.sceneToLoad = index;
        }

        public static void Quit()
        {
            foreach (Component component in Engine.Live())
            {
                Engine.Call(component, "OnApplicationQuit");
            }
            Engine.quit = true;
        }
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> prefs = new Dictionary<string, int>();

        public static void SetInt(string key, int value)
        {
            prefs[key] = value;
        }

        public static int GetInt(string key) => prefs.TryGetValue(key, out int value) ? value : 0;

        public static bool HasKey(string key) => prefs.ContainsKey(key);
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            // A name that is not in scenes gives -1, so no scene loads and nothing is reported,
            // unlike Unity, which logs an error for a scene missing from the build.
            Engine.sceneToLoad = Array.IndexOf(Engine.scenes, sceneName);
        }
    }
}
