// Stand-in for the Unity engine (UnityEngine): the scene the engine keeps (root objects, life cycle of scripts, Instantiate, Destroy, level loads, messages) and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Scene
	{
		static List<GameObject> s_Roots = new List<GameObject>();
		static List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static List<KeyValuePair<Object, float>> s_PendingDestroy = new List<KeyValuePair<Object, float>>();
		static List<KeyValuePair<string, AsyncOperation>> s_PendingLoads = new List<KeyValuePair<string, AsyncOperation>>();
		static Dictionary<string, int> s_LevelIndex = new Dictionary<string, int>();
		internal static string s_LoadedLevelName = "";
		internal static int s_LoadedLevel;

		// --- roots ---
		public static void AddRoot(GameObject go) { if (!go.m_Asset && !s_Roots.Contains(go)) s_Roots.Add(go); }
		public static void RemoveRoot(GameObject go) { s_Roots.Remove(go); }
		public static List<GameObject> Roots()
		{
			List<GameObject> r = new List<GameObject>();
			foreach (GameObject go in s_Roots) if (!go.m_Destroyed) r.Add(go);
			return r;
		}

		public static List<GameObject> Subtree(GameObject go)
		{
			List<GameObject> r = new List<GameObject>();
			AddSubtree(go, r);
			return r;
		}
		static void AddSubtree(GameObject go, List<GameObject> r)
		{
			r.Add(go);
			foreach (Transform t in go.m_Transform.m_Children.ToArray()) AddSubtree(t.m_GameObject, r);
		}

		// every live object, roots in scene order, each followed by its children
		public static List<GameObject> AllGameObjects(bool includeInactive)
		{
			List<GameObject> r = new List<GameObject>();
			foreach (GameObject root in Roots())
				foreach (GameObject go in Subtree(root))
					if (!go.m_Destroyed && (includeInactive || go.activeInHierarchy)) r.Add(go);
			return r;
		}

		// --- life cycle ---
		static bool Live(MonoBehaviour mb) { return !mb.m_Destroyed && mb.m_GameObject != null && mb.m_GameObject.activeInHierarchy; }
		static bool Runnable(MonoBehaviour mb) { return mb.m_Enabled && Live(mb); }

		// a script added to an object: Awake (and OnEnable) at once when the object is active
		public static void Added(MonoBehaviour mb)
		{
			if (mb.m_GameObject.m_Asset) return;
			s_Behaviours.Add(mb);
			if (mb.m_GameObject.activeInHierarchy) Wake(mb);
		}

		static void Wake(MonoBehaviour mb)
		{
			if (!mb.m_Awoken)
			{
				mb.m_Awoken = true;
				Scripts.Call(mb, Scripts.Of(mb).Awake);
			}
			if (mb.m_Enabled && Live(mb)) CallEnable(mb);
		}

		public static void CallEnable(MonoBehaviour mb)
		{
			if (mb.m_EnableCalled) return;
			mb.m_EnableCalled = true;
			Scripts.Call(mb, Scripts.Of(mb).OnEnable);
		}

		public static void CallDisable(MonoBehaviour mb)
		{
			if (!mb.m_EnableCalled) return;
			mb.m_EnableCalled = false;
			Scripts.Call(mb, Scripts.Of(mb).OnDisable);
		}

		static MonoBehaviour[] Behaviours(GameObject go)
		{
			List<MonoBehaviour> r = new List<MonoBehaviour>();
			foreach (Component c in go.m_Components)
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.m_Destroyed) r.Add(mb);
			}
			return r.ToArray();
		}

		// go's activeInHierarchy became 'now': wake/enable or disable the scripts below it whose own flags allow it
		public static void ActivationChanged(GameObject go, bool now)
		{
			if (go.m_Destroyed || go.m_Asset) return;
			foreach (MonoBehaviour mb in Behaviours(go))
			{
				if (mb.m_Destroyed) continue;
				if (now)
				{
					if (go.activeInHierarchy) Wake(mb);
				}
				else
				{
					CallDisable(mb);
					Coroutines.Stop(mb, c => true);
				}
			}
			foreach (Transform t in go.m_Transform.m_Children.ToArray())
				if (t.m_GameObject.m_ActiveSelf) ActivationChanged(t.m_GameObject, now);
		}

		// --- destroy ---
		// Unity refuses to destroy assets (prefabs loaded from a bundle) unless asked to with allowDestroyingAssets
		public static bool IsAsset(Object obj)
		{
			GameObject go = obj as GameObject;
			if ((object)go == null && obj is Component) go = ((Component)obj).m_GameObject;
			if ((object)go == null || !go.m_Asset) return false;
			Debug.LogError("Destroying assets is not permitted to avoid data loss.");
			return true;
		}

		public static void DestroyLater(Object obj, float t)
		{
			s_PendingDestroy.Add(new KeyValuePair<Object, float>(obj, t > 0f ? Time.time + t : float.NegativeInfinity));
		}

		// destroyed at this frame's end, before Unity draws it (the console's display and touches skip it)
		public static bool Doomed(Object obj) { return s_PendingDestroy.Exists(p => (object)p.Key == obj && p.Value == float.NegativeInfinity); }

		static void ProcessDestroys()
		{
			if (s_PendingDestroy.Count == 0) return;
			List<KeyValuePair<Object, float>> due = new List<KeyValuePair<Object, float>>();
			List<KeyValuePair<Object, float>> keep = new List<KeyValuePair<Object, float>>();
			foreach (KeyValuePair<Object, float> p in s_PendingDestroy)
				(p.Value <= Time.time ? due : keep).Add(p);
			s_PendingDestroy = keep;
			foreach (KeyValuePair<Object, float> p in due)
				if (p.Key) DestroyNow(p.Key);
		}

		public static void DestroyNow(Object obj)
		{
			GameObject go = obj as GameObject;
			if ((object)go != null) { DestroyGameObject(go); return; }
			Component c = obj as Component;
			if ((object)c != null)
			{
				if (c is Transform) { Debug.LogError("Destroying the transform component is not allowed."); return; }
				DestroyComponent(c);
				return;
			}
			obj.m_Destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				CallDisable(mb);
				if (mb.m_Awoken) Scripts.Call(mb, Scripts.Of(mb).OnDestroy);
			}
			c.m_Destroyed = true;
			if (c.m_GameObject != null) c.m_GameObject.m_Components.Remove(c);
		}

		static void DestroyGameObject(GameObject go)
		{
			if (go.m_Destroyed) return;
			List<GameObject> nodes = Subtree(go);
			foreach (GameObject n in nodes)
				foreach (MonoBehaviour mb in Behaviours(n)) CallDisable(mb);
			foreach (GameObject n in nodes)
				foreach (MonoBehaviour mb in Behaviours(n))
					if (mb.m_Awoken && !mb.m_Destroyed) Scripts.Call(mb, Scripts.Of(mb).OnDestroy);
			if (go.m_Transform.m_Parent != null) go.m_Transform.m_Parent.m_Children.Remove(go.m_Transform);
			else RemoveRoot(go);
			foreach (GameObject n in nodes)
			{
				n.m_Destroyed = true;
				foreach (Component c in n.m_Components) c.m_Destroyed = true;
			}
		}

		// --- instantiate ---
		public static Object Instantiate(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject;
			Component srcComp = original as Component;
			if ((object)srcGo == null && (object)srcComp == null) return original.CloneAsset();
			if ((object)srcComp != null) srcGo = srcComp.m_GameObject;

			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject root = CloneNode(srcGo, null, map, pairs);
			root.m_Name = srcGo.m_Name + "(Clone)";
			foreach (KeyValuePair<Component, Component> p in pairs) Fields.Copy(p.Key, p.Value, map);
			if (place)
			{
				root.m_Transform.position = position;
				root.m_Transform.rotation = rotation;
			}
			foreach (KeyValuePair<Component, Component> p in pairs)
			{
				MonoBehaviour mb = p.Value as MonoBehaviour;
				if (mb != null) s_Behaviours.Add(mb);
			}
			if (root.activeInHierarchy) ActivationChanged(root, true);
			return (object)srcComp != null ? (Object)map[srcComp] : root;
		}

		static GameObject CloneNode(GameObject src, GameObject parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject dst = new GameObject(src.m_Name);
			dst.m_ActiveSelf = src.m_ActiveSelf;
			dst.layer = src.layer;
			dst.tag = src.tag;
			dst.m_Placeholder = src.m_Placeholder;
			dst.m_Lacks = src.m_Lacks;
			map[src] = dst;
			map[src.m_Transform] = dst.m_Transform;
			pairs.Add(new KeyValuePair<Component, Component>(src.m_Transform, dst.m_Transform));
			if (parent != null)
			{
				RemoveRoot(dst);
				dst.m_Transform.m_Parent = parent.m_Transform;
				parent.m_Transform.m_Children.Add(dst.m_Transform);
			}
			foreach (Component c in src.m_Components)
			{
				if (c is Transform || c.m_Destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.m_GameObject = dst;
				dst.m_Components.Add(n);
				map[c] = n;
				pairs.Add(new KeyValuePair<Component, Component>(c, n));
			}
			foreach (Transform t in src.m_Transform.m_Children)
				if (!t.m_Destroyed) CloneNode(t.m_GameObject, dst, map, pairs);
			return dst;
		}

		// --- messages ---
		public static bool Send(GameObject go, string methodName, object value)
		{
			bool got = false;
			foreach (MonoBehaviour mb in Behaviours(go))
			{
				if (mb.m_Destroyed) continue;
				MethodInfo m = Scripts.FindMethod(mb.GetType(), methodName, value);
				if (m == null) continue;
				got = true;
				Scripts.Call(mb, m, value);
			}
			return got;
		}

		// --- types by name (AddComponent(string), GetComponent(string)) ---
		static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();
		public static Type FindType(string name)
		{
			Type t;
			if (s_Types.TryGetValue(name, out t)) return t;
			// the game's own load context only (a host may run several games side by side, each in its own)
			foreach (Assembly a in System.Runtime.Loader.AssemblyLoadContext.GetLoadContext(typeof(Scene).Assembly).Assemblies)
			{
				Type[] types;
				try { types = a.GetTypes(); }
				catch (ReflectionTypeLoadException e) { types = e.Types; }
				foreach (Type x in types)
					if (x != null && (x.Name == name || x.FullName == name) && typeof(Component).IsAssignableFrom(x)) { t = x; break; }
				if (t != null) break;
			}
			s_Types[name] = t;
			return t;
		}

		// --- levels ---
		public static AsyncOperation QueueLoad(string name)
		{
			AsyncOperation op = new AsyncOperation();
			s_PendingLoads.Add(new KeyValuePair<string, AsyncOperation>(name, op));
			return op;
		}

		static void ProcessLoads()
		{
			while (s_PendingLoads.Count > 0)
			{
				KeyValuePair<string, AsyncOperation> p = s_PendingLoads[0];
				s_PendingLoads.RemoveAt(0);
				LoadNow(p.Key);
				p.Value.m_Done = true;
			}
		}

		static void LoadNow(string name)
		{
			foreach (GameObject go in Roots())
				if (!go.m_DontDestroyOnLoad) DestroyNow(go);
			int index;
			// Level indices here follow the order in which names are first loaded, starting at 0,
			// unlike Unity, where the index is the scene's place in the build settings.
			if (!s_LevelIndex.TryGetValue(name, out index)) { index = s_LevelIndex.Count; s_LevelIndex[name] = index; }
			s_LoadedLevelName = name;
			s_LoadedLevel = index;
			AssetBundle scene = AssetBundle.SceneBundle(name);
			if (scene != null) scene.DescribeScene(GameObject.MakePlaceholder(name, false));
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				if (Live(mb)) Scripts.Call(mb, Scripts.Of(mb).OnLevelWasLoaded, index);
		}

		// --- the frame ---
		public static void Frame()
		{
			Time.Advance();
			MonoBehaviour[] all = s_Behaviours.ToArray();
			foreach (MonoBehaviour mb in all) if (!mb.m_Started && Runnable(mb)) StartOnce(mb);
			foreach (MonoBehaviour mb in all)
			{
				// FixedUpdate runs exactly once per frame here, unlike Unity, which runs it zero
				// or more times per frame to keep pace with its fixed timestep.
				MethodInfo m = Scripts.Of(mb).FixedUpdate;
				if (m != null && Runnable(mb)) Scripts.Call(mb, m);
			}
			foreach (MonoBehaviour mb in all)
			{
				MethodInfo m = Scripts.Of(mb).Update;
				if (m == null && mb.m_Started) continue;
				if (!Runnable(mb)) continue;
				StartOnce(mb);
				if (m != null && Runnable(mb)) Scripts.Call(mb, m);
			}
			Invokes.Run();
			Coroutines.Run(false);
			foreach (MonoBehaviour mb in all)
			{
				MethodInfo m = Scripts.Of(mb).LateUpdate;
				if (m != null && mb.m_Started && Runnable(mb)) Scripts.Call(mb, m);
			}
			foreach (MonoBehaviour mb in all)
			{
				// OnGUI is called once per frame here, unlike Unity, which calls it once for each
				// GUI event, so usually more than once per frame.
				MethodInfo m = Scripts.Of(mb).OnGUI;
				if (m != null && mb.m_Started && Runnable(mb)) Scripts.Call(mb, m);
			}
			Coroutines.Run(true);
			ProcessDestroys();
			ProcessLoads();
			s_Behaviours.RemoveAll(b => b.m_Destroyed);
		}

		static void StartOnce(MonoBehaviour mb)
		{
			if (mb.m_Started) return;
			mb.m_Started = true;
			IEnumerator routine = Scripts.Call(mb, Scripts.Of(mb).Start) as IEnumerator;
			if (routine != null && Live(mb)) mb.StartCoroutine(routine);
		}

		public static void Reset()
		{
			foreach (GameObject go in Roots()) DestroyNow(go);
			s_Roots = new List<GameObject>();
			s_Behaviours = new List<MonoBehaviour>();
			s_PendingDestroy = new List<KeyValuePair<Object, float>>();
			s_PendingLoads = new List<KeyValuePair<string, AsyncOperation>>();
			s_LevelIndex = new Dictionary<string, int>();
			s_LoadedLevelName = "";
			s_LoadedLevel = 0;
			Coroutines.Reset();
			Invokes.Reset();
		}
	}
}
