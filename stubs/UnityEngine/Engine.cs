// Stands in for the Unity engine: the driver (not Unity's API) that loads scenes, steps frames and feeds input.
using System;
using System.Collections.Generic;

namespace UnityEngine;

/// <summary>
/// Each Step runs, in order: Start, Update, coroutines, Start again, trigger checks, queued
/// destroys and then a pending level. Unity runs its physics step and trigger messages before
/// Update, not after the coroutines as here.
/// </summary>
public static class Engine {
	// Handlers (null = nobody listens).
	public static Action<string> SceneLoaded;
	public static Action<string> LevelLoadRequested;
	public static Action Quit;
	public static Action<string> UrlOpened;
	public static Action<string, string> PrefWritten;
	public static Action<int> QualityChanged;
	public static Action<int, int, bool> ResolutionChanged;
	public static Action<string> Logged;
	// An exception thrown by a script message or coroutine; null = it propagates to the driver's caller.
	public static Action<Exception> ScriptError;

	static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
	static readonly List<GameObject> objects = new List<GameObject>();
	static readonly Dictionary<string, List<GameObject>> tagged = new Dictionary<string, List<GameObject>>();
	static readonly List<MonoBehaviour> live = new List<MonoBehaviour>();
	static readonly List<Object> toDestroy = new List<Object>();
	internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
	internal static readonly List<Collider> colliders = new List<Collider>();
	static HashSet<long> touching = new HashSet<long>(), touchingNow = new HashSet<long>();
	static MonoBehaviour[] snapshot = new MonoBehaviour[64];
	static bool objectsDestroyed;

	internal static double time;
	internal static int frame;
	internal static int building;       // > 0 while a scene builder runs: Awake waits until it returns
	internal static int makingTemplate; // > 0 while a prefab is built: objects stay out of the scene
	internal static int creatingClone;  // > 0 while Instantiate copies: no messages yet
	internal static string pendingLevel;
	static string prefsFile;

	public static bool GamepadConnected { get; set; }

	public static string PrefsFile {
		get { return prefsFile; }
		set { prefsFile = value; PlayerPrefs.Load(value); }
	}

