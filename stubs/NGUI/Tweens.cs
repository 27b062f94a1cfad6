// Stand-in for the NGUI library: UITweener and its tweens (TweenAlpha, TweenColor, TweenPosition, TweenScale), which run in Update on game time, and UIPlayTween, which plays the tweens of an object.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float delay;
	public float duration = 1f;
	/// <summary>Kept only: game time and real time are the same here.</summary>
	public bool ignoreTimeScale = true;
	/// <summary>Which UIPlayTween plays this tween (0 for the default group).</summary>
	public int tweenGroup;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float factor;
	bool forward = true;
	bool running;
	float startTime;

	/// <summary>Where the tween is, from 0 (from) to 1 (to). Setting it moves nothing until the next
	/// sample.</summary>
	public float tweenFactor
	{
		get { return factor; }
		set { factor = Mathf.Clamp01(value); }
	}

	protected virtual void Start()
	{
		if (!running) Update();
	}

	protected virtual void OnDisable()
	{
		running = false;
	}

	protected virtual void Update()
	{
		float delta = Time.deltaTime;
		float now = Time.time;
		if (!running)
		{
			// The first tick after a (re)start only schedules the delay.
			running = true;
			startTime = now + delay;
			delta = 0f;
		}
		if (now < startTime) return;

		if (duration <= 0f)
		{
			Finish(forward ? 1f : 0f);
			return;
		}
		factor += (forward ? delta : -delta) / duration;
		if (forward ? factor >= 1f && delta > 0f : factor <= 0f && delta > 0f)
		{
			Finish(forward ? 1f : 0f);
			return;
		}
		factor = Mathf.Clamp01(factor);
		Sample(factor);
	}

	void Finish(float end)
	{
		factor = end;
		Sample(factor);
		enabled = false;
		EventDelegate.Execute(onFinished);
	}

	void Sample(float t)
	{
		OnUpdate(Mathf.Clamp01(t));
	}

	/// <summary>Sets the tweened value for a factor between 0 and 1.</summary>
	protected abstract void OnUpdate(float t);

	/// <summary>Sets the direction and enables the tween. A tween that is not yet running starts now
	/// (its delay counted from now); one that is running just goes on.</summary>
	internal void Play(bool playForward)
	{
		forward = playForward;
		enabled = true;
		if (!running) Update();
	}

	/// <summary>Plays from where the tween is towards its end value.</summary>
	public void PlayForward()
	{
		Play(true);
	}

	/// <summary>Puts the value back at the start of the current direction; the tween restarts
	/// (delay included) when it next runs.</summary>
	public void ResetToBeginning()
	{
		running = false;
		factor = forward ? 0f : 1f;
		Sample(factor);
	}

	/// <summary>Project addition: jumps to the end of the current direction, stops and reports
	/// the finish.</summary>
	public void Skip()
	{
		running = false;
		Finish(forward ? 1f : 0f);
	}

	/// <summary>The tween of type T on the object (added if missing), restarted from factor 0 with
	/// this duration.</summary>
	internal static T Restart<T>(GameObject go, float duration) where T : UITweener
	{
		T tween = null;
		foreach (T t in go.GetComponents<T>())
			if (t.tweenGroup == 0) { tween = t; break; }
		if (tween == null) tween = go.AddComponent<T>();
		tween.running = false;
		tween.forward = true;
		tween.factor = 0f;
		tween.duration = duration;
		tween.enabled = true;
		return tween;
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	float ownAlpha = 1f;

	/// <summary>The alpha of the widget (or panel) on this object.</summary>
	internal float value
	{
		get
		{
			UIRect rect = GetComponent<UIRect>();
			return rect != null ? rect.rectAlphaValue : ownAlpha;
		}
		set
		{
			UIRect rect = GetComponent<UIRect>();
			if (rect != null) rect.rectAlphaValue = value;
			else ownAlpha = value;
		}
	}

	protected override void OnUpdate(float t)
	{
		value = Mathf.Lerp(from, to, t);
	}

	/// <summary>Fades the object's widget from its current alpha to the given one.</summary>
	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = Restart<TweenAlpha>(go, duration);
		tween.from = tween.value;
		tween.to = alpha;
		if (duration <= 0f)
		{
			tween.value = alpha;
			tween.tweenFactor = 1f;
			tween.enabled = false;
		}
		return tween;
	}
}

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	Color ownColor = Color.white;

	/// <summary>The color of the widget on this object.</summary>
	internal Color value
	{
		get
		{
			UIWidget w = GetComponent<UIWidget>();
			return w != null ? w.color : ownColor;
		}
		set
		{
			UIWidget w = GetComponent<UIWidget>();
			if (w != null) w.color = value;
			else ownColor = value;
		}
	}

	protected override void OnUpdate(float t)
	{
		value = Color.Lerp(from, to, t);
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;
	/// <summary>Project addition: when set, the tween goes back to its beginning each time it is
	/// enabled.</summary>
	public bool resetOnEnable;

	/// <summary>The object's local position.</summary>
	public Vector3 value
	{
		get { return transform.localPosition; }
		set { transform.localPosition = value; }
	}

	protected virtual void OnEnable()
	{
		if (resetOnEnable) ResetToBeginning();
	}

	protected override void OnUpdate(float t)
	{
		value = Vector3.Lerp(from, to, t);
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	/// <summary>The object's local scale.</summary>
	internal Vector3 value
	{
		get { return transform.localScale; }
		set { transform.localScale = value; }
	}

	protected override void OnUpdate(float t)
	{
		value = Vector3.Lerp(from, to, t);
	}
}

public class UIPlayTween : MonoBehaviour
{
	/// <summary>The object whose tweens are played (this object when null).</summary>
	public GameObject tweenTarget;
	public int tweenGroup;
	public bool includeChildren;
	/// <summary>Run once every played tween has finished.</summary>
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	int playing;

	/// <summary>Plays the target's tweens of the group forward (or back); nothing happens while the
	/// target is inactive.</summary>
	public void Play(bool forward)
	{
		GameObject go = tweenTarget != null ? tweenTarget : gameObject;
		if (!NGUITools.GetActive(go)) return;
		UITweener[] tweens = includeChildren ? go.GetComponentsInChildren<UITweener>() : go.GetComponents<UITweener>();
		playing = 0;
		foreach (UITweener tw in tweens)
		{
			if (tw.tweenGroup != tweenGroup) continue;
			playing++;
			if (!tw.onFinished.Exists(d => d != null && d.Calls(TweenFinished)))
				tw.onFinished.Add(new EventDelegate(TweenFinished) { oneShot = true });
		}
		foreach (UITweener tw in tweens)
			if (tw.tweenGroup == tweenGroup) tw.Play(forward);
	}

	void TweenFinished()
	{
		if (playing <= 0 || --playing > 0) return;
		EventDelegate.Execute(onFinished);
	}
}
