// Stand-in for the Game Data Editor runtime's manager: a small working replacement.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor
{
	public static class GDEDataManager
	{
		public static Dictionary<string, object> DataDictionary;

		// "gde_data" reads <base dir>/Resources/gde_data.json, once.
		public static bool Init (string dataFilePath)
		{
			if (DataDictionary != null) return true;
			// This stub reads a JSON file under the app's base directory with File.ReadAllText,
			// where Game Data Editor loads a TextAsset through Unity Resources; a missing file
			// throws an exception here.
			string path = Path.Combine (AppContext.BaseDirectory, "Resources", dataFilePath + ".json");
			DataDictionary = (Dictionary<string, object>)Read (JsonDocument.Parse (File.ReadAllText (path)).RootElement);
			return true;
		}

		static object Read (JsonElement e)
		{
			switch (e.ValueKind) {
			case JsonValueKind.Object:
				var dict = new Dictionary<string, object> ();
				foreach (JsonProperty p in e.EnumerateObject ()) dict[p.Name] = Read (p.Value);
				return dict;
			case JsonValueKind.Array:
				var list = new List<object> ();
				foreach (JsonElement i in e.EnumerateArray ()) list.Add (Read (i));
				return list;
			case JsonValueKind.Number:
				return e.GetRawText ().Contains (".") ? e.GetSingle () : (object)e.GetInt32 ();
			case JsonValueKind.String:
				return e.GetString ();
			case JsonValueKind.True:
			case JsonValueKind.False:
				return e.GetBoolean ();
			}
			return null;
		}

		public static bool Get (string key, out Dictionary<string, object> data)
		{
			data = DataDictionary.GetValueOrDefault (key) as Dictionary<string, object>;
			return data != null;
		}

		// Items whose "_gdeSchema" is schema, in file order.
		public static bool GetAllDataKeysBySchema (string schema, out List<string> keys)
		{
			keys = new List<string> ();
			foreach (string key in DataDictionary.Keys) {
				Dictionary<string, object> item;
				if (Get (key, out item) && schema.Equals (item.GetValueOrDefault ("_gdeSchema"))) keys.Add (key);
			}
			return keys.Count > 0;
		}

		public static bool GetBool (string key, bool defaultValue) { return PlayerPrefs.GetInt (key, defaultValue ? 1 : 0) == 1; }
		public static int GetInt (string key, int defaultValue) { return PlayerPrefs.GetInt (key, defaultValue); }
		public static float GetFloat (string key, float defaultValue) { return PlayerPrefs.GetFloat (key, defaultValue); }
		public static string GetString (string key, string defaultValue) { return PlayerPrefs.GetString (key, defaultValue); }
		public static void SetBool (string key, bool value) { PlayerPrefs.SetInt (key, value ? 1 : 0); }
		public static void SetInt (string key, int value) { PlayerPrefs.SetInt (key, value); }
		public static void SetFloat (string key, float value) { PlayerPrefs.SetFloat (key, value); }
		public static void SetString (string key, string value) { PlayerPrefs.SetString (key, value); }
		public static void ResetToDefault (string itemName, string fieldName) { PlayerPrefs.DeleteKey (itemName + "_" + fieldName); }
	}
}
