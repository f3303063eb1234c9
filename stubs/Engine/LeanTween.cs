// Stand-in for the LeanTween tweening library: real tweens for the members that src/ calls, own
// code written from those callers. Tweens advance once a frame (on scaled time, or unscaled with
// setUseEstimatedTime), driven by the LeanTween behaviour on a hidden object that is made when
// first needed; they end with it when the scene is swapped.
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;

public enum LeanTweenType { notUsed, linear, easeInOutQuad, easeOutBack, punch }

public class LTDescrOptional
{
	public Action onComplete;
	public Action<object> onCompleteObject;
	public object onCompleteParam;
	public Action<float> onUpdateFloat;
	public Action<Color> onUpdateColor;
	public Action<Color, object> onUpdateColorObject;
	public object onUpdateParam;
}

public class LTDescr
{
	static int lastId;
	public int id = ++lastId;
	public float passed;
	public LTDescrOptional _optional = new LTDescrOptional();
	internal GameObject target;
	internal float time, delay;
	internal int loops;
	internal bool pingPong, backwards, paused, estimated, recursive;
	internal LeanTweenType ease = LeanTweenType.linear;
	internal LTDescr after;
	// Reads the start value when the tween starts and gives what sets the value for an eased
	// ratio (and returns the value that onUpdateFloat gets).
	internal Func<Func<float, float>> start;
	Func<float, float> apply;

	public LTDescr setEase(LeanTweenType type)
	{
		ease = type;
		return this;
	}

	public LTDescr setEaseOutBack() => setEase(LeanTweenType.easeOutBack);

	public LTDescr setOnComplete(Action onComplete)
	{
		_optional.onComplete = onComplete;
		return this;
	}

	public LTDescr setOnComplete(Action<object> onComplete, object onCompleteParam)
	{
		_optional.onCompleteObject = onComplete;
		return setOnCompleteParam(onCompleteParam);
	}

	public LTDescr setOnCompleteParam(object onCompleteParam)
	{
		_optional.onCompleteParam = onCompleteParam;
		return this;
	}

	public LTDescr setOnUpdate(Action<float> onUpdate)
	{
		_optional.onUpdateFloat = onUpdate;
		return this;
	}

	public LTDescr setOnUpdate(Action<Color, object> onUpdate)
	{
		_optional.onUpdateColorObject = onUpdate;
		return this;
	}

	public LTDescr setOnUpdateParam(object onUpdateParam)
	{
		_optional.onUpdateParam = onUpdateParam;
		return this;
	}

	public LTDescr setDelay(float delay)
	{
		this.delay = delay;
		return this;
	}

	// -1 repeats forever.
	public LTDescr setRepeat(int repeat)
	{
		loops = repeat;
		return this;
	}

	// Forever, unless a repeat is set.
	public LTDescr setLoopPingPong()
	{
		pingPong = true;
		loops = loops == 0 ? -1 : loops;
		return this;
	}

	public LTDescr setRecursive(bool useRecursion)
	{
		recursive = useRecursion;
		return this;
	}

	public LTDescr setUseEstimatedTime(bool useEstimatedTime)
	{
		estimated = useEstimatedTime;
		return this;
	}

	// Applies the progress that passed holds, at once.
	public LTDescr updateNow()
	{
		Advance(0);
		return this;
	}

	public LTDescr pause()
	{
		paused = true;
		return this;
	}

	public LTDescr resume()
	{
		paused = false;
		return this;
	}

	// Moves the tween on by dt; true once its last repeat has ended.
	internal bool Advance(float dt)
	{
		if (delay > 0)
		{
			delay -= dt;
			return false;
		}
		apply ??= start();
		passed += dt;
		float t = time > 0 ? Math.Min(passed / time, 1) : 1;
		float value = apply(Ease(backwards ? 1 - t : t));
		_optional.onUpdateFloat?.Invoke(value);
		if (t < 1)
		{
			return false;
		}
		if (loops < 0 || --loops > 0)
		{
			passed = 0;
			backwards = pingPong && !backwards;
			return false;
		}
		return true;
	}

