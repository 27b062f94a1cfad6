// Stand-in for the iTween tweening library: Hashtable-driven tweens that run as iTween components on the target GameObject, frame by frame on Time.deltaTime.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each call adds one iTween component to the target. It waits "delay" seconds, then runs "time"
/// seconds with the "easetype" curve, once or by "looptype", and removes itself when done. Callbacks
/// ("onstart", "onupdate", "oncomplete") are sent by name with GameObject.SendMessage to their
/// "...target" (default: the tweened object) with their "...params". Keys are case-insensitive, and
/// the numeric settings (time, delay, x/y/z, from/to, amount, pitch, volume) may be int, float or double.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		easeInQuad,
		easeOutQuad,
		easeInCubic,
		easeInOutCubic,
		easeOutExpo,
		easeInOutExpo,
		linear,
		easeOutBack,
		easeInOutBack,
		easeOutElastic,
	}

	public enum LoopType
	{
		none,
		loop,
		pingPong,
	}

	private enum Kind
	{
		Value,
		Move,
		Scale,
		Rotate,
		Shake,
		Stab,
		CameraFade,
	}

	private const EaseType DefaultEase = EaseType.easeOutExpo;
	private const float DefaultTime = 1f;
	private const string CameraFadeName = "iTween Camera Fade";

	// Keys whose numbers are read as floats; any other value (the callbacks' params) is passed on as given.
	private static readonly HashSet<string> NumberKeys = new HashSet<string>
	{
		"time", "delay", "x", "y", "z", "amount", "pitch", "volume", "from", "to",
	};

	// The object CameraFadeAdd made, and how opaque it is (0 clear .. 1 covering). Nothing is drawn
	// here, so the amount is only state that CameraFadeTo tweens.
	private static GameObject cameraFade;
	private static float cameraFadeAmount;

	// What this tween does.
	private Kind kind;
	private Dictionary<string, object> args;
	private float time;
	private float delay;
	private EaseType easeType;
	private LoopType loopType;
	private bool isLocal;

	// Where it is.
	private float waited;
	private float running;
	private bool begun;
	private bool reverse;
	private bool stopped;

	// Values: vectors for Move/Scale/Rotate/Shake, floats or Vector2s for Value, floats for CameraFade.
	private Vector3 startVector;
	private Vector3 endVector;
	private bool endPreset;
	private bool valueIsVector2;
	private Vector2 startValue;
	private Vector2 endValue;
	private object currentValue;

	// ---- the calls ----

	/// <summary>Builds the argument table from key/value pairs.</summary>
	public static Hashtable Hash(params object[] args)
	{
		if (args.Length % 2 != 0)
		{
			Debug.LogError("iTween.Hash: the arguments must be key/value pairs, but there are " + args.Length + ".");
			return null;
		}
		Hashtable table = new Hashtable(args.Length / 2);
		for (int i = 0; i < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>Sends a value going from "from" to "to" (floats or Vector2s) to the "onupdate" method each frame.</summary>
	public static void ValueTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Value, "ValueTo");
	}

	/// <summary>Moves the object to "x"/"y"/"z" (or "position"); missing axes stay. Local with "islocal".</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Move, "MoveTo");
	}

	/// <summary>Puts the object at "x"/"y"/"z" (or "position") at once and moves it back to where it was.</summary>
	public static void MoveFrom(GameObject target, Hashtable args)
	{
		Dictionary<string, object> clean = Clean(target, args, "MoveFrom");
		if (clean == null)
			return;
		bool local = GetBool(clean, "islocal", false);
		Vector3 original = local ? target.transform.localPosition : target.transform.position;
		Vector3 from = Override(original, clean);
		if (local)
			target.transform.localPosition = from;
		else
			target.transform.position = from;
		iTween tween = Add(target, clean, Kind.Move);
		if (tween != null)
		{
			tween.endVector = original;
			tween.endPreset = true;
		}
	}

	/// <summary>Scales the object (local scale) to "x"/"y"/"z"; missing axes stay.</summary>
	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Scale, "ScaleTo");
	}

	/// <summary>Turns the object by "x"/"y"/"z" whole turns (local angles with "islocal").</summary>
	public static void RotateBy(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Rotate, "RotateBy");
	}

	/// <summary>Shakes the position by up to "x"/"y"/"z", fading out over the time, and puts it back at the end.</summary>
	public static void ShakePosition(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Shake, "ShakePosition");
	}

	/// <summary>Plays "audioclip" with "volume" and "pitch" on the object's AudioSource (added if missing)
	/// after the delay; it lasts the clip's length, so "oncomplete" comes when the sound ends.</summary>
	public static void Stab(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Stab, "Stab");
	}

	/// <summary>Removes every tween on the object, running or waiting.</summary>
	public static void Stop(GameObject target)
	{
		if (target == null)
			return;
		foreach (iTween tween in target.GetComponents<iTween>())
			tween.Finish(false);
	}

	/// <summary>Creates the full-screen fade object "iTween Camera Fade", fully clear, and returns it (the
	/// existing one when it is still there). Nothing is drawn headless, so the texture and depth are not used.</summary>
	public static GameObject CameraFadeAdd(Texture2D texture, int depth)
	{
		if (cameraFade != null)
			return cameraFade;
		cameraFade = new GameObject(CameraFadeName);
		cameraFadeAmount = 0f;
		return cameraFade;
	}

	/// <summary>Fades the camera fade object to <paramref name="amount"/> (0 clear, 1 covering) over <paramref name="time"/> seconds.</summary>
	public static void CameraFadeTo(float amount, float time)
	{
		CameraFadeTo(Hash("amount", amount, "time", time));
	}

	/// <summary>Fades the camera fade object to "amount" over "time" after "delay".</summary>
	public static void CameraFadeTo(Hashtable args)
	{
		if (cameraFade == null)
		{
			Debug.LogError("iTween.CameraFadeTo: there is no camera fade object; call CameraFadeAdd first.");
			return;
		}
		Launch(cameraFade, args, Kind.CameraFade, "CameraFadeTo");
	}

	// ---- setting up ----

	private static void Launch(GameObject target, Hashtable args, Kind kind, string call)
	{
		Dictionary<string, object> clean = Clean(target, args, call);
		if (clean != null)
			Add(target, clean, kind);
	}

	/// <summary>Lower-cases the keys and turns numbers into floats; null (and a log line) when the call cannot run.</summary>
	private static Dictionary<string, object> Clean(GameObject target, Hashtable args, string call)
	{
		if (target == null)
		{
			Debug.LogError("iTween." + call + ": the target GameObject is null or destroyed.");
			return null;
		}
		if (args == null)
		{
			Debug.LogError("iTween." + call + ": the argument table is null.");
			return null;
		}
		var clean = new Dictionary<string, object>();
		foreach (DictionaryEntry entry in args)
		{
			string key = entry.Key == null ? null : entry.Key.ToString().ToLowerInvariant();
			if (key == null)
				continue;
			float number;
			clean[key] = NumberKeys.Contains(key) && TryFloat(entry.Value, out number) ? number : entry.Value;
		}
		return clean;
	}

	private static iTween Add(GameObject target, Dictionary<string, object> args, Kind kind)
	{
		iTween tween = target.AddComponent<iTween>();
		if (!tween.Setup(kind, args))
		{
			tween.Finish(false);
			return null;
		}
		return tween;
	}

	private bool Setup(Kind kind, Dictionary<string, object> args)
	{
		this.kind = kind;
		this.args = args;
		time = GetFloat(args, "time", DefaultTime);
		delay = Math.Max(0f, GetFloat(args, "delay", 0f));
		easeType = ReadEaseType(args);
		loopType = ReadLoopType(args);
		isLocal = GetBool(args, "islocal", false);

		if (kind == Kind.Value)
			return SetupValue();
		if (kind == Kind.Stab)
		{
			// Unless "time" says otherwise, the tween lasts as long as the sound.
			AudioClip clip = Get(args, "audioclip") as AudioClip;
			if (clip == null)
				Debug.LogError("iTween.Stab: no \"audioclip\" was given; nothing will play.");
			if (!args.ContainsKey("time"))
			{
				float pitch = GetFloat(args, "pitch", 1f);
				float length = clip == null ? 0f : clip.length;
				time = pitch > 0f ? length / pitch : length;
			}
		}
		return true;
	}

	private bool SetupValue()
	{
		object from = Get(args, "from");
		object to = Get(args, "to");
		if (from is Vector2 && to is Vector2)
		{
			valueIsVector2 = true;
			startValue = (Vector2)from;
			endValue = (Vector2)to;
			return true;
		}
		if (from is float && to is float)
		{
			startValue = new Vector2((float)from, 0f);
			endValue = new Vector2((float)to, 0f);
			return true;
		}
		Debug.LogError("iTween.ValueTo: \"from\" and \"to\" must both be numbers or both be Vector2s (got "
			+ TypeName(from) + " and " + TypeName(to) + ").");
		return false;
	}

	private static EaseType ReadEaseType(Dictionary<string, object> args)
	{
		object value = Get(args, "easetype");
		if (value == null)
			return DefaultEase;
		if (value is EaseType)
			return (EaseType)value;
		string name = value.ToString();
		foreach (EaseType candidate in Enum.GetValues(typeof(EaseType)))
		{
			if (candidate.ToString() == name)
				return candidate;
		}
		Debug.Log("iTween: unknown easetype \"" + name + "\"; using " + DefaultEase + ".");
		return DefaultEase;
	}

	private static LoopType ReadLoopType(Dictionary<string, object> args)
	{
		object value = Get(args, "looptype");
		if (value == null)
			return LoopType.none;
		if (value is LoopType)
			return (LoopType)value;
		string name = value.ToString();
		foreach (LoopType candidate in Enum.GetValues(typeof(LoopType)))
		{
			if (string.Equals(candidate.ToString(), name, StringComparison.OrdinalIgnoreCase))
				return candidate;
		}
		Debug.Log("iTween: unknown looptype \"" + name + "\"; using none.");
		return LoopType.none;
	}

	// ---- running ----

	private void Update()
	{
		if (stopped)
			return;
		float dt = Time.deltaTime;
		if (!begun)
		{
			waited += dt;
			if (waited < delay)
				return;
			Begin();
			if (stopped)
				return;
			running = waited - delay;
		}
		else
		{
			running += dt;
		}
		Advance();
	}

	/// <summary>The delay is over: takes the start values, replaces a running tween of the same kind,
	/// sends "onstart" and, for Stab, plays the sound.</summary>
	private void Begin()
	{
		begun = true;
		ReplaceSameKind();
		Transform t = transform;
		switch (kind)
		{
			case Kind.Move:
			case Kind.Shake:
				startVector = isLocal ? t.localPosition : t.position;
				if (kind == Kind.Move && !endPreset)
					endVector = Override(startVector, args);
				break;
			case Kind.Scale:
				startVector = t.localScale;
				endVector = Override(startVector, args);
				break;
			case Kind.Rotate:
				startVector = isLocal ? t.localEulerAngles : t.eulerAngles;
				endVector = startVector + new Vector3(GetFloat(args, "x", 0f), GetFloat(args, "y", 0f), GetFloat(args, "z", 0f)) * 360f;
				break;
			case Kind.CameraFade:
				startValue = new Vector2(cameraFadeAmount, 0f);
				endValue = new Vector2(GetFloat(args, "amount", 0f), 0f);
				break;
		}
		Callback("onstart", null);
		if (kind == Kind.Stab)
			PlaySound();
	}

	/// <summary>Only one Move (Scale, Rotate, Shake, fade) runs on an object at a time: the newest wins.</summary>
	private void ReplaceSameKind()
	{
		if (kind == Kind.Value || kind == Kind.Stab)
			return;
		foreach (iTween other in gameObject.GetComponents<iTween>())
		{
			if (other != this && other.begun && !other.stopped && other.kind == kind)
				other.Finish(false);
		}
	}

	private void Advance()
	{
		float percent = time > 0f ? running / time : 1f;
		if (percent < 1f)
		{
			Apply(reverse ? 1f - percent : percent);
			Callback("onupdate", currentValue);
			return;
		}

		// This pass is over.
		Apply(reverse ? 0f : 1f);
		Callback("onupdate", currentValue);
		switch (loopType)
		{
			case LoopType.loop:
				running = time > 0f ? running % time : 0f;
				if (kind == Kind.Stab)
					PlaySound();
				break;
			case LoopType.pingPong:
				running = time > 0f ? running % time : 0f;
				reverse = !reverse;
				break;
			default:
				Finish(true);
				break;
		}
	}

	/// <summary>Sets the tweened property to where it is at <paramref name="percent"/> (0..1) of the way.</summary>
	private void Apply(float percent)
	{
		Transform t = transform;
		switch (kind)
		{
			case Kind.Value:
			{
				Vector2 value = Lerp(startValue, endValue, Ease(easeType, percent));
				currentValue = valueIsVector2 ? (object)value : value.x;
				break;
			}
			case Kind.Move:
				SetPosition(t, Lerp(startVector, endVector, Ease(easeType, percent)));
				break;
			case Kind.Scale:
				t.localScale = Lerp(startVector, endVector, Ease(easeType, percent));
				break;
			case Kind.Rotate:
			{
				Vector3 angles = Lerp(startVector, endVector, Ease(easeType, percent));
				if (isLocal)
					t.localEulerAngles = angles;
				else
					t.eulerAngles = angles;
				break;
			}
			case Kind.Shake:
			{
				if (percent >= 1f)
				{
					SetPosition(t, startVector);
					break;
				}
				float strength = 1f - percent;
				Vector3 offset = new Vector3(
					RandomSigned() * GetFloat(args, "x", 0f),
					RandomSigned() * GetFloat(args, "y", 0f),
					RandomSigned() * GetFloat(args, "z", 0f));
				SetPosition(t, startVector + offset * strength);
				break;
			}
			case Kind.CameraFade:
				cameraFadeAmount = startValue.x + (endValue.x - startValue.x) * Ease(easeType, percent);
				break;
		}
	}

	private void SetPosition(Transform t, Vector3 position)
	{
		if (isLocal)
			t.localPosition = position;
		else
			t.position = position;
	}

	private void PlaySound()
	{
		AudioClip clip = Get(args, "audioclip") as AudioClip;
		if (clip == null)
			return;
		AudioSource source = gameObject.GetComponent<AudioSource>();
		if (source == null)
			source = gameObject.AddComponent<AudioSource>();
		source.clip = clip;
		source.volume = GetFloat(args, "volume", 1f);
		source.pitch = GetFloat(args, "pitch", 1f);
		source.Play();
	}

	/// <summary>Ends the tween: sends "oncomplete" when it ran to its end, then removes the component.</summary>
	private void Finish(bool completed)
	{
		if (stopped)
			return;
		stopped = true;
		if (completed)
			Callback("oncomplete", null);
		Destroy(this);
	}

	/// <summary>Sends the callback named by args[name] to args[name + "target"] (default: this object)
	/// with args[name + "params"], or with <paramref name="value"/> when that is given.</summary>
	private void Callback(string name, object value)
	{
		string method = Get(args, name) as string;
		if (string.IsNullOrEmpty(method))
			return;
		GameObject target = Get(args, name + "target") as GameObject;
		if ((object)target == null)
			target = gameObject;
		if (target == null)
			return;
		object parameter = value ?? Get(args, name + "params");
		target.SendMessage(method, parameter, SendMessageOptions.DontRequireReceiver);
	}

	// ---- helpers ----

	private static object Get(Dictionary<string, object> args, string key)
	{
		object value;
		return args.TryGetValue(key, out value) ? value : null;
	}

	private static float GetFloat(Dictionary<string, object> args, string key, float fallback)
	{
		object value = Get(args, key);
		return value is float ? (float)value : fallback;
	}

	private static bool GetBool(Dictionary<string, object> args, string key, bool fallback)
	{
		object value = Get(args, key);
		return value is bool ? (bool)value : fallback;
	}

	private static bool TryFloat(object value, out float number)
	{
		if (value is float || value is double || value is int || value is long || value is short
			|| value is byte || value is decimal || value is uint || value is ulong || value is sbyte || value is ushort)
		{
			number = Convert.ToSingle(value);
			return true;
		}
		number = 0f;
		return false;
	}

	/// <summary>The vector with the axes given as "x"/"y"/"z" (or all of "position") replaced.</summary>
	private static Vector3 Override(Vector3 vector, Dictionary<string, object> args)
	{
		object position = Get(args, "position");
		if (position is Vector3)
			vector = (Vector3)position;
		vector.x = GetFloat(args, "x", vector.x);
		vector.y = GetFloat(args, "y", vector.y);
		vector.z = GetFloat(args, "z", vector.z);
		return vector;
	}

	private static Vector3 Lerp(Vector3 a, Vector3 b, float t)
	{
		return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
	}

	private static Vector2 Lerp(Vector2 a, Vector2 b, float t)
	{
		return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
	}

	private static float RandomSigned()
	{
		return UnityEngine.Random.Range(-1f, 1f);
	}

	private static string TypeName(object value)
	{
		return value == null ? "nothing" : value.GetType().Name;
	}

	/// <summary>The share of the way covered at time share <paramref name="t"/> (0..1) along the curve;
	/// Back and Elastic overshoot. Every curve gives 0 at 0 and 1 at 1.</summary>
	private static float Ease(EaseType type, float t)
	{
		const double back = 1.70158;
		const double backInOut = back * 1.525;
		double x = t;
		switch (type)
		{
			case EaseType.linear:
				return t;
			case EaseType.easeInQuad:
				return t * t;
			case EaseType.easeOutQuad:
				return 1f - (1f - t) * (1f - t);
			case EaseType.easeInCubic:
				return t * t * t;
			case EaseType.easeInOutCubic:
				return t < 0.5f ? 4f * t * t * t : 1f - (float)Math.Pow(-2.0 * x + 2.0, 3.0) / 2f;
			case EaseType.easeOutExpo:
				return t >= 1f ? 1f : 1f - (float)Math.Pow(2.0, -10.0 * x);
			case EaseType.easeInOutExpo:
				if (t <= 0f)
					return 0f;
				if (t >= 1f)
					return 1f;
				return t < 0.5f
					? (float)Math.Pow(2.0, 20.0 * x - 10.0) / 2f
					: (2f - (float)Math.Pow(2.0, -20.0 * x + 10.0)) / 2f;
			case EaseType.easeOutBack:
			{
				double u = x - 1.0;
				return (float)(1.0 + (back + 1.0) * u * u * u + back * u * u);
			}
			case EaseType.easeInOutBack:
			{
				if (x < 0.5)
				{
					double u = 2.0 * x;
					return (float)(u * u * ((backInOut + 1.0) * u - backInOut) / 2.0);
				}
				double v = 2.0 * x - 2.0;
				return (float)((v * v * ((backInOut + 1.0) * v + backInOut) + 2.0) / 2.0);
			}
			case EaseType.easeOutElastic:
				if (t <= 0f)
					return 0f;
				if (t >= 1f)
					return 1f;
				return (float)(Math.Pow(2.0, -10.0 * x) * Math.Sin((10.0 * x - 0.75) * (2.0 * Math.PI / 3.0)) + 1.0);
			default:
				return t;
		}
	}
}
