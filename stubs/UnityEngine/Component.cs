// Stands in for the Unity engine: Component, the base of everything attached to a GameObject.

namespace UnityEngine;

public class Component : Object {
	internal GameObject gameObjectValue;

	public GameObject gameObject { get { return gameObjectValue; } }
	public Transform transform { get { return gameObjectValue.transform; } }
	public override string name { get { return gameObjectValue.name; } set { gameObjectValue.name = value; } }
	public string tag { get { return gameObjectValue.tag; } }

	public T GetComponent<T>() where T : class { return gameObjectValue.GetComponent<T>(); }
	public T GetComponentInChildren<T>() where T : class { return gameObjectValue.GetComponentInChildren<T>(); }

	public Renderer renderer { get { return gameObjectValue.renderer; } }
	public AudioSource audio { get { return gameObjectValue.audio; } }
	public ParticleSystem particleSystem { get { return gameObjectValue.particleSystem; } }
	public ParticleEmitter particleEmitter { get { return gameObjectValue.particleEmitter; } }
	public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }


	internal virtual void Added() { }                       // just attached to its GameObject
	internal virtual void CopiedFrom(Component original) { } // Instantiate: engine-held state besides fields
	internal virtual void Activated() { }                    // its object has just become active in the scene
}
