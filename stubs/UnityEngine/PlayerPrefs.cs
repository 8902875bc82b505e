// Stand-in for the Unity engine's PlayerPrefs: kept in PlayerPrefs.json under Application.persistentDataPath, written on every change.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		// key -> [type ("int", "float" or "string"), value]
		static Dictionary<string, string[]> prefs;
		static string loadedFrom;
		static string File { get { return Path.Combine(Simulation.PersistentDataPath, "PlayerPrefs.json"); } }

		internal static void Reload() { prefs = null; }
		static Dictionary<string, string[]> Prefs
		{
			get
			{
				if (prefs == null || loadedFrom != File)
				{
					loadedFrom = File;
					prefs = System.IO.File.Exists(File) ? JsonSerializer.Deserialize<Dictionary<string, string[]>>(System.IO.File.ReadAllText(File)) : new Dictionary<string, string[]>();
				}
				return prefs;
			}
		}
		static void Set(string key, string type, string value) { Prefs[key] = new[] { type, value }; Save(); }
		static string Get(string key, string type) { return Prefs.TryGetValue(key, out string[] v) && v[0] == type ? v[1] : null; }

		public static void SetInt(string key, int value) { Set(key, "int", value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, "float", value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, "string", value); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { string v = Get(key, "int"); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
		public static float GetFloat(string key, float defaultValue) { string v = Get(key, "float"); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, "string") ?? defaultValue; }
		public static void Save()
		{
			Directory.CreateDirectory(Simulation.PersistentDataPath);
			System.IO.File.WriteAllText(File, JsonSerializer.Serialize(Prefs));
		}
	}
}
