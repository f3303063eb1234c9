/*
 * Wraps LeanTween for BaseObj targets. Animate reads TweenOptions, where sentinel values mean a
 * property is unset. For each set property it starts one tween, in the fixed order y, x, scale,
 * alpha, alphaText, rotation, color, and applies the shared options. It returns the last tween.
 * Before each later tween, clearDuplicate strips onComplete and onUpdate from the one before, so
 * callbacks fire only from the last tween. The other helpers cancel tweens, schedule delayed
 * calls, and tween numbers or text colour.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class TweenHelper
{
	public static LTDescr Animate(BaseObj _obj, double _spd, TweenOptions _params)
	{
		// If no property is set, a bare, never-started LTDescr is returned.
		LTDescr tween = new LTDescr();

		if(_params.y != -999)
		{
			tween = LeanTween.moveY(_obj.gameObject, (float)_params.y, (float)_spd);
			setOptional(tween, _params);
		}

		if(_params.x != -999)
		{
			clearDuplicate(tween);
			tween = LeanTween.moveX(_obj.gameObject, (float)_params.x, (float)_spd);
			setOptional(tween, _params);
		}

		if(_params.scale != -999)
		{
			clearDuplicate(tween);
			tween = LeanTween.scale(_obj.gameObject, new Vector3((float)_params.scale, (float)_params.scale), (float)_spd);
			setOptional(tween, _params);
		}

		if(_params.alpha != -999)
		{
			clearDuplicate(tween);
			tween = LeanTween.alpha(_obj.trans, (float)_params.alpha, (float)_spd);
			setOptional(tween, _params);
		}

		if (_params.alphaText != -999)
		{
			clearDuplicate(tween);
			tween = LeanTween.alphaText(_obj.trans, (float)_params.alphaText, (float)_spd);
			setOptional(tween, _params);
		}

		// Rotation uses -1.0E+16 as its unset marker, so -999 still works as a real angle.
		if(_params.rotation != -1.0E+16)
		{
			clearDuplicate(tween);
			tween = LeanTween.rotate(_obj.trans, (float)_params.rotation, (float)_spd);
			setOptional(tween, _params);
		}

		if(_params.color != string.Empty)
		{
			clearDuplicate(tween);
			Color clr = Util.GetColor(_params.color);
			if(_params.isText)
			{
				tween = LeanTween.colorText(_obj.trans, clr, (float)_spd);
			}
			else
			{
				tween = LeanTween.color(_obj.trans, clr, (float)_spd);
			}

			// Recursive, so child objects are tinted as well.
			tween.setRecursive(true);

			setOptional(tween, _params);
		}
		return tween;
	}

	static void clearDuplicate(LTDescr _ref)
	{
		_ref._optional.onComplete = null;
		_ref._optional.onUpdateFloat = null;
	}

	/// <summary>
	/// Applies each option only when it differs from its sentinel; repeat -1 loops forever, and
	/// yoyo adds ping-pong.
	/// </summary>
	static void setOptional(LTDescr _ref, TweenOptions _params)
	{
		if (_params.ease != LeanTweenType.notUsed)
		{
			_ref.setEase(_params.ease);
		}

		if (_params.complete != null)
		{
			_ref.setOnComplete(_params.complete);
		}

		if (_params.update != null)
		{
			_ref.setOnUpdate(_params.update);
		}

		if (_params.delay != -999)
		{
			_ref.setDelay((float)_params.delay);
		}

		if (_params.repeat != -999)
		{
			_ref.setRepeat(_params.repeat);
		}

		if (_params.yoyo)
		{
			_ref.setLoopPingPong();
		}
	}

	/// <summary>
	/// Cancels every tween on the object; passing true runs their onComplete callbacks.
	/// </summary>
	public static void CancelTween(BaseObj _obj, bool _fireOnComplete = false)
	{
		LeanTween.cancel(_obj.gameObject, _fireOnComplete);
	}

	/// <summary>
	/// Returns the LeanTween id that killDelayed takes.
	/// </summary>
	public static int delayed(System.Action _func, double _time)
	{
		return LeanTween.delayedCall((float)_time, _func).id;
	}

	public static int delayedParams(System.Action<object> _func, double _time, GenericObj _params = null)
	{
		return LeanTween.delayedCall((float)_time, _func).setOnCompleteParam(_params).id;
	}

	public static void killDelayed(int _id)
	{
		LeanTween.cancel(_id);
	}

	/// <summary>
	/// Flooring makes the count go up in whole steps; for example, 0 to 10 over 1 s shows 0, 1, and
	/// so on up to 10.
	/// </summary>
	public static void TweenNumber(Txt _text, double _spd, int _start, int _end)
	{
		LeanTween.value(_text.gameObject, (float _val) =>
		{
			_text.text = Mathf.Floor(_val).ToString();
		}, _start, _end, (float)_spd);
	}

	/// <summary>
	/// Tweens from the text's current colour to the given hex colour and alpha; a duration of 0
	/// applies it at once, as FlashScore does.
	/// </summary>
	public static void TweenTextColor(Txt _text, double _spd, string _color, double _alpha)
	{
		Color strtColor = _text.txt.color;

		Color endColor = Util.GetColor(_color, _alpha);

		LeanTween.value(_text.gameObject, (Color _val) =>
		{
			_text.txt.color = _val;
		}, strtColor, endColor, (float)_spd);
	}
}

/// <summary>
/// Every field defaults to its unset marker, so callers set only the fields they need.
/// </summary>
public class TweenOptions
{
	public double y = -999;
	public double x = -999;
	public double alpha = -999;
	public double delay = -999;
	public double scale = -999;
	public int repeat = -999;
	public LeanTweenType ease = LeanTweenType.notUsed;
	public double rotation = -1.0E+16;
	public string color = string.Empty;
	public System.Action complete;
	public System.Action<float> update;
	public bool yoyo = false;
	public double alphaText = -999;
	public bool isText = false;
}
