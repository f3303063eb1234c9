/*
 * Tweens a colour from red to green over one second and logs each step.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class TestingColorTweening : MonoBehaviour
{
	// Use this for initialization
	void Start () {
		LeanTween.value(this.gameObject,Color.red, Color.green, 1f).setOnUpdate(this.OnTweenUpdate).setOnUpdateParam(new object[]{string.Empty + 2});
	}

	void OnTweenUpdate(Color update, object obj){
		// The extra parameter arrives as an object array whose first entry is the string 2.
		object[] param = obj as object[];
		Debug.Log("update:" + update + " obj:" + param[0]);

	}
}
