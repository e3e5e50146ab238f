// Stand-in for the NGUI kit's tweens: UITweener and TweenAlpha, TweenPosition, TweenScale and
// TweenRotation. They really tween in Update, then turn themselves off and call onFinished. Not NGUI
// itself.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate> ();
	float factor;
	float direction = 1f;

	public void PlayForward () { Play (1f); }

	public void PlayReverse () { Play (-1f); }

	void Play (float towards)
	{
		direction = towards;
		enabled = true;
	}

	/// <summary>Back to the start of the current direction.</summary>
	public void ResetToBeginning ()
	{
		factor = direction > 0f ? 0f : 1f;
		Sample (factor);
	}

	void Update ()
	{
		factor = Mathf.Clamp01 (duration > 0f ? factor + direction * Time.deltaTime / duration : (direction > 0f ? 1f : 0f));
		Sample (factor);
		if (factor == (direction > 0f ? 1f : 0f)) {
			enabled = false;
			EventDelegate.Execute (onFinished);
		}
	}

	protected abstract void Sample (float t);
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;

	protected override void Sample (float t)
	{
		UIWidget widget = GetComponent<UIWidget> ();
		if (widget != null) widget.alpha = Mathf.Lerp (from, to, t);
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	public bool worldSpace;

	protected override void Sample (float t)
	{
		if (worldSpace) transform.position = Vector3.Lerp (from, to, t);
		else transform.localPosition = Vector3.Lerp (from, to, t);
	}

	/// <summary>Tweens the object from where it is now to the position.</summary>
	public static TweenPosition Begin (GameObject go, float duration, Vector3 pos, bool worldSpace)
	{
		TweenPosition tween = go.GetComponent<TweenPosition> () ?? go.AddComponent<TweenPosition> ();
		tween.worldSpace = worldSpace;
		tween.from = worldSpace ? go.transform.position : go.transform.localPosition;
		tween.to = pos;
		tween.duration = duration;
		tween.PlayForward ();
		tween.ResetToBeginning ();
		return tween;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;

	protected override void Sample (float t) { transform.localScale = Vector3.Lerp (from, to, t); }
}

/// <summary>From and to are Euler angles in degrees.</summary>
public class TweenRotation : UITweener
{
	public Vector3 from, to;

	protected override void Sample (float t) { transform.localRotation = Quaternion.Euler (Vector3.Lerp (from, to, t)); }
}
