// Stand-in for the LeanTween plug-in, written from its callers: move, scale, rotate and colour
// tweens run over the engine stand-in's frames with a delay, an ease and a completion callback.
// Each tween ends on its exact target before its callback.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only these eases exist in this stub, and any value other than the five curves, notUsed included,
/// runs linear. The real LeanTweenType has many more, such as easeOutQuad, easeOutBack and
/// easeOutElastic.
/// </summary>
public enum LeanTweenType { notUsed, linear, easeInSine, easeOutSine, easeInOutSine, easeOutCirc, easeInOutCirc }

public class LTDescr
{
	internal GameObject target;
	internal float delay, time, passed;
	internal bool started;
	internal LeanTweenType ease = LeanTweenType.linear;
	internal Func<TweenValue> from;
	internal Action<TweenValue> apply;
	internal TweenValue start, to;
	internal Action onComplete;

	// A tween starts from where its target is when it is made, or after its delay.
	public LTDescr setDelay(float delay) { this.delay = delay; started = delay <= 0; return this; }
	public LTDescr setEase(LeanTweenType ease) { this.ease = ease; return this; }
	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }

	internal static float Ease(LeanTweenType ease, float t)
	{
		switch (ease)
		{
			case LeanTweenType.easeInSine: return 1 - Mathf.Cos(t * Mathf.PI / 2);
			case LeanTweenType.easeOutSine: return Mathf.Sin(t * Mathf.PI / 2);
			case LeanTweenType.easeInOutSine: return -(Mathf.Cos(Mathf.PI * t) - 1) / 2;
			case LeanTweenType.easeOutCirc: return Mathf.Sqrt(1 - (t - 1) * (t - 1));
			case LeanTweenType.easeInOutCirc: return t < 0.5f ? (1 - Mathf.Sqrt(1 - 4 * t * t)) / 2 : (Mathf.Sqrt(1 - (2 - 2 * t) * (2 - 2 * t)) + 1) / 2;
			default: return t;
		}
	}
}

internal struct TweenValue
{
	public float x, y, z, w;
	public TweenValue(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	public static TweenValue Lerp(TweenValue a, TweenValue b, float t) => new TweenValue(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
}

public class LeanTween : MonoBehaviour
{
	static LeanTween _runner;
	List<LTDescr> _tweens = new List<LTDescr>();

	static TweenValue V(Vector3 v) => new TweenValue(v.x, v.y, v.z, 0);
	static Vector3 V3(TweenValue v) => new Vector3(v.x, v.y, v.z);
	static TweenValue C(Color c) => new TweenValue(c.r, c.g, c.b, c.a);

	static LTDescr Add(GameObject target, float time, Func<TweenValue> from, Action<TweenValue> apply, TweenValue to)
	{
		if (!_runner)
		{
			GameObject go = new GameObject("~LeanTween");
			go.hideFlags = HideFlags.HideAndDontSave;
			DontDestroyOnLoad(go);
			_runner = go.AddComponent<LeanTween>();
		}
		var d = new LTDescr { target = target, time = time, from = from, apply = apply, to = to, start = from(), started = true };
		_runner._tweens.Add(d);
		return d;
	}

	public static LTDescr move(GameObject gameObject, Vector3 to, float time) =>
		Add(gameObject, time, () => V(gameObject.transform.position), v => gameObject.transform.position = V3(v), V(to));

	public static LTDescr move(RectTransform rectTransform, Vector3 to, float time) =>
		Add(rectTransform.gameObject, time, () => V(rectTransform.anchoredPosition), v => rectTransform.anchoredPosition = new Vector2(v.x, v.y), V(to));

	public static LTDescr scale(GameObject gameObject, Vector3 to, float time) =>
		Add(gameObject, time, () => V(gameObject.transform.localScale), v => gameObject.transform.localScale = V3(v), V(to));

	public static LTDescr rotate(GameObject gameObject, Vector3 to, float time) =>
		Add(gameObject, time, () => V(Signed(gameObject.transform.eulerAngles)), v => gameObject.transform.eulerAngles = V3(v), V(to));

	public static LTDescr color(RectTransform rectTransform, Color to, float time) =>
		Add(rectTransform.gameObject, time, () => C(rectTransform.GetComponent<Graphic>().color),
			v => rectTransform.GetComponent<Graphic>().color = new Color(v.x, v.y, v.z, v.w), C(to));

	public static LTDescr color(GameObject gameObject, Color to, float time) =>
		Add(gameObject, time, () => C(gameObject.GetComponent<SpriteRenderer>().color),
			v => gameObject.GetComponent<SpriteRenderer>().color = new Color(v.x, v.y, v.z, v.w), C(to));

	public static void cancel(GameObject gameObject)
	{
		if (_runner) _runner._tweens.RemoveAll(t => t.target == (object)gameObject);
	}

	// Angles past 180 turn the short way back to 0.
	static Vector3 Signed(Vector3 e) => new Vector3(e.x > 180 ? e.x - 360 : e.x, e.y > 180 ? e.y - 360 : e.y, e.z > 180 ? e.z - 360 : e.z);

	void Update()
	{
		foreach (LTDescr t in _tweens.ToArray())
		{
			if (!t.target) { _tweens.Remove(t); continue; }
			if (t.delay > 0) { t.delay -= Time.deltaTime; if (t.delay > 0) continue; }
			if (!t.started) { t.started = true; t.start = t.from(); }
			t.passed += Time.deltaTime;
			float r = t.time <= 0 ? 1 : Mathf.Clamp01(t.passed / t.time);
			t.apply(r >= 1 ? t.to : TweenValue.Lerp(t.start, t.to, LTDescr.Ease(t.ease, r)));
			if (r >= 1)
			{
				_tweens.Remove(t);
				if (t.onComplete != null) t.onComplete();
			}
		}
	}
}
