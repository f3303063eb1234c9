/*
 * Holds the shared score and a Core lookup on the main camera, done again on every access.
 */
using UnityEngine;

public static class GameGlobals
{
	public static Core CoreInstance
	{
		get
		{
			return Camera.main.GetComponent<Core>();
		}
	}

	public static int score = 0;
}
