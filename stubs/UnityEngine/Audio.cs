// Stand-in for the Unity engine (UnityEngine): AudioSource, AudioClip and Microphone; they keep the values set and the play state, nothing is heard.
using System;

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		internal int m_Samples;
		internal int m_Channels = 1;
		internal int m_Frequency = 44100;
		[NonSerialized] float[] m_Data;

		public float length { get { return m_Frequency > 0 ? (float)m_Samples / m_Frequency : 0f; } }
		public int samples { get { return m_Samples; } }
		public int channels { get { return m_Channels; } }
		public int frequency { get { return m_Frequency; } }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
		{
			AudioClip c = new AudioClip();
			c.m_Name = name;
			c.m_Samples = lengthSamples;
			c.m_Channels = channels;
			c.m_Frequency = frequency;
			return c;
		}

		// the samples set on the clip (silence until set)
		public bool GetData(float[] data, int offsetSamples)
		{
			for (int i = 0; i < data.Length; i++)
			{
				int j = offsetSamples * m_Channels + i;
				data[i] = m_Data != null && j < m_Data.Length ? m_Data[j] : 0f;
			}
			return true;
		}
		public bool SetData(float[] data, int offsetSamples)
		{
			if (m_Data == null) m_Data = new float[m_Samples * m_Channels];
			for (int i = 0; i < data.Length && offsetSamples * m_Channels + i < m_Data.Length; i++) m_Data[offsetSamples * m_Channels + i] = data[i];
			return true;
		}
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool mute;
		public bool playOnAwake = true;
		[NonSerialized] bool m_Playing;
		[NonSerialized] bool m_Paused;
		[NonSerialized] float m_Start;
		[NonSerialized] float m_PausedAt;

		public void Play() { m_Playing = true; m_Paused = false; m_Start = Time.time; }
		public void Play(ulong delay) { Play(); }
		public void Stop() { m_Playing = false; m_Paused = false; }
		public void Pause()
		{
			if (!isPlaying) return;
			m_PausedAt = time;
			m_Paused = true;
		}
		public void UnPause() { if (m_Paused) { m_Paused = false; m_Start = Time.time - m_PausedAt; } }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }

		// a clip plays for its length unless it loops
		public bool isPlaying
		{
			get
			{
				if (!m_Playing || m_Paused) return false;
				if (!loop && (clip == null || Time.time - m_Start >= clip.length)) m_Playing = false;
				return m_Playing;
			}
		}
		public float time
		{
			get
			{
				if (m_Paused) return m_PausedAt;
				if (!m_Playing || clip == null || clip.length <= 0f) return 0f;
				float t = Time.time - m_Start;
				return loop ? t % clip.length : Mathf.Min(t, clip.length);
			}
			set { if (m_Paused) m_PausedAt = value; else m_Start = Time.time - value; }
		}
	}

	// a microphone that records silence
	public sealed class Microphone
	{
		static AudioClip s_Recording;
		static float s_Start;

		public static string[] devices { get { return new string[] { "Microphone" }; } }

		public static void GetDeviceCaps(string deviceName, out int minFreq, out int maxFreq) { minFreq = 0; maxFreq = 0; }

		public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
		{
			s_Recording = AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false, false);
			s_Start = Time.time;
			return s_Recording;
		}
		public static void End(string deviceName) { s_Recording = null; }
		public static bool IsRecording(string deviceName) { return s_Recording != null; }
		public static int GetPosition(string deviceName)
		{
			if (s_Recording == null) return 0;
			return Mathf.Min((int)((Time.time - s_Start) * s_Recording.frequency), s_Recording.samples);
		}
	}
}
