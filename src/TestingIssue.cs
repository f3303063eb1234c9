/*
 * Creates two move tweens on this object, one toward (100,100,100) and one back to the origin,
 * pauses both, then resumes the first on key A and the second on key D.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestingIssue : MonoBehaviour
{
	private LTDescr lt;
	private LTDescr ff;
	private int id;
	private int fid;

	// Use this for initialization
	void Start () {
		LeanTween.init();//always do this first when testing issues directly on LeanTween

		lt = LeanTween.move(this.gameObject, 100f*Vector3.one, 2f);
		id = lt.id;
		LeanTween.pause(id);

		ff = LeanTween.move(this.gameObject, Vector3.zero, 2f);
		fid = ff.id;
		LeanTween.pause(fid);
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyDown(KeyCode.A)){
			LeanTween.resume(id);
		}

		if(Input.GetKeyDown(KeyCode.D)){
			LeanTween.resume(fid);
		}
	}
}