	float Ease(float t)
	{
		switch (ease)
		{
			case LeanTweenType.easeInOutQuad:
				return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
			case LeanTweenType.easeOutBack:
				return 1 + 2.70158f * (t - 1) * (t - 1) * (t - 1) + 1.70158f * (t - 1) * (t - 1);
			case LeanTweenType.punch:
				return (float)Math.Sin(Math.PI * t);
			default:
				return t;
		}
	}
}

// Each appended tween starts when those before it have ended.
public class LTSeq
{
	LTDescr last;

	public LTSeq append(LTDescr tween)
	{
		tween.after = last;
		last = tween;
		return this;
	}
}

public class LeanTween : MonoBehaviour
{
	static LeanTween driver;
	readonly List<LTDescr> tweens = new List<LTDescr>();
	int maxTweens = 400;

	static LeanTween Driver
	{
		get
		{
			if (!driver)
			{
				driver = new GameObject("~LeanTween") { hideFlags = HideFlags.HideAndDontSave }.AddComponent<LeanTween>();
			}
			return driver;
		}
	}

	static List<LTDescr> Tweens => Driver.tweens;

	void Update()
	{
		foreach (LTDescr d in tweens.ToList())
		{
			if (!tweens.Contains(d) || d.paused || (d.after != null && tweens.Contains(d.after)))
			{
				continue;
			}
			if (d.target is not null && !d.target)
			{
				tweens.Remove(d);
			}
			else if (d.Advance(d.estimated ? Time.unscaledDeltaTime : Time.deltaTime))
			{
				tweens.Remove(d);
				Complete(d);
			}
		}
	}

	static void Complete(LTDescr d)
	{
		d._optional.onComplete?.Invoke();
		d._optional.onCompleteObject?.Invoke(d._optional.onCompleteParam);
	}

	public static void init() => init(400);

	// More tweens than maxSimultaneousTweens at once are refused.
	public static void init(int maxSimultaneousTweens) => Driver.maxTweens = maxSimultaneousTweens;

	static LTDescr Add(GameObject target, float time, Func<Func<float, float>> start)
	{
		LTDescr d = new LTDescr { target = target, time = time, start = start };
		if (Tweens.Count >= Driver.maxTweens)
		{
			Debug.LogError("LeanTween - You have run out of available spaces for tweening (max " + Driver.maxTweens + ")");
		}
		else
		{
			Tweens.Add(d);
		}
		return d;
	}

	// Position (or localScale) towards to; axis -1 tweens all three axes.
	static LTDescr Vector(GameObject go, Vector3 to, float time, bool scale, int axis = -1) => Add(go, time, () =>
	{
		Transform t = go.transform;
		Vector3 from = scale ? t.localScale : t.position;
		return r =>
		{
			Vector3 v = scale ? t.localScale : t.position, w = from * (1 - r) + to * r;
			if (axis < 0)
			{
				v = w;
			}
			else
			{
				v[axis] = w[axis];
			}
			if (scale)
			{
				t.localScale = v;
			}
			else
			{
				t.position = v;
			}
			return axis < 0 ? r : v[axis];
		};
	});

	// The colour (or alpha alone) of the object's Image, text or SpriteRenderer, with
	// setRecursive its children's too; textOnly takes the text alone.
	static LTDescr Paint(GameObject go, Color to, float time, bool alphaOnly, bool textOnly = false)
	{
		LTDescr d = null;
		d = Add(go, time, () =>
		{
			IColored[] parts = (d.recursive ? go.GetComponentsInChildren<IColored>() : go.GetComponents<IColored>()).Where(p => !textOnly || p is TextMeshProUGUI).ToArray();
			Color from = parts.Length > 0 ? parts[0].color : to;
			return r =>
			{
				Color c = from * (1 - r) + to * r;
				foreach (IColored p in parts)
				{
					p.color = alphaOnly ? new Color(p.color.r, p.color.g, p.color.b, c.a) : c;
				}
				return alphaOnly ? c.a : r;
			};
		});
		return d;
	}

