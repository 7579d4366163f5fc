// Stand-in for the Unity engine (UnityEngine): Animation, AnimationState, AnimationClip and Animator; they keep the play state (a clip "plays" for its length), nothing moves.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public sealed class AnimationClip : Object
	{
		public float length;
		public WrapMode wrapMode;

		public AnimationClip() { }
		internal AnimationClip(string name, float length) { m_Name = name; this.length = length; }
	}

	// a reference to an engine-owned thing that tests true while it exists
	public class TrackedReference
	{
		public static implicit operator bool(TrackedReference exists) { return (object)exists != null; }
	}

	public sealed class AnimationState : TrackedReference
	{
		internal bool m_Playing;
		internal float m_Start;
		float m_Speed = 1f;
		internal AnimationClip m_Clip;
		public string name;
		public float weight;
		public WrapMode wrapMode;

		internal AnimationState(Animation owner, AnimationClip clip, string name)
		{
			m_Clip = clip;
			this.name = name;
			wrapMode = clip.wrapMode != WrapMode.Default ? clip.wrapMode : owner.wrapMode;
		}

		public float length { get { return m_Clip.length; } }
		public float speed
		{
			get { return m_Speed; }
			set { float t = time; m_Speed = value; time = t; }
		}
		// seconds into the clip, by the scaled clock
		public float time
		{
			get { return m_Playing ? (Time.time - m_Start) * m_Speed : 0f; }
			set { m_Start = Time.time - (m_Speed != 0f ? value / m_Speed : 0f); }
		}

		internal void Begin(float at)
		{
			m_Playing = true;
			m_Start = at;
			weight = 1f;
		}

		// when a finite clip is over, or +infinity for one that goes on
		internal float End()
		{
			if (wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong || wrapMode == WrapMode.ClampForever || m_Speed <= 0f) return float.PositiveInfinity;
			return m_Start + m_Clip.length / m_Speed;
		}

		internal bool IsPlaying()
		{
			if (m_Playing && Time.time >= End()) m_Playing = false;
			return m_Playing;
		}
	}

	public sealed class Animation : Behaviour, IEnumerable
	{
		// the length of the blank clip a placeholder answers an unknown name with
		const float BlankClipLength = 1f;

		public AnimationClip clip;
		public WrapMode wrapMode;
		List<AnimationClip> m_Clips = new List<AnimationClip>();
		List<string> m_ClipNames = new List<string>();
		[NonSerialized] List<AnimationState> m_States;
		[NonSerialized] List<AnimationState> m_Queued = new List<AnimationState>();

		List<AnimationState> States()
		{
			if (m_States == null)
			{
				m_States = new List<AnimationState>();
				for (int i = 0; i < m_Clips.Count; i++)
					if (m_Clips[i] != null) m_States.Add(new AnimationState(this, m_Clips[i], m_ClipNames[i]));
			}
			return m_States;
		}

		// on a blank placeholder every name has a blank clip, made on first lookup
		AnimationState Find(string name)
		{
			foreach (AnimationState s in States()) if (s.name == name) return s;
			if (name == null || gameObject == null || !gameObject.m_Placeholder) return null;
			AnimationClip c = new AnimationClip(name, BlankClipLength);
			m_Clips.Add(c);
			m_ClipNames.Add(name);
			AnimationState state = new AnimationState(this, c, name);
			States().Add(state);
			if (clip == null) clip = c;
			return state;
		}

		public AnimationState this[string name] { get { Settle(); return Find(name); } }
		public AnimationClip GetClip(string name) { AnimationState s = Find(name); return s != null ? s.m_Clip : null; }
		public int GetClipCount() { return m_Clips.Count; }

		// queued clips start when the ones before them are over
		void Settle()
		{
			while (m_Queued.Count > 0)
			{
				float end = float.NegativeInfinity;
				foreach (AnimationState s in States())
				{
					if (!s.m_Playing) continue;
					float e = s.End();
					if (e > Time.time) return;
					end = Mathf.Max(end, e);
					s.m_Playing = false;
				}
				AnimationState next = m_Queued[0];
				m_Queued.RemoveAt(0);
				next.Begin(float.IsNegativeInfinity(end) ? Time.time : end);
			}
		}

		public bool Play() { return Play(PlayMode.StopSameLayer); }
		public bool Play(PlayMode mode) { return clip != null && Play(clip.name, mode); }
		public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
		// one layer: either mode stops the others
		public bool Play(string animation, PlayMode mode)
		{
			AnimationState s = Find(animation);
			if (s == null)
			{
				Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			foreach (AnimationState o in States())
				if (o != s) o.m_Playing = false;
			m_Queued.Clear();
			s.Begin(Time.time);
			return true;
		}

		public void CrossFade(string animation) { Play(animation, PlayMode.StopSameLayer); }
		/// <summary>
		/// Unity fades the clip in over fadeLength; here fadeLength is ignored, and the clip starts
		/// at once and stops the others.
		/// </summary>
		public void CrossFade(string animation, float fadeLength) { Play(animation, PlayMode.StopSameLayer); }

		public AnimationState PlayQueued(string animation)
		{
			AnimationState s = Find(animation);
			if (s == null) return null;
			if (!isPlaying) { Play(animation); return s; }
			m_Queued.Add(s);
			return s;
		}
		public AnimationState CrossFadeQueued(string animation) { return PlayQueued(animation); }
		/// <summary>
		/// The fade is ignored here. The clip starts at full weight when the clips before it are
		/// over, whereas Unity fades into it.
		/// </summary>
		public AnimationState CrossFadeQueued(string animation, float fadeLength) { return PlayQueued(animation); }

		public void Stop() { m_Queued.Clear(); foreach (AnimationState s in States()) s.m_Playing = false; }
		public void Stop(string name) { AnimationState s = Find(name); if (s != null) s.m_Playing = false; m_Queued.RemoveAll(q => q.name == name); }

		public bool IsPlaying(string name)
		{
			Settle();
			foreach (AnimationState s in States()) if (s.name == name) return s.IsPlaying();
			return false;
		}
		public bool isPlaying
		{
			get
			{
				Settle();
				foreach (AnimationState s in States()) if (s.IsPlaying()) return true;
				return m_Queued.Count > 0;
			}
		}

		public IEnumerator GetEnumerator() { Settle(); return States().ToArray().GetEnumerator(); }
	}

	public struct AnimatorStateInfo
	{
		internal float m_NormalizedTime;
		public float normalizedTime { get { return m_NormalizedTime; } }
	}

	public class Animator : Behaviour
	{
		// the length a state "plays" for (the stand-in has no clips)
		const float StateLength = 1f;

		public float speed = 1f;
		[NonSerialized] float m_StateTime;
		[NonSerialized] float m_Since;

		public void Play(string stateName) { Play(stateName, -1, 0f); }
		/// <summary>
		/// Unity moves to the named state on the given layer. Here the name and layer are ignored,
		/// and only the time restarts, at normalizedTime of a one-second state.
		/// </summary>
		public void Play(string stateName, int layer, float normalizedTime)
		{
			m_StateTime = normalizedTime * StateLength;
			m_Since = Time.time;
		}
		// a manual step on top of the clock
		public void Update(float deltaTime) { m_StateTime += deltaTime * speed; }

		/// <summary>
		/// layerIndex is ignored. Every layer reports the same single state's time, which keeps
		/// growing while the Animator is enabled.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			AnimatorStateInfo stateInfo = new AnimatorStateInfo();
			float t = m_StateTime + (enabled ? (Time.time - m_Since) * speed : 0f);
			stateInfo.m_NormalizedTime = t / StateLength;
			return stateInfo;
		}
	}
}
