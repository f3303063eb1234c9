/*
 * Builds Unity UI objects from code and holds small shared helpers. Each Make method creates a new
 * GameObject, adds its wrapper component (Txt, BaseObj, BaseButton or Scroller) plus a
 * RectTransform, parents it under the given object and returns the wrapper. Sprites and fonts are
 * loaded from Resources by path. The rest parses hex colours, plays haptics when the saved
 * settings allow it, and draws random integers.
 */
using UnityEngine;
using TMPro;
using System;

public enum ButtonTypes { NotDefined, Previous, Next };
public static class Util {
	///

	//  SETUP
	///
	public static void Setup () { }
	private static UnityEngine.Random randInstance;

	///
	//  BASIC
	///
	public static void trace(string str, bool sendToLogger = false){
		if(sendToLogger){}
		Debug.Log (str);
	}
	///
	//  UI
	///
	public static Txt MakeText(GameObject parent, string font_type, int font_size, Color text_color, TextAlignmentOptions _align = TextAlignmentOptions.Center) {
		// The 294x54 rect at a scale of 0.01 covers about 2.94x0.54 world units; the z scale is
		// set to zero.
		GameObject txt_go = new GameObject ("Text");
		txt_go.transform.SetParent (parent.transform);
		RectTransform rectTransform = txt_go.AddComponent<RectTransform> ();
		Txt _baseText = txt_go.AddComponent<Txt> ();
		TextMeshProUGUI textComponent = txt_go.AddComponent<TextMeshProUGUI> ();
		_baseText.txt = textComponent;
		textComponent.fontSize = font_size;
		textComponent.fontStyle = FontStyles.Bold;
		textComponent.color = text_color;
		textComponent.overflowMode = TextOverflowModes.Overflow;
		// The "as" cast yields null when the asset at that path is not a TMP_FontAsset.
		textComponent.font = Resources.Load(font_type, typeof(TMP_FontAsset)) as TMP_FontAsset;
		textComponent.GetComponent<RectTransform> ().sizeDelta = new Vector2 (294.0f, 54.0f);
		textComponent.GetComponent<RectTransform>().anchoredPosition = new Vector3 (0, 0,0);
		textComponent.alignment = _align;
		rectTransform.localScale = new Vector3 (0.01f, 0.01f, 0.0f);
		_baseText.z = 0;
		return _baseText;
	}
	///
	public static BaseObj MakeEmpty(GameObject parent, string _name) {
		GameObject go = new GameObject (_name);
		BaseObj bo = go.AddComponent <BaseObj>();
		go.AddComponent<RectTransform> ();
		go.GetComponent<RectTransform> ().SetParent (parent.transform);
		return bo;
	}
	///
	public static BaseObj MakeImage(GameObject parent, string _image) {
		GameObject go = new GameObject (_image);
		BaseObj bo = go.AddComponent <BaseObj>();
		Sprite sprite = Resources.Load<Sprite> (_image);
		UnityEngine.UI.Image _img = go.AddComponent<UnityEngine.UI.Image>();
		go.AddComponent<RectTransform> ();
		_img.sprite = sprite;

		bo._img = _img;
		// Size is the texture's pixel size times 0.005, so a 400x200 texture gives 2x1.
		bo.trans.sizeDelta = new Vector2 (sprite.texture.width * 0.005f, sprite.texture.height*0.005f);
		_img.GetComponent<RectTransform> ().SetParent (go.transform);
		go.GetComponent<RectTransform> ().SetParent (parent.transform);
		return bo;
	}
	///
	public static BaseButton MakeButton(GameObject parent, string _id, string _image) {
		GameObject go = new GameObject ("BaseButton::"+_id);
		BaseButton btn = go.AddComponent <BaseButton>();
		go.AddComponent<RectTransform> ();
		btn.myType = _id;

		BoxCollider boxCollider = go.AddComponent<BoxCollider>();
		Sprite sprite = Resources.Load<Sprite> (_image);

		// The container gets no explicit RectTransform; the GetComponent calls below rely on
		// adding the Image having given it one.
		btn.imgContainer = new GameObject ("ButtonImage");
		btn._img = btn.imgContainer.AddComponent<UnityEngine.UI.Image>();
		btn._img.sprite = sprite;
		btn.imgContainer.GetComponent<RectTransform> ().SetParent (go.transform);
		btn.imgContainer.GetComponent<RectTransform> ().sizeDelta = new Vector2 (sprite.texture.width * 0.005f, sprite.texture.height*0.005f);
		Vector2 size = sprite.bounds.size;
		// The collider covers half the sprite's bounds, so bounds of 4x2 give a 2x1 collider, and
		// the button's rect is set to match it.
		boxCollider.size = new Vector3 (size.x*0.5f,size.y*0.5f,0.0f);
		btn.trans.sizeDelta = new Vector2 (boxCollider.size.x, boxCollider.size.y);
		go.GetComponent<RectTransform> ().SetParent (parent.transform);
		btn.z = 0;
		return btn;
	}
	///
	public static Scroller MakeScroller(GameObject parent, BaseObj content, double _width, double _height, string _mode) {
		GameObject go = new GameObject ("Scroller");
		Scroller _scroller = go.AddComponent <Scroller>();
		// RectMask2D clips the content to the scroller's rect.
		go.AddComponent<UnityEngine.UI.RectMask2D>();
		go.AddComponent<RectTransform> ();
		go.GetComponent<RectTransform> ().SetParent (parent.transform);
		content.gameObject.GetComponent<RectTransform> ().SetParent (go.transform);
		_scroller.trans.sizeDelta = new Vector2 ((float)_width, (float)_height);
		content.trans.sizeDelta = new Vector2 (0, 0);
		content.trans.anchoredPosition = new Vector2 (0.0f, 1);
		// With a top-left pivot and anchored position, the content grows right and down from the
		// top-left corner as the fitter resizes it.
		content.trans.pivot = new Vector2 (0.0f, 1);
		UnityEngine.UI.ScrollRect scrollRect = _scroller.gameObject.AddComponent<UnityEngine.UI.ScrollRect>();
		scrollRect.content = content.trans;
		UnityEngine.UI.ContentSizeFitter fitter = content.gameObject.AddComponent<UnityEngine.UI.ContentSizeFitter>();

		// Only the exact string "horizontal" selects horizontal scrolling; any other value gives a
		// vertical list.
		if (_mode == "horizontal") {
			scrollRect.vertical = false;
			UnityEngine.UI.HorizontalLayoutGroup hGroup = content.gameObject.AddComponent<UnityEngine.UI.HorizontalLayoutGroup>();
			// Children keep their own sizes, and the fitter sizes the content only along the
			// scroll axis, from the layout group's preferred size.
			hGroup.childControlHeight = false;
			hGroup.childControlWidth = false;
			fitter.horizontalFit = UnityEngine.UI.ContentSizeFitter.FitMode.PreferredSize;
		} else {
			scrollRect.horizontal = false;
			UnityEngine.UI.VerticalLayoutGroup vGroup = content.gameObject.AddComponent<UnityEngine.UI.VerticalLayoutGroup>();
			vGroup.childControlHeight = false;
			vGroup.childControlWidth = false;
			fitter.verticalFit = UnityEngine.UI.ContentSizeFitter.FitMode.PreferredSize;
		}
		_scroller.z = 0;
		return _scroller;
	}

	///
	//  MATH/USEFUL
	///
	public static Color GetColor(string hex, double alpha = 1.0) {
		Color c;
		// The parse result is ignored, and the alpha set next overrides any alpha in the hex;
		// GetColor("FF8000", 0.5) gives orange at half opacity.
		ColorUtility.TryParseHtmlString ("#" + hex, out c);
		c.a = (float)alpha;
		return c;
	}
	public static void Vibrate(MoreMountains.NiceVibrations.HapticTypes _type) {
		// Haptics play only while the saved haptics setting is on.
		if (SaveStorage.saveData.haptics) {
			MoreMountains.NiceVibrations.MMVibrationManager.Haptic (_type);
		}
	}
	///
	public static void ScreenShake(){ }
	///
	public static int Rand(int amt) { return UnityEngine.Random.Range (0, amt); }
}
