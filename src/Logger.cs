/*
 * Builds an on-screen log panel. Setup must run before AddStr or Clear, because it picks up the
 * text child those two write to. It adds a close button and two clear buttons with type strings
 * that match cases in Core.ButtonClick. It also builds a vertical scroller of ten buttons and a
 * horizontal scroller of ten images. The other methods are tween callbacks that move the first
 * clear button.
 */
using GameAnalyticsSDK;
using MoreMountains.NiceVibrations;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TextAlignmentOptions = TMPro.TextAlignmentOptions;

public class Logger : BaseObj
{
	TextMeshProUGUI txt;
	BaseButton clearBtn;
	BaseButton clearBtn2;
	BaseButton closeBtn;

	void Start()
	{

	}

	public void Setup()
	{
		TextMeshProUGUI[] txts = this.GetComponentsInChildren<TextMeshProUGUI>();
		// Uses the first TextMeshProUGUI child, so the panel needs at least one.
		txt = txts[0];

		closeBtn = Util.MakeButton(this.gameObject, "closeLogger", "backBtn");
		closeBtn.x = 1.99;
		closeBtn.y = -4.65;

		clearBtn = Util.MakeButton(this.gameObject, "clearLogger", "buttonBkgd");
		clearBtn.text = "CLEAR";
		clearBtn.x = -1.31;
		clearBtn.y = -4.56;

		clearBtn2 = Util.MakeButton(this.gameObject, "clearLogger", "buttonBkgd");
		clearBtn2.text = "CLEAR 2";
		clearBtn2.x = -1.31;
		clearBtn2.y = -3.56;

		// Starts the panel hidden at x 0.
		active = false;
		x = 0;

		Clear();

		BaseObj testHolder = Util.MakeEmpty(this.gameObject, "TestHolder");
		MakeATon(testHolder);

		Scroller testScroller = Util.MakeScroller(this.gameObject, testHolder, 3, 3, "vertical");

		BaseObj testHolder2 = Util.MakeEmpty(this.gameObject, "TestHolder2");
		MakeATon2(testHolder2);

		Scroller testScroller2 = Util.MakeScroller(this.gameObject, testHolder2, 3, 3, "horizontal");

		clearBtn.txt.SetStroke("000000",0.5f,0.5f);
		clearBtn2.txt.SetStroke("FFFFFF", 1f, 1f);

		closeBtn.z = 0;
	}

	public void killAnim()
	{
		TweenHelper.CancelTween(clearBtn, true);
	}

	public void OnUpdateAnim(float _val)
	{
		Util.trace("VALUE: " + _val);
	}

	/// <summary>
	/// Expects a GenericObj, such as one passed through TweenHelper.delayedParams, and moves the
	/// clear button to its savedX.
	/// </summary>
	public void CompletedAnimParam(object _params)
	{
		GenericObj genObj = (GenericObj)_params;
		clearBtn.x = genObj.savedX;
	}

	public void CompletedAnim()
	{
		clearBtn.x = 999;
		Util.trace("COMPLETE FIRED");
	}

	public void MakeATon(BaseObj _obj)
	{
		List<BaseObj> buttons = new List<BaseObj>();

		double offX = 0;
		double offY = 0;

		// Stacks ten buttons downward 1.5 apart, at y 0, -1.5, and so on to -13.5.
		for (int i = 0; i < 10; i++)
		{
			BaseObj testBtn = Util.MakeButton(_obj.gameObject, "closeLogger", "backBtn");
			buttons.Add(testBtn);
			testBtn.x = offX;
			testBtn.y = offY;

			offY -= 1.5f;
		}
	}

	public void MakeATon2(BaseObj _obj)
	{
		List<BaseObj> buttons = new List<BaseObj>();

		double offX = 0;
		double offY = 0;

		// Lays ten images rightward 1.5 apart, at x 0 to 13.5.
		for (int i = 0; i < 10; i++)
		{
			BaseObj test1 = Util.MakeImage(_obj.gameObject, "boss_7_0");
			buttons.Add(test1);
			test1.x = offX;
			test1.y = offY;

			offX += 1.5f;
		}
	}

	/// <summary>
	/// Each entry is prefixed with a newline, so the first line after Clear is blank.
	/// </summary>
	public void AddStr(string _str)
	{
		txt.text += "\n" + _str;
	}

	public void Clear()
	{
		txt.text = string.Empty;
	}

	
}
