// Working replacement for the LeanTween tween library: the tweens, eases and loops that the game's scripts
// call, advanced each frame by the stand-in engine.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeInSine, easeInOutSine, easeInElastic, easeOutElastic, easeInBounce, easeShake }

public class LTDescr
{
	internal GameObject go;
	internal Func<float> get;
	internal Action<float> set;
	internal float from, to, time, delay, passes;
	internal int loops = 1;
	internal bool pingPong, begun;
	internal LeanTweenType ease;
	internal Action done;

	public LTDescr setEase(LeanTweenType e) { ease = e; return this; }
	public LTDescr setDelay(float d) { delay = d; return this; }
	// A count below zero loops forever.
	public LTDescr setRepeat(int n) { loops = n; return this; }
	public LTDescr setLoopPingPong() { pingPong = true; loops = -1; return this; }
	public LTDescr setLoopClamp() { pingPong = false; loops = -1; return this; }
	public LTDescr setOnComplete(Action a) { done = a; return this; }
}

/// <summary>
/// Tweens move only when update is called; here Engine.Frame calls it once a frame, while the real
/// library runs it from its own hidden component.
/// </summary>
public class LeanTween
{
	static List<LTDescr> tweens = new List<LTDescr>();

	static LTDescr Add(GameObject go, float to, float time, Func<float> get, Action<float> set)
	{
		LTDescr d = new LTDescr { go = go, to = to, time = time, get = get, set = set };
		tweens.Add(d);
		return d;
	}

	public static LTDescr moveY(GameObject go, float to, float time)
	{
		Transform t = go.transform;
		return Add(go, to, time, () => t.position.y, v => t.position = new Vector3(t.position.x, v, t.position.z));
	}

	public static LTDescr moveLocalY(GameObject go, float to, float time)
	{
		Transform t = go.transform;
		return Add(go, to, time, () => t.localPosition.y, v => t.localPosition = new Vector3(t.localPosition.x, v, t.localPosition.z));
	}

	public static LTDescr scaleX(GameObject go, float to, float time)
	{
		Transform t = go.transform;
		return Add(go, to, time, () => t.localScale.x, v => t.localScale = new Vector3(v, t.localScale.y, t.localScale.z));
	}

	// Turns the object by angle degrees about axis, one step of the change at a time.
	public static LTDescr rotateAround(GameObject go, Vector3 axis, float angle, float time)
	{
		Transform t = go.transform;
		float last = 0f;
		return Add(go, angle, time, () => 0f, v =>
		{
			t.localRotation = t.localRotation * Quaternion.AngleAxis(v - last, axis);
			last = v;
		});
	}

	public static void cancel(GameObject go) { tweens.RemoveAll(d => d.go == go); }

	public static void update()
	{
		foreach (LTDescr d in tweens.ToArray())
		{
			if (d.go.destroyed)
				tweens.Remove(d);
			if (!tweens.Contains(d) || (d.delay -= Time.deltaTime) > 0f)
				continue;
			if (!d.begun)
			{
				d.begun = true;
				d.from = d.get();
			}
			d.passes += Time.deltaTime / d.time;
			bool end = d.loops >= 0 && d.passes >= d.loops;
			int pass = end ? d.loops - 1 : (int)d.passes;
			float p = end ? 1f : d.passes - pass;
			if (d.pingPong && pass % 2 == 1)
				p = 1f - p;
			d.set(d.from + (d.to - d.from) * Ease(d.ease, p));
			if (end)
			{
				tweens.Remove(d);
				if (d.done != null)
					d.done();
			}
		}
	}

	static float Ease(LeanTweenType e, float p)
	{
		const float pi = MathF.PI;
		if (e == LeanTweenType.easeInSine)
			return 1f - MathF.Cos(p * pi / 2f);
		if (e == LeanTweenType.easeInOutSine)
			return (1f - MathF.Cos(p * pi)) / 2f;
		if (e == LeanTweenType.easeOutElastic)
			return p <= 0f || p >= 1f ? p : MathF.Pow(2f, -10f * p) * MathF.Sin((10f * p - 0.75f) * 2f * pi / 3f) + 1f;
		if (e == LeanTweenType.easeInElastic)
			return p <= 0f || p >= 1f ? p : -MathF.Pow(2f, 10f * p - 10f) * MathF.Sin((10f * p - 10.75f) * 2f * pi / 3f);
		if (e == LeanTweenType.easeInBounce)
			return 1f - BounceOut(1f - p);
		// A shake swings both ways, dies down and ends where it began.
		if (e == LeanTweenType.easeShake)
			return MathF.Sin(p * 4f * pi) * (1f - p);
		return p;
	}

	static float BounceOut(float x)
	{
		if (x < 1f / 2.75f)
			return 7.5625f * x * x;
		if (x < 2f / 2.75f)
			return 7.5625f * (x -= 1.5f / 2.75f) * x + 0.75f;
		if (x < 2.5f / 2.75f)
			return 7.5625f * (x -= 2.25f / 2.75f) * x + 0.9375f;
		return 7.5625f * (x -= 2.625f / 2.75f) * x + 0.984375f;
	}
}
