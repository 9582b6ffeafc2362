// Stand-in for the game engine's base object: a name, and destroyed objects compare equal to null.
namespace UnityEngine
{
	/// <summary>
	/// Gives the bare name, whereas Unity's ToString also names the type in brackets.
	/// </summary>
	public class Object
	{
		internal bool destroyed;
		string _name;

		public virtual string name { get { return _name; } set { _name = value; } }

		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static bool operator ==(Object a, Object b) { return Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b); }

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !Dead(o); }

		public static void Destroy(Object obj, float t = 0) { Engine.doomed.Add(new System.Collections.Generic.KeyValuePair<Object, float>(obj, Time.time + t)); }

		public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			// Keeps the root even when given a child, whereas Unity keeps only root objects.
			go.transform.root.gameObject.kept = true;
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, null, Quaternion.identity); }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Engine.Clone(original, position, rotation); }

		public static T FindObjectOfType<T>() where T : Object
		{
			T[] all = FindObjectsOfType<T>();
			return all.Length > 0 ? all[0] : null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			var found = new System.Collections.Generic.List<T>();
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				if (go is T) found.Add(go as T);
				foreach (Component c in go.components) if (c is T) found.Add(c as T);
			}
			return found.ToArray();
		}

		public override string ToString() { return name; }
	}
}
