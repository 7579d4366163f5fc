// Stand-in for the Unity engine (UnityEngine): Object (names, the destroyed-is-null comparisons, Instantiate, Destroy, Find) and the script attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's Object: a destroyed flag makes an object equal null and false as bool,
	/// while Instantiate, Destroy and the Find methods go through Scene.
	/// </summary>
	public class Object
	{
		static int s_NextId;
		[NonSerialized] internal int m_InstanceID;
		[NonSerialized] internal bool m_Destroyed;
		internal string m_Name = "";

		public Object()
		{
			m_InstanceID = System.Threading.Interlocked.Increment(ref s_NextId);
		}

		public string name
		{
			get { return GetName(); }
			set { SetName(value); }
		}
		internal virtual string GetName() { return m_Name; }
		internal virtual void SetName(string value) { m_Name = value; }

		static bool IsNull(Object o) { return (object)o == null || o.m_Destroyed; }

		public static implicit operator bool(Object exists) { return !IsNull(exists); }

		public static bool operator ==(Object x, Object y)
		{
			bool xn = IsNull(x), yn = IsNull(y);
			if (xn || yn) return xn && yn;
			return ReferenceEquals(x, y);
		}
		public static bool operator !=(Object x, Object y) { return !(x == y); }

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if ((object)o == null && other != null) return false;
			return this == o;
		}
		public override int GetHashCode() { return m_InstanceID; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		internal Object CloneAsset()
		{
			Object o = (Object)MemberwiseClone();
			o.m_InstanceID = System.Threading.Interlocked.Increment(ref s_NextId);
			o.m_Destroyed = false;
			o.m_Name = m_Name + "(Clone)";
			o.Cloned();
			return o;
		}

		// an asset copy made by Instantiate takes its own copies of what it holds
		internal virtual void Cloned() { }

		public static Object Instantiate(Object original) { return Scene.Instantiate(original, false, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Scene.Instantiate(original, true, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Scene.Instantiate(original, false, Vector3.zero, Quaternion.identity); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (obj && !Scene.IsAsset(obj)) Scene.DestroyLater(obj, t); }
		public static void DestroyObject(Object obj) { Destroy(obj, 0f); }
		/// <summary>
		/// An asset is skipped silently in this stub, whereas Unity logs an error saying that
		/// destroying assets needs allowDestroyingAssets set to true.
		/// </summary>
		public static void DestroyImmediate(Object obj) { if (obj && !Scene.IsAsset(obj)) Scene.DestroyNow(obj); }
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { if (allowDestroyingAssets) { if (obj) Scene.DestroyNow(obj); } else DestroyImmediate(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if ((object)go == null && target is Component) go = ((Component)target).gameObject;
			if (go) go.transform.root.gameObject.m_DontDestroyOnLoad = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Scene.AllGameObjects(false))
			{
				if (type.IsInstanceOfType(go)) { found.Add(go); continue; }
				for (int i = 0; i < go.m_Components.Count; i++)
				{
					Component c = go.m_Components[i];
					if (!c.m_Destroyed && type.IsInstanceOfType(c)) found.Add(c);
				}
			}
			return found.ToArray();
		}
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			Object[] all = FindObjectsOfType(typeof(T));
			T[] r = new T[all.Length];
			for (int i = 0; i < all.Length; i++) r[i] = (T)all[i];
			return r;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
