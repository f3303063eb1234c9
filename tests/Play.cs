using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the Player as a player would: a new start, then commands; gives what it wrote.
static class Play
{
	static StringWriter output;

	// A new save folder, holding a save file when one is given.
	public static void NewSave(string save = null)
	{
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		if (save != null)
		{
			File.WriteAllText(SaveFile, save);
		}
	}

	public static string SaveFile => Application.persistentDataPath + "/savedGameX.gd";

	public static string Start(string script, params string[] commands)
	{
		output = new StringWriter();
		System.Console.SetOut(output);
		GameGlobals.score = 0;
		Player.Start(script);
		return Do(commands);
	}

	// The game of a player who has done the tutorial.
	public static string Game(params string[] commands)
	{
		NewSave("{\"firstOpen\":false}");
		return Start(null, commands);
	}

	// Runs the commands; gives what was written since the last time.
	public static string Do(params string[] commands)
	{
		foreach (string c in commands)
		{
			Player.Run(c);
		}
		string written = output.ToString();
		output.GetStringBuilder().Clear();
		return written;
	}

	public static Core Core => Camera.main.GetComponent<Core>();

	public static GameObject Find(string name) => GameObject.Find(name);

	public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
}
