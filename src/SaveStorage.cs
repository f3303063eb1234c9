/*
 * Gives static access to the save record. The property reads and writes Core.saveData on the main
 * camera, and save writes the record to disk through DataManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// more public 'global' data
/// </summary>
public static class SaveStorage
{
	public static void Setup()
	{
		
	}

	public static SaveData saveData
	{
		get
		{
			return Camera.main.GetComponent<Core>().saveData;
		}
		set
		{
			Camera.main.GetComponent<Core>().saveData = value;
		}
	}

	public static void save()
	{
		DataManager.Save();
	}
}
