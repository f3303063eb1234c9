/*
 * Builds UI pieces under ScoreHolder with Util and checks what BaseObj, BaseButton, Txt,
 * TweenHelper, Logger, Scroller and CamShakeSimple do with them. Tweens and delayed calls are
 * checked after a "wait" command has stepped some frames. Each test starts from Play.Game, and
 * Holder looks ScoreHolder up again on every use because each start builds a new one.
 */
using System.Collections.Generic;
using System.Linq;
using MoreMountains.NiceVibrations;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The UI helpers' public calls, made in the game's scene.
public class HelperTests
{
	static GameObject Holder => Play.Find("ScoreHolder");

	[Fact]
	public void BaseObjSetsItsTransformAndFadesThroughATween()
	{
		Play.Game("wait 0.1");
		BaseObj o = Util.MakeImage(Holder, "boss_7_0");
		o.x = 1;
		o.y = 2;
		o.z = 3;
		o.scale = 2;
		o.rotation = 30;
		// Each field maps straight onto the transform: scale 2 gives (2, 2, 0), with z left at 0,
		// and rotation 30 becomes the z Euler angle.
		Assert.Equal(new Vector3(1, 2, 3), o.transform.localPosition);
		Assert.Equal(new Vector3(2, 2, 0), o.transform.localScale);
		Assert.Equal(30, o.transform.eulerAngles.z, 3);
		Assert.Equal(30, o.rotation, 3);
		// Setting alpha starts a tween, so the image reaches 0.25 only after a frame. Reading
		// alpha gives 0 and writes a warning.
		o.alpha = 0.25;
		Play.Do("wait 0.05");
		Assert.Equal(0.25f, o._img.color.a);
		Assert.Equal(0, o.alpha);
		Assert.Contains("Don't check alpha this way!", Play.Do());
		o.active = false;
		Assert.False(o.gameObject.activeSelf);
	}

	[Fact]
	public void BaseButtonMakesItsLabelOnWriteAndReportsClicks()
	{
		Play.Game("wait 0.1");
		BaseButton button = Util.MakeButton(Holder, "imageTest", "backBtn");
		// Until it is written, the label reads "null". Writing it makes the Txt child at y 0.01.
		Assert.Equal("null", button.text);
		button.text = "GO";
		Assert.Equal("GO", button.txt.txt.text);
		Assert.Equal(0.01, button.txt.y, 3);
		// With touchable false, a click writes neither of the two lines below. With true, it
		// writes both.
		button.touchable = false;
		string log = Play.Do("click BaseButton::imageTest");
		Assert.DoesNotContain("wiggly dwsoo", log);
		Assert.DoesNotContain("image test fired", log);
		button.touchable = true;
		log = Play.Do("click BaseButton::imageTest");
		Assert.Contains("wiggly dwsoo", log);
		Assert.Contains("image test fired", log);
	}

	[Fact]
	public void TxtSetsTextAndStroke()
	{
		Play.Game("wait 0.1");
		Txt text = Util.MakeText(Holder, Fonts.Base, 24, Color.red);
		text.text = "hi";
		// The arguments are a hex colour, an outline width and a face dilate. 00FF00 gives pure
		// green.
		text.SetStroke("00FF00", 0.5, 0.25);
		Assert.Equal("hi", text.txt.text);
		Assert.Equal(new Color(0, 1, 0), text.txt.outlineColor);
		Assert.Equal(0.5f, text.txt.outlineWidth);
		Assert.Equal(0.25f, text.txt.fontMaterial.GetFloat("_FaceDilate"));
		// A Txt with no text component gives a marker string instead of throwing.
		Assert.Equal("TXT WAS NULL", new GameObject("bare").AddComponent<Txt>().text);
	}

