// Stand-in for the Unity engine (UnityEngine): WWW (files and loopback HTTP), AssetBundle (the stand-in's format: the bundle's bytes are its main asset's bytes) and TextAsset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		string m_Url;
		byte[] m_Bytes;
		string m_Error;
		bool m_Done;
		AssetBundle m_Bundle;
		bool m_BundleMade;
		public ThreadPriority threadPriority = ThreadPriority.Normal;

		public WWW(string url) { Begin(url); }

		// gives only bundles: the bundle is opened as it arrives
		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			WWW w = new WWW(url);
			if (w.m_Error == null) { AssetBundle opened = w.assetBundle; }
			return w;
		}

		void Begin(string url)
		{
			m_Url = url ?? "";
			string lower = m_Url.ToLowerInvariant();
			if (lower.StartsWith("http://") || lower.StartsWith("https://"))
			{
				// fetched at once (only loopback stand-ins are asked), so frame counts do not depend on the network's speed
				Fetch();
				return;
			}
			string path = m_Url;
			if (lower.StartsWith("file://"))
			{
				path = m_Url.Substring(7);
				if (!File.Exists(path)) path = Uri.UnescapeDataString(path);
			}
			try { m_Bytes = File.ReadAllBytes(path); }
			catch (Exception) { m_Error = "Couldn't open file " + path; m_Bytes = new byte[0]; }
			m_Done = true;
		}

		void Fetch()
		{
			// a client of its own, as each WWW is: no kept-alive connection that the server may have dropped
			try
			{
				using HttpClient http = new HttpClient() { Timeout = TimeSpan.FromSeconds(30) };
				HttpResponseMessage r = http.GetAsync(m_Url).GetAwaiter().GetResult();
				m_Bytes = r.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
				if (!r.IsSuccessStatusCode) m_Error = (int)r.StatusCode + " " + r.ReasonPhrase;
			}
			catch (Exception e)
			{
				m_Bytes = new byte[0];
				m_Error = e.InnerException != null ? e.InnerException.Message : e.Message;
			}
			m_Done = true;
		}

		public string url { get { return m_Url; } }
		public bool isDone { get { return m_Done; } }
		public float progress { get { return m_Done ? 1f : 0f; } }
		public string error { get { return m_Done ? m_Error : null; } }
		public byte[] bytes { get { return m_Done ? m_Bytes : null; } }
		public string text
		{
			get
			{
				if (!m_Done || m_Bytes == null) return "";
				int skip = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(m_Bytes, skip, m_Bytes.Length - skip);
			}
		}

		public AssetBundle assetBundle
		{
			get
			{
				if (!m_Done || m_Error != null) return null;
				if (!m_BundleMade)
				{
					m_BundleMade = true;
					m_Bundle = AssetBundle.Open(m_Bytes, m_Url);
				}
				return m_Bundle;
			}
		}

		public void Dispose() { }

		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
		public static string UnEscapeURL(string s) { return WebUtility.UrlDecode(s); }
	}

	public class TextAsset : Object
	{
		internal byte[] m_Bytes = new byte[0];

		public byte[] bytes { get { return m_Bytes; } }
		public string text
		{
			get
			{
				int skip = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(m_Bytes, skip, m_Bytes.Length - skip);
			}
		}
		public override string ToString() { return text; }
	}

	// A bundle holds one asset made from its bytes: asked for as a TextAsset it gives the bytes; asked for as a
	// GameObject (a prefab or a scene) it gives a blank placeholder named after the asset; asked for as any Object,
	// an empty bundle gives such a placeholder and another its bytes. Other asset kinds are blank objects of the kind.
	public sealed class AssetBundle : Object
	{
		static readonly List<AssetBundle> s_Loaded = new List<AssetBundle>();

		byte[] m_Bytes;
		string m_Source;
		string m_AssetName;
		readonly Dictionary<string, Object> m_Assets = new Dictionary<string, Object>();

		internal static AssetBundle Open(byte[] bytes, string source)
		{
			foreach (AssetBundle b in s_Loaded)
				if (b.m_Source == source)
				{
					Debug.LogError("The asset bundle '" + source + "' can't be loaded because another asset bundle with the same files is already loaded.");
					return null;
				}
			AssetBundle bundle = new AssetBundle();
			bundle.m_Bytes = bytes ?? new byte[0];
			bundle.m_Source = source;
			string file = source.Replace('\\', '/');
			file = file.Substring(file.LastIndexOf('/') + 1);
			int dot = file.IndexOf('.');
			bundle.m_AssetName = dot > 0 ? file.Substring(0, dot) : file;
			bundle.m_Name = bundle.m_AssetName;
			s_Loaded.Add(bundle);
			return bundle;
		}

		internal static bool HasScene(string levelName)
		{
			return SceneBundle(levelName) != null;
		}

		internal static AssetBundle SceneBundle(string levelName)
		{
			foreach (AssetBundle b in s_Loaded)
				if (string.Equals(b.m_AssetName, levelName, StringComparison.OrdinalIgnoreCase)) return b;
			return null;
		}

		// A prefab's or a scene's bundle may describe what its blank placeholder can't guess, an object a line ("." the
		// asset itself): "PATH<TAB>text" a text its label shows; "PATH" an object the code finds in it; "PATH=TAG[:Component,...]"
		// an object the code finds by tag, with those components (a component "Kind(field=value)" with a field of its own set,
		// as a tween's group); "PATH!Component,..." kinds of script the object doesn't hold; "-PATH" an object that starts hidden.
		internal static void Describe(GameObject root, byte[] bytes)
		{
			foreach (string raw in Encoding.UTF8.GetString(bytes).Split('\n'))
			{
				string line = raw.TrimEnd('\r');
				bool hidden = line.StartsWith('-');
				if (hidden) line = line.Substring(1);
				int sep = line.IndexOfAny(new char[] { '\t', '=', '!' });
				string path = sep < 0 ? line.Trim() : line.Substring(0, sep);
				if (path.Length == 0) continue;
				GameObject go = path == "." ? root : root.transform.Find(path).gameObject;
				if (hidden) go.SetActive(false);
				if (sep < 0) continue;
				string rest = line.Substring(sep + 1);
				if (line[sep] == '\t')
				{
					Type label = Scene.FindType("UILabel");
					label.GetProperty("text").SetValue(go.GetComponent(label), rest);
				}
				else if (line[sep] == '!') go.m_Lacks = new HashSet<string>(rest.Split(','));
				else
				{
					string[] parts = rest.Split(':');
					go.tag = parts[0];
					if (parts.Length > 1)
						foreach (string part in parts[1].Split(','))
						{
							string[] kind = part.TrimEnd(')').Split('(', '=');
							Component c = go.AddComponent(typeof(GameObject).Assembly.GetType("UnityEngine." + kind[0]) ?? Scene.FindType(kind[0]));
							if (kind.Length == 3)
							{
								System.Reflection.FieldInfo f = c.GetType().GetField(kind[1]);
								f.SetValue(c, Convert.ChangeType(kind[2], f.FieldType, System.Globalization.CultureInfo.InvariantCulture));
							}
						}
				}
			}
		}

		internal void DescribeScene(GameObject root) { Describe(root, m_Bytes); }

		internal static void ResetAll() { s_Loaded.Clear(); }

		public Object Load(string name, Type type)
		{
			if (m_Destroyed || type == null) return null;
			if (type == typeof(Object)) type = m_Bytes.Length == 0 ? typeof(GameObject) : typeof(TextAsset);
			string key = type.FullName + "/" + name;
			Object asset;
			if (m_Assets.TryGetValue(key, out asset) && asset) return asset;
			asset = MakeAsset(name, type, m_Bytes);
			if ((object)asset != null) m_Assets[key] = asset;
			return asset;
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
			s_Loaded.Remove(this);
			if (unloadAllLoadedObjects)
				foreach (Object o in m_Assets.Values) Scene.DestroyNow(o);
			m_Assets.Clear();
			m_Destroyed = true;
		}

		// a blank placeholder, as its bundle describes it
		static GameObject MakePrefab(string name, byte[] bytes)
		{
			GameObject go = GameObject.MakePlaceholder(name, true);
			Describe(go, bytes);
			return go;
		}

		// an asset of the kind asked for, made from bytes (also used by Resources.Load)
		internal static Object MakeAsset(string name, Type type, byte[] bytes)
		{
			if (type == typeof(GameObject)) return MakePrefab(name, bytes);
			if (type == typeof(TextAsset))
			{
				TextAsset t = new TextAsset();
				t.m_Name = name;
				t.m_Bytes = bytes;
				return t;
			}
			if (typeof(Component).IsAssignableFrom(type))
			{
				if (type.IsAbstract || type.IsInterface) return null;
				return GameObject.MakePlaceholder(name, true).GetComponent(type);
			}
			if (!typeof(Object).IsAssignableFrom(type) || type.IsAbstract) return null;
			Object o;
			if (type == typeof(Texture2D))
			{
				Texture2D tex = new Texture2D(2, 2, TextureFormat.RGBA32, false);
				tex.LoadImage(bytes);
				o = tex;
			}
			else if (type == typeof(Material)) o = new Material((Shader)null);
			else if (type.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null) o = (Object)Activator.CreateInstance(type, true);
			else return null;
			o.m_Name = name;
			return o;
		}
	}
}
