// Stands in for the Unity engine (not rebuilt): saved settings, logging, input, URLs, movies,
// render settings, immediate-mode GUI and attributes. Empty namespaces let the game's bare usings
// compile.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static float GetFloat(string key, float defaultValue = 0) { return values.TryGetValue(key, out var v) && v is float f ? f : defaultValue; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public static class Application
    {
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
    }

    public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }

    public static class Handheld
    {
        public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
        {
            Console.WriteLine("PlayFullScreenMovie " + path);
        }
    }

    public enum KeyCode { None, Space, C, W, S, A, D, Q, E, M, Escape }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        /// <summary>Host side, not engine API: holds a key down or lets it go.</summary>
        public static void SetKey(KeyCode key, bool down) { if (down) held.Add(key); else held.Remove(key); }
    }

    public static class RenderSettings
    {
        public static Material skybox;
        public static Color ambientSkyColor, ambientEquatorColor, ambientGroundColor;
    }

    public static class GUILayout
    {
        /// <summary>Host side: the texts drawn by the last OnGUI pass.</summary>
        public static readonly List<string> drawn = new List<string>();
        static string clicked;

        /// <summary>Host side, not engine API: the button with this label reports one click.</summary>
        public static void Click(string label) { clicked = label; }

        public static void Label(string text) { drawn.Add(text); }
        public static bool Button(string text)
        {
            drawn.Add(text);
            if (clicked != text) return false;
            clicked = null;
            return true;
        }
        public static void BeginHorizontal() { }
        public static void EndHorizontal() { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }
}

namespace UnityEngine.Events { }
namespace UnityEngine.Advertisements { }
namespace DG.Tweening { }
namespace Consoli_Services { }
namespace Consoli_Services.CreditManagement { }
namespace Consoli_Services.CreditManagement.DataStructures { }
namespace ConsoliDLL { }
namespace RaltetixSDK { }
