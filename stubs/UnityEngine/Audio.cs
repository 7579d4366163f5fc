// Stand-in for the Unity engine (UnityEngine): AudioSource, AudioClip and Microphone; they keep the values set and the play state, nothing is heard.
using System;

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		internal int m_Samples;
		internal int m_Channels = 1;
		internal int m_Frequency = 44100;

		public float length { get { return m_Frequency > 0 ? (float)m_Samples / m_Frequency : 0f; } }
		public int channels { get { return m_Channels; } }
		public int frequency { get { return m_Frequency; } }
		public int samples { get { return m_Samples; } }

		internal static AudioClip Create(string name, int lengthSamples, int channels, int frequency)
		{
			AudioClip c = new AudioClip();
			c.m_Name = name;
			c.m_Samples = lengthSamples;
			c.m_Channels = channels;
			c.m_Frequency = frequency;
			return c;
		}

		// nothing was heard: silence
		public bool GetData(float[] data, int offsetSamples)
		{
			Array.Clear(data, 0, data.Length);
			return true;
		}
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool playOnAwake = true;
		[NonSerialized] bool m_Playing;
		[NonSerialized] bool m_Paused;
		[NonSerialized] float m_Start;
		[NonSerialized] float m_PausedAt;

		// after Pause, Play goes on from where it stopped
		public void Play()
		{
			m_Start = m_Paused ? Time.time - m_PausedAt : Time.time;
			m_Playing = true;
			m_Paused = false;
		}
		public void Stop() { m_Playing = false; m_Paused = false; }
		public void Pause()
		{
			if (!isPlaying) return;
			m_PausedAt = time;
			m_Paused = true;
		}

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
		// any frequency
		public static void GetDeviceCaps(string deviceName, out int minFreq, out int maxFreq) { minFreq = 0; maxFreq = 0; }

		public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
		{
			return AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency);
		}
		public static void End(string deviceName) { }
	}
}
