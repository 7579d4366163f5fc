// Stand-in for the Unity engine (UnityEngine): the field copy Instantiate makes, by Unity's serialization rules (public or [SerializeField] fields of serializable types).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Fields
	{
		const int MaxDepth = 7;
		static readonly Dictionary<Type, FieldInfo[]> s_Cache = new Dictionary<Type, FieldInfo[]>();

		static bool IsEngine(Type t) { return t.Assembly == typeof(Object).Assembly; }

		// the fields Unity would serialize on this type: every field of an engine type (its own state), and on other
		// types the public or [SerializeField] fields of serializable types; never [NonSerialized], readonly or const
		static FieldInfo[] Of(Type type)
		{
			FieldInfo[] r;
			if (s_Cache.TryGetValue(type, out r)) return r;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || f.IsInitOnly || f.IsLiteral) continue;
					if (IsEngine(t))
					{
						if (t == typeof(Object)) continue;
						list.Add(f);
					}
					else if ((f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && Serializable(f.FieldType, true))
						list.Add(f);
				}
			r = list.ToArray();
			s_Cache[type] = r;
			return r;
		}

		static bool Serializable(Type t, bool allowCollection)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
			if (typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return allowCollection && t.GetArrayRank() == 1 && Serializable(t.GetElementType(), false);
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return allowCollection && Serializable(t.GetGenericArguments()[0], false);
			if (typeof(Delegate).IsAssignableFrom(t) || t.IsAbstract || t.IsInterface || t.IsGenericType || t.IsPointer) return false;
			if (t.Assembly == typeof(object).Assembly) return false;
			if (IsEngine(t)) return t.IsValueType || t.IsDefined(typeof(SerializableAttribute), false);
			return t.IsDefined(typeof(SerializableAttribute), false);
		}

		public static void Copy(object src, object dst, Dictionary<object, object> map)
		{
			foreach (FieldInfo f in Of(src.GetType()))
				f.SetValue(dst, Value(f.GetValue(src), map, 0));
		}

		static object Value(object v, Dictionary<object, object> map, int depth)
		{
			// A null value stays null here, whatever its type. Unity's serializer does not keep
			// null for a serializable custom class: it gives such a field or element a new
			// instance instead.
			if (v == null) return null;
			Object o = v as Object;
			if ((object)o != null)
			{
				object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			Type t = v.GetType();
			if (t.IsValueType || t == typeof(string)) return v;
			if (depth >= MaxDepth) return null;
			Array a = v as Array;
			if (a != null)
			{
				Array n = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(Value(a.GetValue(i), map, depth + 1), i);
				return n;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList n = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) n.Add(Value(e, map, depth + 1));
				return n;
			}
			if (!Serializable(t, false)) return IsEngine(t) ? v : null;
			object copy = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
			foreach (FieldInfo f in Of(t))
				f.SetValue(copy, Value(f.GetValue(v), map, depth + 1));
			return copy;
		}
	}
}
