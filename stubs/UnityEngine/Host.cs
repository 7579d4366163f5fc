// Stand-in for the Unity engine (UnityEngine): Host, the stand-in's own entry for the program that plays Unity's part (the Player, the tests): paths, the frame loop, the scene's roots, a fresh start.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		// sets Application paths, starts time at 0; the calling thread runs the frames
		public static void Init(string dataPath, string streamingAssetsPath, string persistentDataPath)
		{
			Application.s_DataPath = dataPath ?? "";
			Application.s_StreamingAssetsPath = streamingAssetsPath ?? "";
			Application.s_PersistentDataPath = persistentDataPath ?? "";
			Time.Reset();
			Debug.s_MainThread = System.Threading.Thread.CurrentThread.ManagedThreadId;
		}

		// runs one frame: Start, FixedUpdate, Update, Invoke, coroutines, LateUpdate, OnGUI, end-of-frame coroutines, destroys, level loads
		public static void Frame() { Scene.Frame(); }

		public static void Frames(int n) { for (int i = 0; i < n; i++) Scene.Frame(); }

		// A key press (the device's back key is Escape): one frame with the key down.
		public static void PressKey(KeyCode key)
		{
			Input.s_KeyDown = key;
			try { Scene.Frame(); }
			finally { Input.s_KeyDown = KeyCode.None; }
		}

		// frames until done() (true) or maxFrames have run (false)
		public static bool RunUntil(Func<bool> done, int maxFrames)
		{
			for (int i = 0; i < maxFrames; i++)
			{
				if (done()) return true;
				Scene.Frame();
			}
			return done();
		}

		public static bool QuitRequested { get { return Application.s_QuitRequested; } }

		// a restart of the game (what a device's restart plugin does for ComFunc.PluginReStart): the game quits, and the
		// host starts it again
		public static bool RestartRequested { get; private set; }
		public static void RequestRestart() { RestartRequested = true; Application.Quit(); }

		// live root objects, scene order
		public static List<GameObject> RootObjects() { return Scene.Roots(); }

		// destroys every object, clears coroutines/invokes/time/quit flag and the log callback, forgets the loaded level and bundles
		public static void Reset()
		{
			Scene.Reset();
			AssetBundle.ResetAll();
			Time.Reset();
			Application.s_QuitRequested = false;
			RestartRequested = false;
			Application.RegisterLogCallback(null);
		}
	}
}
