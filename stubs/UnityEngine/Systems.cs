// Stand-in for the Unity engine, written from the scripts' calls: time, screen, application,
// settings, saved preferences, resources, log, input and scene management.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1900;
        public static int height { get; private set; } = 1200;
        public static int sleepTimeout;
        /// <summary>
        /// This changes width and height at once and ignores fullscreen. Unity applies a resolution
        /// change only when the current frame ends.
        /// </summary>
        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        // No network here: only a test sets another value.
        public static NetworkReachability internetReachability = NetworkReachability.NotReachable;
        public static int targetFrameRate = -1;
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
        public static void Quit() => Engine.quit = true;
    }

    public static class QualitySettings
    {
        static int level;
        /// <summary>
        /// This stores the index and ignores applyExpensiveChanges. In Unity that argument decides
        /// whether expensive changes such as anti-aliasing are applied.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = index;
        public static int GetQualityLevel() => level;
    }

    /// <summary>Kept in memory; when a file is named, read from it and written to it by Save.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        public static void Use(string path)
        {
            values.Clear();
            file = path;
            if (path == null || !File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path))
            {
                var p = line.Split('\t');
                values[p[1]] = p[0] == "i" ? int.Parse(p[2]) : p[0] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
            }
        }

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key, int d = 0) => values.TryGetValue(key, out var v) && v is int i ? i : d;
        public static float GetFloat(string key, float d = 0) => values.TryGetValue(key, out var v) && v is float f ? f : d;
        public static string GetString(string key, string d = "") => values.TryGetValue(key, out var v) && v is string s ? s : d;
        public static void SetInt(string key, int v) => values[key] = v;
        public static void SetFloat(string key, float v) => values[key] = v;
        public static void SetString(string key, string v) => values[key] = v;

        public static void Save()
        {
            if (file != null) File.WriteAllLines(file, Lines());
        }

        public static IEnumerable<string> Lines() => values.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p =>
            (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + p.Key + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture));
    }

    public static class Resources
    {
        public static Object Load(string path) => Engine.resources.TryGetValue(path, out var o) ? o : null;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum KeyCode { None, Escape, R }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static bool down, up, last_up;
        static KeyCode key;
        static float scroll;
        static Touch[] touches = new Touch[0];
        internal static bool held;
        public static Vector3 mousePosition { get; private set; }

        // Takes what the host gave for this frame; it holds for the whole frame.
        internal static void Apply()
        {
            mousePosition = Engine.mouse;
            down = Engine.press;
            up = Engine.release;
            held = held && !last_up || down;
            last_up = up;
            key = Engine.key;
            scroll = Engine.scroll;
            touches = Engine.touches;
            Engine.press = Engine.release = false;
            Engine.key = KeyCode.None;
            Engine.scroll = 0;
            Engine.touches = new Touch[0];
        }

        public static bool GetKeyDown(KeyCode k) => key == k;
        /// <summary>
        /// This is the same as GetKeyDown because the key lasts only the frame the host gives it. A
        /// held key reads false after that frame, unlike Unity's GetKey.
        /// </summary>
        public static bool GetKey(KeyCode k) => key == k;
        public static float GetAxis(string axis) => axis == "Mouse ScrollWheel" ? scroll : 0;
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int i) => touches[i];
        /// <summary>
        /// Only button 0 exists here, and any other button always reads false.
        /// </summary>
        public static bool GetMouseButtonDown(int b) => b == 0 && down;
        public static bool GetMouseButtonUp(int b) => b == 0 && up;
        public static bool GetMouseButton(int b) => b == 0 && held;
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.active_scene };

        public static void LoadScene(int index) => Engine.pending_load = index;

        public static AsyncOperation LoadSceneAsync(string name)
        {
            var op = new AsyncOperation();
            Engine.pending_load = Engine.scenes.FindIndex(s => s.name == name);
            Engine.pending_ops.Add(op);
            return op;
        }
    }
}
