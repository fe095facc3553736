// Stand-in for the Unity engine's services (not the engine itself): time, screen, input,
// application, stored preferences and random numbers, set by the host frame by frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float timeSinceLevelLoad { get { return (float)(Host.ScaledTime - Host.LevelStart); } }
    }

    public static class Screen
    {
        /// <summary>
        /// Writable here and fixed at 1280 by 720 until set, whereas Unity's screen size is
        /// read-only and reports the real screen.
        /// </summary>
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public enum KeyCode { None, Backspace, Tab, Return, Escape, Space, LeftShift, RightShift, LeftControl, Mouse0 }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static KeyCode[] down = new KeyCode[0], up = new KeyCode[0];
        static Touch[] touches = new Touch[0];

        internal static void Set(KeyCode[] keysDown, KeyCode[] keysUp, Touch[] frameTouches)
        {
            down = keysDown ?? new KeyCode[0];
            up = keysUp ?? new KeyCode[0];
            touches = frameTouches ?? new Touch[0];
        }

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get { return Host.SceneName(loadedLevel); } }

        public static void LoadLevel(string name) { Host.LoadLevel(Host.SceneIndex(name)); }
        public static void LoadLevel(int index) { Host.LoadLevel(index); }
        /// <summary>
        /// Only prints the address, unlike Unity, which opens it.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("[OpenURL] " + url); }

        public static void Quit()
        {
            PlayerPrefs.Save();
            Host.Quit = true;
            Console.WriteLine("[Application] Quit");
        }
    }

    /// <summary>Kept in memory; Save writes them to the file at Path, read back by Load.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        static readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        static readonly Dictionary<string, string> strings = new Dictionary<string, string>();
        public static string Path;

        class Stored
        {
            public Dictionary<string, int> Ints { get; set; }
            public Dictionary<string, float> Floats { get; set; }
            public Dictionary<string, string> Strings { get; set; }
        }

        static void Drop(string key) { ints.Remove(key); floats.Remove(key); strings.Remove(key); }

        public static int GetInt(string key) { return ints.TryGetValue(key, out int v) ? v : 0; }
        public static float GetFloat(string key) { return floats.TryGetValue(key, out float v) ? v : 0f; }
        public static string GetString(string key) { return strings.TryGetValue(key, out string v) ? v : ""; }
        public static void SetInt(string key, int value) { Drop(key); ints[key] = value; }
        public static void SetFloat(string key, float value) { Drop(key); floats[key] = value; }
        public static void SetString(string key, string value) { Drop(key); strings[key] = value ?? ""; }

        public static void Save()
        {
            if (Path == null) return;
            File.WriteAllText(Path, JsonSerializer.Serialize(new Stored { Ints = ints, Floats = floats, Strings = strings }));
        }

        /// <summary>Host side: points the store at a file and reads what it holds.</summary>
        public static void Load(string path)
        {
            ints.Clear(); floats.Clear(); strings.Clear();
            Path = path;
            if (!File.Exists(path)) return;
            Stored s = JsonSerializer.Deserialize<Stored>(File.ReadAllText(path));
            foreach (var p in s.Ints ?? new Dictionary<string, int>()) ints[p.Key] = p.Value;
            foreach (var p in s.Floats ?? new Dictionary<string, float>()) floats[p.Key] = p.Value;
            foreach (var p in s.Strings ?? new Dictionary<string, string>()) strings[p.Key] = p.Value;
        }
    }

    public static class Random
    {
        /// <summary>
        /// Seeded with 1, so every run repeats the same numbers until the host reseeds, unlike
        /// Unity, which starts from a different seed each run.
        /// </summary>
        static System.Random rng = new System.Random(1);
        internal static void Seed(int seed) { rng = new System.Random(seed); }
        public static float Range(float min, float max) { return min + (float)(rng.Next(0, 1000001) / 1000000.0) * (max - min); }
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
    }
}
