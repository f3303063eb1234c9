/*
 * Caps LeanTween at 20 tweens, then creates one cube per frame until there are 20, each moving to
 * x 100 with estimated time, while the time scale is forced to zero every frame.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TestingMaxTweens : MonoBehaviour
{
    
    int tweenIter = 0;
	static Action cf;
	
	void Awake(){
		LeanTween.init(20);
	}
    // Update is called once per frame
	void Update () {
        if (tweenIter < 20){
            
            GameObject go = GameObject.CreatePrimitive(PrimitiveType.Cube);
            UnityEngine.Object.Destroy(go.GetComponent(typeof(BoxCollider)));
            LeanTween.moveX(go, 100f, 2f).setUseEstimatedTime(true).setOnComplete(()=> {
				Debug.Log("finishes Time:" + Time.timeScale);
			}).setDelay(0.1f);
            
            tweenIter++;
        }

		Time.timeScale = 0.0f;
	}
}
