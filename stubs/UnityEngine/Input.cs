// Stand-in for the game engine's input, time, screen, settings and application services, not the engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        UpArrow,
        DownArrow,
        LeftArrow,
        RightArrow,
        W,
        A,
        S,
        D,
        R,
        Escape,
        F1,
    }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !heldBefore.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && heldBefore.Contains(key);

        // "Vertical" is Up/W minus Down/S; "Horizontal" is Right/D minus Left/A.
        public static float GetAxis(string axisName) => axisName == "Vertical"
            ? Pressed(KeyCode.UpArrow, KeyCode.W) - Pressed(KeyCode.DownArrow, KeyCode.S)
            : Pressed(KeyCode.RightArrow, KeyCode.D) - Pressed(KeyCode.LeftArrow, KeyCode.A);

        /// <summary>
        /// Gives 0 or 1 at once, so an axis jumps straight between -1, 0 and 1; Unity's axes ease
        /// in and out.
        /// </summary>
        private static float Pressed(KeyCode key, KeyCode other) => GetKey(key) || GetKey(other) ? 1 : 0;
    }

    public static class Time
    {
        /// <summary>
        /// Each frame is always 0.02 s here, while Unity's deltaTime varies.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public static class Screen
    {
        public static int width => 960;
        public static int height => 640;
        public static int sleepTimeout;
    }

    public static class PlayerPrefs
    {
        // Kept in memory for one run; the host lists them.
        public static readonly SortedDictionary<string, object> entries = new SortedDictionary<string, object>();

        public static void SetInt(string key, int value) => entries[key] = value;
        public static void SetFloat(string key, float value) => entries[key] = value;
        public static int GetInt(string key) => entries.TryGetValue(key, out object value) && value is int number ? number : 0;
    }

    public static class Application
    {
        internal static int? levelToLoad;

        public static int loadedLevel { get; internal set; }
        public static int levelCount { get; internal set; }

        // The level is loaded at the end of the frame.
        public static void LoadLevel(int index) => levelToLoad = index;

        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Random
    {
        public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
    }
}
