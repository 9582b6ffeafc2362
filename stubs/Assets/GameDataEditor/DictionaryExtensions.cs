// Stand-in for the Game Data Editor runtime's readers: a small working replacement.
using System;
using System.Collections.Generic;

namespace GameDataEditor
{
	public static class DictionaryExtensions
	{
		public static bool TryGetBool (this Dictionary<string, object> dict, string key, out bool value)
		{
			object o;
			bool found = dict.TryGetValue (key, out o) && o is bool;
			value = found && (bool)o;
			return found;
		}

		// An int and a float read as each other.
		static bool TryGetNumber (Dictionary<string, object> dict, string key, out double value)
		{
			object o;
			bool found = dict.TryGetValue (key, out o) && (o is int || o is float);
			value = found ? Convert.ToDouble (o) : 0;
			return found;
		}

		public static bool TryGetInt (this Dictionary<string, object> dict, string key, out int value)
		{
			double d;
			bool found = TryGetNumber (dict, key, out d);
			value = (int)d;
			return found;
		}

		public static bool TryGetFloat (this Dictionary<string, object> dict, string key, out float value)
		{
			double d;
			bool found = TryGetNumber (dict, key, out d);
			value = (float)d;
			return found;
		}

		public static bool TryGetString (this Dictionary<string, object> dict, string key, out string value)
		{
			object o;
			dict.TryGetValue (key, out o);
			value = o as string;
			return value != null;
		}

		// The value is an item's dict, or (in a field dict) the name of an item of the data.
		public static bool TryGetCustom<T> (this Dictionary<string, object> dict, string key, out T value) where T : IGDEData, new()
		{
			object o;
			value = null;
			if (!dict.TryGetValue (key, out o)) return false;
			string name = o as string ?? key;
			if (o is string) GDEDataManager.DataDictionary.TryGetValue (name, out o);
			Dictionary<string, object> item = o as Dictionary<string, object>;
			if (item == null) return false;
			value = new T ();
			value.LoadFromDict (name, item);
			return true;
		}

		// The value is a list of names of items of the data.
		public static bool TryGetCustomList<T> (this Dictionary<string, object> dict, string key, out List<T> value) where T : IGDEData, new()
		{
			object o;
			value = null;
			if (!dict.TryGetValue (key, out o) || !(o is List<object>)) return false;
			value = new List<T> ();
			foreach (object name in (List<object>)o) {
				T item;
				if (GDEDataManager.DataDictionary.TryGetCustom ((string)name, out item)) value.Add (item);
			}
			return true;
		}
	}
}
