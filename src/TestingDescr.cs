/*
 * Starts a move tween on go and keeps its id, so a later call can look up the tween's descriptor
 * and whether it still runs.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class TestingDescr : MonoBehaviour
{
	int tweenId;
	public GameObject go;

	public void startTween(){
		tweenId = LeanTween.moveX(go, 10f, 1f).id;
		Debug.Log("tweenId:" + tweenId);
	}

	public void checkTweenDescr(){
		LTDescr lt = LeanTween.descr(tweenId);
		Debug.Log("descr:" + lt);
		Debug.Log("isTweening:" + LeanTween.isTweening(tweenId));
	}
}
