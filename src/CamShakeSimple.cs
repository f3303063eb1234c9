using UnityEngine;

public class CamShakeSimple : MonoBehaviour
{
	public Camera mainCamera;
	public Vector3 originalCameraPosition;
	public float shakeAmt = 0.1f;
	public float shakeTime = 0.3f;
	float timeLeft;

	public void StartShake()
	{
		timeLeft = shakeTime;
	}

	void Update()
	{
		if (timeLeft <= 0)
		{
			return;
		}

		timeLeft -= Time.deltaTime;

		if (timeLeft <= 0)
		{
			mainCamera.transform.position = originalCameraPosition;
			return;
		}

		mainCamera.transform.position = originalCameraPosition + new Vector3(Random.Range(-shakeAmt, shakeAmt), Random.Range(-shakeAmt, shakeAmt), 0f);
	}
}
