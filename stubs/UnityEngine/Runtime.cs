// Plain stand-in for the Unity engine, written from what the game's scripts call: time, input,
// settings, logging, quitting and random numbers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Physics steps of 0.02 s; frames as often as the host runs them.</summary>
    public static class Time
    {
        public static float time { get; internal set; }
        public static float fixedTime { get; internal set; }
        /// <summary>
        /// This is fixed at 0.02 and read-only here, unlike Unity, where the fixed step can be set.
        /// </summary>
        public static float fixedDeltaTime => 0.02f;
        public static float deltaTime { get; internal set; } = fixedDeltaTime;
    }

    public enum KeyCode
    {
        Escape
    }

    /// <summary>The keys and virtual buttons that the host holds this frame.</summary>
    public static class Input
    {
        static HashSet<string> sHeld = new HashSet<string>();
        static HashSet<string> sHeldBefore = new HashSet<string>();

        internal static void Hold(string[] names)
        {
            sHeldBefore = sHeld;
            sHeld = new HashSet<string>(names);
        }

        public static bool GetKeyDown(string name) => sHeld.Contains(name) && !sHeldBefore.Contains(name);
        public static bool GetKeyUp(string name) => !sHeld.Contains(name) && sHeldBefore.Contains(name);
        public static bool GetKeyUp(KeyCode key) => GetKeyUp(key.ToString().ToLowerInvariant());
        public static bool GetButton(string buttonName) => sHeld.Contains(buttonName);
    }

    /// <summary>Settings by key, in memory for the run.</summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for the run, unlike Unity, which saves them to disk.
        /// </summary>
        static readonly Dictionary<string, object> sValues = new Dictionary<string, object>();

        public static bool HasKey(string key) => sValues.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => sValues.TryGetValue(key, out object value) && value is int stored ? stored : defaultValue;
        public static void SetInt(string key, int value) => sValues[key] = value;
        public static float GetFloat(string key, float defaultValue = 0f) => sValues.TryGetValue(key, out object value) && value is float stored ? stored : defaultValue;
        public static void SetFloat(string key, float value) => sValues[key] = value;
        public static void DeleteAll() => sValues.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Application
    {
        public static event Action quitting;
        /// <summary>
        /// Quit only raises quitting and leaves the process running, unlike Unity, which closes the
        /// player.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }

    public static class Random
    {
        static readonly System.Random sRandom = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => sRandom.Next(minInclusive, maxExclusive);
        public static float Range(float minInclusive, float maxInclusive) =>
            minInclusive + (float)(sRandom.Next() / (double)(int.MaxValue - 1)) * (maxInclusive - minInclusive);
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }
}
