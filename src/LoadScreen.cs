using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScreen : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		SceneManager.LoadScene(1);
	}

	// Update is called once per frame
	void Update()
	{

	}
}
