// Stands in for the Unity engine: PlayerPrefs, saved settings in a file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine;

public static class PlayerPrefs {
	static readonly Dictionary<string, object> values = new Dictionary<string, object>();

	internal static void Clear() { values.Clear(); }

	public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
	public static float GetFloat(string key) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : 0f; }
	public static string GetString(string key) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : ""; }

	public static void SetInt(string key, int value) { Set(key, value); }
	public static void SetFloat(string key, float value) { Set(key, value); }
	public static void SetString(string key, string value) { Set(key, value ?? ""); }

	static void Set(string key, object value) {
		values[key] = value;
		if (Engine.PrefWritten != null) Engine.PrefWritten(key, Convert.ToString(value, CultureInfo.InvariantCulture));
		// Every write rewrites the whole file at once, whereas Unity stores prefs on Save or on
		// quit.
		Save();
	}

	public static bool HasKey(string key) { return values.ContainsKey(key); }

	// File format: one "type<TAB>key<TAB>value" line a pref (i, f or s), with \t \n \\ escaped.
	public static void Save() {
		string file = Engine.PrefsFile;
		if (string.IsNullOrEmpty(file)) return;
		var sb = new StringBuilder();
		foreach (var pair in values) {
			string type = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
			string value = pair.Value is float ? ((float)pair.Value).ToString("R", CultureInfo.InvariantCulture)
				: Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
			sb.Append(type).Append('\t').Append(Escape(pair.Key)).Append('\t').Append(Escape(value)).Append('\n');
		}
		File.WriteAllText(file, sb.ToString());
	}

	internal static void Load(string file) {
		if (string.IsNullOrEmpty(file) || !File.Exists(file)) return;
		values.Clear();
		foreach (string line in File.ReadAllLines(file)) {
			string[] parts = line.Split('\t');
			if (parts.Length != 3) continue;
			string key = Unescape(parts[1]), value = Unescape(parts[2]);
			if (parts[0] == "i") { int i; if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) values[key] = i; }
			else if (parts[0] == "f") { float f; if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) values[key] = f; }
			else values[key] = value;
		}
	}

	static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

	static string Unescape(string s) {
		var sb = new StringBuilder();
		for (int i = 0; i < s.Length; i++) {
			if (s[i] == '\\' && i + 1 < s.Length) {
				char c = s[++i];
				sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			else sb.Append(s[i]);
		}
		return sb.ToString();
	}
}
