// Stand-in for Unity's PlayerPrefs: int values kept as key=value lines in the file named by the
// PLAYERPREFS_FILE environment variable (default playerprefs.txt in the working folder), written on
// each set, so progress outlives the process as it does on a phone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static string loadedPath;
		static Dictionary<string, int> values;

		static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";

		static Dictionary<string, int> Values
		{
			get
			{
				if (loadedPath != FilePath)
				{
					loadedPath = FilePath;
					values = File.Exists(loadedPath)
						? File.ReadAllLines(loadedPath).Select(l => l.Split('=')).Where(p => p.Length == 2).ToDictionary(p => p[0], p => int.Parse(p[1]))
						: new Dictionary<string, int>();
				}
				return values;
			}
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			File.WriteAllLines(loadedPath, values.Select(p => p.Key + "=" + p.Value));
		}

		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out int v) ? v : defaultValue;
	}
}