	[Fact]
	public void UtilMakesTextImagesButtonsAndScrollers()
	{
		Play.Game("wait 0.1");
		Txt text = Util.MakeText(Holder, Fonts.Base, 40, Util.GetColor("FF0000", 0.5));
		Assert.Equal(Holder.transform, text.transform.parent);
		Assert.Equal(40, text.txt.fontSize);
		Assert.Equal(new Color(1, 0, 0, 0.5f), text.txt.color);
		Assert.Equal(Holder.transform, Util.MakeEmpty(Holder, "empty").transform.parent);
		// Both the boss_7_0 image and the backBtn button's collider come out 0.32 wide.
		Assert.Equal(0.32f, Util.MakeImage(Holder, "boss_7_0").trans.sizeDelta.x, 3);
		BaseButton button = Util.MakeButton(Holder, "x", "backBtn");
		Assert.NotNull(button.transform.Find("ButtonImage").GetComponent<Image>());
		Assert.Equal(0.32f, button.GetComponent<BoxCollider>().size.x, 3);
		BaseObj content = Util.MakeEmpty(Holder, "content");
		// The direction picks the layout: vertical turns off horizontal scrolling and puts a
		// VerticalLayoutGroup on the content, and horizontal does the reverse.
		Assert.False(Util.MakeScroller(Holder, content, 3, 3, "vertical").GetComponent<ScrollRect>().horizontal);
		Assert.NotNull(content.GetComponent<VerticalLayoutGroup>());
		content = Util.MakeEmpty(Holder, "content");
		Assert.False(Util.MakeScroller(Holder, content, 3, 3, "horizontal").GetComponent<ScrollRect>().vertical);
		Assert.NotNull(content.GetComponent<HorizontalLayoutGroup>());
	}

	[Fact]
	public void UtilTracesVibratesAndPicksNumbers()
	{
		Play.Game("wait 0.1");
		Util.trace("hello");
		Util.Vibrate(HapticTypes.Success);
		// trace and Vibrate each write one line, in call order.
		Assert.Equal("hello\nHaptic Success", Play.Do().Trim());
		// Rand(3) gives a value from 0 to 2.
		Assert.InRange(Util.Rand(3), 0, 2);
	}

	[Fact]
	public void AnimateKeepsCallbacksOnTheLastTweenOnly()
	{
		Play.Game("wait 0.1");
		BaseObj o = Util.MakeEmpty(Holder, "o");
		int completes = 0;
		List<float> updates = new List<float>();
		// Three tweens share one object. The first moves it over 0.5 s with both callbacks. The
		// second yoyos scale to 2 twice after a 0.1 s delay. The third sets rotation at once.
		TweenHelper.Animate(o, 0.5, new TweenOptions { y = 1, x = 2, complete = () => completes++, update = updates.Add });
		TweenHelper.Animate(o, 0.2, new TweenOptions { scale = 2, delay = 0.1, repeat = 2, yoyo = true, ease = LeanTweenType.easeInOutQuad });
		TweenHelper.Animate(o, 0, new TweenOptions { rotation = 90 });
		Play.Do("wait 0.3");
		// At 0.3 s the scale tween, started after its delay, has just reached about 2.
		Assert.True(o.scale > 1.9);
		Play.Do("wait 0.3");
		// By 0.6 s, complete has run once, not once per property. The last update value is 2, x's
		// end value, and the yoyo has brought scale back to 1.
		Assert.Equal(1, completes);
		Assert.Equal(new Vector3(2, 1, 0), o.transform.localPosition);
		Assert.Equal(2, updates.Last());
		Assert.Equal(1, o.scale, 2);
		Assert.Equal(90, o.rotation, 3);
	}

	[Fact]
	public void AnimateColoursTextAndChildren()
	{
		Play.Game("wait 0.1");
		Txt text = Util.MakeText(Holder, Fonts.Base, 24, Color.red);
		BaseButton button = Util.MakeButton(Holder, "x", "backBtn");
		// A 0 s tween sets the colour at once. alphaText then changes only alpha, to 0.3, so the
		// blue stays. On a button, color goes to its image.
		TweenHelper.Animate(text, 0, new TweenOptions { color = "0000FF", isText = true });
		TweenHelper.Animate(text, 0.1, new TweenOptions { alphaText = 0.3, delay = 0.05 });
		TweenHelper.Animate(button, 0, new TweenOptions { color = "00FF00" });
		Play.Do("wait 0.3");
		Assert.Equal(new Color(0, 0, 1, 0.3f), text.txt.color);
		Assert.Equal(new Color(0, 1, 0), button._img.color);
	}

	[Fact]
	public void CancelAndDelayedCallsHonourTheirCallbacks()
	{
		Play.Game("wait 0.1");
		BaseObj o = Util.MakeEmpty(Holder, "o");
		int completes = 0;
		TweenHelper.Animate(o, 1, new TweenOptions { x = 5, complete = () => completes++ });
		// Cancelling with true runs complete, and without it the callback is dropped. This gives 1
		// of the 11.
		TweenHelper.CancelTween(o, true);
		TweenHelper.Animate(o, 1, new TweenOptions { x = 5, complete = () => completes++ });
		TweenHelper.CancelTween(o);
		object got = null;
		GenericObj param = new GenericObj();
		// The killed call never runs, so completes ends at 1 + 10 = 11.
		TweenHelper.delayed(() => completes += 10, 0.1);
		TweenHelper.killDelayed(TweenHelper.delayed(() => completes += 100, 0.1));
		TweenHelper.delayedParams(p => got = p, 0.1, param);
		Play.Do("wait 0.2");
		Assert.Equal(11, completes);
		// delayedParams hands back the very object it was given.
		Assert.Same(param, got);
		Assert.Equal(0, o.x);
	}

