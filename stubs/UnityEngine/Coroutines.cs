// Stand-in for the Unity engine (UnityEngine): coroutines and what they wait on (YieldInstruction, WaitForSeconds, WaitForEndOfFrame, AsyncOperation), and Invoke timers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	/// <summary>
	/// Yielding this resumes the coroutine in the next frame's pass after Update, because Ready has
	/// no case for it and so treats it like yield null; Unity resumes it right after FixedUpdate
	/// instead.
	/// </summary>
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public class AsyncOperation : YieldInstruction
	{
		internal bool m_Done;
		internal float m_Progress;
		public bool isDone { get { return m_Done; } }
		public float progress { get { return m_Done ? 1f : m_Progress; } }
		public int priority;

		internal static AsyncOperation Completed()
		{
			AsyncOperation op = new AsyncOperation();
			op.m_Done = true;
			return op;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Routine;
		internal string m_MethodName;
		internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal bool m_Done;
		internal object m_Wait;
		internal int m_WaitFrame;
		internal float m_WaitUntil;
		internal int m_EndOfFrameSerial;
		// coroutines waiting on this one: they go on in the same frame it ends
		internal List<Coroutine> m_Waiters;

		internal Coroutine() { }
	}

	internal static class Coroutines
	{
		static List<Coroutine> s_Running = new List<Coroutine>();
		static int s_EndOfFrameSerial;

		public static void Reset() { s_Running = new List<Coroutine>(); s_EndOfFrameSerial = 0; }

		public static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (owner.m_Destroyed || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine();
			co.m_Owner = owner;
			co.m_Routine = routine;
			co.m_MethodName = methodName;
			co.m_Stack.Push(routine);
			s_Running.Add(co);
			Step(co);
			return co;
		}

		public static void Stop(MonoBehaviour owner, Predicate<Coroutine> which)
		{
			foreach (Coroutine co in s_Running)
				if (co.m_Owner == (object)owner && !co.m_Done && which(co)) co.m_Done = true;
		}

		static void Step(Coroutine co)
		{
			while (!co.m_Done)
			{
				IEnumerator top = co.m_Stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e)
				{
					Debug.LogException(e);
					co.m_Done = true;
					return;
				}
				if (co.m_Done) return;
				if (!moved)
				{
					co.m_Stack.Pop();
					if (co.m_Stack.Count == 0)
					{
						co.m_Done = true;
						Finished(co);
					}
					continue;
				}
				object current = top.Current;
				IEnumerator nested = current as IEnumerator;
				if (nested != null)
				{
					co.m_Stack.Push(nested);
					continue;
				}
				co.m_Wait = current;
				co.m_WaitFrame = Time.frameCount;
				co.m_EndOfFrameSerial = s_EndOfFrameSerial;
				WaitForSeconds w = current as WaitForSeconds;
				if (w != null) co.m_WaitUntil = Time.time + w.m_Seconds;
				Coroutine other = current as Coroutine;
				if (other != null && !other.m_Done)
				{
					if (other.m_Waiters == null) other.m_Waiters = new List<Coroutine>();
					other.m_Waiters.Add(co);
				}
				return;
			}
		}

		static void Finished(Coroutine co)
		{
			if (co.m_Waiters == null) return;
			List<Coroutine> waiters = co.m_Waiters;
			co.m_Waiters = null;
			foreach (Coroutine w in waiters)
				if (!w.m_Done && w.m_Wait == co && !w.m_Owner.m_Destroyed) Step(w);
		}

		static bool Ready(Coroutine co, bool endOfFrame)
		{
			object w = co.m_Wait;
			if (w is WaitForEndOfFrame) return endOfFrame && co.m_EndOfFrameSerial < s_EndOfFrameSerial;
			if (endOfFrame) return false;
			if (Time.frameCount <= co.m_WaitFrame) return false;
			if (w is WaitForSeconds) return Time.time >= co.m_WaitUntil;
			Coroutine other = w as Coroutine;
			if (other != null) return other.m_Done;
			WWW www = w as WWW;
			if (www != null) return www.isDone;
			AsyncOperation op = w as AsyncOperation;
			if (op != null) return op.isDone;
			return true;
		}

		// endOfFrame false: the pass after Update (yield null, WaitForSeconds, WWW, AsyncOperation, Coroutine); true: WaitForEndOfFrame
		public static void Run(bool endOfFrame)
		{
			if (endOfFrame) s_EndOfFrameSerial++;
			foreach (Coroutine co in s_Running.ToArray())
			{
				if (co.m_Done) continue;
				if (co.m_Owner.m_Destroyed) { co.m_Done = true; continue; }
				if (Ready(co, endOfFrame)) Step(co);
			}
			s_Running.RemoveAll(c => c.m_Done);
		}
	}

	internal static class Invokes
	{
		sealed class Entry
		{
			public MonoBehaviour Owner;
			public string Method;
			public float Due;
			public float Rate;
			public bool Cancelled;
		}

		static List<Entry> s_Entries = new List<Entry>();

		public static void Reset() { s_Entries = new List<Entry>(); }

		public static void Add(MonoBehaviour owner, string method, float time, float rate)
		{
			Entry e = new Entry();
			e.Owner = owner;
			e.Method = method;
			e.Due = Time.time + time;
			e.Rate = rate;
			s_Entries.Add(e);
		}

		public static void Cancel(MonoBehaviour owner, string method)
		{
			foreach (Entry e in s_Entries)
				if (e.Owner == (object)owner && (method == null || e.Method == method)) e.Cancelled = true;
		}

		public static void Run()
		{
			foreach (Entry e in s_Entries.ToArray())
			{
				if (e.Cancelled) continue;
				if (e.Owner.m_Destroyed) { e.Cancelled = true; continue; }
				if (Time.time < e.Due) continue;
				if (e.Rate > 0f) e.Due += e.Rate;
				else e.Cancelled = true;
				MethodInfo m = Scripts.Message(e.Owner.GetType(), e.Method);
				if (m == null)
				{
					Debug.LogError("Trying to Invoke method: " + e.Owner.GetType().Name + "." + e.Method + " couldn't be called.");
					e.Cancelled = true;
					continue;
				}
				Scripts.Call(e.Owner, m);
			}
			s_Entries.RemoveAll(x => x.Cancelled);
		}
	}
}
