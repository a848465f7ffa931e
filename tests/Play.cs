using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, as Unity scripts do, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the host's own scenes with the host's input commands, as a fresh start of the game.
public static class Play
{
	public static string Prefs;

	// Saved progress, given as the prefs file's lines, is in place before the scene loads, as on a phone.
	public static void Load(string scene, string character = "blitz", string hero = "vayne", bool press = false, bool keepPrefs = false, string saved = null)
	{
		if (!keepPrefs)
			Prefs = Path.GetTempFileName();
		if (saved != null)
			File.WriteAllText(Prefs, saved);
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

	// Plays frame by frame until the condition holds, for at most the seconds given.
	public static bool Until(Func<bool> condition, float seconds)
	{
		for (float t = 0; t < seconds; t += Time.deltaTime)
		{
			if (condition()) return true;
			Input("wait 0.02");
		}
		return condition();
	}
	public static ObjectPool Pool => GameObject.Find("ObjectPool").GetComponent<ObjectPool>();
	public static GameObject Spawned(string name) => Engine.Active.First(o => o.name == name + "(Clone)");

	// A round with one enemy on the field at (x, y): the minion, or the hero named.
	public static GameObject OneEnemy(string scene, float x, float y, string hero = null, string character = "blitz")
	{
		Load(scene, character);
		Pool.MinionMax = hero == null ? 1 : 0;
		Pool.HeroMax = hero == null ? 0 : 1;
		if (hero != null)
			Global.Heroes = new[] { Global.Heroes.First(h => h.name == hero) };
		Input("wait 1.1");
		Pool.MinionMax = Pool.HeroMax = 0;
		GameObject enemy = Spawned(hero ?? "Minion");
		enemy.transform.position = new Vector3(x, y, y);
		return enemy;
	}
}
