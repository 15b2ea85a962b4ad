// Stand-in for NGUI 2.x's tweens: UITweener and TweenPosition, TweenScale, TweenAlpha,
// TweenRotation. A tween runs while enabled, goes from 0 to 1 (or back) over duration seconds of
// frame time, then calls onFinished and turns itself off.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public delegate void OnFinished(UITweener tween);

	public float duration = 1f;

	public OnFinished onFinished;

	/// <summary>
	/// Whatever the caller wants to find again in onFinished.
	/// </summary>
	public object data;

	/// <summary>
	/// 1 while playing towards to, -1 while playing back towards from.
	/// </summary>
	int mDirection = 1;

	float mFactor = 0f;

	void Update()
	{
		float rate = (duration > 0f) ? 1f / duration : 1000f;
		mFactor += mDirection * rate * Time.deltaTime;

		if (mFactor > 1f || mFactor < 0f)
		{
			mFactor = Mathf.Clamp01(mFactor);
			OnUpdate(mFactor);
			if (onFinished != null) onFinished(this);
			// A callback may have started this tween again; it stops only if it did not.
			if ((mFactor == 1f && mDirection > 0) || (mFactor == 0f && mDirection < 0)) enabled = false;
		}
		else
		{
			OnUpdate(mFactor);
		}
	}

	/// <summary>
	/// Applies the value at factor (0 is from, 1 is to).
	/// </summary>
	protected abstract void OnUpdate(float factor);

	/// <summary>
	/// Plays from where it is, towards to (forward) or towards from.
	/// </summary>
	public void Play(bool forward)
	{
		mDirection = forward ? 1 : -1;
		enabled = true;
	}

	/// <summary>
	/// Goes back to the start of the current direction.
	/// </summary>
	public void Reset()
	{
		mFactor = (mDirection < 0) ? 1f : 0f;
		OnUpdate(mFactor);
	}

	/// <summary>
	/// Plays in the other direction: back towards from once it has moved, else forward.
	/// </summary>
	public void Toggle()
	{
		mDirection = (mFactor > 0f) ? -1 : 1;
		enabled = true;
	}

	/// <summary>
	/// The object's tween of type T (added if it has none), set to play forward from the start
	/// over duration, with no finish callback yet.
	/// </summary>
	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.duration = duration;
		comp.mFactor = 0f;
		comp.mDirection = 1;
		comp.onFinished = null;
		comp.enabled = true;
		return comp;
	}

	/// <summary>
	/// A zero duration applies the end value at once, with the tween off and no callback.
	/// </summary>
	protected void FinishIfInstant()
	{
		if (duration <= 0f)
		{
			mFactor = 1f;
			OnUpdate(1f);
			enabled = false;
		}
	}

	protected static Vector3 Lerp(Vector3 from, Vector3 to, float factor)
	{
		return from + (to - from) * factor;
	}
}

/// <summary>
/// Moves the object's local position from from to to.
/// </summary>
public class TweenPosition : UITweener
{
	public Vector3 from;

	public Vector3 to;

	protected override void OnUpdate(float factor)
	{
		transform.localPosition = Lerp(from, to, factor);
	}

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition comp = Begin<TweenPosition>(go, duration);
		comp.from = comp.transform.localPosition;
		comp.to = pos;
		comp.FinishIfInstant();
		return comp;
	}
}

/// <summary>
/// Scales the object from from to to.
/// </summary>
public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;

	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor)
	{
		transform.localScale = Lerp(from, to, factor);
	}

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale comp = Begin<TweenScale>(go, duration);
		comp.from = comp.transform.localScale;
		comp.to = scale;
		comp.FinishIfInstant();
		return comp;
	}
}

/// <summary>
/// Fades the object's panel, or else the first widget on or under it, from from to to.
/// </summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;

	public float to = 1f;

	float alpha
	{
		get
		{
			UIPanel panel = GetComponent<UIPanel>();
			if (panel != null) return panel.alpha;
			UIWidget widget = GetComponentInChildren<UIWidget>();
			return (widget != null) ? widget.alpha : 0f;
		}
		set
		{
			UIPanel panel = GetComponent<UIPanel>();
			if (panel != null)
			{
				panel.alpha = value;
				return;
			}
			UIWidget widget = GetComponentInChildren<UIWidget>();
			if (widget != null) widget.alpha = value;
		}
	}

	protected override void OnUpdate(float factor)
	{
		alpha = from + (to - from) * factor;
	}

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = Begin<TweenAlpha>(go, duration);
		comp.from = comp.alpha;
		comp.to = alpha;
		comp.FinishIfInstant();
		return comp;
	}
}

/// <summary>
/// Turns the object's local rotation from from to to, along the shorter way.
/// </summary>
public class TweenRotation : UITweener
{
	Quaternion mFrom = Quaternion.identity;

	Quaternion mTo = Quaternion.identity;

	protected override void OnUpdate(float factor)
	{
		// Normalized linear interpolation between the two unit quaternions.
		Quaternion a = mFrom;
		Quaternion b = mTo;
		if (a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0f) b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
		Quaternion q = new Quaternion(a.x + (b.x - a.x) * factor, a.y + (b.y - a.y) * factor, a.z + (b.z - a.z) * factor, a.w + (b.w - a.w) * factor);
		float len = Mathf.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
		transform.localRotation = (len > 0f) ? new Quaternion(q.x / len, q.y / len, q.z / len, q.w / len) : mTo;
	}

	public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
	{
		TweenRotation comp = Begin<TweenRotation>(go, duration);
		comp.mFrom = comp.transform.localRotation;
		comp.mTo = rot;
		comp.FinishIfInstant();
		return comp;
	}
}
