using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, as Unity scripts do, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the host's own scenes with the host's input commands, as a fresh start of the game.
public static class Play
{
	public static string Prefs;

	public static void Load(string scene, string character = "blitz", string hero = "vayne", bool press = false, bool keepPrefs = false)
	{
		if (!keepPrefs)
			Prefs = Path.GetTempFileName();
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Prefs);
		foreach (Type type in new[] { typeof(PlayerData), typeof(Upgrade) })
			foreach (var field in type.GetFields())
				if (field.FieldType == typeof(int)) field.SetValue(null, 0);
		Global.isBGM = true;
		Scenes.Load(scene, character, hero, press);
	}

	public static string Input(string commands)
	{
		var output = new StringWriter();
		Host.Run(new StringReader(commands.Replace("; ", "\n")), output);
		return output.ToString();
	}

	public static string Run(string scene, string commands, string character = "blitz")
	{
		Load(scene, character);
		return Input(commands);
	}

	public static GameObject Find(string name) => GameObject.Find(name);
}
