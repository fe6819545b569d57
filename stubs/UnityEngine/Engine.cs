// Stand-in for the Unity engine, written for this project; not Unity's code.
// The host runs frames with Engine.Frame and presses keys with Input.Press and Input.Release.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        record Timer(MonoBehaviour owner, float due, IEnumerator routine);

        static List<Timer> timers = new List<Timer>();

        public static void Frame()
        {
            // Every frame advances by fixedDeltaTime times timeScale, unlike Unity, where
            // deltaTime is the measured time since the last frame.
            Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var b in Live().Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            if (Time.timeScale > 0)
            {
                foreach (var b in Live())
                {
                    Send(b, "FixedUpdate");
                }
                Physics2D.Simulate();
            }
            foreach (var b in Live())
            {
                Send(b, "Update");
            }
            foreach (var t in timers.ToArray().Where(t => t.due <= Time.time))
            {
                timers.Remove(t);
                // Only destruction of the owner drops a waiting coroutine here; Unity also stops
                // it when the object is deactivated.
                if (t.owner.gameObject)
                {
                    Resume(t.owner, t.routine);
                }
            }
            SceneManager.EndFrame();
            Input.EndFrame();
        }

        static IEnumerable<MonoBehaviour> Live() => Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled && b.gameObject.activeInHierarchy);

        internal static void Send(object target, string message, params object[] args)
        {
            target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                timers.Add(new Timer(owner, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f), routine));
            }
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float fixedDeltaTime = 0.02f;
        public static float time;
        public static float timeScale = 1f;
    }

    public enum KeyCode
    {
        Escape = 27,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Mouse0 = 323
    }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>();
        static HashSet<KeyCode> down = new HashSet<KeyCode>();
        public static Vector3 mousePosition;

        public static void Press(KeyCode key)
        {
            held.Add(key);
            down.Add(key);
        }

        public static void Release(KeyCode key)
        {
            held.Remove(key);
        }

        internal static void EndFrame()
        {
            down.Clear();
        }

        public static bool anyKeyDown => down.Count > 0;

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);

        public static float GetAxisRaw(string axisName) => axisName == "Horizontal" ? Axis(KeyCode.D, KeyCode.A) : Axis(KeyCode.W, KeyCode.S);

        /// <summary>
        /// No smoothing is applied, unlike Unity, where GetAxis eases toward the raw value.
        /// </summary>
        public static float GetAxis(string axisName) => GetAxisRaw(axisName);

        static float Axis(KeyCode plus, KeyCode minus) => (GetKey(plus) ? 1f : 0f) - (GetKey(minus) ? 1f : 0f);
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static bool quitCalled;

        public static void Quit()
        {
            quitCalled = true;
        }
    }

    public static class Gizmos
    {
        // Editor drawing: nothing to draw outside the Unity editor.
        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static List<GameObject> objects = new List<GameObject>();
        public static Action<Scene> sceneLoaded;
        static List<(string name, Action build)> buildOrder = new List<(string, Action)>();
        static Scene active;
        static string pending;

        public static void AddScene(string name, Action build)
        {
            buildOrder.Add((name, build));
        }

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName)
        {
            pending = sceneName;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            pending = buildOrder[sceneBuildIndex].name;
        }

        internal static void EndFrame()
        {
            objects.ForEach(o => o.destroyed = o.destroying);
            objects.RemoveAll(o => o.destroyed);
            if (pending == null)
            {
                return;
            }
            objects.ForEach(o => o.destroyed = true);
            objects.Clear();
            // A name not in the build order still becomes the active scene, with index -1 and an
            // empty world, unlike Unity, which reports an error and loads nothing.
            active = new Scene { name = pending, buildIndex = buildOrder.FindIndex(s => s.name == pending) };
            pending = null;
            if (active.buildIndex >= 0)
            {
                buildOrder[active.buildIndex].build?.Invoke();
            }
            foreach (var b in objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>()))
            {
                // Awake goes to every behaviour, including those on inactive objects, unlike
                // Unity.
                Engine.Send(b, "Awake");
            }
            sceneLoaded?.Invoke(active);
        }
    }
}

namespace UnityEngine.UIElements
{
    // Health.cs only names this namespace, which needs a type to exist.
    internal class Empty
    {
    }
}
