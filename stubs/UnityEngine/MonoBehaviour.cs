// Stand-in for the Unity engine (UnityEngine): MonoBehaviour (coroutines, Invoke) and the script messages it receives, found by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's MonoBehaviour. Coroutines and Invoke calls are handed to the Coroutines and
	/// Invokes classes, keyed on this instance. Script messages are found by reflection once per
	/// class in Scripts and cached both per type and on each instance.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool m_Awoken;
		[NonSerialized] internal bool m_Started;
		[NonSerialized] internal bool m_EnableCalled;
		[NonSerialized] internal Scripts m_Scripts;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) return null;
			return Coroutines.Start(this, routine, null);
		}
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Scripts.FindMethod(GetType(), methodName, value);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			IEnumerator routine;
			try { routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 1 ? new object[] { value } : null); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
			return Coroutines.Start(this, routine, methodName);
		}

		public void StopCoroutine(string methodName) { Coroutines.Stop(this, c => c.m_MethodName == methodName); }
		public void StopCoroutine(IEnumerator routine) { Coroutines.Stop(this, c => c.m_Routine == routine); }
		public void StopCoroutine(Coroutine routine) { Coroutines.Stop(this, c => c == routine); }
		public void StopAllCoroutines() { Coroutines.Stop(this, c => true); }

		public void Invoke(string methodName, float time) { Invokes.Add(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Invokes.Add(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Invokes.Cancel(this, null); }
		public void CancelInvoke(string methodName) { Invokes.Cancel(this, methodName); }
	}

	// The script messages of one class, looked up once: any visibility, declared on the class or a base below MonoBehaviour.
	internal sealed class Scripts
	{
		static readonly Dictionary<Type, Scripts> s_Cache = new Dictionary<Type, Scripts>();

		public MethodInfo Awake, Start, OnEnable, OnDisable, OnDestroy, Update, LateUpdate, FixedUpdate, OnGUI, OnLevelWasLoaded;

		public static Scripts Of(MonoBehaviour mb)
		{
			if (mb.m_Scripts == null) mb.m_Scripts = Of(mb.GetType());
			return mb.m_Scripts;
		}

		static Scripts Of(Type type)
		{
			Scripts s;
			if (s_Cache.TryGetValue(type, out s)) return s;
			s = new Scripts();
			s.Awake = Message(type, "Awake");
			s.Start = Message(type, "Start");
			s.OnEnable = Message(type, "OnEnable");
			s.OnDisable = Message(type, "OnDisable");
			s.OnDestroy = Message(type, "OnDestroy");
			s.Update = Message(type, "Update");
			s.LateUpdate = Message(type, "LateUpdate");
			s.FixedUpdate = Message(type, "FixedUpdate");
			s.OnGUI = Message(type, "OnGUI");
			s.OnLevelWasLoaded = FindMethod(type, "OnLevelWasLoaded", 0);
			s_Cache[type] = s;
			return s;
		}

		public static MethodInfo Message(Type type, string name)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == 0 && !m.IsGenericMethodDefinition) return m;
			return null;
		}

		// a method by name taking no argument or one that accepts value
		public static MethodInfo FindMethod(Type type, string name, object value)
		{
			MethodInfo none = null;
			for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					ParameterInfo[] p = m.GetParameters();
					if (p.Length == 1 && (value == null ? !p[0].ParameterType.IsValueType : p[0].ParameterType.IsInstanceOfType(value))) return m;
					if (p.Length == 0 && none == null) none = m;
				}
			return none;
		}

		// calls a message with its argument if it takes one; an exception is logged as Unity does and the loop goes on
		public static object Call(MonoBehaviour mb, MethodInfo m, object arg)
		{
			if (m == null) return null;
			try
			{
				return m.Invoke(mb, m.GetParameters().Length == 0 ? null : new object[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
			return null;
		}

		public static object Call(MonoBehaviour mb, MethodInfo m)
		{
			if (m == null) return null;
			try
			{
				return m.Invoke(mb, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
			return null;
		}
	}
}