	public static IEnumerable<GameObject> SceneObjects {
		get {
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed) yield return go;
		}
	}

	public static void Reset() {
		foreach (GameObject go in objects) MarkDestroyed(go);
		objects.Clear(); tagged.Clear(); live.Clear(); toDestroy.Clear();
		coroutines.Clear(); colliders.Clear(); touching.Clear(); scenes.Clear();
		SceneLoaded = null; LevelLoadRequested = null; Quit = null; UrlOpened = null; PrefWritten = null;
		QualityChanged = null; ResolutionChanged = null; Logged = null; ScriptError = null;
		time = 0; frame = 0; Time.deltaTime = 0f;
		building = 0; makingTemplate = 0; creatingClone = 0; pendingLevel = null;
		prefsFile = null; PlayerPrefs.Clear(); GamepadConnected = false;
		Input.Reset(); Screen.Reset(); QualitySettings.Reset(); Random.Reset();
		AudioListener.volume = 1f;
		cInput.ResetAll();
		UICamera.selectedObject = null;
	}

	// Scenes

	public static void RegisterScene(string name, Action build) { scenes[name] = build; }
	public static bool HasScene(string name) { return scenes.ContainsKey(name); }

	public static void LoadScene(string name) {
		Action build;
		if (name == null || !scenes.TryGetValue(name, out build))
			throw new ArgumentException("No scene registered under the name '" + name + "'.");
		pendingLevel = null;
		foreach (GameObject go in objects.ToArray())
			if (!go.destroyed && go.transform.parentValue == null && !go.kept) DestroyNow(go, true);
		Compact();
		int first = objects.Count;
		building++;
		try { build(); }
		finally { building--; }
		if (building == 0)
			for (int i = first; i < objects.Count; i++)
				if (objects[i].transform.parentValue == null) Activated(objects[i]);
		if (SceneLoaded != null) SceneLoaded(name);
	}

	public static GameObject Prefab(Func<GameObject> build) {
		makingTemplate++;
		try { return build(); }
		finally { makingTemplate--; }
	}

	// Input

	public static void Press(string input) { Input.Press(input); }
	public static void Release(string input) { Input.Release(input); }
	public static void Type(char c) { Input.Type(c); }
	public static void SetMouse(float x, float y) { Input.mouse = new Vector3(x, y, 0f); }

	// One frame.
	public static void Step(float deltaTime) {
		Time.deltaTime = deltaTime;
		time += deltaTime;
		frame++;
		Input.NewFrame();

		RunStarts();
		int count = Snapshot();
		for (int i = 0; i < count; i++) {
			MonoBehaviour mb = snapshot[i];
			snapshot[i] = null;
			if (mb.live && mb.started && mb.messages.Update != null) Messages.Invoke(mb, mb.messages.Update);
		}

		RunCoroutines();
		RunStarts(); // as in Unity, a script switched on during the frame starts before the physics step
		CheckTriggers();
		ProcessDestroys();
		if (pendingLevel != null) LoadScene(pendingLevel);
	}

	// Start, for the scripts that have not started (including those enabled by another's Start).
	static void RunStarts() {
		bool again = true;
		while (again) {
			again = false;
			int n = Snapshot();
			for (int i = 0; i < n; i++) {
				MonoBehaviour mb = snapshot[i];
				snapshot[i] = null;
				if (mb.started || !mb.live) continue;
				mb.started = true;
				again = true;
				Messages.Invoke(mb, mb.messages.Start);
			}
		}
	}

	static int Snapshot() {
		int n = 0;
		for (int i = 0; i < live.Count; i++) {
			MonoBehaviour mb = live[i];
			if (!mb.live) { mb.listed = false; continue; }
			live[n++] = mb;
		}
		live.RemoveRange(n, live.Count - n);
		if (snapshot.Length < n) snapshot = new MonoBehaviour[n * 2];
		live.CopyTo(snapshot);
		return n;
	}

	static void RunCoroutines() {
		int n = coroutines.Count;
		for (int i = 0; i < n; i++) {
			Coroutine co = coroutines[i];
			if (co.Ready) co.Advance();
		}
		coroutines.RemoveAll(c => c.done);
	}

	// Trigger physics: box pairs (at least one a trigger) that begin to overlap get OnTriggerEnter.
	struct Box { public Collider collider; public Vector3 min, max; }
	static readonly List<Box> boxes = new List<Box>();
	static readonly List<KeyValuePair<Collider, Collider>> entering = new List<KeyValuePair<Collider, Collider>>();
	static readonly Comparison<Box> byMinX = (a, b) => a.min.x != b.min.x ? a.min.x.CompareTo(b.min.x) : a.collider.id.CompareTo(b.collider.id);

	/// <summary>
	/// Overlapping boxes trigger here without any Rigidbody, unlike Unity, which needs a Rigidbody
	/// on one of the two colliders. Only OnTriggerEnter is ever sent, never OnTriggerStay or
	/// OnTriggerExit.
	/// </summary>
	static void CheckTriggers() {
		boxes.Clear();
		foreach (Collider c in colliders) {
			if (c.destroyed || !c.enabled || !c.gameObject.activeInHierarchy) continue;
			Box box = new Box { collider = c };
			c.GetBox(out box.min, out box.max);
			boxes.Add(box);
		}
		boxes.Sort(byMinX);
		touchingNow.Clear();
		entering.Clear();
		for (int i = 0; i < boxes.Count; i++) {
			Box a = boxes[i];
			for (int j = i + 1; j < boxes.Count && boxes[j].min.x <= a.max.x; j++) {
				Box b = boxes[j];
				if (!a.collider.isTrigger && !b.collider.isTrigger) continue;
				if (a.collider.gameObject == b.collider.gameObject) continue;
				if (b.min.y > a.max.y || a.min.y > b.max.y || b.min.z > a.max.z || a.min.z > b.max.z) continue;
				int lo = Math.Min(a.collider.id, b.collider.id), hi = Math.Max(a.collider.id, b.collider.id);
				long key = ((long)lo << 32) | (uint)hi;
				touchingNow.Add(key);
				if (!touching.Contains(key)) entering.Add(new KeyValuePair<Collider, Collider>(a.collider, b.collider));
			}
		}
		HashSet<long> t = touching; touching = touchingNow; touchingNow = t;
		foreach (var pair in entering) {
			if (pair.Key.enabled && !pair.Key.destroyed) Messages.Send(pair.Key.gameObject, "OnTriggerEnter", pair.Value);
			if (pair.Value.enabled && !pair.Value.destroyed) Messages.Send(pair.Value.gameObject, "OnTriggerEnter", pair.Key);
		}
	}

	// Registry

	internal static void Register(GameObject go) {
		go.inScene = makingTemplate == 0;
		if (go.inScene) objects.Add(go);
	}

	internal static void Retagged(GameObject go, string oldTag) {
		if (!go.inScene || go.destroyed) return;
		List<GameObject> list;
		if (tagged.TryGetValue(oldTag, out list)) list.Remove(go);
		AddTagged(go);
	}

	static void AddTagged(GameObject go) {
		if (go.tag == "Untagged") return;
		List<GameObject> list;
		if (!tagged.TryGetValue(go.tag, out list)) { list = new List<GameObject>(); tagged[go.tag] = list; }
		list.Add(go);
	}

	internal static List<GameObject> Tagged(string tag) {
		List<GameObject> list;
		return tagged.TryGetValue(tag, out list) ? list : null;
	}

	// Lifecycle

	static bool Deferred(GameObject go) { return !go.inScene || go.destroyed || building > 0 || creatingClone > 0; }

	internal static void ComponentAdded(Component c) {
		if (!Deferred(c.gameObject) && c.gameObject.activeInHierarchy) Activate(c);
	}

	static void Activate(Component c) {
		MonoBehaviour mb = c as MonoBehaviour;
		if (mb != null) Wake(mb);
		else c.Activated();
	}

	static void Wake(MonoBehaviour mb) {
		if (!mb.awoken && !mb.destroyed) {
			mb.awoken = true;
			Messages.Invoke(mb, mb.messages.Awake);
		}
		RefreshLive(mb);
	}

	// The object has just become active in the hierarchy: Awake/OnEnable its scripts and its active children's.
	internal static void Activated(GameObject go) {
		if (Deferred(go) || !go.activeInHierarchy) return;
		foreach (Component c in go.components.ToArray()) {
			if (!go.activeInHierarchy) break;
			if (!c.destroyed) Activate(c);
		}
		foreach (Transform child in go.transform.children.ToArray())
			if (child.gameObject.activeSelf) Activated(child.gameObject);
	}

	// The object has just become inactive in the hierarchy: OnDisable its scripts, stop their coroutines.
	internal static void Deactivated(GameObject go) {
		if (!go.inScene || go.destroyed) return;
		foreach (Component c in go.components.ToArray()) {
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) continue;
			mb.StopAllCoroutines();
			RefreshLive(mb);
		}
		foreach (Transform child in go.transform.children.ToArray())
			if (child.gameObject.activeSelf) Deactivated(child.gameObject);
	}

	internal static void RefreshLive(MonoBehaviour mb) {
		GameObject go = mb.gameObject;
		bool should = mb.awoken && !mb.destroyed && mb.enabled && go.inScene && !go.destroyed && go.activeInHierarchy;
		if (should == mb.live) return;
		mb.live = should;
		if (should) {
			if (!mb.listed) { mb.listed = true; live.Add(mb); }
			Messages.Invoke(mb, mb.messages.OnEnable);
		}
		else Messages.Invoke(mb, mb.messages.OnDisable);
	}

	// Destroying

	internal static void QueueDestroy(Object obj) {
		GameObject go = obj as GameObject;
		if (go != null) { if (go.pendingDestroy) return; go.pendingDestroy = true; }
		toDestroy.Add(obj);
	}

	static void ProcessDestroys() {
		while (toDestroy.Count > 0) {
			Object[] batch = toDestroy.ToArray();
			toDestroy.Clear();
			foreach (Object obj in batch) DestroyNow(obj, true);
		}
		Compact();
	}

	internal static void DestroyNow(Object obj, bool messages) {
		if (ReferenceEquals(obj, null) || obj.destroyed) return;
		GameObject go = obj as GameObject;
		if (go != null) {
			DestroyTree(go, messages);
			go.transform.Detach();
			return;
		}
		Component c = obj as Component;
		if (c == null) { obj.destroyed = true; return; }
		if (c is Transform) { DestroyNow(c.gameObject, messages); return; }
		DestroyComponent(c, messages);
		c.gameObject.components.Remove(c);
	}

	static void DestroyTree(GameObject go, bool messages) {
		foreach (Transform child in go.transform.children.ToArray()) DestroyTree(child.gameObject, messages);
		foreach (Component c in go.components.ToArray()) DestroyComponent(c, messages);
		go.destroyed = true;
		objectsDestroyed = true;
	}

	static void DestroyComponent(Component c, bool messages) {
		if (c.destroyed) return;
		MonoBehaviour mb = c as MonoBehaviour;
		if (mb != null) {
			mb.StopAllCoroutines();
			bool wasLive = mb.live, wasAwake = mb.awoken;
			mb.live = false;
			if (messages && wasLive) Messages.Invoke(mb, mb.messages.OnDisable);
			if (messages && wasAwake) Messages.Invoke(mb, mb.messages.OnDestroy);
			mb.StopAllCoroutines();
		}
		c.destroyed = true;
		if (c is Collider) objectsDestroyed = true;
	}

	static void MarkDestroyed(GameObject go) {
		foreach (Component c in go.components) {
			c.destroyed = true;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null) { mb.live = false; mb.listed = false; }
		}
		go.destroyed = true;
	}

	// Drops destroyed objects from the registry, the tag index and the colliders.
	static void Compact() {
		if (!objectsDestroyed) return;
		objectsDestroyed = false;
		objects.RemoveAll(go => go.destroyed);
		foreach (List<GameObject> list in tagged.Values) list.RemoveAll(go => go.destroyed);
		colliders.RemoveAll(c => c.destroyed);
	}
}
