/*
 * Stores the save record as JSON in a file under persistentDataPath. If the file is missing or
 * cannot be parsed, Load falls back to a fresh SaveData, and it always finishes by calling
 * Core.LoadComplete.
 */
using System.IO;
using UnityEngine;

public static class DataManager
{
	public static void Save()
	{
		string json = JsonUtility.ToJson(SaveStorage.saveData);
		File.WriteAllText(Application.persistentDataPath + "/savedGameX.gd", json);
	}

	public static void Load()
	{

		if (File.Exists(Application.persistentDataPath + "/savedGameX.gd"))
		{
			SaveData data = null;

			try
			{
				data = JsonUtility.FromJson<SaveData>(File.ReadAllText(Application.persistentDataPath + "/savedGameX.gd"));
			}
			catch (System.Exception)
			{
				data = null;
			}

			SaveStorage.saveData = data ?? new SaveData();
		}
		else
		{
			SaveStorage.saveData = new SaveData();
		}

		GameGlobals.CoreInstance.LoadComplete();
	}
}
