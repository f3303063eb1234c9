/*
 * Plays two short two-step LeanTween sequences at start: cube1 scales to 3 then to 5.6, and the
 * light's range rises from 8 to 12, then falls back to 8.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class Testing243 : MonoBehaviour
{
	public GameObject cube1;
	public Light light;
	public RectTransform imageRectTransform;


	// Use this for initialization
	void Start () {
		
		LeanTween.sequence(true).append(LeanTween.scale(cube1,Vector3.one*3.0f,.1f)).append(LeanTween.scale(cube1,Vector3.one*5.6f,.2f));

		LeanTween.sequence(true).append(LeanTween.value(light.gameObject, (f) =>{light.range = f;}, 8f, 12f, 0.1f)).append(LeanTween.value(light.gameObject, (f) =>{light.range = f;}, 12f, 8f, 0.2f));
	}
	
	// Update is called once per frame
	void Update () {
		
	}

}
