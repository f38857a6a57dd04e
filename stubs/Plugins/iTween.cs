// Stand-in for the iTween tweening plug-in: MoveTo (x/y/z or a node path), RotateTo and ScaleTo
// really tween the target over "time" after "delay", with the ease and loop types the game names.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour {

	/// <summary>
	/// Only three ease types exist here, and a tween given no easetype runs linear; iTween offers
	/// many more curves and defaults to easeOutExpo.
	/// </summary>
	public enum EaseType { linear, easeInBounce, easeOutBounce }
	public enum LoopType { none, loop, pingPong }

	// Set by MoveTo/RotateTo/ScaleTo: "move", "rotate" or "scale".
	public string type;
	public float time = 1f;
	public float delay = 0f;
	public EaseType easeType = EaseType.linear;
	public LoopType loopType = LoopType.none;

	Hashtable args;
	bool begun, stopped, backwards;
	float waited, elapsed;
	Vector3 start, end, delta;
	Vector3[] points;
	float[] lengths;

	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable();
		// With an odd count this stub logs and keeps the whole pairs; iTween logs an error and
		// returns null.
		if (args.Length % 2 != 0)
			Debug.Log("iTween.Hash: odd number of arguments");
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }

	public static void Stop(GameObject target) {
		foreach (iTween tween in target.GetComponents<iTween>()) {
			tween.stopped = true;
			Destroy(tween);
		}
	}

	static void Launch(GameObject target, string type, Hashtable args) {
		foreach (iTween old in target.GetComponents<iTween>()) {
			if (old.type == type) {
				old.stopped = true;
				Destroy(old);
			}
		}
		iTween tween = target.AddComponent<iTween>();
		tween.type = type;
		tween.args = args;
		if (args.Contains("time")) tween.time = Convert.ToSingle(args["time"]);
		if (args.Contains("delay")) tween.delay = Convert.ToSingle(args["delay"]);
		// Only enum values are read for easetype and looptype, while iTween also accepts them as
		// strings; keys such as oncomplete are ignored here, so no completion callback fires.
		if (args["easetype"] is EaseType ease) tween.easeType = ease;
		if (args["looptype"] is LoopType loop) tween.loopType = loop;
	}

	void Update() {
		if (stopped) return;
		if (!begun) {
			waited += Time.deltaTime;
			if (waited < delay) return;
			begun = true;
			elapsed = waited - delay;
			Begin();
		} else {
			elapsed += Time.deltaTime;
		}

		if (elapsed < time) {
			Apply(elapsed / time);
			return;
		}
		if (loopType == LoopType.none || time <= 0f) {
			Apply(1f);
			if (loopType == LoopType.none) {
				stopped = true;
				Destroy(this);
			}
			return;
		}
		int rounds = Mathf.FloorToInt(elapsed / time);
		elapsed -= rounds * time;
		if (loopType == LoopType.pingPong && rounds % 2 == 1)
			backwards = !backwards;
		Apply(elapsed / time);
	}

	// Captures the start values when the delay ends.
	void Begin() {
		if (type == "move" && args["path"] is Vector3[] path && path.Length > 0) {
			List<Vector3> list = new List<Vector3>();
			if (transform.position != path[0]) list.Add(transform.position);
			list.AddRange(path);
			points = list.ToArray();
			lengths = new float[points.Length];
			for (int i = 1; i < points.Length; i++)
				lengths[i] = lengths[i - 1] + Vector3.Distance(points[i - 1], points[i]);
			return;
		}
		if (type == "move") start = transform.position;
		else if (type == "rotate") start = transform.eulerAngles;
		else start = transform.localScale;
		end = new Vector3(Value("x", start.x), Value("y", start.y), Value("z", start.z));
		delta = end - start;
		if (type == "rotate")
			delta = new Vector3(Turn(start.x, end.x), Turn(start.y, end.y), Turn(start.z, end.z));
	}

	float Value(string key, float current) {
		return args.Contains(key) ? Convert.ToSingle(args[key]) : current;
	}

	// The shortest turn from one angle to another, in degrees (-180..180).
	static float Turn(float from, float to) {
		float d = (to - from) % 360f;
		if (d > 180f) d -= 360f;
		if (d < -180f) d += 360f;
		return d;
	}

	// Puts the target at fraction p (0..1) of the tween, before easing.
	void Apply(float p) {
		if (backwards) p = 1f - p;
		float e = Ease(Mathf.Clamp01(p));
		if (points != null) {
			transform.position = PathPoint(p >= 1f ? 1f : e);
			return;
		}
		Vector3 v = p >= 1f ? end : start + delta * e;
		if (type == "move") transform.position = v;
		else if (type == "rotate") transform.eulerAngles = v;
		else transform.localScale = v;
	}

	// A point on the node polyline, evenly by length.
	Vector3 PathPoint(float f) {
		float total = lengths[lengths.Length - 1];
		if (total <= 0f || f >= 1f) return points[points.Length - 1];
		float d = Mathf.Clamp01(f) * total;
		for (int i = 1; i < points.Length; i++) {
			if (d <= lengths[i]) {
				float seg = lengths[i] - lengths[i - 1];
				float t = seg > 0f ? (d - lengths[i - 1]) / seg : 1f;
				return Vector3.LerpUnclamped(points[i - 1], points[i], t);
			}
		}
		return points[points.Length - 1];
	}

	float Ease(float t) {
		switch (easeType) {
			case EaseType.easeInBounce: return 1f - Bounce(1f - t);
			case EaseType.easeOutBounce: return Bounce(t);
			default: return t;
		}
	}

	// The ease-out bounce curve: three bounces that settle at 1.
	static float Bounce(float t) {
		if (t < 1f / 2.75f) return 7.5625f * t * t;
		if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
		if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}
}
