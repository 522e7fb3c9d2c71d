// Stands in for the Unity engine: Space, the frame a Transform moves and rotates in.

namespace UnityEngine;

public enum Space { World, Self }
