// Stand-in for iTween (a Unity tween plug-in): MoveTo, RotateTo, RotateBy, FadeTo and PutOnPath as the scripts call them.
// A tween runs frame by frame on an iTween component of its target; a new tween of the same kind replaces the running one.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType { linear, easeInOutQuint }

	private class Tween {
		public float time;
		public float elapsed;
		public EaseType ease;
		public string oncomplete;
		public Action<float> apply; // takes the eased fraction 0..1
	}

	private readonly Dictionary<string, Tween> tweens = new Dictionary<string, Tween>(); // readonly: a clone starts with none

	public static void MoveTo(GameObject target, Vector3 position, float time) {
		Hashtable args = new Hashtable();
		args["position"] = position;
		args["time"] = time;
		MoveTo(target, args);
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		Transform t = target.transform;
		bool local = args.ContainsKey("islocal") && (bool)args["islocal"];
		Vector3 from = local ? t.localPosition : t.position;
		Vector3 to = (Vector3)args["position"];
		Launch(target, "move", args, e => {
			Vector3 p = from + (to - from) * e;
			if (local) t.localPosition = p; else t.position = p;
		});
	}

	public static void RotateTo(GameObject target, Hashtable args) {
		Transform t = target.transform;
		Vector3 from = t.rotation.eulerAngles;
		Vector3 to = (Vector3)args["rotation"];
		Vector3 turn = new Vector3(ShortestTurn(from.x, to.x), ShortestTurn(from.y, to.y), ShortestTurn(from.z, to.z));
		Launch(target, "rotate", args, e => t.rotation = Quaternion.Euler(from + turn * e));
	}

	// amount in degrees, turned about the object's own axes
	public static void RotateBy(GameObject target, Vector3 amount, float time) {
		Transform t = target.transform;
		Hashtable args = new Hashtable();
		args["time"] = time;
		float done = 0f;
		Launch(target, "rotate", args, e => {
			t.Rotate(amount * (e - done));
			done = e;
		});
	}

	// the alpha of the colour of the object's renderer's material
	public static void FadeTo(GameObject target, Hashtable args) {
		Renderer r = target.renderer;
		if (r == null) return;
		float from = r.material.color.a;
		float to = Convert.ToSingle(args["alpha"]);
		Launch(target, "fade", args, e => {
			Color c = r.material.color;
			c.a = from + (to - from) * e;
			r.material.color = c;
		});
	}

	public static void PutOnPath(GameObject target, Transform[] path, float percent) {
		Vector3[] points = new Vector3[path.Length];
		for (int i = 0; i < path.Length; i++) points[i] = path[i].position;
		PutOnPath(target, points, percent);
	}

	// places the object that fraction of the path's length along it (0 = first point, 1 = last)
	public static void PutOnPath(GameObject target, Vector3[] path, float percent) {
		float length = 0f;
		for (int i = 1; i < path.Length; i++) length += Vector3.Distance(path[i - 1], path[i]);
		float left = Mathf.Clamp01(percent) * length;
		Vector3 p = path[0];
		for (int i = 1; i < path.Length; i++) {
			float d = Vector3.Distance(path[i - 1], path[i]);
			if (left <= d) {
				p = d > 0f ? path[i - 1] + (path[i] - path[i - 1]) * (left / d) : path[i];
				break;
			}
			left -= d;
			p = path[i];
		}
		target.transform.position = p;
	}

	private static void Launch(GameObject target, string kind, Hashtable args, Action<float> apply) {
		iTween runner = target.GetComponent<iTween>();
		if (runner == null) runner = target.AddComponent<iTween>();
		Tween tween = new Tween();
		tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		tween.ease = EaseType.linear;
		if (args["easetype"] is EaseType) tween.ease = (EaseType)args["easetype"];
		tween.oncomplete = args["oncomplete"] as string;
		tween.apply = apply;
		runner.tweens[kind] = tween;
	}

	void Update() {
		foreach (KeyValuePair<string, Tween> entry in new List<KeyValuePair<string, Tween>>(tweens)) {
			Tween tween = entry.Value;
			if (!tweens.ContainsKey(entry.Key) || tweens[entry.Key] != tween) continue; // replaced meanwhile
			tween.elapsed += Time.deltaTime;
			float f = tween.time > 0f ? Mathf.Clamp01(tween.elapsed / tween.time) : 1f;
			tween.apply(Ease(tween.ease, f));
			if (f < 1f) continue;
			tweens.Remove(entry.Key);
			if (!string.IsNullOrEmpty(tween.oncomplete)) gameObject.SendMessage(tween.oncomplete);
		}
	}

	private static float Ease(EaseType ease, float f) {
		if (ease == EaseType.easeInOutQuint) {
			if (f < 0.5f) return 16f * f * f * f * f * f;
			float g = f - 1f;
			return 1f + 16f * g * g * g * g * g;
		}
		return f;
	}

	// the turn in degrees from one angle to another the short way round (-180..180)
	private static float ShortestTurn(float from, float to) {
		float d = (to - from) % 360f;
		if (d > 180f) d -= 360f;
		if (d < -180f) d += 360f;
		return d;
	}
}
