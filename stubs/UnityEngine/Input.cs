// Stands in for the Unity engine: Input, the keys and buttons held and pressed this frame, typed text and the mouse.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine;

public static class Input {
	static readonly StringComparer names = StringComparer.OrdinalIgnoreCase;
	static HashSet<string> held = new HashSet<string>(names);
	static HashSet<string> down = new HashSet<string>(names), pendingDown = new HashSet<string>(names);
	static readonly StringBuilder typed = new StringBuilder();

	internal static Vector3 mouse;
	public static string inputString { get; private set; } = "";
	public static Vector3 mousePosition { get { return mouse; } }

	// Names of the inputs that went down this frame (for the cInput stand-in).
	internal static IEnumerable<string> PressedThisFrame { get { return down; } }

	internal static void Reset() {
		held.Clear(); down.Clear(); pendingDown.Clear();
		typed.Clear(); inputString = ""; mouse = Vector3.zero;
	}

	internal static void Press(string input) { if (held.Add(input)) pendingDown.Add(input); }
	internal static void Release(string input) { held.Remove(input); }
	internal static void Type(char c) { typed.Append(c); }

	internal static void NewFrame() {
		HashSet<string> t = down; down = pendingDown; pendingDown = t; pendingDown.Clear();
		inputString = typed.ToString();
		typed.Clear();
	}

	static bool IsButton(string name) { return name.IndexOf("Axis", StringComparison.OrdinalIgnoreCase) < 0; }

	static bool AnyButton(HashSet<string> set) {
		foreach (string name in set) if (IsButton(name)) return true;
		return false;
	}

	/// <summary>
	/// An unknown name gives false here, unlike Unity, which throws an ArgumentException. Names
	/// match without regard to case.
	/// </summary>
	public static bool GetKey(string name) { return held.Contains(name) || down.Contains(name); }
	public static bool GetKey(KeyCode key) { return GetKey(key.ToString()); }
	public static bool GetKeyDown(KeyCode key) { return down.Contains(key.ToString()); }

	public static bool anyKey { get { return AnyButton(held) || AnyButton(down); } }
	public static bool anyKeyDown { get { return AnyButton(down); } }

	public static string[] GetJoystickNames() {
		// The name is fixed here, whereas Unity lists the connected devices' own names.
		return Engine.GamepadConnected ? new[] { "Controller (Gamepad)" } : new string[0];
	}
}
