// Stand-in for the Unity engine, so that the game's scripts build and run here: objects, components,
// coroutines, scene loading, time and input, and the frame loop that calls the scripts. It is not the
// engine's code and holds only what the scripts and the start use.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// A destroyed GameObject leaves the scene: its updates and coroutines stop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                gameObject.destroyed = true;
                Engine.objects.Remove(gameObject);
            }
        }
    }

    public sealed class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// Adds the components that the type requires first, as the engine does.
        /// </summary>
        public Component AddComponent(System.Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(required.type) == null) AddComponent(required.type);
            }
            Component component = (Component)System.Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component GetComponent(System.Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(coroutine);
            Engine.Step(coroutine);
            return coroutine;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int resumeFrame;
        internal float resumeTime;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : System.Attribute
    {
        public readonly System.Type type;

        public RequireComponent(System.Type type)
        {
            this.type = type;
        }
    }

    public class AsyncOperation
    {
        internal int sceneIndex;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public static class Time
    {
        public static float deltaTime => 1f / 60f;
        public static float time => Engine.frameCount * deltaTime;
    }

    public enum KeyCode { None, Escape, LeftShift }

    /// <summary>
    /// The keyboard and mouse, fed by the start and the tests: a pressed key is down in the next
    /// frame and held until released; an axis keeps its value until changed.
    /// </summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);

        public static void Press(KeyCode key)
        {
            down.Add(key);
            held.Add(key);
        }

        public static void Release(KeyCode key)
        {
            held.Remove(key);
        }

        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        internal static void Reset(bool everything)
        {
            down.Clear();
            if (!everything) return;
            held.Clear();
            axes.Clear();
        }
    }

    /// <summary>
    /// The stand-in's frame loop, run by the start and the tests in place of the engine's player loop.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int frameCount;
        static System.Action[] scenes;
        static AsyncOperation loading;

        /// <summary>The objects of the current scene, in the order they were made.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;
        public static bool Quitting { get; internal set; }

        /// <summary>
        /// Starts the program afresh with the build's scene list, building scene 0.
        /// </summary>
        public static void Start(params System.Action[] buildScenes)
        {
            scenes = buildScenes;
            frameCount = 0;
            loading = null;
            Quitting = false;
            Input.Reset(true);
            QualitySettings.Reset();
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            Load(0);
        }

        public static void Run(float seconds)
        {
            int frames = (int)System.Math.Round(seconds / Time.deltaTime);
            for (int i = 0; i < frames && !Quitting; i++) Frame();
        }

        /// <summary>
        /// Awake once for each component of an active object, Start once before its first Update,
        /// Update for enabled components of active objects, then the coroutines and the scene load.
        /// </summary>
        public static void Frame()
        {
            frameCount++;
            List<MonoBehaviour> scripts = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour script in scripts.Where(s => !s.awoken && Live(s)))
            {
                script.awoken = true;
                Call(script, "Awake");
            }
            foreach (MonoBehaviour script in scripts.Where(s => !s.started && s.enabled && Live(s)))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (script.started && script.enabled && Live(script)) Call(script, "Update");
            }
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (coroutine.resumeFrame <= frameCount && Time.time >= coroutine.resumeTime - 0.0001f) Step(coroutine);
            }
            if (loading != null)
            {
                // The load takes nine seconds of frames to reach 0.9, then the scene is switched.
                loading.progress = System.Math.Min(0.9f, loading.progress + 0.1f * Time.deltaTime);
                if (loading.progress >= 0.9f)
                {
                    Load(loading.sceneIndex);
                    loading.isDone = true;
                    loading = null;
                }
            }
            Input.Reset(false);
        }

        static bool Live(MonoBehaviour script) => script.gameObject.activeInHierarchy;

        static void Call(MonoBehaviour script, string method)
        {
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, System.Type.EmptyTypes)?.Invoke(script, null);
        }

        /// <summary>
        /// Runs a coroutine to its next yield: null resumes it next frame, WaitForSeconds after that
        /// much frame time. It stops with its object.
        /// </summary>
        internal static void Step(Coroutine coroutine)
        {
            if (!Live(coroutine.owner) || !coroutine.routine.MoveNext())
            {
                coroutines.Remove(coroutine);
                return;
            }
            coroutine.resumeFrame = frameCount + 1;
            coroutine.resumeTime = coroutine.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
        }

        internal static AsyncOperation LoadAsync(int sceneIndex)
        {
            loading = new AsyncOperation { sceneIndex = sceneIndex };
            return loading;
        }

        static void Load(int sceneIndex)
        {
            foreach (GameObject gameObject in objects.ToList()) Object.Destroy(gameObject);
            coroutines.Clear();
            scenes[sceneIndex]();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => Engine.LoadAsync(sceneBuildIndex);
    }
}
