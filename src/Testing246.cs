/*
 * Moves this object to x 5 over two seconds, then passes a string through the completion callback,
 * which casts it back.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class Testing246 : MonoBehaviour
{
	public GameObject tweenAlpha;
	public float gameScale = 1.0f;
	float nextElapsed;

	// Use this for initialization
	void Start () {
		object obj = "hi";
		LeanTween.moveX(this.gameObject, 5f, 2f).setOnComplete(this.tweenFinished, obj);
	}

	void tweenFinished(object obj){
		string str = obj as string;
	}
}
