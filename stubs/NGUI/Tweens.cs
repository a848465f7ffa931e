// Stand-in for NGUI's tweens: an enabled tween plays over its duration, then disables itself and
// runs onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float factor;

	public void ResetToBeginning()
	{
		factor = 0;
		Sample(0);
	}

	void Update()
	{
		factor = Mathf.Min(1, factor + Time.deltaTime / duration);
		Sample(factor);
		if (factor >= 1)
		{
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}

	protected abstract void Sample(float factor);
}

public class TweenAlpha : UITweener
{
	public float from = 1, to = 0, value = 1;
	/// <summary>
	/// Only value changes here, whereas NGUI's TweenAlpha applies the alpha to the widget it sits
	/// on.
	/// </summary>
	protected override void Sample(float factor) => value = Mathf.Lerp(from, to, factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float factor) => transform.localPosition = Vector3.Lerp(from, to, factor);
}
