// Stand-in for Unity: the host part (frames, messages, coroutines, timed destroys, input) and the static
// services that the scripts call (Time, Input, Debug, Physics, SceneManager).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // What Unity does between the scripts' calls; tests and the example drive it.
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, float time)> timedDestroys = new List<(Object, float)>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        // One frame: Start, Update, the coroutines, LateUpdate; then the timed destroys; then this frame's presses end.
        public static void Update(float deltaTime)
        {
            Time.time += deltaTime;
            Coroutine[] running = coroutines.ToArray();
            MonoBehaviour[] behaviours = objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray();
            foreach (MonoBehaviour behaviour in behaviours)
                if (isLive(behaviour) && started.Add(behaviour))
                    send(behaviour, "Start", null);
            foreach (MonoBehaviour behaviour in behaviours.Where(isLive))
                send(behaviour, "Update", null);
            foreach (Coroutine coroutine in running)
                if (coroutine.owner != null && !coroutine.ended)
                    coroutine.step();
            coroutines.RemoveAll(c => c.owner == null || c.ended);
            foreach (MonoBehaviour behaviour in behaviours.Where(isLive))
                send(behaviour, "LateUpdate", null);
            foreach ((Object obj, float time) due in timedDestroys.Where(d => d.time <= Time.time).ToArray())
            {
                timedDestroys.Remove(due);
                Object.Destroy(due.obj);
            }
            Input.endFrame();
        }

        // An empty scene, at time 0, with no input.
        public static void Reset()
        {
            foreach (GameObject gameObject in objects.ToArray())
                Object.Destroy(gameObject);
            timedDestroys.Clear();
            coroutines.Clear();
            started.Clear();
            Time.time = 0f;
            Input.mousePresent = false;
            Input.mousePosition = Vector3.zero;
            Input.endFrame();
        }

        // Sets a private [SerializeField] inspector field, as Unity's scene loader does.
        public static void SetSerializedField(Object target, string fieldName, object value)
        {
            target.GetType().GetField(fieldName, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }

        // A message by name, to public and private methods alike.
        internal static void send(Component component, string methodName, object value)
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            object[] arguments = method?.GetParameters().Length == 1 ? new[] { value } : null;
            method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }

        static bool isLive(MonoBehaviour behaviour) => behaviour != null && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    // Set by the host before a frame; presses last one frame.
    public static class Input
    {
        public static bool mousePresent;
        public static Vector3 mousePosition;
        public static Vector2 mouseScrollDelta;
        public static bool anyKeyDown;
        static readonly bool[] buttonsDown = new bool[3];
        static readonly bool[] buttonsUp = new bool[3];

        public static bool GetMouseButtonDown(int button) => buttonsDown[button];
        public static bool GetMouseButtonUp(int button) => buttonsUp[button];

        public static void PressMouseButton(int button)
        {
            buttonsDown[button] = true;
            anyKeyDown = true;
        }

        public static void ReleaseMouseButton(int button) => buttonsUp[button] = true;

        internal static void endFrame()
        {
            Array.Clear(buttonsDown);
            Array.Clear(buttonsUp);
            anyKeyDown = false;
            mouseScrollDelta = new Vector2(0f, 0f);
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to standard error, where Unity writes to its console and log file.
        /// </summary>
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public static class Physics
    {
        public static Collider[] OverlapSphere(Vector3 position, float radius) => OverlapSphere(position, radius, ~0);

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            return Engine.objects.Where(o => o.activeInHierarchy && (layerMask & 1 << o.layer) != 0)
                .SelectMany(o => o.GetComponents<Collider>())
                .Where(c => c.bounds.SqrDistance(position) <= radius * radius).ToArray();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // No scene data to load: the roots not kept by DontDestroyOnLoad go.
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject root in Engine.objects.Where(o => o.transform.parent == null && !o.keptOnLoad).ToArray())
                Object.Destroy(root);
        }
    }
}
