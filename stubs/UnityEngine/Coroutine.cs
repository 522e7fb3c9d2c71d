// Stands in for the Unity engine: Coroutine, a script's IEnumerator stepped once a frame until what it yielded is done.
using System;
using System.Collections;

namespace UnityEngine;

public sealed class Coroutine : YieldInstruction {
	internal readonly MonoBehaviour owner;
	internal readonly IEnumerator routine;
	internal bool done;
	object waitingFor;
	Coroutine waiter; // the coroutine that yielded this one: it resumes as soon as this one ends
	double resumeAt;
	int steppedFrame;

	internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

	internal void Stop() {
		done = true;
		if (owner.coroutines != null) owner.coroutines.Remove(this);
	}

	internal bool Ready {
		get {
			if (done || steppedFrame >= Engine.frame) return false;
			if (waitingFor == null) return true;
			WaitForSeconds wait = waitingFor as WaitForSeconds;
			if (wait != null) return Engine.time >= resumeAt - 1e-5;
			Coroutine co = waitingFor as Coroutine;
			if (co != null) return co.done;
			return true;
		}
	}

	internal void Advance() {
		steppedFrame = Engine.frame;
		bool more;
		try { more = routine.MoveNext(); }
		catch (Exception e) when (Engine.ScriptError != null) { Engine.ScriptError(e); more = false; }
		if (done) return;
		if (!more) {
			Stop();
			if (waiter != null && !waiter.done && waiter.waitingFor == this) waiter.Advance();
			return;
		}
		waitingFor = routine.Current;
		WaitForSeconds wait = waitingFor as WaitForSeconds;
		if (wait != null) resumeAt = Engine.time + wait.seconds;
		IEnumerator nested = waitingFor as IEnumerator;
		if (nested != null) waitingFor = owner.StartCoroutine(nested);
		Coroutine inner = waitingFor as Coroutine;
		if (inner != null) inner.waiter = this;
	}
}
