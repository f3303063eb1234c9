/*
 * Turns its object every frame about the up or down axis, and ToggleRotationDirection swaps
 * between the two.
 */
using UnityEngine;

public class SpinningCube : MonoBehaviour
{
	public float m_Speed = 20;

	private Vector3 m_RotationDirection = Vector3.up;

	public void ToggleRotationDirection()
	{
		Debug.Log("Toggling rotation direction");
		if (m_RotationDirection == Vector3.up)
		{
			m_RotationDirection = Vector3.down;
		}
		else
		{
			m_RotationDirection = Vector3.up;
		}
	}

	void Update()
	{
		// Scaling by deltaTime keeps the speed independent of frame rate; 20 means 20 degrees per
		// second.
		transform.Rotate(m_RotationDirection * Time.deltaTime * m_Speed);
	}
}
