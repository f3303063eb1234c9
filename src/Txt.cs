/*
 * Wraps a TextMeshProUGUI component as a BaseObj, with a text property that tolerates a null
 * component and an outline helper.
 */
using TMPro;
using UnityEngine;

public class Txt : BaseObj
{
	public TextMeshProUGUI txt;

	void Start()
	{
		
	}

	void Update()
	{
		
	}

	public string text
	{
		get
		{
			// With no component, the getter returns a placeholder string and the setter logs the
			// call and ignores it.
			if (txt == null)
			{
				return "TXT WAS NULL";
			}
			else
			{
				return txt.text;
			}
		}
		set
		{
			if (txt == null)
			{
				Util.trace("SET TEXT BUT WAS NULL");
				return;
			}

			txt.text = value;
		}
	}

	public void SetStroke(string _color, double amt, double face)
	{
		txt.outlineColor = Util.GetColor(_color);
		txt.outlineWidth = (float)amt;
		// Face dilate is set on the text's font material, together with the outline colour and
		// width.
		txt.fontMaterial.SetFloat("_FaceDilate", (float)face);
	}
}
