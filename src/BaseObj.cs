/*
 * Exposes a UI object's position, scale, rotation, depth, fade and visibility as double properties
 * over its RectTransform. The component is fetched and cached the first time a property needs it.
 * Setters convert to float and write whole new values back.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseObj : MonoBehaviour {
 public RectTransform _trans;
 public Image _img;
 public bool touchable = true;
	// Use this for initialization
	void Start () {
		
	}

 public double rotation{
  get{
    if (_trans == null){
      SetTrans();
    }
    return _trans.localEulerAngles.z;
  } set{
    if (_trans == null){
      SetTrans();
    }
    // Keeps the local x and y angles and turns the object to the value in degrees about z.
    _trans.localEulerAngles = new Vector3(_trans.localEulerAngles.x, _trans.localEulerAngles.y, (float)value);
  }
 }

 public double y{
  get{
    if (_trans == null){
      SetTrans();
    }
    return _trans.anchoredPosition.y;
  } set{
    if (_trans == null){
      SetTrans();
    }
    // Assigning a Vector3 keeps only x and y, because anchoredPosition is a Vector2.
    _trans.anchoredPosition = new Vector3(_trans.anchoredPosition.x,(float)value, 0.0f);
  }
 }

 public double x{
  get{
    if (_trans == null){
      SetTrans();
    }
    return _trans.anchoredPosition.x;
  } set{
    if (_trans == null){
      SetTrans();
    }
    _trans.anchoredPosition = new Vector3((float)value,_trans.anchoredPosition.y, 0.0f);
  }
 }
 public double z
 {
  get{
    if (_trans == null){
      SetTrans();
    }
    return this.gameObject.transform.localPosition.z;
  }
  set{
    if (_trans == null){
      SetTrans();
    }
    // Depth goes through the transform's localPosition, since anchoredPosition has no z.
    this.gameObject.transform.localPosition = new Vector3(this.gameObject.transform.localPosition.x, this.gameObject.transform.localPosition.y, (float)value);

  }
 }

 public double scale{
  get{
    if (_trans == null){
      SetTrans();
    }
    return _trans.localScale.x;
  } set{
    if (_trans == null){
      SetTrans();
    }
    // Sets x and y to the same value and z to zero; the getter reports only x.
    _trans.localScale = new Vector3((float)value, (float)value, 0.0f);
  }
 }
	public double alpha {
		get{
            Util.trace("Don't check alpha this way!");
            return 0.0;
		} set{
			// Starts a zero-duration TweenHelper animation to the target alpha, and reading alpha
			// always returns 0.
			TweenHelper.Animate(this, 0.0, new TweenOptions(){alpha=value});
		}
	}

 public bool active {
      get{
          return this.gameObject.activeSelf;
      } set{this.gameObject.SetActive(value);}
 }
 // Update is called once per frame
 void Update () {

 }
 public void SetTrans () {
    _trans = this.gameObject.GetComponent<RectTransform>();
 }
 public RectTransform trans {
   get {
     return this.gameObject.GetComponent<RectTransform>();
   }
 }
}
