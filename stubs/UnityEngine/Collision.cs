// Stands in for the Unity engine: Collision, what a collision message carries (nothing).

namespace UnityEngine;

public class Collision { }
