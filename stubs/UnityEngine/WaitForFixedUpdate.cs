// Stands in for the Unity engine: WaitForFixedUpdate, a coroutine's wait for the next step.

namespace UnityEngine;

public sealed class WaitForFixedUpdate : YieldInstruction { }
