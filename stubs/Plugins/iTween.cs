// Replacement for the iTween tween plugin, written from the game's calls: each call adds a tween
// component to its target that advances with scaled time (keys, ease types and loop types that the
// game uses only).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInSine, easeOutBack, spring }

	enum Kind { Move, Rotate, Scale, Punch, Audio, Value }

	Kind kind;
	Hashtable args;
	bool from, running, stopped, backwards;
	float time, delay, elapsed;
	EaseType ease;
	string loop;
	bool islocal;
	Vector3 start, end;
	Vector3[] path;
	AudioSource audioSource;

	public static Hashtable Hash(params object[] args)
	{
		var h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Move, false);
	public static void MoveFrom(GameObject target, Hashtable args) => Launch(target, args, Kind.Move, true);
	public static void RotateTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Rotate, false);
	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Scale, false);
	public static void ScaleFrom(GameObject target, Hashtable args) => Launch(target, args, Kind.Scale, true);
	public static void PunchScale(GameObject target, Hashtable args) => Launch(target, args, Kind.Punch, false);
	public static void AudioTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Audio, false);
	public static void ValueTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Value, false);

	public static void Stop(GameObject target)
	{
		foreach (var t in target.GetComponents<iTween>()) t.Finish();
	}

	static void Launch(GameObject target, Hashtable args, Kind kind, bool from)
	{
		var t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = args;
		t.from = from;
		t.time = t.Get("time", 1);
		t.delay = t.Get("delay", 0);
		t.islocal = args["islocal"] is bool b && b;
		t.loop = (args["looptype"]?.ToString() ?? "none").ToLowerInvariant();
		// A missing or unknown easetype leaves linear here, where iTween defaults to easeOutExpo
		// and supports many more curves.
		Enum.TryParse(args["easetype"]?.ToString(), true, out t.ease);
	}

	float Get(string key, float fallback) => args[key] == null ? fallback : Convert.ToSingle(args[key]);

	Vector3 Axes(Vector3 keep)
	{
		Vector3 v = args["position"] is Vector3 w ? w : keep;
		return new Vector3(Get("x", v.x), Get("y", v.y), Get("z", v.z));
	}

	void Finish()
	{
		stopped = true;
		Destroy(this);
	}

	void Begin()
	{
		running = true;
		foreach (var other in gameObject.GetComponents<iTween>())
			if (other != this && other.running && !other.stopped && other.kind == kind) other.Finish();
		switch (kind)
		{
			case Kind.Move:
				start = islocal ? transform.localPosition : transform.position;
				if (args["path"] is Vector3[] nodes)
				{
					path = new Vector3[nodes.Length + 1];
					path[0] = start;
					nodes.CopyTo(path, 1);
				}
				else end = Axes(start);
				break;
			case Kind.Rotate:
				start = islocal ? transform.localEulerAngles : transform.eulerAngles;
				Vector3 aim = Axes(start);
				end = new Vector3(start.x + Turn(start.x, aim.x), start.y + Turn(start.y, aim.y), start.z + Turn(start.z, aim.z));
				break;
			case Kind.Scale:
				start = transform.localScale;
				end = Axes(start);
				break;
			case Kind.Punch:
				start = transform.localScale;
				end = new Vector3(Get("x", 0), Get("y", 0), Get("z", 0));
				break;
			case Kind.Audio:
				audioSource = args["audiosource"] as AudioSource ?? GetComponent<AudioSource>();
				start = new Vector3(audioSource.volume, 0, 0);
				end = new Vector3(Get("volume", audioSource.volume), 0, 0);
				break;
			case Kind.Value:
				start = new Vector3(Get("from", 0), 0, 0);
				end = new Vector3(Get("to", 0), 0, 0);
				break;
		}
		if (from) { Vector3 s = start; start = end; end = s; }
	}

	static float Turn(float from, float to) => Mathf.LerpAngle(from, to, 1) - from;

	void Update()
	{
		if (stopped) return;
		elapsed += Time.deltaTime;
		if (!running)
		{
			if (elapsed < delay) return;
			elapsed -= delay;
			Begin();
		}
		float p = time <= 0 ? 1 : Math.Min(1, elapsed / time);
		Apply(backwards ? 1 - p : p);
		if (p < 1) return;
		// Only pingpong repeats here; a "loop" looptype ends after one pass, where iTween restarts
		// it.
		if (loop == "pingpong")
		{
			elapsed = 0;
			backwards = !backwards;
			return;
		}
		Finish();
		if (args["oncomplete"] is string done)
			(args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(done, args["oncompleteparams"]);
	}

	void Apply(float p)
	{
		float e = Ease(p);
		Vector3 v = start + (end - start) * e;
		switch (kind)
		{
			case Kind.Move:
				if (path != null)
				{
					float f = Mathf.Clamp01(e) * (path.Length - 1);
					int i = Math.Min((int)f, path.Length - 2);
					v = path[i] + (path[i + 1] - path[i]) * (f - i);
				}
				if (islocal) transform.localPosition = v; else transform.position = v;
				break;
			case Kind.Rotate:
				if (islocal) transform.localEulerAngles = v; else transform.eulerAngles = v;
				break;
			case Kind.Scale:
				transform.localScale = v;
				break;
			case Kind.Punch:
				// Punch here is one sine arc out and back to the start scale, where iTween's punch
				// oscillates and dies away.
				transform.localScale = start + end * (float)Math.Sin(p * Math.PI);
				break;
			case Kind.Audio:
				audioSource.volume = v.x;
				break;
			case Kind.Value:
				if (args["onupdate"] is string update)
					SendMessage(update, v.x);
				break;
		}
	}

	float Ease(float p)
	{
		switch (ease)
		{
			case EaseType.easeInSine: return 1 - (float)Math.Cos(p * Math.PI / 2);
			case EaseType.easeOutBack: { float q = p - 1; return q * q * (2.7f * q + 1.7f) + 1; }
			case EaseType.spring: return 1 - (float)(Math.Cos(p * Math.PI * 2.5) * Math.Pow(1 - p, 2));
			default: return p;
		}
	}
}
