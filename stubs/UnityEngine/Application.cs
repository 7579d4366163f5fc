// Stand-in for the Unity engine (UnityEngine): Application (paths, platform, level loads, log callback, Quit), Time, Debug and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5,
		WindowsEditor = 7, IPhonePlayer = 8, XBOX360 = 10, PS3 = 9, Android = 11, LinuxPlayer = 13, FlashPlayer = 15, MetroPlayerX86 = 18, WP8Player = 20
	}

	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

	public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }

	public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

	public enum SystemLanguage
	{
		Afrikaans = 0, Arabic = 1, Basque = 2, Belarusian = 3, Bulgarian = 4, Catalan = 5, Chinese = 6, Czech = 7, Danish = 8, Dutch = 9,
		English = 10, Estonian = 11, Faroese = 12, Finnish = 13, French = 14, German = 15, Greek = 16, Hebrew = 17, Hugarian = 18, Icelandic = 19,
		Indonesian = 20, Italian = 21, Japanese = 22, Korean = 23, Latvian = 24, Lithuanian = 25, Norwegian = 26, Polish = 27, Portuguese = 28,
		Romanian = 29, Russian = 30, SerboCroatian = 31, Slovak = 32, Slovenian = 33, Spanish = 34, Swedish = 35, Thai = 36, Turkish = 37,
		Ukrainian = 38, Vietnamese = 39, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42
	}

	public sealed class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		internal static string s_DataPath = "";
		internal static string s_StreamingAssetsPath = "";
		internal static string s_PersistentDataPath = "";
		internal static bool s_QuitRequested;
		static LogCallback s_LogCallback;

		/// <summary>
		/// This is fixed here, whereas Unity reports the platform the player runs on, so code that
		/// branches on Android or iPhone always takes the Windows path.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.WindowsPlayer; } }
		public static bool isPlaying { get { return true; } }
		public static string dataPath { get { return s_DataPath; } }
		public static string streamingAssetsPath { get { return s_StreamingAssetsPath; } }
		public static string persistentDataPath { get { return s_PersistentDataPath; } }
		/// <summary>
		/// This is always reachable by local network here, whatever the host's connection.
		/// </summary>
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		public static ThreadPriority backgroundLoadingPriority = ThreadPriority.Normal;
		public static int targetFrameRate = -1;

		// the host's language, by the English name of its culture
		public static SystemLanguage systemLanguage
		{
			get
			{
				string english = CultureInfo.CurrentUICulture.EnglishName;
				string first = english.Split(' ', '(')[0];
				SystemLanguage lang;
				if (first.Length > 0 && Enum.TryParse(first, out lang)) return lang;
				return SystemLanguage.Unknown;
			}
		}

		public static string loadedLevelName { get { return Scene.s_LoadedLevelName; } }
		public static AsyncOperation LoadLevelAsync(string levelName) { return Scene.QueueLoad(levelName); }

		/// <summary>
		/// This only sets s_QuitRequested, whereas Unity ends the running player.
		/// </summary>
		public static void Quit() { s_QuitRequested = true; }
		/// <summary>
		/// This only logs the address, whereas Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

		public static void RegisterLogCallback(LogCallback handler) { lock (Debug.s_Lock) s_LogCallback = handler; }
		internal static LogCallback logCallback { get { lock (Debug.s_Lock) return s_LogCallback; } }
	}

	public sealed class Time
	{
		// the fixed step each frame advances the clock by (seconds)
		internal const float Step = 1f / 30f;

		static float s_Time, s_Unscaled, s_DeltaTime, s_TimeScale = 1f;
		static int s_FrameCount;

		public static float time { get { return s_Time; } }
		public static float deltaTime { get { return s_DeltaTime; } }
		/// <summary>
		/// Unlike Unity's wall clock, this advances by the fixed step each frame and ignores
		/// timeScale, so it keeps pace with the frames rather than with real time.
		/// </summary>
		public static float realtimeSinceStartup { get { return s_Unscaled; } }
		public static float timeScale { get { return s_TimeScale; } set { s_TimeScale = value < 0f ? 0f : value; } }
		public static int frameCount { get { return s_FrameCount; } }

		internal static void Advance()
		{
			s_FrameCount++;
			s_Unscaled += Step;
			s_DeltaTime = Step * s_TimeScale;
			s_Time += s_DeltaTime;
		}

		internal static void Reset()
		{
			s_Time = s_Unscaled = s_DeltaTime = 0f;
			s_TimeScale = 1f;
			s_FrameCount = 0;
		}
	}

	public sealed class Debug
	{
		internal static readonly object s_Lock = new object();
		// the frame loop's thread: the log callback is called for logs made on it, as Unity does
		internal static int s_MainThread = -1;


		public static void Log(object message) { Write(LogType.Log, message, null); }
		public static void LogWarning(object message) { Write(LogType.Warning, message, null); }
		public static void LogError(object message) { Write(LogType.Error, message, null); }
		public static void LogException(Exception exception) { Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception); }
		/// <summary>
		/// This draws nothing here, whereas Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end) { }

		static void Write(LogType type, object message, Exception e)
		{
			string text = message == null ? "Null" : message.ToString();
			string trace = e != null ? (e.StackTrace ?? "") : "";
			string line;
			switch (type)
			{
				case LogType.Warning: line = "Warning: " + text; break;
				case LogType.Error: line = "Error: " + text; break;
				case LogType.Exception: line = "Exception: " + e; break;
				default: line = text; break;
			}
			Application.LogCallback cb;
			lock (s_Lock)
			{
				Console.Out.WriteLine(line);
				Console.Out.Flush();
				cb = Application.logCallback;
			}
			if (cb != null && (s_MainThread < 0 || s_MainThread == System.Threading.Thread.CurrentThread.ManagedThreadId))
			{
				try { cb(text, trace, type); }
				catch (Exception ex) { lock (s_Lock) Console.Out.WriteLine("Exception in log callback: " + ex); }
			}
		}
	}

	// Kept in a file (PlayerPrefs.txt) in the persistent folder: one "key<TAB>type<TAB>value" line each, with \t, \n and \\ escaped.
	public sealed class PlayerPrefs
	{
		static readonly object s_Lock = new object();
		static Dictionary<string, object> s_Values;
		static string s_LoadedFrom;

		static string FilePath { get { return Path.Combine(Application.s_PersistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, object> Values()
		{
			string path = FilePath;
			if (s_Values != null && s_LoadedFrom == path) return s_Values;
			s_Values = new Dictionary<string, object>();
			s_LoadedFrom = path;
			if (File.Exists(path))
			{
				foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
				{
					string[] p = line.Split('\t');
					if (p.Length != 3) continue;
					string key = Unescape(p[0]), value = Unescape(p[2]);
					if (p[1] == "int") s_Values[key] = int.Parse(value, CultureInfo.InvariantCulture);
					else s_Values[key] = value;
				}
			}
			return s_Values;
		}

		static void Write()
		{
			if (string.IsNullOrEmpty(Application.s_PersistentDataPath)) return;
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in s_Values)
			{
				string type = kv.Value is int ? "int" : "string";
				string value = Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				sb.Append(Escape(kv.Key)).Append('\t').Append(type).Append('\t').Append(Escape(value)).Append('\n');
			}
			Directory.CreateDirectory(Application.s_PersistentDataPath);
			File.WriteAllText(FilePath, sb.ToString(), new UTF8Encoding(false));
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					char c = s[++i];
					sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
				}
				else sb.Append(s[i]);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Each set rewrites the whole file at once, whereas Unity writes on Save or on quit. With
		/// no persistent path, the values stay in memory only.
		/// </summary>
		static void Set(string key, object value) { lock (s_Lock) { Values()[key] = value; Write(); } }
		static T Get<T>(string key, T defaultValue)
		{
			lock (s_Lock)
			{
				object v;
				if (Values().TryGetValue(key, out v) && v is T) return (T)v;
				return defaultValue;
			}
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static int GetInt(string key) { return Get(key, 0); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static string GetString(string key) { return Get(key, ""); }
		public static bool HasKey(string key) { lock (s_Lock) return Values().ContainsKey(key); }
		public static void DeleteKey(string key) { lock (s_Lock) { if (Values().Remove(key)) Write(); } }
		public static void Save() { lock (s_Lock) { Values(); Write(); } }
	}
}
