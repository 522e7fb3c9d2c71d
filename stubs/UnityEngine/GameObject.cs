// Stands in for the Unity engine: GameObject (components, activation, tags, messages).
using System;
using System.Collections.Generic;

namespace UnityEngine;

public sealed class GameObject : Object {
	internal readonly List<Component> components = new List<Component>();
	internal bool inScene;   // false for prefab templates
	internal bool kept;      // DontDestroyOnLoad
	internal bool pendingDestroy;
	internal bool activeSelfValue = true;
	string tagValue = "Untagged";
	Transform transformValue;

	public GameObject() : this("New Game Object") { }

	public GameObject(string name) {
		this.name = name;
		transformValue = (Transform)AddComponentInternal(typeof(Transform), false);
		Engine.Register(this);
	}

	public Transform transform { get { return transformValue; } }
	public GameObject gameObject { get { return this; } }

	public string tag {
		get { return tagValue; }
		// Any tag name is accepted here and null becomes Untagged. Unity instead throws for a tag
		// that is not defined in its tag manager.
		set {
			string old = tagValue;
			tagValue = value ?? "Untagged";
			if (old != tagValue) Engine.Retagged(this, old);
		}
	}

	public bool activeSelf { get { return activeSelfValue; } }

	public bool activeInHierarchy {
		get {
			for (Transform t = transformValue; t != null; t = t.parentValue)
				if (!t.gameObject.activeSelfValue) return false;
			return true;
		}
	}

	public void SetActive(bool value) {
		if (activeSelfValue == value) return;
		bool wasActive = activeInHierarchy;
		activeSelfValue = value;
		if (wasActive == activeInHierarchy) return;
		if (value) Engine.Activated(this);
		else Engine.Deactivated(this);
	}

	// Components

	public T AddComponent<T>() where T : Component { return (T)AddComponentInternal(typeof(T), true); }

	internal Component AddComponentInternal(Type type, bool lifecycle) {
		if (type.IsAbstract) throw new ArgumentException("Cannot add abstract component " + type.Name);
		Component c = (Component)Activator.CreateInstance(type, true);
		c.gameObjectValue = this;
		components.Add(c);
		c.Added();
		if (lifecycle) {
			foreach (object a in type.GetCustomAttributes(typeof(RequireComponent), true)) {
				// Only the first type of each RequireComponent is added here, whereas Unity also
				// adds the second and third types it names.
				Type required = ((RequireComponent)a).m_Type0;
				if (!components.Exists(required.IsInstanceOfType)) AddComponentInternal(required, true);
			}
			Engine.ComponentAdded(c);
		}
		return c;
	}

	public T GetComponent<T>() where T : class {
		for (int i = 0; i < components.Count; i++) {
			T found = components[i] as T;
			if (found != null && !components[i].destroyed) return found;
		}
		return null;
	}

	public T GetComponentInChildren<T>() where T : class {
		if (!activeInHierarchy) return null;
		return FirstInChildren<T>(this);
	}

	static T FirstInChildren<T>(GameObject go) where T : class {
		T found = go.GetComponent<T>();
		if (found != null) return found;
		foreach (Transform child in go.transform.children)
			if (child.gameObject.activeSelfValue && !child.destroyed) {
				found = FirstInChildren<T>(child.gameObject);
				if (found != null) return found;
			}
		return null;
	}

	public T[] GetComponentsInChildren<T>() where T : class {
		var list = new List<T>();
		if (activeInHierarchy) CollectInChildren(this, list);
		return list.ToArray();
	}

	static void CollectInChildren<T>(GameObject go, List<T> list) where T : class {
		foreach (Component c in go.components)
			if (c is T && !c.destroyed) list.Add(c as T);
		foreach (Transform child in go.transform.children)
			if (child.gameObject.activeSelfValue && !child.destroyed) CollectInChildren(child.gameObject, list);
	}

	// Unity 4 shortcuts
	public Renderer renderer { get { return GetComponent<Renderer>(); } }
	public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
	public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

	// Messages

	public void SendMessage(string methodName) { Messages.Send(this, methodName, Messages.NoArgument); }
	public void SendMessage(string methodName, object value) { Messages.Send(this, methodName, value); }

	// Finding

	public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

	public static GameObject FindGameObjectWithTag(string tag) {
		GameObject[] found = FindGameObjectsWithTag(tag);
		return found.Length > 0 ? found[0] : null;
	}

	/// <summary>
	/// A tag that was never used gives an empty array here, and null from FindGameObjectWithTag.
	/// Unity throws for a tag that is not defined.
	/// </summary>
	public static GameObject[] FindGameObjectsWithTag(string tag) {
		List<GameObject> list = Engine.Tagged(tag);
		if (list == null) return new GameObject[0];
		var found = new List<GameObject>();
		for (int i = 0; i < list.Count; i++)
			if (!list[i].destroyed && list[i].activeInHierarchy) found.Add(list[i]);
		return found.ToArray();
	}
}
