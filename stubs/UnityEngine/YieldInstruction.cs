// Stands in for the Unity engine: YieldInstruction, the base of what a coroutine can yield.

namespace UnityEngine;

public class YieldInstruction { }
