/*
 * Serializable save record for DataManager's JSON; a new record starts with audio, haptics and
 * firstOpen set to true.
 */
using UnityEngine;

[System.Serializable]
public class SaveData
{
	public long gold;
	public int best;
	public bool removedAds;
	public int newsLoc;

	public bool audioEnabled = true;
	public bool firstOpen = true;
	public bool haptics = true;
}
