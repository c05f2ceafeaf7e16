// Replacement of NGUI's tweens and event delegates (NGUI can't be had here). Like NGUI's, the
// tweens run on real time, so they move while Time.timeScale is 0.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();
	Callback mCall;

	public EventDelegate(Callback call) { mCall = call; }
	/// <summary>The target's method of that name, public or not.</summary>
	public EventDelegate(MonoBehaviour target, string methodName)
	{
		MethodInfo m = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new System.Type[0], null);
		mCall = (Callback)m.CreateDelegate(typeof(Callback), target);
	}
	public void Execute() { mCall(); }
}

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float mFactor, mLast;
	int mDirection = 1;

	public void PlayForward() { Play(1); }
	public void PlayReverse() { Play(-1); }
	void Play(int direction)
	{
		mDirection = direction;
		enabled = true;
	}
	public void ResetToBeginning()
	{
		mFactor = mDirection > 0 ? 0f : 1f;
		Sample(mFactor);
	}

	void OnEnable() { mLast = Time.realtimeSinceStartup; }

	/// <summary>
	/// Moves in a straight line and plays only once; NGUI's UITweener also offers a delay, an
	/// animation curve and loop or ping-pong styles.
	/// </summary>
	void Update()
	{
		float now = Time.realtimeSinceStartup;
		mFactor = Mathf.Clamp01(mFactor + mDirection * (duration > 0 ? (now - mLast) / duration : 1f));
		mLast = now;
		Sample(mFactor);
		if (mFactor != (mDirection > 0 ? 1f : 0f)) return;
		enabled = false;
		foreach (EventDelegate d in onFinished.ToArray()) d.Execute();
	}

	protected abstract void Sample(float factor);
}

public class TweenScale : UITweener
{
	public Vector3 from, to;
	void Awake() { from = to = transform.localScale; }
	protected override void Sample(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	void Awake() { from = to = transform.localPosition; }
	protected override void Sample(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }
}

/// <summary>Euler angles from and to.</summary>
public class TweenRotation : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float factor) { transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, factor)); }
}
