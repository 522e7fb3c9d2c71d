// Stands in for the Unity engine: static services (Time, Input, PlayerPrefs, Screen, QualitySettings, Application, Debug...).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get { return (float)Engine.time; } }
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        static readonly StringComparer names = StringComparer.OrdinalIgnoreCase;
        static HashSet<string> held = new HashSet<string>(names);
        static HashSet<string> down = new HashSet<string>(names), pendingDown = new HashSet<string>(names);
        static readonly StringBuilder typed = new StringBuilder();

        internal static Vector3 mouse;
        public static string inputString { get; private set; } = "";
        public static Vector3 mousePosition { get { return mouse; } }

        // Names of the inputs that went down this frame (for the cInput stand-in).
        internal static IEnumerable<string> PressedThisFrame { get { return down; } }

        internal static void Reset()
        {
            held.Clear(); down.Clear(); pendingDown.Clear();
            typed.Clear(); inputString = ""; mouse = Vector3.zero;
        }

        internal static void Press(string input) { if (held.Add(input)) pendingDown.Add(input); }
        internal static void Release(string input) { held.Remove(input); }
        internal static void Type(char c) { typed.Append(c); }

        internal static void NewFrame()
        {
            HashSet<string> t = down; down = pendingDown; pendingDown = t; pendingDown.Clear();
            inputString = typed.ToString();
            typed.Clear();
        }

        static bool IsButton(string name) { return name.IndexOf("Axis", StringComparison.OrdinalIgnoreCase) < 0; }

        static bool AnyButton(HashSet<string> set)
        {
            foreach (string name in set) if (IsButton(name)) return true;
            return false;
        }

        public static bool GetKey(string name) { return held.Contains(name) || down.Contains(name); }
        public static bool GetKey(KeyCode key) { return GetKey(key.ToString()); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key.ToString()); }

        public static bool anyKey { get { return AnyButton(held) || AnyButton(down); } }
        public static bool anyKeyDown { get { return AnyButton(down); } }

        public static string[] GetJoystickNames()
        {
            return Engine.GamepadConnected ? new[] { "Controller (Gamepad)" } : new string[0];
        }
    }

    // The keys the scripts name; a key's input name is its KeyCode name.
    public enum KeyCode { Return = 13, Escape = 27, Space = 32, Mouse0 = 323, Mouse1 = 324 }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        internal static void Clear() { values.Clear(); }

        public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
        public static float GetFloat(string key) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : 0f; }
        public static string GetString(string key) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : ""; }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }

        static void Set(string key, object value)
        {
            values[key] = value;
            if (Engine.PrefWritten != null) Engine.PrefWritten(key, Convert.ToString(value, CultureInfo.InvariantCulture));
            Save();
        }

        public static bool HasKey(string key) { return values.ContainsKey(key); }

        // File format: one "type<TAB>key<TAB>value" line a pref (i, f or s), with \t \n \\ escaped.
        public static void Save()
        {
            string file = Engine.PrefsFile;
            if (string.IsNullOrEmpty(file)) return;
            var sb = new StringBuilder();
            foreach (var pair in values)
            {
                string type = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
                string value = pair.Value is float ? ((float)pair.Value).ToString("R", CultureInfo.InvariantCulture)
                                                   : Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
                sb.Append(type).Append('\t').Append(Escape(pair.Key)).Append('\t').Append(Escape(value)).Append('\n');
            }
            File.WriteAllText(file, sb.ToString());
        }

        internal static void Load(string file)
        {
            if (string.IsNullOrEmpty(file) || !File.Exists(file)) return;
            values.Clear();
            foreach (string line in File.ReadAllLines(file))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3) continue;
                string key = Unescape(parts[1]), value = Unescape(parts[2]);
                if (parts[0] == "i") { int i; if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) values[key] = i; }
                else if (parts[0] == "f") { float f; if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) values[key] = f; }
                else values[key] = value;
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
                }
                else sb.Append(s[i]);
            }
            return sb.ToString();
        }
    }

    public struct Resolution
    {
        public int width, height;
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static bool fullScreen { get; private set; }

        internal static void Reset() { width = 1280; height = 720; fullScreen = false; }

        static Resolution Make(int w, int h) { return new Resolution { width = w, height = h }; }

        public static Resolution[] resolutions
        {
            get { return new[] { Make(800, 600), Make(1024, 768), Make(1280, 720), Make(1366, 768), Make(1920, 1080) }; }
        }

        public static Resolution currentResolution { get { return Make(width, height); } }

        public static void SetResolution(int w, int h, bool full)
        {
            width = w; height = h; fullScreen = full;
            if (Engine.ResolutionChanged != null) Engine.ResolutionChanged(w, h, full);
        }
    }

    public static class QualitySettings
    {
        const int Levels = 5, DefaultLevel = 3;
        static int level = DefaultLevel;

        internal static void Reset() { level = DefaultLevel; }

        public static int GetQualityLevel() { return level; }

        public static void SetQualityLevel(int index)
        {
            level = Math.Clamp(index, 0, Levels - 1);
            if (Engine.QualityChanged != null) Engine.QualityChanged(level);
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name)
        {
            Engine.pendingLevel = name;
            if (Engine.LevelLoadRequested != null) Engine.LevelLoadRequested(name);
        }

        public static void Quit()
        {
            if (Engine.Quit != null) Engine.Quit();
        }

        public static void OpenURL(string url)
        {
            if (Engine.UrlOpened != null) Engine.UrlOpened(url);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { if (Engine.Logged != null) Engine.Logged(message == null ? "Null" : message.ToString()); }
    }

    // Editor-only drawing: does nothing.
    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public enum CursorMode { Auto }

    public static class Cursor
    {
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode mode) { }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;
    }
}
