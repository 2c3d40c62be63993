// Stand-in of the Unity engine (not Unity): clock, input, screen, application, logging and prefs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// These are writable fields fixed at 1024 by 768 until set. In Unity they are read-only
        /// properties that report the real window size.
        /// </summary>
        public static int width = 1024;
        public static int height = 768;
    }

    /// <summary>Input state is set by the host or a test through the Set methods; a key press lasts one frame.</summary>
    public static class Input
    {
        static readonly Dictionary<string, float> _axes = new Dictionary<string, float>();
        static readonly HashSet<string> _buttons = new HashSet<string>();
        static readonly HashSet<KeyCode> _keysDown = new HashSet<KeyCode>();

        /// <summary>
        /// An axis or button that was never set reads as 0 or false here. Unity throws an
        /// ArgumentException for a name that is not defined in its input settings.
        /// </summary>
        public static float GetAxis(string axisName) { return _axes.TryGetValue(axisName, out float v) ? v : 0f; }
        public static bool GetButton(string buttonName) { return _buttons.Contains(buttonName); }
        public static bool GetKeyDown(KeyCode key) { return _keysDown.Contains(key); }

        public static void SetAxis(string axisName, float value) { _axes[axisName] = value; }
        public static void SetButton(string buttonName, bool pressed) { if (pressed) _buttons.Add(buttonName); else _buttons.Remove(buttonName); }
        public static void PressKey(KeyCode key) { _keysDown.Add(key); }

        internal static void EndFrame() { _keysDown.Clear(); }
        internal static void Reset() { _axes.Clear(); _buttons.Clear(); _keysDown.Clear(); }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = string.Empty;
        public static bool isEditor { get { return false; } }
        /// <summary>Reachable unless a host or test says otherwise.</summary>
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>Every level loaded, in order; whether Quit was called; every URL opened.</summary>
        public static readonly List<string> LoadedLevels = new List<string>();
        public static bool QuitCalled { get; private set; }
        public static readonly List<string> OpenedUrls = new List<string>();

        public static void LoadLevel(string name) { EngineLoop.LoadLevel(name); }
        /// <summary>
        /// This stub always returns true, even for a level that does not exist. Unity returns false
        /// for a level that is not in the build.
        /// </summary>
        public static bool CanStreamedLevelBeLoaded(string levelName) { return true; }
        public static float GetStreamProgressForLevel(string levelName) { return 1f; }
        /// <summary>
        /// Quit only records the call and OpenURL only stores the address, for a host or test to
        /// read. Unity closes the player and opens the address in a browser.
        /// </summary>
        public static void Quit() { QuitCalled = true; }
        public static void OpenURL(string url) { OpenedUrls.Add(url); }

        internal static void Reset() { loadedLevelName = string.Empty; LoadedLevels.Clear(); QuitCalled = false; OpenedUrls.Clear(); }
    }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Network
    {
        public static bool isMessageQueueRunning = true;
    }

    /// <summary>Prints to the console and keeps every line for the host and tests to read.</summary>
    public static class Debug
    {
        public static readonly List<string> Lines = new List<string>();
        public static bool Echo = true;

        public static void Log(object message) { Write(message == null ? "Null" : message.ToString()); }
        public static void LogError(object message) { Write("Error: " + message); }
        public static void LogException(Exception exception) { Write("Exception: " + exception); }

        static void Write(string line)
        {
            lock (Lines) Lines.Add(line);
            if (Echo) Console.WriteLine(line);
        }
    }

    /// <summary>Preferences kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public static bool HasKey(string key) { return _values.ContainsKey(key); }
        public static void DeleteKey(string key) { _values.Remove(key); }
        public static void DeleteAll() { _values.Clear(); }
        public static void SetInt(string key, int value) { _values[key] = value; }
        public static void SetFloat(string key, float value) { _values[key] = value; }
        public static void SetString(string key, string value) { _values[key] = value; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return _values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue) { return _values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key) { return GetString(key, string.Empty); }
        public static string GetString(string key, string defaultValue) { return _values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
    }

    public static class Random
    {
        static readonly System.Random _random = new System.Random();

        /// <summary>The maximum is excluded.</summary>
        public static int Range(int min, int max) { return max <= min ? min : _random.Next(min, max); }
        public static float value { get { return (float)_random.NextDouble(); } }
    }
}
