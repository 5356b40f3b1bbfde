// Stand-in for the Unity player's frame loop: the scene's objects, the lifecycle calls (OnEnable,
// Start, Update, OnGUI, OnDisable), coroutines, the frame clock and scene switches by name.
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
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        private static readonly List<Coroutine> nextFrame = new List<Coroutine>();
        private static readonly List<Coroutine> endOfFrame = new List<Coroutine>();
        private static readonly List<KeyValuePair<Coroutine, AsyncOperation>> waiting = new List<KeyValuePair<Coroutine, AsyncOperation>>();
        private static readonly List<Behaviour> pendingEnable = new List<Behaviour>();
        private static bool building;

        /// <summary>Set by Application.Quit; the player stops after the frame.</summary>
        public static bool QuitRequested;
        /// <summary>Exceptions thrown by the scripts, which Unity logs and goes on from.</summary>
        public static int Errors;
        /// <summary>Raised at the start of each frame, on the main thread, for services that deliver events.</summary>
        public static event Action FrameStarted;

        public static IEnumerable<GameObject> SceneObjects { get { return Objects.ToArray(); } }

        internal static void Add(GameObject go) { Objects.Add(go); }

        internal static void Remove(GameObject go)
        {
            if (go.destroyed) return;
            if (go.activeSelf)
                foreach (Behaviour b in go.Components.OfType<Behaviour>().ToArray())
                    if (b.enabled) Call(b, "OnDisable");
            // No OnDestroy is called, unlike Unity.
            go.destroyed = true;
            Objects.Remove(go);
        }

        /// <summary>Replaces the scene's objects with those the builder makes; OnEnable follows once all are made.</summary>
        public static void Build(Action builder)
        {
            foreach (GameObject go in Objects.ToArray()) Remove(go);
            nextFrame.Clear(); endOfFrame.Clear(); waiting.Clear();
            building = true;
            try { builder(); }
            finally { building = false; }
            foreach (GameObject go in Objects.ToArray())
                if (go.activeSelf)
                    foreach (Behaviour b in go.Components.OfType<Behaviour>().ToArray())
                        if (b.enabled) Call(b, "OnEnable");
        }

        private static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

        internal static MethodInfo FindMethod(Type type, string name)
        {
            KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, name);
            MethodInfo m;
            if (methods.TryGetValue(key, out m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return methods[key] = m;
        }

        internal static void Call(Behaviour b, string method)
        {
            // FindMethod is looked up only after this check, so calls made while building skip
            // their OnEnable until Build calls it at the end.
            if (building && method == "OnEnable") return;
            MethodInfo m = FindMethod(b.GetType(), method);
            if (m == null) return;
            try
            {
                object r = m.Invoke(b, null);
                if (r is IEnumerator e && b is MonoBehaviour mb) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException ex) { Report(ex.InnerException); }
        }

        internal static void Report(Exception ex)
        {
            Errors++;
            Debug.LogError(ex.GetType().Name + ": " + ex.Message + "\n" + ex.StackTrace);
        }

        /// <summary>Runs a coroutine to its next yield and queues it by what it waits for.</summary>
        internal static void Step(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception ex) { Report(ex); return; }
            if (!more) return;
            object y = c.routine.Current;
            if (y is WaitForEndOfFrame) endOfFrame.Add(c);
            else if (y is AsyncOperation op) waiting.Add(new KeyValuePair<Coroutine, AsyncOperation>(c, op));
            else nextFrame.Add(c);
        }

        private static IEnumerable<Behaviour> Live()
        {
            foreach (GameObject go in Objects.ToArray())
                if (!go.destroyed && go.activeInHierarchy)
                    foreach (Behaviour b in go.Components.OfType<Behaviour>().ToArray())
                        if (b.enabled && !go.destroyed && go.activeInHierarchy) yield return b;
        }

        /// <summary>One frame of deltaTime seconds, in Unity's order.</summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            // Time.timeScale is not applied to deltaTime or time, unlike Unity.
            Time.time += deltaTime;
            if (FrameStarted != null) FrameStarted();
            foreach (Behaviour b in Live())
                if (!b.started) { b.started = true; Call(b, "Start"); }
            // No FixedUpdate or LateUpdate is called in this frame loop.
            foreach (Behaviour b in Live())
                if (b.started) Call(b, "Update");
            Resume(nextFrame);
            GUI.BeginFrame();
            // Unity can call OnGUI several times a frame, once per event; here it is called once.
            foreach (Behaviour b in Live())
                if (b.started) Call(b, "OnGUI");
            Resume(endOfFrame);
            Input.EndFrame();
            SceneManager.EndFrame();
            foreach (var w in waiting.ToArray())
                if (w.Value.isDone) { waiting.Remove(w); Step(w.Key); }
        }

        private static void Resume(List<Coroutine> list)
        {
            Coroutine[] now = list.ToArray();
            list.Clear();
            foreach (Coroutine c in now)
                if (c.owner.gameObject == null || !c.owner.gameObject.destroyed) Step(c);
        }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1f;
    }

    /// <summary>Over System.Random; the setting UNITY_SEED seeds it.</summary>
    public static class Random
    {
        private static System.Random rng = Settings.Seed.HasValue ? new System.Random(Settings.Seed.Value) : new System.Random();

        public static int seed { set { rng = new System.Random(value); } }

        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }

        /// <summary>Both bounds are included.</summary>
        public static float Range(float min, float max) { return min + (float)(rng.NextDouble() * (max - min)); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }

    public static class Application
    {
        /// <summary>
        /// Unity gives the game's data folder; this stub gives the program's base directory.
        /// </summary>
        public static string dataPath { get { return AppContext.BaseDirectory; } }
        public static void Quit() { Engine.QuitRequested = true; }
        public static AsyncOperation LoadLevelAsync(string name) { return SceneManager.LoadSceneAsync(name); }
    }

    public static class Screen
    {
        public static int width { get { return Settings.ScreenWidth; } }
        public static int height { get { return Settings.ScreenHeight; } }
    }

    /// <summary>The settings the player reads from its environment.</summary>
    public static class Settings
    {
        public static string Get(string name, string fallback)
        {
            string v = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(v) ? fallback : v;
        }

        public static int? Seed { get { int s; return int.TryParse(Get("UNITY_SEED", ""), out s) ? s : (int?)null; } }
        public static int ScreenWidth { get { return int.Parse(Get("UNITY_SCREEN", "1280x720").Split('x')[0]); } }
        public static int ScreenHeight { get { return int.Parse(Get("UNITY_SCREEN", "1280x720").Split('x')[1]); } }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>The scenes by name, as the player builds them.</summary>
    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static AsyncOperation pending;
        private static string pendingName;
        public static string ActiveScene;

        public static void Register(string name, Action builder) { scenes[name] = builder; }

        public static void LoadScene(string name)
        {
            ActiveScene = name;
            // The scene is rebuilt at once and an unregistered name throws; Unity loads it in the
            // next frame.
            Engine.Build(scenes[name]);
        }

        internal static AsyncOperation LoadSceneAsync(string name)
        {
            // Progress starts at 0.9 here, while Unity's starts at 0 and rises as the scene loads.
            pending = new AsyncOperation { progress = 0.9f };
            pendingName = name;
            return pending;
        }

        /// <summary>A load asked for in a frame switches the scene once that frame ends.</summary>
        internal static void EndFrame()
        {
            if (pending == null) return;
            AsyncOperation op = pending;
            pending = null;
            LoadScene(pendingName);
            op.progress = 1f;
            op.isDone = true;
        }
    }
}
