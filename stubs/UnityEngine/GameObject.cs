// Stand-in for the game engine's GameObject: components, activity, lookup and messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal bool active = true, kept;
		internal List<Component> components = new List<Component>();

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			Type tt = typeof(Transform);
			foreach (Type t in types) if (typeof(Transform).IsAssignableFrom(t)) tt = t;
			transform = (Transform)Attach(tt);
			Engine.objects.Add(this);
			foreach (Type t in types) if (t != tt) AddComponent(t);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Engine.ActiveChanged(this, !was);
		}

		/// <summary>
		/// Only a whole name matches here; Unity's Find also reads a name containing '/' as a path
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects) if (!go.destroyed && go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		internal Component Attach(Type t)
		{
			Component c = (Component)Activator.CreateInstance(t, true);
			c.gameObject = this;
			foreach (System.Reflection.FieldInfo f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public)) if (f.GetValue(c) == null) f.SetValue(c, Engine.Empty(f.FieldType));
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type t)
		{
			Component c = Attach(t);
			Engine.Added(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T) return (T)(object)c;
			return default(T);
		}

		public T GetComponentInChildren<T>()
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var list = new List<T>();
			if (includeInactive || activeInHierarchy) Collect(list, includeInactive);
			return list.ToArray();
		}

		void Collect<T>(List<T> list, bool all)
		{
			if (!all && !active) return;
			foreach (Component c in components) if (c is T) list.Add((T)(object)c);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Collect(list, all);
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null && t.gameObject.activeInHierarchy) return c;
			}
			return default(T);
		}

		/// <summary>
		/// This stub delivers to the object whatever its active state, while Unity sends no
		/// messages to inactive objects.
		/// </summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!Engine.Message(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool got = false;
			for (Transform t = transform; t != null; t = t.parent) got |= Engine.Message(t.gameObject, methodName, value);
			if (!got && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}
}
