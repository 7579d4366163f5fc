// Stand-in for the Unity engine (UnityEngine): GameObject (active flags, layer, tag, components, Find, messages) and the blank placeholders made from bundles.
using System;
using System.Collections.Generic;

// the NGUI stand-in tells a blank placeholder's widgets (missing art) from those the code makes
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("NGUI")]

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		[NonSerialized] internal List<Component> m_Components = new List<Component>();
		[NonSerialized] internal Transform m_Transform;
		[NonSerialized] internal bool m_ActiveSelf = true;
		// made from a bundle: answers every child path and component looked up (see Transform.Find, GetComponent)
		[NonSerialized] internal bool m_Placeholder;
		// the kinds of component a placeholder's prefab is known not to hold (see AssetBundle.Describe)
		[NonSerialized] internal HashSet<string> m_Lacks;
		[NonSerialized] internal bool m_DontDestroyOnLoad;
		// an asset loaded from a bundle (a prefab): not in the scene, its scripts do not run
		[NonSerialized] internal bool m_Asset;
		int m_Layer;
		string m_Tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			m_Name = name;
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			Scene.AddRoot(this);
		}

		internal static GameObject MakePlaceholder(string name, bool asset)
		{
			GameObject go = new GameObject(name);
			go.m_Placeholder = true;
			if (asset)
			{
				go.m_Asset = true;
				Scene.RemoveRoot(go);
			}
			return go;
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return m_Transform; } }

		public int layer { get { return m_Layer; } set { m_Layer = value; } }
		public string tag { get { return m_Tag; } set { m_Tag = value ?? "Untagged"; } }

		public bool activeSelf { get { return m_ActiveSelf; } }
		public bool activeInHierarchy
		{
			get
			{
				if (m_Destroyed) return false;
				for (Transform t = m_Transform; t != null; t = t.m_Parent)
					if (!t.m_GameObject.m_ActiveSelf) return false;
				return true;
			}
		}
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value || m_Destroyed) return;
			bool was = activeInHierarchy;
			m_ActiveSelf = value;
			bool now = activeInHierarchy;
			if (was != now) Scene.ActivationChanged(this, now);
		}

		// --- components ---
		public Component AddComponent(Type componentType)
		{
			if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract || componentType.IsInterface)
			{
				Debug.LogError("AddComponent: cannot add '" + componentType + "' to '" + name + "'");
				return null;
			}
			if (componentType == typeof(Transform)) return m_Transform;
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null) Scene.Added(mb);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		internal Component GetLocalComponent(Type type)
		{
			for (int i = 0; i < m_Components.Count; i++)
			{
				Component c = m_Components[i];
				if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		public Component GetComponent(Type type)
		{
			if (type == null) return null;
			Component c = GetLocalComponent(type);
			if ((object)c == null && m_Placeholder && !m_Destroyed && typeof(Component).IsAssignableFrom(type) && !type.IsInterface && (type = Concrete(type)) != null
				&& (m_Lacks == null || !m_Lacks.Contains(type.Name)))
			{
				c = AddComponent(type);
				// a view script found on a blank placeholder binds its widgets, as the game's prefab loader has it do
				System.Reflection.MethodInfo initView = type.GetMethod("InitView", Type.EmptyTypes);
				if ((object)c != null && initView != null) initView.Invoke(c, null);
			}
			return c;
		}
		// an abstract kind (a screen's tween) is answered with the first concrete kind of it, by name
		static Type Concrete(Type type)
		{
			if (!type.IsAbstract) return type;
			Type found = null;
			foreach (Type t in type.Assembly.GetTypes())
				if (!t.IsAbstract && type.IsAssignableFrom(t) && (found == null || string.CompareOrdinal(t.Name, found.Name) < 0)) found = t;
			return found;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(string type)
		{
			for (int i = 0; i < m_Components.Count; i++)
				if (!m_Components[i].m_Destroyed && m_Components[i].GetType().Name == type) return m_Components[i];
			if (m_Placeholder)
			{
				Type t = Scene.FindType(type);
				if (t != null) return GetComponent(t);
			}
			return null;
		}

		// a placeholder holding none of the kind answers with a pair added (screens keep tweens as an in and an out, and index both)
		public T[] GetComponents<T>()
		{
			if (m_Placeholder && !typeof(T).IsAbstract && (object)GetLocalComponent(typeof(T)) == null && (object)GetComponent(typeof(T)) != null) AddComponent(typeof(T));
			List<T> r = new List<T>();
			for (int i = 0; i < m_Components.Count; i++)
				if (!m_Components[i].m_Destroyed && m_Components[i] is T) r.Add((T)(object)m_Components[i]);
			return r.ToArray();
		}

		// a placeholder with nothing of the kind below it answers with one added to itself
		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive)
		{
			Component c = FindInChildren(this, typeof(T), includeInactive);
			if ((object)c == null && m_Placeholder && (includeInactive || activeInHierarchy)) c = GetComponent(typeof(T));
			return (T)(object)c;
		}
		static Component FindInChildren(GameObject go, Type type, bool includeInactive)
		{
			if (!includeInactive && !go.activeInHierarchy) return null;
			Component c = go.GetLocalComponent(type);
			if ((object)c != null) return c;
			foreach (Transform t in go.m_Transform.m_Children)
			{
				c = FindInChildren(t.m_GameObject, type, includeInactive);
				if ((object)c != null) return c;
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> r = new List<T>();
			CollectInChildren(this, includeInactive, r);
			return r.ToArray();
		}
		static void CollectInChildren<T>(GameObject go, bool includeInactive, List<T> r)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			for (int i = 0; i < go.m_Components.Count; i++)
				if (!go.m_Components[i].m_Destroyed && go.m_Components[i] is T) r.Add((T)(object)go.m_Components[i]);
			foreach (Transform t in go.m_Transform.m_Children.ToArray()) CollectInChildren(t.m_GameObject, includeInactive, r);
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = m_Transform; t != null; t = t.m_Parent)
			{
				if (!t.m_GameObject.activeInHierarchy) continue;
				Component c = t.m_GameObject.GetLocalComponent(typeof(T));
				if ((object)c != null) return (T)(object)c;
			}
			return default(T);
		}

		// the old shortcut properties
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		// --- messages: every script on the object, enabled or not, with a method of that name ---
		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Scene.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// --- finding: active objects only ---
		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			bool rooted = name[0] == '/';
			string path = rooted ? name.Substring(1) : name;
			int slash = path.IndexOf('/');
			string first = slash < 0 ? path : path.Substring(0, slash);
			string rest = slash < 0 ? null : path.Substring(slash + 1);
			foreach (GameObject go in rooted ? Scene.Roots() : Scene.AllGameObjects(false))
			{
				if (go.name != first || !go.activeInHierarchy) continue;
				if (rest == null) return go;
				Transform t = go.m_Transform.Find(rest);
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Scene.AllGameObjects(false))
				if (go.m_Tag == tag) return go;
			return null;
		}
	}

	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
}
