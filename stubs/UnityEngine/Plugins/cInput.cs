// Stand-in for cInput (a Unity key-binding plug-in): named inputs with two bindings each, axes over two inputs, and
// rebinding to the next input pressed. Bindings are the engine stand-in's input names ("A", "Return", "Joy1 Axis 1-"...).
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class cInput {

	public static bool allowDuplicates;

	private static Dictionary<string, string[]> defaults = new Dictionary<string, string[]>();
	private static Dictionary<string, string[]> changed = new Dictionary<string, string[]>(); // slots set by ChangeKey, null = not changed
	private static Dictionary<string, string[]> axes = new Dictionary<string, string[]>();    // axis -> negative, positive input
	private static int scan; // number of the latest ChangeKey; an older scan stops
	private static bool scanning; // while waiting for the new binding every input reads as not held
	private static Scanner scanner;

	// defines an input and its default bindings; a binding changed by ChangeKey stays until ResetInputs
	public static void SetKey(string name, string primary, string secondary) {
		defaults[name] = new string[] { primary, secondary };
	}

	public static void SetAxis(string axis, string negativeInput, string positiveInput) {
		axes[axis] = new string[] { negativeInput, positiveInput };
	}

	public static float GetAxis(string axis) {
		string[] inputs;
		if (scanning || !axes.TryGetValue(axis, out inputs)) return 0f;
		return (GetButton(inputs[1]) ? 1f : 0f) - (GetButton(inputs[0]) ? 1f : 0f);
	}

	public static bool GetButton(string name) {
		if (scanning) return false;
		foreach (string binding in Bindings(name))
			if (!string.IsNullOrEmpty(binding) && Input.GetKey(binding)) return true;
		return false;
	}

	public static bool GetButtonDown(string name) {
		if (scanning) return false;
		foreach (string pressed in Input.PressedThisFrame)
			foreach (string binding in Bindings(name))
				if (string.Equals(pressed, binding, System.StringComparison.OrdinalIgnoreCase)) return true;
		return false;
	}

	public static bool GetKeyDown(string name) {
		return GetButtonDown(name);
	}

	// the next input pressed (from the next frame on) becomes binding slot (1 primary, 2 secondary) of the input;
	// until then every input reads as not held, so that press doesn't also act in the game
	public static void ChangeKey(string name, int slot) {
		if (scanner == null) {
			GameObject go = new GameObject("cInput");
			Object.DontDestroyOnLoad(go);
			scanner = go.AddComponent<Scanner>();
		}
		scanning = true;
		scanner.StartCoroutine(Scan(++scan, name, slot));
	}

	public static string GetText(string name, int slot) {
		string binding = Bindings(name)[slot - 1];
		return string.IsNullOrEmpty(binding) ? "None" : binding;
	}

	// every input back to its default bindings
	public static void ResetInputs() {
		changed.Clear();
		scan++;
		scanning = false;
	}

	internal static void ResetAll() {
		allowDuplicates = false;
		defaults.Clear();
		changed.Clear();
		axes.Clear();
		scan++;
		scanning = false;
		scanner = null;
	}

	private static string[] Bindings(string name) {
		string[] bindings;
		if (!defaults.TryGetValue(name, out bindings)) bindings = new string[2];
		string[] own;
		if (!changed.TryGetValue(name, out own)) return bindings;
		return new string[] { own[0] ?? bindings[0], own[1] ?? bindings[1] };
	}

	private static IEnumerator Scan(int number, string name, int slot) {
		while (true) {
			yield return null;
			if (number != scan) yield break;
			foreach (string pressed in Input.PressedThisFrame) {
				Bind(name, slot, pressed);
				scan++;
				scanning = false;
				yield break;
			}
		}
	}

	private static void Bind(string name, int slot, string binding) {
		if (!allowDuplicates) {
			foreach (string other in new List<string>(defaults.Keys)) {
				string[] bindings = Bindings(other);
				for (int i = 0; i < 2; i++)
					if (string.Equals(bindings[i], binding, System.StringComparison.OrdinalIgnoreCase)) Own(other)[i] = "";
			}
		}
		Own(name)[slot - 1] = binding;
	}

	private static string[] Own(string name) {
		string[] own;
		if (!changed.TryGetValue(name, out own)) changed[name] = own = new string[2];
		return own;
	}

	// the hidden object whose coroutine watches for the next input pressed after ChangeKey
	private class Scanner : MonoBehaviour {
	}
}
