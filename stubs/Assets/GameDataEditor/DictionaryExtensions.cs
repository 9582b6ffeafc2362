// Stand-in for the Game Data Editor runtime's readers: a small working replacement.
using System;
using System.Collections.Generic;

namespace GameDataEditor
{
	public static class DictionaryExtensions
	{
		public static bool TryGetBool (this Dictionary<string, object> dict, string key, out bool value)
		{
			object o = dict.GetValueOrDefault (key);
			value = o is bool && (bool)o;
			return o is bool;
		}

		// An int and a float read as each other.
		static bool IsNumber (object o) { return o is int || o is float; }

		public static bool TryGetInt (this Dictionary<string, object> dict, string key, out int value)
		{
			object o = dict.GetValueOrDefault (key);
			value = IsNumber (o) ? Convert.ToInt32 (o) : 0;
			return IsNumber (o);
		}

		public static bool TryGetFloat (this Dictionary<string, object> dict, string key, out float value)
		{
			object o = dict.GetValueOrDefault (key);
			value = IsNumber (o) ? Convert.ToSingle (o) : 0;
			return IsNumber (o);
		}

		public static bool TryGetString (this Dictionary<string, object> dict, string key, out string value)
		{
			value = dict.GetValueOrDefault (key) as string;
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
			List<object> names = dict.GetValueOrDefault (key) as List<object>;
			value = names == null ? null : new List<T> ();
			if (names == null) return false;
			foreach (object name in names) {
				T item;
				if (GDEDataManager.DataDictionary.TryGetCustom ((string)name, out item)) value.Add (item);
			}
			return true;
		}
	}
}
