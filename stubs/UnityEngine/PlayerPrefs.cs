// Stand-in for UnityEngine.PlayerPrefs: string values kept in a file beside the program, read at
// first use and written by Save, so a saved game survives a restart.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private static Dictionary<string, string> values;

		private static string file
		{
			get { return Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json"); }
		}

		private static Dictionary<string, string> store
		{
			get
			{
				if (values == null)
				{
					values = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
				}
				return values;
			}
		}

		public static bool HasKey(string key)
		{
			return store.ContainsKey(key);
		}

		public static string GetString(string key)
		{
			return store.TryGetValue(key, out string value) ? value : string.Empty;
		}

		public static void SetString(string key, string value)
		{
			store[key] = value;
		}

		public static void Save()
		{
			File.WriteAllText(file, JsonSerializer.Serialize(store));
		}

		public static void DeleteAll()
		{
			values = new Dictionary<string, string>();
			File.Delete(file);
		}
	}
}
