// Stand-in for the Unity engine (UnityEngine): Animation, AnimationState, AnimationClip and Animator; they keep the play state (a clip "plays" for its length), nothing moves.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
	public enum AnimationBlendMode { Blend = 0, Additive = 1 }

	public sealed class AnimationClip : Object
	{
		public float length;
		public float frameRate = 30f;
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
		internal Animation m_Owner;
		internal bool m_Playing;
		internal float m_Start;
		float m_Speed = 1f;
		public AnimationClip clip;
		public string name;
		public float weight;
		public int layer;
		public WrapMode wrapMode;
		public AnimationBlendMode blendMode;

		internal AnimationState(Animation owner, AnimationClip clip, string name)
		{
			m_Owner = owner;
			this.clip = clip;
			this.name = name;
			wrapMode = clip.wrapMode != WrapMode.Default ? clip.wrapMode : owner.wrapMode;
		}

		public float length { get { return clip.length; } }
		public bool enabled { get { return IsPlaying(); } set { if (value) { if (!m_Playing) Begin(Time.time); } else m_Playing = false; } }
		public float speed
		{
			get { return m_Speed; }
			set { float t = time; m_Speed = value; time = t; }
		}
		public float time
		{
			get { return m_Playing ? (Time.time - m_Start) * m_Speed : 0f; }
			set { m_Start = Time.time - (m_Speed != 0f ? value / m_Speed : 0f); }
		}
		public float normalizedTime
		{
			get { return clip.length > 0f ? time / clip.length : 1f; }
			set { time = value * clip.length; }
		}

		internal void Begin(float at)
		{
			m_Playing = true;
			m_Start = at;
			weight = 1f;
		}

		// when a finite clip is over (by the scaled clock), or +infinity for a looping one
		internal float End()
		{
			if (wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong || wrapMode == WrapMode.ClampForever || m_Speed <= 0f) return float.PositiveInfinity;
			return m_Start + clip.length / m_Speed;
		}

		internal bool IsPlaying()
		{
			if (!m_Playing) return false;
			if (Time.time >= End()) m_Playing = false;
			return m_Playing;
		}
	}

	public sealed class Animation : Behaviour, IEnumerable
	{
		// the length of the blank clip a placeholder answers an unknown name with
		const float BlankClipLength = 1f;

		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		public bool animatePhysics;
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

		AnimationState Find(string name)
		{
			foreach (AnimationState s in States()) if (s.name == name) return s;
			if (gameObject != null && gameObject.m_Placeholder && name != null)
			{
				AddClip(new AnimationClip(name, BlankClipLength), name);
				return States()[States().Count - 1];
			}
			return null;
		}

		public AnimationState this[string name] { get { Settle(); return Find(name); } }

		public void AddClip(AnimationClip clip, string newName)
		{
			if (clip == null) return;
			RemoveClip(newName);
			m_Clips.Add(clip);
			m_ClipNames.Add(newName);
			States().Add(new AnimationState(this, clip, newName));
			if (this.clip == null) this.clip = clip;
		}
		public void RemoveClip(string clipName)
		{
			int i = m_ClipNames.IndexOf(clipName);
			if (i < 0) return;
			m_Clips.RemoveAt(i);
			m_ClipNames.RemoveAt(i);
			States().RemoveAll(s => s.name == clipName);
		}
		public AnimationClip GetClip(string name) { AnimationState s = Find(name); return s != null ? s.clip : null; }
		public int GetClipCount() { return m_Clips.Count; }

		// queued clips start when the ones before them are over
		void Settle()
		{
			while (m_Queued.Count > 0)
			{
				float end = 0f;
				foreach (AnimationState s in States())
					if (s.IsPlaying()) end = Mathf.Max(end, s.End());
				if (float.IsPositiveInfinity(end)) return;
				AnimationState next = m_Queued[0];
				m_Queued.RemoveAt(0);
				next.Begin(Mathf.Max(end, 0f) > 0f ? end : Time.time);
			}
		}

		public bool Play() { return Play(PlayMode.StopSameLayer); }
		public bool Play(PlayMode mode) { return clip != null && Play(clip.name, mode); }
		public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
		public bool Play(string animation, PlayMode mode)
		{
			AnimationState s = Find(animation);
			if (s == null)
			{
				Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			foreach (AnimationState o in States())
				if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) o.m_Playing = false;
			m_Queued.Clear();
			s.Begin(Time.time);
			return true;
		}

		public void CrossFade(string animation) { Play(animation, PlayMode.StopSameLayer); }
		public void CrossFade(string animation, float fadeLength) { Play(animation, PlayMode.StopSameLayer); }
		public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation, mode); }

		public AnimationState PlayQueued(string animation) { return PlayQueued(animation, QueueMode.CompleteOthers, PlayMode.StopSameLayer); }
		public AnimationState PlayQueued(string animation, QueueMode queue) { return PlayQueued(animation, queue, PlayMode.StopSameLayer); }
		public AnimationState PlayQueued(string animation, QueueMode queue, PlayMode mode)
		{
			AnimationState s = Find(animation);
			if (s == null) return null;
			Settle();
			if (queue == QueueMode.PlayNow || !isPlaying) { Play(animation, mode); return s; }
			m_Queued.Add(s);
			return s;
		}
		public AnimationState CrossFadeQueued(string animation) { return PlayQueued(animation); }
		public AnimationState CrossFadeQueued(string animation, float fadeLength) { return PlayQueued(animation); }
		public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue) { return PlayQueued(animation, queue); }
		public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue, PlayMode mode) { return PlayQueued(animation, queue, mode); }

		public void Stop() { m_Queued.Clear(); foreach (AnimationState s in States()) s.m_Playing = false; }
		public void Stop(string name) { AnimationState s = Find(name); if (s != null) s.m_Playing = false; m_Queued.RemoveAll(q => q.name == name); }
		public void Rewind() { foreach (AnimationState s in States()) if (s.m_Playing) s.time = 0f; }
		public void Rewind(string name) { AnimationState s = Find(name); if (s != null && s.m_Playing) s.time = 0f; }
		public void Sample() { }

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
		internal int m_NameHash;
		internal float m_NormalizedTime;
		internal float m_Length;
		public float normalizedTime { get { return m_NormalizedTime; } }
		public float length { get { return m_Length; } }
		public int nameHash { get { return m_NameHash; } }
		public bool IsName(string name) { return Animator.StringToHash(name) == m_NameHash; }
	}

	public class Animator : Behaviour
	{
		// the length a state "plays" for (the stand-in has no clips)
		const float StateLength = 1f;

		public float speed = 1f;
		public bool applyRootMotion;
		[NonSerialized] int m_State;
		[NonSerialized] float m_StateTime;
		[NonSerialized] float m_Since;
		[NonSerialized] Dictionary<string, object> m_Params = new Dictionary<string, object>();

		public static int StringToHash(string name) { return name == null ? 0 : name.GetHashCode(); }

		public void Play(string stateName) { Play(stateName, -1, 0f); }
		public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }
		public void Play(string stateName, int layer, float normalizedTime)
		{
			m_State = StringToHash(stateName);
			m_StateTime = normalizedTime * StateLength;
			m_Since = Time.time;
		}
		public void CrossFade(string stateName, float transitionDuration) { Play(stateName); }
		// a manual step on top of the clock
		public void Update(float deltaTime) { m_StateTime += deltaTime * speed; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			AnimatorStateInfo i = new AnimatorStateInfo();
			i.m_NameHash = m_State;
			i.m_Length = StateLength;
			float t = m_StateTime + (enabled ? (Time.time - m_Since) * speed : 0f);
			i.m_NormalizedTime = t / StateLength;
			return i;
		}

		public void SetBool(string name, bool value) { m_Params[name] = value; }
		public bool GetBool(string name) { object v; return m_Params.TryGetValue(name, out v) && v is bool && (bool)v; }
		public void SetInteger(string name, int value) { m_Params[name] = value; }
		public int GetInteger(string name) { object v; return m_Params.TryGetValue(name, out v) && v is int ? (int)v : 0; }
		public void SetFloat(string name, float value) { m_Params[name] = value; }
		public float GetFloat(string name) { object v; return m_Params.TryGetValue(name, out v) && v is float ? (float)v : 0f; }
		public void SetTrigger(string name) { m_Params[name] = true; }
	}
}
