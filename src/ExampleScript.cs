using UnityEngine;

public class ExampleScript : MonoBehaviour
{
	// Use this for initialization
	public void Start()
	{
		Invoke("LaunchProjectile", 2);
	}

	public void LaunchProjectile()
	{
		Util.trace("brag");
	}
}
