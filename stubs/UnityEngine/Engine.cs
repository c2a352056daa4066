// Stand-in for the Unity engine's player loop and its static services (Time, Input, Debug, Application,
// PlayerPrefs, RenderSettings): Engine is the stand-in's own entry, through which the host loads scenes
// and runs frames of 0.02 s. No rendering, no real physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Call { public MonoBehaviour owner; public string method; public double due; public float rate; }
        internal class Routine { public MonoBehaviour owner; public IEnumerator body; public long frame; public double until; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Call> calls = new List<Call>();
        internal static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        internal static double now;
        internal static bool loading;
        internal static string scene = "", pending;
        static long frame;

        /// <summary>Work that a service finishes at the start of the next frame; a scene load keeps it.</summary>
        internal static Action nextFrame;

        /// <summary>Set by Application.Quit: the host stops.</summary>
        public static bool quit;

        public static void Register(string sceneName, Action builder)
        {
            builders[sceneName] = builder;
        }

        /// <summary>Presses the key for the next frame.</summary>
        public static void Press(KeyCode key)
        {
            Input.down.Add(key);
        }

        public static void Wait(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / 0.02f); i++) Frame();
        }

        public static void Frame()
        {
            if (pending != null) Load();
            Action due = nextFrame;
            nextFrame = null;
            due?.Invoke();
            frame++;
            Time.deltaTime = 0.02f * Time.timeScale;
            now += 0.02 * Time.timeScale;
            foreach (MonoBehaviour b in Live()) if (!b.started) { b.started = true; Send(b, "Start"); }
            if (Time.timeScale > 0) Triggers();
            foreach (MonoBehaviour b in Live()) if (b.started) Send(b, "Update");
            foreach (Call c in calls.ToArray())
            {
                if (!calls.Contains(c) || now < c.due - 1e-6) continue;
                if (c.rate < 0) calls.Remove(c); else c.due += c.rate;
                Send(c.owner, c.method);
            }
            foreach (Routine r in routines.ToArray())
                if (routines.Contains(r) && frame > r.frame && now >= r.until - 1e-6) Step(r);
            foreach (MonoBehaviour b in Live()) Send(b, "OnGUI");
            Input.down.Clear();
        }

        /// <summary>The enabled behaviours of active objects, each checked as it is reached.</summary>
        static IEnumerable<MonoBehaviour> Live()
        {
            return objects.ToArray().SelectMany(g => g.components.ToArray()).OfType<MonoBehaviour>()
                .Where(b => b.enabled && b.gameObject.activeInHierarchy);
        }

        /// <summary>Every object of the scene leaves, then the registered builder makes the new one and its objects wake.</summary>
        static void Load()
        {
            foreach (GameObject g in objects.ToArray())
                if (g.transform.parent == null && g.activeInHierarchy) Changed(g, false);
            objects.Clear();
            calls.Clear();
            routines.Clear();
            touching.Clear();
            scene = pending;
            pending = null;
            loading = true;
            if (builders.TryGetValue(scene, out Action build)) build();
            loading = false;
            foreach (GameObject g in objects.ToArray())
                foreach (Behaviour b in g.components.OfType<Behaviour>().ToArray())
                    if (!b.awoken && g.activeInHierarchy) Wake(b);
        }

        internal static void Wake(Behaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled) Send(b, "OnEnable");
        }

        /// <summary>The object and its active children entered (on) or left the active hierarchy.</summary>
        internal static void Changed(GameObject g, bool on)
        {
            if (loading) return;
            foreach (Behaviour b in g.components.OfType<Behaviour>().ToArray())
            {
                if (on) Wake(b);
                else
                {
                    if (b.awoken && b.enabled) Send(b, "OnDisable");
                    routines.RemoveAll(r => r.owner == b);
                }
            }
            foreach (GameObject child in objects.ToArray())
                if (child.transform.parent == g.transform && child.activeSelf) Changed(child, on);
        }

        /// <summary>Runs the routine up to its next yield: null waits a frame, WaitForSeconds that much scaled time.</summary>
        internal static void Step(Routine r)
        {
            if (r.body.MoveNext() && r.owner.gameObject.activeInHierarchy)
            {
                r.frame = frame;
                r.until = now + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
                if (!routines.Contains(r)) routines.Add(r);
            }
            else routines.Remove(r);
        }

        /// <summary>Every collider is a sphere of its radius; overlapping pairs get Enter, then Stay, then Exit.</summary>
        static void Triggers()
        {
            Collider[] all = Object.FindObjectsOfType<Collider>();
            HashSet<(Collider, Collider)> overlapping = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                    if (Vector3.Distance(all[i].transform.position, all[j].transform.position) < all[i].radius + all[j].radius)
                        overlapping.Add((all[i], all[j]));
            foreach ((Collider a, Collider b) in overlapping)
                Tell(a, b, touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach ((Collider a, Collider b) in touching.Where(p => !overlapping.Contains(p)).ToArray())
                Tell(a, b, "OnTriggerExit");
            touching = overlapping;
        }

        static void Tell(Collider a, Collider b, string message)
        {
            foreach ((Collider self, Collider other) in new[] { (a, b), (b, a) })
                foreach (MonoBehaviour m in self.gameObject.components.OfType<MonoBehaviour>().ToArray())
                    if (self.gameObject.activeInHierarchy) Send(m, message, other);
        }

        /// <summary>Calls the message by name, private ones too, as Unity does.</summary>
        internal static void Send(Component target, string message, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { method?.Invoke(target, method.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float timeScale = 1, deltaTime;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static void Quit() { Engine.quit = true; }
        /// <summary>No browser here: the address is logged.</summary>
        public static void OpenURL(string url) { Debug.Log("Opening " + url); }
    }

    /// <summary>Kept in PlayerPrefs.txt (key=value lines) in the working folder, as Unity keeps them between runs.</summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";

        public static int GetInt(string key, int defaultValue)
        {
            return Read().TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> all = Read();
            all[key] = value;
            File.WriteAllLines(file, all.Select(p => p.Key + "=" + p.Value));
        }

        static Dictionary<string, int> Read()
        {
            if (!File.Exists(file)) return new Dictionary<string, int>();
            return File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
        }
    }

    public static class RenderSettings
    {
        public static Material skybox;
        public static Color ambientLight;
    }
}
