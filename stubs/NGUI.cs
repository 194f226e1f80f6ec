// Replacement for NGUI's scale tween (TweenScale, UITweener): tweens transform.localScale from where it
// is to a target over a duration, eased by method, on unscaled time, ending exactly on the target.
using UnityEngine;

public class UITweener : MonoBehaviour
{
	public enum Method { BounceIn, BounceOut }

	public Method method;
	public float duration;
	protected float elapsed;

	protected float Eased (float t)
	{
		return method == Method.BounceOut ? Bounce (t) : 1 - Bounce (1 - t);
	}

	// A ball dropped from 1 that bounces three times, each lower, and settles on 1.
	static float Bounce (float t)
	{
		const float k = 7.5625f, w = 2.75f;
		if (t < 1 / w)
			return k * t * t;
		if (t < 2 / w)
			return k * (t -= 1.5f / w) * t + 0.75f;
		if (t < 2.5f / w)
			return k * (t -= 2.25f / w) * t + 0.9375f;
		return k * (t -= 2.625f / w) * t + 0.984375f;
	}
}

public class TweenScale : UITweener
{
	Vector3 from, to;

	public static TweenScale Begin (GameObject go, float duration, Vector3 scale)
	{
		var tween = go.GetComponent<TweenScale> () ?? go.AddComponent<TweenScale> ();
		tween.from = go.transform.localScale;
		tween.to = scale;
		tween.duration = duration;
		tween.elapsed = 0;
		tween.enabled = true;
		return tween;
	}

	void Update ()
	{
		elapsed += Engine.step;
		float t = elapsed >= duration ? 1 : Eased (elapsed / duration);
		transform.localScale = new Vector3 (from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z + (to.z - from.z) * t);
		if (elapsed >= duration)
			enabled = false;
	}
}
