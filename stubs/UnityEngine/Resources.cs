// Stand-in for UnityEngine.Resources: paths are relative to the Resources folder beside the
// program. Text files load as TextAsset, other files as an asset named after the file, and prefab
// paths give the templates that the host registered with Engine.registerPrefab.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Resources
	{
		private static string root
		{
			get { return Path.Combine(AppContext.BaseDirectory, "Resources"); }
		}

		public static Object Load(string path)
		{
			return Load<Object>(path);
		}

		public static T Load<T>(string path) where T : Object, new()
		{
			if (Engine.prefabs.TryGetValue(path, out GameObject prefab))
			{
				return prefab as T;
			}
			string folder = Path.Combine(root, Path.GetDirectoryName(path));
			string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			if (file == null)
			{
				return null;
			}
			T asset = typeof(T) == typeof(Object) ? new TextAsset { text = File.ReadAllText(file) } as T : new T();
			asset.name = Path.GetFileNameWithoutExtension(file);
			return asset;
		}

		/// <summary>
		/// One asset per file of the folder, in numeric order (event2 before event10); none for a
		/// missing folder.
		/// </summary>
		public static T[] LoadAll<T>(string path) where T : Object, new()
		{
			string folder = Path.Combine(root, path);
			if (!Directory.Exists(folder))
			{
				return new T[0];
			}
			return Directory.GetFiles(folder).Select(Path.GetFileNameWithoutExtension)
				.OrderBy(name => name.TrimEnd("0123456789".ToCharArray()), StringComparer.Ordinal)
				.ThenBy(name => name.Length)
				.ThenBy(name => name, StringComparer.Ordinal)
				.Select(name => new T { name = name }).ToArray();
		}
	}
}
