// Stand-in for TextMeshPro (TMPro): the text component that src/ makes and sets, holding its
// values; nothing is drawn.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
	public enum TextAlignmentOptions { Center }
	public enum FontStyles { Normal, Bold }
	public enum TextOverflowModes { Overflow }

	public class TMP_FontAsset : Object
	{
	}

	public class TextMeshProUGUI : Graphic
	{
		public string text = string.Empty;
		public float fontSize, characterSpacing, outlineWidth;
		public FontStyles fontStyle;
		public TextOverflowModes overflowMode;
		public TMP_FontAsset font;
		public TextAlignmentOptions alignment;
		public Color outlineColor;
		public Material fontMaterial => material;
	}
}
