// Stand-in for the Unity engine (UnityEngine): Input with no input device (no touches; a key is down only for the frame
// Host.PressKey runs), Touch, TouchPhase and KeyCode.
using System;

namespace UnityEngine
{
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public enum KeyCode { None = 0, Escape = 27 }

	public struct Touch
	{
		internal TouchPhase m_Phase;

		public TouchPhase phase { get { return m_Phase; } }
	}

	public sealed class Input
	{
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static int touchCount { get { return 0; } }
		public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }
		public static bool GetMouseButton(int button) { return false; }
		public static bool GetMouseButtonDown(int button) { return false; }
		public static bool GetMouseButtonUp(int button) { return false; }
		internal static KeyCode s_KeyDown = KeyCode.None;
		public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && key == s_KeyDown; }
	}
}
