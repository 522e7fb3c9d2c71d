// Stands in for the Unity engine: UnityEngine.Object (null on destroy, Instantiate, Destroy, DontDestroyOnLoad).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class Object {
	static int nextId;
	internal readonly int id = ++nextId;
	internal bool destroyed;
	string objectName = "";

	public virtual string name { get { return objectName; } set { objectName = value; } }

	static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

	public static bool operator ==(Object a, Object b) {
		bool aNull = IsNull(a), bNull = IsNull(b);
		if (aNull || bNull) return aNull && bNull;
		return ReferenceEquals(a, b);
	}

	public static bool operator !=(Object a, Object b) { return !(a == b); }

	public override bool Equals(object other) {
		return other == null ? IsNull(this) : ReferenceEquals(this, other);
	}

	public override int GetHashCode() { return id; }

	public override string ToString() { return name + " (" + GetType().Name + ")"; }

	// Destroying

	public static void Destroy(Object obj) {
		if (IsNull(obj)) return;
		Engine.QueueDestroy(obj);
	}

	// The scripts keep GameObjects only.
	public static void DontDestroyOnLoad(Object obj) {
		// Only a GameObject is taken here, and its root is kept. Unity also takes components, and
		// for a non-root object it warns and keeps nothing.
		Transform root = ((GameObject)obj).transform;
		while (root.parentValue != null) root = root.parentValue;
		root.gameObject.kept = true;
	}

	public static T FindObjectOfType<T>() where T : Object {
		foreach (GameObject go in Engine.SceneObjects)
			if (go.activeInHierarchy) {
				T found = go.GetComponent<T>();
				if (found != null) return found;
			}
		return null;
	}

	// Instantiating

	// The scripts instantiate GameObjects only.
	public static Object Instantiate(Object original) {
		if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
		// A component passed here fails the cast to GameObject. Unity instead clones the
		// component's whole GameObject and returns the copied component.
		GameObject sourceRoot = (GameObject)original;

		var map = new Dictionary<Object, Object>();
		var pairs = new List<KeyValuePair<Component, Component>>();
		Engine.creatingClone++;
		GameObject cloneRoot;
		try {
			cloneRoot = CloneHierarchy(sourceRoot, null, map, pairs);
			cloneRoot.name = sourceRoot.name + "(Clone)";
			Transform src = sourceRoot.transform, dst = cloneRoot.transform;
			dst.SetLocal(src.position, src.rotation, src.localScale);
			foreach (var pair in pairs) CopyFields(pair.Key, pair.Value, map);
		}
		finally { Engine.creatingClone--; }
		Engine.Activated(cloneRoot);
		return cloneRoot;
	}

	static GameObject CloneHierarchy(GameObject source, Transform parent, Dictionary<Object, Object> map,
			List<KeyValuePair<Component, Component>> pairs) {
		GameObject clone = new GameObject(source.name);
		clone.activeSelfValue = source.activeSelfValue;
		clone.tag = source.tag;
		map[source] = clone;
		Transform st = source.transform, ct = clone.transform;
		map[st] = ct;
		if (parent != null) ct.AttachTo(parent);
		ct.SetLocal(st.localPosition, st.localRotation, st.localScale);
		foreach (Component c in source.components) {
			if (c is Transform || c.destroyed) continue;
			Component copy = clone.AddComponentInternal(c.GetType(), false);
			map[c] = copy;
			pairs.Add(new KeyValuePair<Component, Component>(c, copy));
		}
		foreach (Transform child in st.children.ToArray())
			if (!child.destroyed) CloneHierarchy(child.gameObject, ct, map, pairs);
		return clone;
	}

	// Field copying with Unity's serialization rules: game scripts copy public fields,
	// the stand-in's own components (this assembly) copy all of their state but readonly fields.
	static readonly Dictionary<Type, FieldInfo[]> copyFields = new Dictionary<Type, FieldInfo[]>();

	static FieldInfo[] FieldsToCopy(Type type) {
		FieldInfo[] result;
		if (copyFields.TryGetValue(type, out result)) return result;
		var list = new List<FieldInfo>();
		for (Type t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != null; t = t.BaseType) {
			bool standIn = t.Assembly == typeof(Object).Assembly;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
				if (!f.IsInitOnly && (standIn || (f.IsPublic && Serializable(f.FieldType)))) list.Add(f);
			}
		}
		result = list.ToArray();
		copyFields[type] = result;
		return result;
	}

	/// <summary>
	/// Unlike Unity, private fields marked SerializeField and game-script [Serializable] classes
	/// are not copied, while public fields marked NonSerialized are.
	/// </summary>
	static bool Serializable(Type t) {
		if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
		if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
		if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
		return t.IsValueType && t.Assembly == typeof(Object).Assembly; // Vector3, Color...
	}

	static void CopyFields(Component from, Component to, Dictionary<Object, Object> map) {
		foreach (FieldInfo f in FieldsToCopy(from.GetType()))
			f.SetValue(to, CopyValue(f.GetValue(from), map));
		to.CopiedFrom(from);
	}

	static object CopyValue(object value, Dictionary<Object, Object> map) {
		if (value == null) return null;
		Object o = value as Object;
		if (o != null) {
			Object mapped;
			return map.TryGetValue(o, out mapped) ? mapped : o;
		}
		Array array = value as Array;
		if (array != null) {
			Array copy = (Array)array.Clone();
			Type element = array.GetType().GetElementType();
			if (!element.IsPrimitive && !element.IsEnum && element != typeof(string))
				for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(copy.GetValue(i), map), i);
			return copy;
		}
		IList list = value as IList;
		if (list != null && value.GetType().IsGenericType) {
			IList copy = (IList)Activator.CreateInstance(value.GetType());
			foreach (object item in list) copy.Add(CopyValue(item, map));
			return copy;
		}
		return value;
	}
}
