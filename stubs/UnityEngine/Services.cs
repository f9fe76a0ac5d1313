// Stand-in for the Unity engine's static services: simulated Time, Input set by the host, Screen,
// Application, PlayerPrefs kept in memory for the process, and Debug writing to the console.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        // Kept in double, so that tiny scaled steps still add up.
        static double time_, fixedTime_, realtime_;
        static float frameDelta;

        public static float time { get { return (float)time_; } }
        public static float fixedTime { get { return (float)fixedTime_; } }
        public static float realtimeSinceStartup { get { return (float)realtime_; } }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;

        internal static void BeginFrame(float realSeconds)
        {
            frameCount++;
            unscaledDeltaTime = realSeconds;
            realtime_ += realSeconds;
            frameDelta = realSeconds * Mathf.Max(timeScale, 0);
            deltaTime = frameDelta;
            time_ += frameDelta;
        }

        /// <summary>Starts the next fixed step when one is due.</summary>
        internal static bool BeginFixed()
        {
            if (fixedTime_ + fixedDeltaTime > time_)
            {
                return false;
            }
            fixedTime_ += fixedDeltaTime;
            deltaTime = fixedDeltaTime;
            return true;
        }

        internal static void EndFixed(bool catchUp)
        {
            deltaTime = frameDelta;
            if (catchUp)
            {
                fixedTime_ = time_;
            }
        }

        internal static void Reset()
        {
            time_ = fixedTime_ = realtime_ = 0;
            deltaTime = unscaledDeltaTime = frameDelta = 0;
            frameCount = 0;
            timeScale = 1;
            fixedDeltaTime = 0.02f;
        }
    }

    public static class Input
    {
        static bool held, heldBefore, hostHeld;
        static readonly HashSet<string> keys = new HashSet<string>(), hostKeys = new HashSet<string>();

        public static Vector3 mousePosition { get; set; }
        public static Vector3 acceleration { get; set; }

        /// <summary>Host: the mouse button (a touch) is held from the next step on, or released.</summary>
        public static void SetMouseButton(bool down)
        {
            hostHeld = down;
        }

        /// <summary>Host: the key goes down in the next step.</summary>
        public static void PressKey(string name)
        {
            hostKeys.Add(name);
        }

        public static bool GetMouseButtonDown(int button) { return button == 0 && held && !heldBefore; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !held && heldBefore; }
        public static bool GetKeyDown(string name) { return keys.Contains(name); }

        internal static void NextFrame()
        {
            heldBefore = held;
            held = hostHeld;
            keys.Clear();
            keys.UnionWith(hostKeys);
            hostKeys.Clear();
        }

        internal static void Reset()
        {
            held = heldBefore = hostHeld = false;
            keys.Clear();
            hostKeys.Clear();
            mousePosition = acceleration = Vector3.zero;
        }
    }

    public static class Screen
    {
        public static int width = 720;
        public static int height = 1280;
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork,
    }

    public enum SystemLanguage
    {
        Chinese,
        ChineseSimplified,
        ChineseTraditional,
        English,
        French,
        German,
        Japanese,
        Unknown,
    }

    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception,
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        public static bool isEditor { get { return false; } }

        /// <summary>Set by the host.</summary>
        public static SystemLanguage systemLanguage = SystemLanguage.English;

        /// <summary>Set by the host; reachable by default.</summary>
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>Unloads the scene's objects, sets the level name and runs the builder the host registered for it.</summary>
        public static void LoadLevel(string name)
        {
            EngineHost.LoadScene(name);
        }

        internal static void Reset()
        {
            loadedLevelName = "";
            systemLanguage = SystemLanguage.English;
            internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteKey(string key) { values.Remove(key); }
        public static void DeleteAll() { values.Clear(); }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }

        static T Get<T>(string key, T defaultValue)
        {
            object v;
            return values.TryGetValue(key, out v) && v is T t ? t : defaultValue;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
    }
}