	[Fact]
	public void TweenNumberAndTextColourReachTheirEnds()
	{
		Play.Game("wait 0.1");
		Txt text = Util.MakeText(Holder, Fonts.Base, 24, Color.red);
		TweenHelper.TweenNumber(text, 0.2, 0, 10);
		TweenHelper.TweenTextColor(text, 0.2, "0000FF", 0.5);
		Play.Do("wait 0.3");
		Assert.Equal("10", text.text);
		Assert.Equal(new Color(0, 0, 1, 0.5f), text.txt.color);
	}

	[Fact]
	public void LoggerSetsUpItsButtonsAndScrollersAndKeepsLines()
	{
		// Setup ends with the logger hidden, hence the searches that include inactive objects.
		Play.Game("wait 0.1", "call Logger Setup");
		GameObject logger = PlayerLoop.objects.First(o => o.name == "Logger");
		Assert.False(logger.activeSelf);
		BaseButton[] clear = logger.GetComponentsInChildren<BaseButton>(true).Where(b => b.myType == "clearLogger").ToArray();
		// There are two clear buttons. The second has a white outline of width 1.
		Assert.Equal(new[] { "CLEAR", "CLEAR 2" }, clear.Select(b => b.text));
		Assert.Equal(new Color(1, 1, 1), clear[1].txt.txt.outlineColor);
		Assert.Equal(1f, clear[1].txt.txt.outlineWidth);
		Assert.NotNull(logger.transform.Find("BaseButton::closeLogger"));
		ScrollRect[] scrollers = logger.GetComponentsInChildren<ScrollRect>(true);
		// Two scrollers of ten items each; the second scrolls sideways.
		Assert.Equal(10, scrollers[0].content.gameObject.GetComponentsInChildren<BaseButton>(true).Length);
		Assert.Equal(10, scrollers[1].content.gameObject.GetComponentsInChildren<Image>(true).Length);
		Assert.False(scrollers[1].vertical);
		Play.Do("call Logger AddStr \"a line\"");
		// AddStr puts a newline before each line.
		Assert.Equal("\na line", logger.transform.Find("label").GetComponent<TMPro.TextMeshProUGUI>().text);
		Play.Do("call Logger Clear");
		Assert.Equal("", logger.transform.Find("label").GetComponent<TMPro.TextMeshProUGUI>().text);
		TweenHelper.Animate(clear[0], 1, new TweenOptions { x = 5, complete = logger.GetComponent<Logger>().CompletedAnim });
		// killAnim ends the tween and runs its complete callback, which writes COMPLETE FIRED and
		// leaves x at 999.
		Assert.Contains("COMPLETE FIRED", Play.Do("call Logger killAnim"));
		Assert.Equal(999, clear[0].x);
		// Moves the button to the savedX of the object it is given.
		logger.GetComponent<Logger>().CompletedAnimParam(new GenericObj { savedX = 3 });
		Assert.Equal(3, clear[0].x);
		// Player.Call converts the text 0.5 to the method's parameter type.
		Assert.Contains("VALUE: 0.5", Play.Do("call Logger OnUpdateAnim 0.5"));
	}

	[Fact]
	public void ScrollerSetupAddsAScrollRect()
	{
		Play.Game("wait 0.1");
		Scroller scroller = Util.MakeEmpty(Holder, "s").gameObject.AddComponent<Scroller>();
		// Even with null, Setup adds a ScrollRect.
		scroller.Setup(null);
		Assert.NotNull(scroller.GetComponent<ScrollRect>());
	}

	[Fact]
	public void CameraShakeMovesTheCameraAndPutsItBack()
	{
		Play.Game("wait 0.1");
		CamShakeSimple shake = Play.Core.camShake;
		shake.StartShake();
		Play.Do("wait 0.1");
		// Mid-shake, the offset from the saved position stays within shakeAmt on x.
		Vector3 off = Camera.main.transform.position - shake.originalCameraPosition;
		Assert.NotEqual(Vector3.zero, off);
		Assert.InRange(off.x, -shake.shakeAmt, shake.shakeAmt);
		Play.Do("wait 0.5");
		// After 0.6 s in all, the shake is over and the camera is back exactly.
		Assert.Equal(shake.originalCameraPosition, Camera.main.transform.position);
	}
}
