// Stand-in for the Unity engine (UnityEngine): ParticleSystem and the legacy ParticleEmitter/ParticleAnimator; they keep the values set and the play state, nothing is drawn.
using System;

namespace UnityEngine
{
	public sealed class ParticleSystem : Component
	{
		public float startSize = 1f;
		public float startSpeed = 5f;
		public float gravityModifier;
		public float duration = 5f;
		public bool loop = true;
		[NonSerialized] bool m_Playing;
		[NonSerialized] bool m_Paused;
		[NonSerialized] float m_Start;

		public void Play() { Play(true); }
		public void Play(bool withChildren)
		{
			if (!m_Paused) m_Start = Time.time;
			m_Playing = true;
			m_Paused = false;
			if (withChildren) foreach (ParticleSystem p in Children()) p.Play(false);
		}
		public void Pause() { Pause(true); }
		public void Pause(bool withChildren)
		{
			if (m_Playing) m_Paused = true;
			if (withChildren) foreach (ParticleSystem p in Children()) p.Pause(false);
		}
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren)
		{
			m_Playing = false;
			m_Paused = false;
			if (withChildren) foreach (ParticleSystem p in Children()) p.Stop(false);
		}

		ParticleSystem[] Children()
		{
			return Array.FindAll(GetComponentsInChildren<ParticleSystem>(true), p => p != this);
		}

		// plays for its duration unless it loops
		public bool isPlaying
		{
			get
			{
				if (!m_Playing || m_Paused) return false;
				// A non-looping system stops counting as playing once its duration has passed
				// since Play. Unity also keeps isPlaying true while emitted particles are still
				// alive.
				if (!loop && Time.time - m_Start >= duration) m_Playing = false;
				return m_Playing;
			}
		}
		public bool isPaused { get { return m_Paused; } }
	}

	public sealed class ParticleEmitter : Component
	{
		public float minSize = 0.1f;
		public float maxSize = 0.1f;
		public Vector3 worldVelocity;
		public Vector3 localVelocity;
		public Vector3 rndVelocity;
	}

	public sealed class ParticleAnimator : Component
	{
		public Vector3 force;
		public Vector3 rndForce;
	}
}
