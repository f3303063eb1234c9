/*
 * Carries a saved x value as a tween parameter, which Logger.CompletedAnimParam casts back.
 */
using UnityEngine;
using Object = UnityEngine.Object;

public class GenericObj : Object
{
	public double savedX;
}
