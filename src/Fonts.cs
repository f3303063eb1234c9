/*
 * Holds the resource path of the base font asset that Core passes to Util.MakeText.
 */
using UnityEngine;

public static class Fonts
{
	public static string Base = "Fonts & Materials/MYRIADPRO-BLACKSEMICN_NEW SDF";
}
