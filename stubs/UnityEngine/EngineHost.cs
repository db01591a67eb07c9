// Stand-in for the Unity player loop, driven by a host program (Player, tests): the scene's objects,
// Awake/Start/Update/OnGUI/OnDestroy/OnApplicationPause/OnApplicationQuit as Unity calls them,
// Instantiate (copies the hierarchy and the components' serialized fields), end-of-frame Destroy.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal static bool s_AssetMode;
		static List<GameObject> s_Objects = new List<GameObject>();
		static List<Object> s_PendingDestroy = new List<Object>();
		static List<Component> s_PendingAwake;
		static Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();

		/// Exceptions thrown by the game's callbacks; Unity logs them and goes on, so does this.
		public static List<Exception> s_Errors = new List<Exception>();

		/// Forgets every scene object and starts time, input and PlayerPrefs (in the given file) anew.
		public static void Reset(string prefsPath, int seed)
		{
			// The last run ends as a quit does: OnDestroy to every awoken behaviour, newest first (so
			// plugin events the game subscribed are let go).
			for (int i = s_Objects.Count - 1; i >= 0; i--)
				foreach (Component c in s_Objects[i].m_Components.ToArray()) if (!c.m_Destroyed) DestroyComponent(c);
			foreach (GameObject go in s_Objects)
			{
				go.m_Destroyed = true;
				foreach (Component c in go.m_Components) c.m_Destroyed = true;
			}
			s_Objects.Clear();
			s_PendingDestroy.Clear();
			s_PendingAwake = null;
			s_Errors.Clear();
			Time.s_Time = Time.s_DeltaTime = Time.s_LevelStart = 0f;
			Time.s_FrameCount = 0;
			Input.s_Pressed = Input.s_WasPressed = false;
			Input.s_Position = Input.s_LastPosition = Vector3.zero;
			PlayerPrefs.s_Path = prefsPath;
			PlayerPrefs.Reload();
			Random.s_Rand = new System.Random(seed);
			Application.s_RequestedLevel = null;
			Application.s_OpenedURLs.Clear();
		}

		/// Objects created between BeginScene and EndScene awake together at EndScene, as a loaded scene does.
		public static void BeginScene() { s_PendingAwake = new List<Component>(); }
		public static void EndScene()
		{
			List<Component> pending = s_PendingAwake;
			s_PendingAwake = null;
			foreach (Component c in pending) Enable(c);
			Time.s_LevelStart = Time.s_Time;
		}

		/// The host's finger: pressed or not, at a screen point (pixels, origin bottom left).
		public static void SetPointer(bool pressed, Vector3 position)
		{
			Input.s_Pressed = pressed;
			Input.s_Position = position;
		}

		/// Runs one frame of dt seconds.
		public static void Frame(float dt)
		{
			Time.s_DeltaTime = dt;
			Time.s_Time += dt;
			Time.s_FrameCount++;
			List<Component> comps = new List<Component>();
			foreach (GameObject go in s_Objects.ToArray())
				if (!go.m_Destroyed && go.activeInHierarchy) comps.AddRange(go.m_Components);
			foreach (Component c in comps)
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.m_Awoken && !mb.m_Started && Live(mb)) { mb.m_Started = true; Call(mb, "Start"); }
			}
			foreach (Component c in comps)
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.m_Started && Live(mb)) Call(mb, "Update");
			}
			foreach (Component c in comps)
				if (!c.m_Destroyed && c.gameObject.activeInHierarchy) c.Tick(dt);
			foreach (Component c in comps)
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.m_Started && Live(mb)) Call(mb, "OnGUI");
			}
			FlushDestroy();
			Input.s_WasPressed = Input.s_Pressed;
			Input.s_LastPosition = Input.s_Position;
		}
		static bool Live(MonoBehaviour mb) { return !mb.m_Destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

		/// OnApplicationPause(paused) to every awoken behaviour.
		public static void Pause(bool paused) { Broadcast("OnApplicationPause", paused); }
		/// OnApplicationQuit to every awoken behaviour, then PlayerPrefs are written.
		public static void Quit()
		{
			Broadcast("OnApplicationQuit");
			PlayerPrefs.Save();
		}
		static void Broadcast(string method, params object[] args)
		{
			foreach (GameObject go in s_Objects.ToArray())
				foreach (Component c in go.m_Components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.m_Awoken && !mb.m_Destroyed) Call(mb, method, args);
				}
		}

		/// Every live scene object, in creation order.
		public static IEnumerable<GameObject> Objects()
		{
			foreach (GameObject go in s_Objects.ToArray()) if (!go.m_Destroyed) yield return go;
		}

		static void Call(MonoBehaviour mb, string method, params object[] args)
		{
			Type type = mb.GetType();
			string key = type.FullName + ":" + method;
			MethodInfo mi;
			if (!s_Methods.TryGetValue(key, out mi))
			{
				for (Type t = type; mi == null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == method && m.GetParameters().Length == args.Length) { mi = m; break; }
				s_Methods[key] = mi;
			}
			if (mi == null) return;
			try { mi.Invoke(mb, args.Length == 0 ? null : args); }
			catch (TargetInvocationException e)
			{
				s_Errors.Add(e.InnerException);
				Console.Error.WriteLine("error: " + type.Name + "." + method + ": " + e.InnerException);
			}
		}

		internal static void Register(GameObject go) { if (!go.m_IsAsset) s_Objects.Add(go); }

		internal static Component AddComponent(GameObject go, Type type, bool fill)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = go;
			go.m_Components.Add(c);
			if (fill) Placeholder.FillFields(c);
			if (!go.m_IsAsset)
			{
				if (s_PendingAwake != null) s_PendingAwake.Add(c);
				else if (go.activeInHierarchy) Enable(c);
			}
			return c;
		}

		static void Enable(Component c)
		{
			if (c.m_Destroyed || !c.gameObject.activeInHierarchy) return;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && !mb.m_Awoken) { mb.m_Awoken = true; Call(mb, "Awake"); }
			c.OnActivated();
		}

		/// A subtree that has just become active: its components awake (once) and enable.
		internal static void Activate(GameObject go)
		{
			if (go.m_IsAsset || !go.m_ActiveSelf) return;
			foreach (Component c in go.m_Components.ToArray()) Enable(c);
			foreach (Transform t in go.transform.m_Children.ToArray()) Activate(t.m_GameObject);
		}

		internal static void Destroy(Object obj)
		{
			if (!ReferenceEquals(obj, null) && !s_PendingDestroy.Contains(obj)) s_PendingDestroy.Add(obj);
		}
		/// Destroys what was asked for during the frame (the host may call it between frames).
		public static void FlushDestroy()
		{
			while (s_PendingDestroy.Count > 0)
			{
				Object obj = s_PendingDestroy[0];
				s_PendingDestroy.RemoveAt(0);
				if (obj.m_Destroyed) continue;
				GameObject go = obj as GameObject;
				if (go != null)
				{
					DestroyTree(go);
					if (go.transform.m_Parent != null) go.transform.m_Parent.m_Children.Remove(go.transform);
				}
				else
				{
					Component c = (Component)obj;
					DestroyComponent(c);
					c.gameObject.m_Components.Remove(c);
				}
			}
		}
		static void DestroyTree(GameObject go)
		{
			foreach (Transform t in go.transform.m_Children.ToArray()) DestroyTree(t.m_GameObject);
			foreach (Component c in go.m_Components.ToArray()) DestroyComponent(c);
			go.m_Destroyed = true;
			s_Objects.Remove(go);
		}
		static void DestroyComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && mb.m_Awoken) Call(mb, "OnDestroy");
			c.m_Destroyed = true;
		}

		internal static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in s_Objects)
				if (!go.m_Destroyed && go.activeInHierarchy)
					foreach (Component c in go.m_Components)
						if (type.IsInstanceOfType(c) && !c.m_Destroyed) return c;
			return null;
		}

		internal static GameObject Find(string name)
		{
			foreach (GameObject go in s_Objects)
				if (!go.m_Destroyed && go.m_Name == name && go.activeInHierarchy) return go;
			return null;
		}

		internal static Object Instantiate(Object original)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject clone = CloneTree(src, map);
			foreach (KeyValuePair<Object, Object> kv in map)
			{
				Component from = kv.Key as Component;
				if (from == null) continue;
				Component to = (Component)kv.Value;
				CopyFields(from, to, map);
				to.OnCloned();
			}
			clone.m_Name = src.m_Name + "(Clone)";
			if (!clone.m_IsAsset) Activate(clone);
			return map[original];
		}
		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.m_Name);
			go.m_ActiveSelf = src.m_ActiveSelf;
			go.layer = src.layer;
			go.tag = src.tag;
			map[src] = go;
			map[src.transform] = go.transform;
			foreach (Component c in src.m_Components)
			{
				if (c is Transform || c.m_Destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.m_GameObject = go;
				go.m_Components.Add(n);
				map[c] = n;
			}
			foreach (Transform t in src.transform.m_Children)
			{
				if (t.m_GameObject.m_Destroyed) continue;
				GameObject child = CloneTree(t.m_GameObject, map);
				child.transform.m_Parent = go.transform;
				go.transform.m_Children.Add(child.transform);
			}
			return go;
		}

		/// Copies what Unity serializes: public and [SerializeField] fields of the game's classes, all
		/// fields of the stand-ins' own components. References inside the copied hierarchy are remapped.
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (t == typeof(MonoBehaviour) || (f.Attributes & FieldAttributes.NotSerialized) != 0) continue;
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null && t.Assembly != typeof(Object).Assembly) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}
		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (!ReferenceEquals(o, null)) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			Array a = value as Array;
			if (a == null) return value;
			Array copy = (Array)a.Clone();
			if (typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
			return copy;
		}
	}
}
