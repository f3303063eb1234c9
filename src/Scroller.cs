using UnityEngine;
using UnityEngine.UI;

public class Scroller : BaseObj
{
	public void Setup(BaseObj content)
	{
		gameObject.AddComponent<ScrollRect>();
	}

	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{

	}
}
