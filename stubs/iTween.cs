// Stand-in for the iTween tweening plugin (and its iTweenPath type): MoveTo, MoveBy, ScaleTo and RotateBy tween for real over scaled time, one iTween component per tween.
using UnityEngine;
using System.Collections;

/// <summary>
/// Runs each tween as its own component that waits out its delay, then eases from the start value
/// toward the target over scaled time, stops an older tween of the same group on the same object
/// and sends oncomplete when done. It reads less than iTween does: only the x and y keys and a
/// MoveTo position given as a Vector3 count here, so z, amount, scale, Transform targets,
/// oncompleteparams and the other callbacks are ignored, where iTween uses them.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutExpo, easeInOutExpo, easeOutElastic, easeInOutBack, easeInOutSine, linear }
	public enum LoopType { none, pingPong }

	enum Kind { move, moveBy, scale, rotate }
	const float Slack = 1e-5f; // summed frame times fall a hair short of round numbers

	Kind kind;
	Hashtable args;
	bool configured, begun, killed;
	float delay, duration = 1f, speed = -1f, waited, elapsed;
	EaseType ease = EaseType.easeOutExpo;
	LoopType loop = LoopType.none;
	Vector3 from, to, rotateAmount, rotateApplied;

	/// <summary>Builds a Hashtable from key, value pairs.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.move); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, Kind.moveBy); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.scale); }
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, Kind.rotate); }

	static void Launch(GameObject target, Hashtable args, Kind kind)
	{
		if (target == null) return;
		Hashtable h = new Hashtable();
		if (args != null) foreach (DictionaryEntry e in args) if (e.Key != null) h[e.Key.ToString().ToLowerInvariant()] = e.Value;
		iTween tw = target.AddComponent<iTween>();
		tw.kind = kind;
		tw.args = h;
		if (h.Contains("time")) tw.duration = Num(h["time"]);
		if (h.Contains("delay")) tw.delay = Num(h["delay"]);
		if (h.Contains("speed")) tw.speed = Num(h["speed"]);
		if (h.Contains("easetype")) tw.ease = Parse(h["easetype"], EaseType.easeOutExpo);
		if (h.Contains("looptype")) tw.loop = Parse(h["looptype"], LoopType.none);
		tw.configured = true;
	}

	static float Num(object o) { return System.Convert.ToSingle(o, System.Globalization.CultureInfo.InvariantCulture); }

	static T Parse<T>(object o, T fallback) where T : struct
	{
		if (o is T) return (T)o;
		T r;
		return o != null && System.Enum.TryParse(o.ToString(), true, out r) ? r : fallback;
	}

	float? Get(string key) { return args.Contains(key) ? Num(args[key]) : (float?)null; }

	Vector3 Components(Vector3 start, string whole)
	{
		Vector3 v = whole != null && args[whole] is Vector3 ? (Vector3)args[whole] : start;
		v.x = Get("x") ?? v.x; v.y = Get("y") ?? v.y;
		return v;
	}

	void Begin()
	{
		begun = true;
		foreach (iTween other in GetComponents<iTween>())
			if (other != this && other.begun && !other.killed && Group(other.kind) == Group(kind)) { other.killed = true; Destroy(other); }
		switch (kind)
		{
			case Kind.move: from = transform.position; to = Components(from, "position"); break;
			case Kind.moveBy: from = transform.position; to = from + transform.TransformDirection(Components(Vector3.zero, null)); break;
			case Kind.scale: from = transform.localScale; to = Components(from, null); break;
			case Kind.rotate: rotateAmount = Components(Vector3.zero, null) * 360f; rotateApplied = Vector3.zero; break;
		}
		if (speed > 0f) duration = (kind == Kind.rotate ? rotateAmount.magnitude : (to - from).magnitude) / speed;
	}

	static int Group(Kind k) { return k == Kind.moveBy ? (int)Kind.move : (int)k; }

	void Update()
	{
		if (!configured || killed) return;
		float dt = Time.deltaTime;
		if (!begun)
		{
			waited += dt;
			if (waited < delay - Slack) return;
			dt = System.Math.Max(0f, waited - delay);
			Begin();
		}
		if (duration <= 0f) { Complete(); return; }
		elapsed += dt;
		switch (loop)
		{
			case LoopType.none:
				if (elapsed >= duration - Slack) Complete(); else Apply(elapsed / duration);
				break;
			case LoopType.pingPong:
				elapsed %= 2f * duration;
				Apply(elapsed <= duration ? elapsed / duration : 2f - elapsed / duration);
				break;
		}
	}

	void Apply(float t)
	{
		float e = Ease(ease, t);
		switch (kind)
		{
			case Kind.move: case Kind.moveBy: transform.position = from + (to - from) * e; break;
			case Kind.scale: transform.localScale = from + (to - from) * e; break;
			case Kind.rotate:
				Vector3 d = rotateAmount * e - rotateApplied;
				transform.Rotate(d.x, d.y, d.z);
				rotateApplied += d;
				break;
		}
	}

	void Complete()
	{
		Apply(1f);
		killed = true;
		if (args.Contains("oncomplete") && args["oncomplete"] != null)
		{
			string method = args["oncomplete"].ToString();
			GameObject receiver = args["oncompletetarget"] as GameObject;
			(receiver != null ? receiver : gameObject).SendMessage(method, SendMessageOptions.DontRequireReceiver);
		}
		Destroy(this);
	}

	/// <summary>Penner's easing curves on a normalised time t in [0, 1]; 0 maps to 0 and 1 to 1.</summary>
	static float Ease(EaseType type, float t)
	{
		const float PI = 3.14159265f;
		switch (type)
		{
			case EaseType.linear: return t;
			case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - System.MathF.Pow(2f, -10f * t);
			case EaseType.easeInOutExpo:
				if (t <= 0f) return 0f;
				if (t >= 1f) return 1f;
				return t < 0.5f ? 0.5f * System.MathF.Pow(2f, 20f * t - 10f) : 0.5f * (2f - System.MathF.Pow(2f, -20f * t + 10f));
			case EaseType.easeOutElastic:
			{
				if (t <= 0f) return 0f;
				if (t >= 1f) return 1f;
				const float p = 0.3f, s = p / 4f;
				return System.MathF.Pow(2f, -10f * t) * System.MathF.Sin((t - s) * (2f * PI) / p) + 1f;
			}
			case EaseType.easeInOutBack:
			{
				const float s = 1.70158f * 1.525f;
				t *= 2f;
				if (t < 1f) return 0.5f * (t * t * ((s + 1f) * t - s));
				t -= 2f;
				return 0.5f * (t * t * ((s + 1f) * t + s) + 2f);
			}
			case EaseType.easeInOutSine: return -0.5f * (System.MathF.Cos(PI * t) - 1f);
		}
		return t;
	}
}

/// <summary>Only a type: Area.cs keeps an array of paths but nothing reads them.</summary>
public class iTweenPath : MonoBehaviour { }
