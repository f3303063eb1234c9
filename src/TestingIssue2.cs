/*
 * Jumps a ten-second move of go ahead and holds it paused until five seconds of unscaled time have
 * passed; meanwhile go2's scale punches on each axis.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TestingIssue2 : MonoBehaviour
{
	public RectTransform rect;
	public GameObject go;
	public GameObject go2;
	private LTDescr descr;
	private bool set;


	// Use this for initialization
	void Start () {
		descr = LeanTween.move(go, new Vector3(0.0f,0.0f,100f), 10f);
		// Setting passed to 5 of the 10 seconds and calling updateNow applies that progress at
		// once, before the pause.
		descr.passed = 5f;
		descr.updateNow();
		descr.pause();

		LeanTween.scaleX(go2, (go2.transform.localScale * 1.5f).x, 15f).setEase(LeanTweenType.punch);
		LeanTween.scaleY(go2, (go2.transform.localScale * 1.5f).y, 15f).setEase(LeanTweenType.punch);
		LeanTween.scaleZ(go2, (go2.transform.localScale * 1.5f).z, 15f).setEase(LeanTweenType.punch);

	}
	
	// Update is called once per frame
	void Update () {
		if(Time.unscaledTime>5f && !set){
			set = true;
			descr.resume();
			Debug.Log("resuming");
		}
	}
}
