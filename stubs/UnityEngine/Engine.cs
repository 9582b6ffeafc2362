// Stand-in for the game engine's player loop, host side: frames, scenes, prefabs and key taps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static Action<string> SceneBuilder;
		public static Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();
		public static bool quit;

		internal class Invocation { public MonoBehaviour target; public string method; public float at, repeat; }

		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>(), tapped = new HashSet<KeyCode>();
		internal static string sceneToLoad;
		static int building, frameCount;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		public static void Tap(KeyCode key) { tapped.Add(key); }

		public static void Run(float seconds)
		{
			for (int i = Mathf.RoundToInt(seconds / 0.02f); i > 0 && !quit; i--) Frame(0.02f);
		}

		public static void Frame(float seconds)
		{
			frameCount++;
			// A tapped key reads as pressed for just the next frame and as released for the frame
			// after; unlike Unity, no key is ever held down.
			up = down;
			down = tapped;
			tapped = new HashSet<KeyCode>();
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.unscaledTime += seconds;
			Time.time += Time.deltaTime;
			List<Behaviour> live = Live();
			foreach (Behaviour b in live) if (!b.started && Alive(b)) { b.started = true; Send(b, "Start"); }
			// FixedUpdate runs once per frame whatever the frame's length, while Unity runs it as
			// many times as its fixed step fits into the elapsed time, zero times included.
			if (Time.timeScale > 0) foreach (Behaviour b in live) if (b.started && Alive(b)) Send(b, "FixedUpdate");
			foreach (Behaviour b in live) if (b.started && Alive(b)) Send(b, "Update");
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.target == null) { invokes.Remove(i); continue; }
				if (i.at > Time.time) continue;
				if (i.repeat > 0) i.at += i.repeat; else invokes.Remove(i);
				Call(i.target, i.method);
			}
			foreach (Coroutine r in routines.ToArray())
			{
				if (r.owner == null || !r.owner.gameObject.activeInHierarchy) r.done = true;
				if (!r.done && r.frame != frameCount && Time.time >= r.until) Step(r);
			}
			routines.RemoveAll(r => r.done);
			foreach (Behaviour b in live) if (b.started && Alive(b)) Send(b, "LateUpdate");
			foreach (KeyValuePair<Object, float> d in doomed.ToArray()) if (d.Value <= Time.time) { doomed.Remove(d); DestroyNow(d.Key); }
			if (sceneToLoad != null)
			{
				string scene = sceneToLoad;
				sceneToLoad = null;
				foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null && !go.kept) DestroyNow(go);
				Application.loadedLevelName = scene;
				Build(() => SceneBuilder(scene));
			}
		}

		public static void Build(Action build)
		{
			building++;
			try { build(); }
			finally { building--; }
			if (building == 0) foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) Wake(go);
		}

		public static void Prefab(string path, GameObject go)
		{
			Prefabs[path] = go;
			foreach (Transform t in go.GetComponentsInChildren<Transform>(true)) objects.Remove(t.gameObject);
		}

		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
			invokes.Clear();
			routines.Clear();
			doomed.Clear();
			tapped.Clear();
			sceneToLoad = null;
			quit = false;
			Time.timeScale = 1;
			Time.time = Time.unscaledTime = 0;
			PlayerPrefs.DeleteAll();
		}

		static List<Behaviour> Live()
		{
			var list = new List<Behaviour>();
			foreach (GameObject go in objects.ToArray()) foreach (Component c in go.components) if (c is Behaviour) list.Add((Behaviour)c);
			return list;
		}

		static bool Alive(Behaviour b) { return !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy; }

		internal static void Added(Component c)
		{
			if (building == 0 && objects.Contains(c.gameObject) && c.gameObject.activeInHierarchy) Wake(c);
		}

		static void Wake(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null || !c.gameObject.activeInHierarchy) return;
			if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
			if (b.enabled && !b.destroyed && c.gameObject.activeInHierarchy) Send(b, "OnEnable");
		}

		static void Wake(GameObject go)
		{
			if (!go.active || go.destroyed) return;
			foreach (Component c in go.components.ToArray()) Wake(c);
			foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
		}

		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			if (building > 0 || !objects.Contains(go)) return;
			if (nowActive) { Wake(go); return; }
			foreach (Behaviour b in go.GetComponentsInChildren<Behaviour>(true))
				if (b.awoken && b.enabled && (b.gameObject == go || b.gameObject.active)) Send(b, "OnDisable");
		}

		internal static void DestroyNow(Object o)
		{
			if (o == null) return;
			Component comp = o as Component;
			if (comp != null && !(comp is Transform))
			{
				Behaviour b = comp as Behaviour;
				if (b != null && b.awoken && b.enabled && b.gameObject.activeInHierarchy) Send(b, "OnDisable");
				if (b != null && b.awoken) Send(b, "OnDestroy");
				comp.gameObject.components.Remove(comp);
				comp.destroyed = true;
				return;
			}
			// A Transform lands here and destroys its whole GameObject, whereas Unity refuses to
			// destroy a Transform and logs an error.
			GameObject go = comp != null ? comp.gameObject : (GameObject)o;
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			bool on = go.activeInHierarchy;
			foreach (Component c in go.components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b != null && b.awoken && b.enabled && on) Send(b, "OnDisable");
				if (b != null && b.awoken) Send(b, "OnDestroy");
				c.destroyed = true;
			}
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			go.destroyed = true;
			objects.Remove(go);
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion rotation)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var parts = new List<Component>();
			building++;
			GameObject copy = Copy(src, null, map, parts);
			foreach (Component c in parts)
			{
				CopyFields(c, map[c], typeof(Component), map);
				if (c is Behaviour) ((Behaviour)map[c])._enabled = ((Behaviour)c)._enabled;
			}
			if (position != null) { copy.transform.position = position.Value; copy.transform.rotation = rotation; }
			building--;
			if (building == 0) Wake(copy);
			return map[original];
		}

		static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> parts)
		{
			GameObject go = new GameObject(src.name, src.transform.GetType());
			go.tag = src.tag;
			go.layer = src.layer;
			go.active = src.active;
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			go.transform.SetParent(parent, false);
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				map[c] = go.Attach(c.GetType());
				parts.Add(c);
			}
			foreach (Transform child in src.transform.children) Copy(child.gameObject, go.transform, map, parts);
			return go;
		}

		static void CopyFields(object from, object to, Type stop, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != stop && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(All))
					if (!f.IsStatic && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
						f.SetValue(to, CopyValue(f.GetValue(from), map));
		}

		static object CopyValue(object v, Dictionary<Object, Object> map)
		{
			if (v == null) return null;
			Object o = v as Object;
			Object mapped;
			if (!ReferenceEquals(o, null)) return map.TryGetValue(o, out mapped) ? mapped : v;
			Type t = v.GetType();
			if (v is Array)
			{
				Array a = (Array)((Array)v).Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(CopyValue(a.GetValue(i), map), i);
				return a;
			}
			if (v is IList && t.IsGenericType)
			{
				IList list = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) list.Add(CopyValue(e, map));
				return list;
			}
			if (t.IsClass && (t.Attributes & TypeAttributes.Serializable) != 0 && !(v is string) && !(v is Delegate))
			{
				object n = Activator.CreateInstance(t, true);
				CopyFields(v, n, typeof(object), map);
				return n;
			}
			// Delegates and instances of non-serializable classes come back as the same reference,
			// so the clone shares them; Unity does not serialize such fields, so its clone keeps
			// its own initial value.
			return v;
		}

		internal static object Empty(Type t)
		{
			if (t == typeof(string)) return "";
			if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
			if (typeof(IList).IsAssignableFrom(t) || t.IsClass && (t.Attributes & TypeAttributes.Serializable) != 0 && !typeof(Delegate).IsAssignableFrom(t) && !typeof(Object).IsAssignableFrom(t)) return Activator.CreateInstance(t, true);
			return null;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			Coroutine r = new Coroutine { owner = owner, routine = routine, name = name };
			if (routine == null) return r;
			routines.Add(r);
			Step(r);
			return r;
		}

		static void Step(Coroutine r)
		{
			bool more;
			try { more = r.routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (!more) { r.done = true; return; }
			r.frame = frameCount;
			WaitForSeconds w = r.routine.Current as WaitForSeconds;
			// Any other yielded value, a nested Coroutine included, resumes the routine on the
			// next frame, whereas Unity waits for a yielded coroutine to finish.
			r.until = w != null ? Time.time + w.seconds : 0;
		}

		static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(All)) if (mi.Name == name && mi.GetParameters().Length == 0) { m = mi; break; }
			return methods[key] = m;
		}

		internal static void Send(Behaviour b, string name)
		{
			IEnumerator routine = Call(b, name) as IEnumerator;
			if (routine != null && b is MonoBehaviour) StartCoroutine((MonoBehaviour)b, routine, null);
		}

		internal static object Call(object target, string name)
		{
			MethodInfo m = Method(target.GetType(), name);
			return m == null ? null : Invoke(m, target, null);
		}

		static object Invoke(MethodInfo m, object target, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
		}

		internal static bool Message(GameObject go, string name, object value)
		{
			bool got = false;
			foreach (Component c in go.components.ToArray())
			{
				var found = new List<MethodInfo>();
				for (Type t = c.GetType(); t != null; t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(All)) if (m.Name == name) found.Add(m);
				foreach (MethodInfo m in found.OrderBy(m => (m.GetParameters().Length == 0) == (value != null)))
				{
					object[] args = Args(m.GetParameters(), value);
					if (args == null) continue;
					Invoke(m, c, args);
					got = true;
					break;
				}
			}
			return got;
		}

		static object[] Args(ParameterInfo[] p, object v)
		{
			if (p.Length == 0) return new object[0];
			if (p.Length != 1) return null;
			Type t = p[0].ParameterType;
			if (v == null) return p[0].IsOptional ? new object[] { p[0].DefaultValue } : t.IsValueType ? null : new object[] { null };
			if (t.IsInstanceOfType(v)) return new object[] { v };
			if (v is IConvertible && t.IsPrimitive) try { return new object[] { Convert.ChangeType(v, t) }; } catch (Exception) { }
			return null;
		}
	}
}
