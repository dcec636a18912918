// Stand-in for the Unity engine's PlayerPrefs: held in the plain-text file playerprefs.txt in the
// working directory, one key=value a line; read at start, written by Save and when the program ends.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class PlayerPrefs {
		const string FILE = "playerprefs.txt";
		static readonly Dictionary<string, string> values = File.Exists(FILE)
			? File.ReadAllLines(FILE).Where(line => line.Contains('=')).ToDictionary(line => line.Substring(0, line.IndexOf('=')), line => line.Substring(line.IndexOf('=') + 1))
			: new Dictionary<string, string>();

		public static bool HasKey (string key)
		{
			return values.ContainsKey(key);
		}

		public static int GetInt (string key, int defaultValue = 0)
		{
			return HasKey(key) ? int.Parse(values[key]) : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			values[key] = value.ToString();
		}

		public static string GetString (string key, string defaultValue = "")
		{
			return HasKey(key) ? values[key] : defaultValue;
		}

		public static void SetString (string key, string value)
		{
			values[key] = value;
		}

		public static void DeleteKey (string key)
		{
			values.Remove(key);
		}

		public static void DeleteAll ()
		{
			values.Clear();
		}

		public static void Save ()
		{
			File.WriteAllLines(FILE, values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}
}
