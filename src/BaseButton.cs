/*
 * A UI button built on BaseObj that creates its TextMeshPro label lazily and, while touchable,
 * reports each click to the game core with its myType string and itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;

public partial class BaseButton : BaseObj , IPointerDownHandler , IPointerUpHandler , IPointerClickHandler {
    public Txt txt;
    public GameObject imgContainer;

    public string myType = string.Empty;
    // Use this for initialization
    void Start () {

    }

    public void Setup () {
    }
	
	// Update is called once per frame
	void Update () {
        
    }

    public void SetTextRef () {
        // Fills txt through Util.MakeText with the base font, size 24, opaque white and centred
        // alignment, then sets its y to 0.01.
        txt = Util.MakeText (this.gameObject, Fonts.Base, 24, new Color (1.0f, 1.0f, 1.0f, 1.0f), TMPro.TextAlignmentOptions.Center);
        txt.y = 0.01f;
    }
    public string text {
        get{
            // Reading gives the text null until a label exists, while writing creates the label
            // first.
            if (txt == null){
                return "null";
            }
            return txt.text;
        } set{
            if (txt == null){
                SetTextRef();
            }
            txt.text = value;
        }
    }

    public void OnPointerDown (PointerEventData pointerEventData){
		if(!this.touchable){return;}
        Util.trace ("wiggly dwsoo");
    }
    public void OnPointerUp (PointerEventData pointerEventData){
        Debug.Log(name + "No longer being clicked");
    }

    public void OnPointerClick (PointerEventData pointerEventData){
		if(!this.touchable){return;}
        GameGlobals.CoreInstance.ButtonClick(myType,this);
    }
}
