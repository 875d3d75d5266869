// Stand-in for the engine's player loop (not the engine). HOST: the example and the tests play the
// engine's part through it: run frames and set serialized fields as a scene would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(MonoBehaviour owner, float at, int frame, Action run)> timers =
            new List<(MonoBehaviour, float, int, Action)>();
        internal static int frame;

        const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static bool Live(GameObject g) =>
            !g.destroyed && g.activeSelf && (g.transform.parent == null || Live(g.transform.parent.gameObject));

        internal static IEnumerable<GameObject> LiveObjects() => objects.Where(Live);

        /// <summary>HOST: runs one frame of dt seconds: Start on scripts not yet started, Update on
        /// each, then the due Invokes and coroutines.</summary>
        public static void Step(float dt)
        {
            frame++;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            var scripts = LiveObjects().SelectMany(g => g.components).OfType<MonoBehaviour>().Where(s => s.enabled).ToList();
            foreach (var script in scripts.Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (var script in scripts)
                if (Live(script.gameObject) && script.enabled) Call(script, "Update");
            foreach (var timer in timers.ToList())
            {
                if (Time.time < timer.at || frame <= timer.frame) continue;
                timers.Remove(timer);
                if (Live(timer.owner.gameObject)) timer.run();
            }
        }

        /// <summary>HOST: sets a public or [SerializeField] field by name, as a scene does.</summary>
        public static void SetField(object target, string field, object value)
        {
            var info = target.GetType().GetField(field, AnyInstance);
            if (info == null || !info.IsPublic && !info.IsDefined(typeof(SerializeField)))
                throw new MissingFieldException(target.GetType().Name, field);
            info.SetValue(target, value);
        }

        internal static void Call(object target, string method, params object[] args)
        {
            var info = target.GetType().GetMethod(method, AnyInstance);
            info?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, info.GetParameters().Length == 0 ? null : args, null);
        }

        internal static void After(MonoBehaviour owner, float delay, Action run) =>
            timers.Add((owner, Time.time + delay, frame, run));

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                After(owner, routine.Current is WaitForSeconds wait ? wait.seconds : 0, () => Resume(owner, routine));
        }

        internal static void EndScene()
        {
            foreach (var g in objects) g.destroyed = true;
            objects.Clear();
            timers.Clear();
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public enum KeyCode { W, G, L, UpArrow, DownArrow }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly Dictionary<KeyCode, int> held = new Dictionary<KeyCode, int>();

        /// <summary>Read by scripts; HOST: set by the host.</summary>
        public static Vector3 mousePosition { get; set; }

        public static float GetAxisRaw(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;

        public static bool GetKey(KeyCode key) => held.ContainsKey(key);

        public static bool GetKeyDown(KeyCode key) => held.TryGetValue(key, out var down) && down == Engine.frame;

        /// <summary>HOST: holds (true) or releases (false) a key before the next frame.</summary>
        public static void SetKey(KeyCode key, bool down)
        {
            if (!down) held.Remove(key);
            else held.TryAdd(key, Engine.frame + 1);
        }

        /// <summary>HOST: sets an axis, -1, 0 or 1.</summary>
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
    }
}
