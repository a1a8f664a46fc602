// Stand-in for the Unity engine: PlayerPrefs. Saved in memory; when the environment variable
// PLAYERPREFS names a file, they are read from it at first use and written back on each change
// (one key=value a line), as the player keeps them between runs.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> prefs;

		static string FilePath
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS"); }
		}

		static Dictionary<string, string> Prefs
		{
			get
			{
				if (prefs == null)
				{
					prefs = new Dictionary<string, string>();
					if (!string.IsNullOrEmpty(FilePath) && File.Exists(FilePath))
					{
						foreach (string line in File.ReadAllLines(FilePath))
						{
							int split = line.IndexOf('=');
							if (split > 0)
							{
								prefs[line.Substring(0, split)] = line.Substring(split + 1);
							}
						}
					}
				}
				return prefs;
			}
		}

		static void Save()
		{
			if (!string.IsNullOrEmpty(FilePath))
			{
				List<string> lines = new List<string>();
				foreach (KeyValuePair<string, string> pref in Prefs)
				{
					lines.Add(pref.Key + "=" + pref.Value);
				}
				File.WriteAllLines(FilePath, lines);
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Prefs.TryGetValue(key, out string value) && int.TryParse(value, out int number) ? number : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString());
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Prefs.TryGetValue(key, out string value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Prefs[key] = value;
			Save();
		}

		public static bool HasKey(string key)
		{
			return Prefs.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			Prefs.Clear();
			Save();
		}
	}
}
