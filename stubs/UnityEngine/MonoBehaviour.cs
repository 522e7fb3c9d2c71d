// Stands in for the Unity engine: MonoBehaviour, the base of the game's scripts (messages, coroutines).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public class MonoBehaviour : Behaviour {
	internal bool awoken, started, live, listed;
	internal Messages.Table messages;
	internal List<Coroutine> coroutines;

	internal override void Added() { messages = Messages.For(GetType()); }

	public Coroutine StartCoroutine(IEnumerator routine) {
		if (routine == null) throw new ArgumentNullException("routine");
		var co = new Coroutine(this, routine);
		// Unity logs this as an error and returns null; this stub logs it plainly and returns a
		// finished Coroutine.
		if (!gameObjectValue.activeInHierarchy || destroyed) {
			Debug.Log("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
			co.done = true;
			return co;
		}
		if (coroutines == null) coroutines = new List<Coroutine>();
		coroutines.Add(co);
		Engine.coroutines.Add(co);
		co.Advance();
		return co;
	}

	public void StopAllCoroutines() {
		if (coroutines == null) return;
		foreach (Coroutine co in coroutines.ToArray()) co.Stop();
		coroutines.Clear();
	}
}
