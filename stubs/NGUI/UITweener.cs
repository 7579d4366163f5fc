// Stand-in for NGUI (the Unity widget kit): UITweener, its tweens and UIPlayTween. A played tween reaches its end on its next frame, then calls its finished delegates.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method
	{
		Linear,
		EaseIn,
		EaseOut,
		EaseInOut,
		BounceIn,
		BounceOut,
	}

	public enum Style
	{
		Once,
		Loop,
		PingPong,
	}

	// The tween whose finished delegates are running.
	public static UITweener current;

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public AnimationCurve animationCurve;
	public bool ignoreTimeScale = true;
	public float delay;
	public float duration = 1f;
	public int tweenGroup;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	// +1 playing forward (towards "to"), -1 in reverse (towards "from").
	protected float mDirection = 1f;
	protected float mFactor;

	// The end the tween is heading for is reached in one step; a looping tween stays there and
	// never finishes, a tween played once stops and calls its finished delegates.
	protected virtual void Update()
	{
		mFactor = mDirection > 0f ? 1f : 0f;
		Sample(mFactor, true);
		if (style != Style.Once) return;
		enabled = false;
		if (current != null) return;
		current = this;
		try
		{
			List<EventDelegate> list = onFinished;
			onFinished = new List<EventDelegate>();
			EventDelegate.Execute(list);
			// delegates added while running come after the ones that were there
			foreach (EventDelegate ed in onFinished)
				if (!list.Contains(ed)) list.Add(ed);
			onFinished = list;
		}
		finally
		{
			current = null;
		}
	}

	protected void Sample(float factor, bool isFinished)
	{
		OnUpdate(Mathf.Clamp01(factor), isFinished);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	public void SetOnFinished(EventDelegate.Callback del) { EventDelegate.Set(onFinished, del); }
	public void SetOnFinished(EventDelegate del) { EventDelegate.Set(onFinished, del); }
	public void AddOnFinished(EventDelegate.Callback del) { EventDelegate.Add(onFinished, del); }
	public void AddOnFinished(EventDelegate del) { EventDelegate.Add(onFinished, del); }

	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }

	public void Play(bool forward)
	{
		mDirection = forward ? 1f : -1f;
		// played again by its own finished delegates while already at that end: nothing to play
		if (current == this && mFactor == (forward ? 1f : 0f)) return;
		enabled = true;
	}

	// Back to the start of the direction it plays in.
	public void ResetToBeginning()
	{
		mFactor = mDirection > 0f ? 0f : 1f;
		Sample(mFactor, false);
	}

	public void Toggle()
	{
		mDirection = -mDirection;
		enabled = true;
	}

	public virtual void SetStartToCurrentValue() { }

	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.mFactor = 0f;
		comp.mDirection = 1f;
		comp.duration = duration;
		comp.style = Style.Once;
		comp.enabled = true;
		return comp;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	public Vector3 value
	{
		get { return transform.localPosition; }
		set { transform.localPosition = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }

	public override void SetStartToCurrentValue() { from = value; }

	// Moves go from where it is to pos; a tween of no length gets there at once.
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition comp = Begin<TweenPosition>(go, duration);
		comp.from = comp.value;
		comp.to = pos;
		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	public Vector3 value
	{
		get { return transform.localScale; }
		set { transform.localScale = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }

	public override void SetStartToCurrentValue() { from = value; }

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale comp = Begin<TweenScale>(go, duration);
		comp.from = comp.value;
		comp.to = scale;
		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}
}

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	public Quaternion value
	{
		get { return transform.localRotation; }
		set { transform.localRotation = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		value = Quaternion.Euler(new Vector3(Mathf.Lerp(from.x, to.x, factor), Mathf.Lerp(from.y, to.y, factor), Mathf.Lerp(from.z, to.z, factor)));
	}

	public override void SetStartToCurrentValue() { from = value.eulerAngles; }
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	// The alpha of the widget or panel on this object (else the first one below it).
	UIRect Target
	{
		get
		{
			UIRect[] rects = GetComponents<UIRect>();
			if (rects.Length > 0) return rects[0];
			UIRect[] below = GetComponentsInChildren<UIRect>(true);
			return below.Length > 0 ? below[0] : null;
		}
	}

	public float value
	{
		get
		{
			UIRect r = Target;
			return r != null ? r.alpha : 1f;
		}
		set
		{
			UIRect r = Target;
			if (r != null) r.alpha = value;
		}
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }

	public override void SetStartToCurrentValue() { from = value; }

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = Begin<TweenAlpha>(go, duration);
		comp.from = comp.value;
		comp.to = alpha;
		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}
}

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	UIWidget Target
	{
		get
		{
			UIWidget[] widgets = GetComponents<UIWidget>();
			return widgets.Length > 0 ? widgets[0] : null;
		}
	}

	public Color value
	{
		get
		{
			UIWidget w = Target;
			return w != null ? w.color : Color.black;
		}
		set
		{
			UIWidget w = Target;
			if (w != null) w.color = value;
		}
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = Color.Lerp(from, to, factor); }

	public override void SetStartToCurrentValue() { from = value; }
}

// Plays the tweens of a target (tweenGroup) in the given direction; onFinished when they all have.
public class UIPlayTween : MonoBehaviour
{
	public GameObject tweenTarget;
	public int tweenGroup;
	public bool resetOnPlay;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	int mActive;

	public void Play(bool forward)
	{
		GameObject go = tweenTarget == null ? gameObject : tweenTarget;
		if (!go.activeInHierarchy) return;
		UITweener[] tweens = go.GetComponents<UITweener>();
		mActive = 0;
		foreach (UITweener tw in tweens)
		{
			if (tw.tweenGroup != tweenGroup) continue;
			if (resetOnPlay) tw.ResetToBeginning();
			tw.Play(forward);
			++mActive;
			EventDelegate.Add(tw.onFinished, OnTweenFinished, true);
		}
		if (mActive == 0) Finished();
	}

	void OnTweenFinished()
	{
		if (--mActive == 0) Finished();
	}

	void Finished()
	{
		EventDelegate.Execute(onFinished);
	}
}
