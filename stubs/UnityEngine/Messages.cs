// Stands in for the Unity engine: message dispatch (Awake, Update, SendMessage...) to the scripts' methods by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

// Unity's messages: found by name through the class hierarchy (most derived wins), public or private.
internal static class Messages {
	internal static readonly object NoArgument = new object();
	static readonly Dictionary<Type, Table> tables = new Dictionary<Type, Table>();

	internal sealed class Handler {
		internal readonly MethodInfo method;
		internal readonly Type parameter; // null when the method takes none
		internal Handler(MethodInfo m) {
			method = m;
			ParameterInfo[] p = m.GetParameters();
			parameter = p.Length == 1 ? p[0].ParameterType : null;
		}
	}

	internal sealed class Table {
		readonly Type type;
		readonly Dictionary<string, Handler[]> methods = new Dictionary<string, Handler[]>();
		internal readonly Handler Awake, OnEnable, Start, Update, OnDisable, OnDestroy;

		internal Table(Type type) {
			this.type = type;
			Awake = Find("Awake", false); OnEnable = Find("OnEnable", false); Start = Find("Start", false);
			Update = Find("Update", false); OnDisable = Find("OnDisable", false); OnDestroy = Find("OnDestroy", false);
		}

		Handler[] Named(string name) {
			Handler[] found;
			if (methods.TryGetValue(name, out found)) return found;
			found = new Handler[0];
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				var list = new List<Handler>();
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && !m.ContainsGenericParameters && m.GetParameters().Length <= 1) list.Add(new Handler(m));
				if (list.Count > 0) { found = list.ToArray(); break; }
			}
			methods[name] = found;
			return found;
		}

		// The method to call with (or without) an argument; one without parameters also takes a message with one.
		internal Handler Find(string name, bool withArgument) {
			Handler best = null;
			foreach (Handler h in Named(name)) {
				if ((h.parameter != null) == withArgument) return h;
				if (h.parameter == null) best = h;
			}
			return best;
		}
	}

	internal static Table For(Type type) {
		Table table;
		if (!tables.TryGetValue(type, out table)) { table = new Table(type); tables[type] = table; }
		return table;
	}

	// Calls a message on one script; a message that returns an IEnumerator runs as a coroutine.
	internal static void Invoke(MonoBehaviour target, Handler h, object argument = null) {
		if (h == null) return;
		object[] args = null;
		if (h.parameter != null) {
			object value = argument == NoArgument ? null : argument;
			if (value != null && !h.parameter.IsInstanceOfType(value) && value is IConvertible && typeof(IConvertible).IsAssignableFrom(h.parameter))
				value = Convert.ChangeType(value, h.parameter, System.Globalization.CultureInfo.InvariantCulture);
			args = new object[] { value };
		}
		object result = null;
		try { result = h.method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null); }
		catch (Exception e) when (Engine.ScriptError != null) { Engine.ScriptError(e); return; }
		IEnumerator routine = result as IEnumerator;
		if (routine != null) target.StartCoroutine(routine);
	}

	// SendMessage: every script of an active object that has the method.
	internal static void Send(GameObject go, string name, object argument) {
		if (go.destroyed || !go.activeInHierarchy) return;
		bool withArgument = argument != NoArgument;
		foreach (Component c in go.components.ToArray()) {
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.destroyed) continue;
			// Unity's SendMessage by default logs an error when no script on the object has the
			// method. This stub skips such objects and logs nothing.
			Handler h = mb.messages.Find(name, withArgument);
			if (h != null) Invoke(mb, h, argument);
		}
	}
}
