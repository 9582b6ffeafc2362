// Stand-in for the community NotificationCenter script: a small working replacement.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NotificationCenter
{
	public static NotificationCenter DefaultCenter = new NotificationCenter ();
	Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>> ();

	public class Notification
	{
		public Component sender;
		public string name;
		public Hashtable data;
	}

	public void AddObserver (Component observer, string name)
	{
		if (!observers.ContainsKey (name)) observers[name] = new List<Component> ();
		if (!observers[name].Contains (observer)) observers[name].Add (observer);
	}

	public void PostNotification (Component sender, string name, Hashtable data = null)
	{
		List<Component> list;
		if (!observers.TryGetValue (name, out list)) return;
		list.RemoveAll (observer => observer == null);
		Notification note = new Notification { sender = sender, name = name, data = data };
		foreach (Component observer in list.ToArray ())
			if (observer != null) observer.SendMessage (name, note, SendMessageOptions.DontRequireReceiver);
	}
}