	public static LTDescr move(GameObject go, Vector3 to, float time) => Vector(go, to, time, false);
	public static LTDescr moveX(GameObject go, float to, float time) => Vector(go, new Vector3(to, 0, 0), time, false, 0);
	public static LTDescr moveY(GameObject go, float to, float time) => Vector(go, new Vector3(0, to, 0), time, false, 1);
	public static LTDescr scale(GameObject go, Vector3 to, float time) => Vector(go, to, time, true);
	public static LTDescr scaleX(GameObject go, float to, float time) => Vector(go, new Vector3(to, 0, 0), time, true, 0);
	public static LTDescr scaleY(GameObject go, float to, float time) => Vector(go, new Vector3(0, to, 0), time, true, 1);
	public static LTDescr scaleZ(GameObject go, float to, float time) => Vector(go, new Vector3(0, 0, to), time, true, 2);
	public static LTDescr alpha(GameObject go, float to, float time) => Paint(go, new Color(0, 0, 0, to), time, true);
	public static LTDescr alpha(RectTransform rect, float to, float time) => alpha(rect.gameObject, to, time);
	public static LTDescr alphaText(RectTransform rect, float to, float time) => Paint(rect.gameObject, new Color(0, 0, 0, to), time, true, true);
	public static LTDescr color(GameObject go, Color to, float time) => Paint(go, to, time, false);
	public static LTDescr color(RectTransform rect, Color to, float time) => color(rect.gameObject, to, time);
	public static LTDescr colorText(RectTransform rect, Color to, float time) => Paint(rect.gameObject, to, time, false, true);

	// The z angle, in degrees.
	public static LTDescr rotate(RectTransform rect, float to, float time) => Add(rect.gameObject, time, () =>
	{
		float from = rect.eulerAngles.z;
		return r =>
		{
			Vector3 e = rect.eulerAngles;
			e.z = from * (1 - r) + to * r;
			rect.eulerAngles = e;
			return e.z;
		};
	});

	public static LTDescr value(GameObject go, Action<float> callOnUpdate, float from, float to, float time) =>
		Add(go, time, () => r => from * (1 - r) + to * r).setOnUpdate(callOnUpdate);

	public static LTDescr value(GameObject go, Action<Color> callOnUpdate, Color from, Color to, float time)
	{
		LTDescr d = value(go, from, to, time);
		d._optional.onUpdateColor = callOnUpdate;
		return d;
	}

	public static LTDescr value(GameObject go, Color from, Color to, float time)
	{
		LTDescr d = null;
		d = Add(go, time, () => r =>
		{
			Color c = from * (1 - r) + to * r;
			d._optional.onUpdateColor?.Invoke(c);
			d._optional.onUpdateColorObject?.Invoke(c, d._optional.onUpdateParam);
			return r;
		});
		return d;
	}

	public static LTDescr delayedCall(float delayTime, Action callback) => Add(null, delayTime, () => r => r).setOnComplete(callback);
	public static LTDescr delayedCall(float delayTime, Action<object> callback) => Add(null, delayTime, () => r => r).setOnComplete(callback, null);

	public static void cancel(GameObject go, bool callOnComplete)
	{
		foreach (LTDescr d in Tweens.Where(d => d.target == go).ToList())
		{
			Tweens.Remove(d);
			if (callOnComplete)
			{
				Complete(d);
			}
		}
	}

	public static void cancel(int uniqueId) => Tweens.RemoveAll(d => d.id == uniqueId);
	public static void pause(int uniqueId) => descr(uniqueId)?.pause();
	public static void resume(int uniqueId) => descr(uniqueId)?.resume();
	public static bool isTweening(int uniqueId) => descr(uniqueId) != null;

	// The running tween of that id, or null once it has ended.
	public static LTDescr descr(int uniqueId) => Tweens.FirstOrDefault(d => d.id == uniqueId);

	public static LTSeq sequence(bool initSequence = true) => new LTSeq();
}
