// Stand-in for the Unity engine (UnityEngine): SystemInfo, Caching and Resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public sealed class SystemInfo
	{
		// stable for a persistent folder: made from its path
		public static string deviceUniqueIdentifier
		{
			get
			{
				byte[] h = SHA1.HashData(Encoding.UTF8.GetBytes(Path.GetFullPath(string.IsNullOrEmpty(Application.persistentDataPath) ? "." : Application.persistentDataPath)));
				return Convert.ToHexString(h).ToLowerInvariant();
			}
		}
		/// <summary>
		/// This stub always gives the fixed value "PC"; Unity reports the model of the device it
		/// runs on.
		/// </summary>
		public static string deviceModel { get { return "PC"; } }
	}

	public sealed class Caching
	{
		/// <summary>
		/// This stub deletes nothing and always gives true; Unity deletes the application's cached
		/// asset bundles.
		/// </summary>
		public static bool CleanCache() { return true; }
	}

	// Resources.Load reads a file under the data folder's Resources/ (any extension) as an asset; no file, no asset.
	public sealed class Resources
	{
		static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (string.IsNullOrEmpty(path) || string.IsNullOrEmpty(Application.dataPath)) return null;
			string full = Path.Combine(Application.dataPath, "Resources", path.Replace('\\', '/'));
			string dir = Path.GetDirectoryName(full);
			string file = Path.GetFileName(full);
			if (!Directory.Exists(dir)) return null;
			string found = null;
			foreach (string f in Directory.GetFiles(dir))
				if (Path.GetFileNameWithoutExtension(f) == file) { found = f; break; }
			if (found == null) return null;
			byte[] bytes = File.ReadAllBytes(found);
			Type type = systemTypeInstance;
			if (type == typeof(Object)) type = bytes.Length == 0 ? typeof(GameObject) : typeof(TextAsset);
			string key = type.FullName + "/" + found;
			Object o;
			if (s_Loaded.TryGetValue(key, out o) && o) return o;
			o = AssetBundle.MakeAsset(file, type, bytes);
			if ((object)o != null) s_Loaded[key] = o;
			return o;
		}

		public static AsyncOperation UnloadUnusedAssets() { return AsyncOperation.Completed(); }
	}
}
