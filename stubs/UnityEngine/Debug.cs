// Stands in for the Unity engine: Debug, logging to the driver.

namespace UnityEngine;

public static class Debug {
	public static void Log(object message) { if (Engine.Logged != null) Engine.Logged(message == null ? "Null" : message.ToString()); }
}
