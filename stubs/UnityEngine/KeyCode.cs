// Stands in for the Unity engine: KeyCode, keyboard keys and mouse buttons.

namespace UnityEngine;

// The keys the scripts name; a key's input name is its KeyCode name.
public enum KeyCode { Return = 13, Escape = 27, Space = 32, Mouse0 = 323, Mouse1 = 324 }
