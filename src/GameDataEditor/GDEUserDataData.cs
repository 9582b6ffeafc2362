/*
 * Holds the player's coins, level, unlock stars and chosen car key, and saves each change to
 * GDEDataManager under the record key, an underscore and the field name. Loading reads the
 * dictionary's defaults first, then saved values. With no dictionary, only saved values are read,
 * and the current field contents serve as the fallback.
 */
using System.Collections.Generic;
using GameDataEditor;

namespace GameDataEditor
{
/// <summary>
/// Game Data Editor record of the player: coins, chosen car, current level and the stars that
/// unlock free mode. Setters save a changed value at once.
/// </summary>
public class GDEUserDataData : IGDEData
{
	public GDEUserDataData()
	{
		_key = string.Empty;
	}
	
	public GDEUserDataData(string key)
	{
		_key = key;
	}
	
	private int _money;
	private int _nowlevel;
	private int _unlockStarsNumber;
	private string _nowcar;

	private static string moneyKey = "money";
	private static string nowlevelKey = "nowlevel";
	private static string unlockStarsNumberKey = "unlockStarsNumber";
	private static string nowcarKey = "nowcar";

	
	public int money
	{
		get { return _money; }
		set
		{
			// The value is saved only when it changes, so repeated assignments of the same number
			// make no writes.
			if(_money != value)
			{
				_money = value;
				GDEDataManager.SetInt(_key + "_" + moneyKey, _money);
			}
		}
	}
	
	public int nowlevel
	{
		get { return _nowlevel; }
		set
		{
			if(_nowlevel != value)
			{
				_nowlevel = value;
				GDEDataManager.SetInt(_key + "_" + nowlevelKey, _nowlevel);
			}
		}
	}
	
	public int unlockStarsNumber
	{
		get { return _unlockStarsNumber; }
		set
		{
			if(_unlockStarsNumber != value)
			{
				_unlockStarsNumber = value;
				GDEDataManager.SetInt(_key + "_" + unlockStarsNumberKey, _unlockStarsNumber);
			}
		}
	}
	
	/// <summary>
	/// Key of the chosen car item, also the name of its prefab under "Bus/".
	/// </summary>
	public string nowcar
	{
		get { return _nowcar; }
		set
		{
			// Strings are compared by content, so setting an equal string does not save.
			if(_nowcar != value)
			{
				_nowcar = value;
				GDEDataManager.SetString(_key + "_" + nowcarKey, _nowcar);
			}
		}
	}

	
	public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
	{
		_key = dataKey;
		
		if(dict == null)
		{
			LoadFromSavedData(dataKey);
			return;
		}
		
		// Defaults are read from the dictionary, then LoadFromSavedData overrides any field that
		// has a saved value, such as coins earned in earlier sessions.
		dict.TryGetInt(moneyKey, out _money);
		dict.TryGetInt(nowlevelKey, out _nowlevel);
		dict.TryGetInt(unlockStarsNumberKey, out _unlockStarsNumber);
		dict.TryGetString(nowcarKey, out _nowcar);
		LoadFromSavedData(dataKey);
	}

	public override void LoadFromSavedData(string dataKey)
	{
		_key = dataKey;
		
		_money = GDEDataManager.GetInt(_key + "_" + moneyKey, _money);
		_nowlevel = GDEDataManager.GetInt(_key + "_" + nowlevelKey, _nowlevel);
		_unlockStarsNumber = GDEDataManager.GetInt(_key + "_" + unlockStarsNumberKey, _unlockStarsNumber);
		// When no car is saved, the key from the dictionary is kept.
		_nowcar = GDEDataManager.GetString(_key + "_" + nowcarKey, _nowcar);
	}

	public void Reset_money()
	{
		GDEDataManager.ResetToDefault(this._key, moneyKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetInt(moneyKey, out _money);
	}

	public void Reset_nowlevel()
	{
		GDEDataManager.ResetToDefault(this._key, nowlevelKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetInt(nowlevelKey, out _nowlevel);
	}

	public void Reset_unlockStarsNumber()
	{
		GDEDataManager.ResetToDefault(this._key, unlockStarsNumberKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetInt(unlockStarsNumberKey, out _unlockStarsNumber);
	}

	/// <summary>
	/// Restores the default car key in the store and reads it back from the dictionary.
	/// </summary>
	public void Reset_nowcar()
	{
		GDEDataManager.ResetToDefault(this._key, nowcarKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetString(nowcarKey, out _nowcar);
	}

	/// <summary>
	/// All four defaults are restored, then every field reloads through LoadFromDict.
	/// </summary>
	public void ResetAll()
	{
		GDEDataManager.ResetToDefault(this._key, moneyKey);
		GDEDataManager.ResetToDefault(this._key, nowlevelKey);
		GDEDataManager.ResetToDefault(this._key, unlockStarsNumberKey);
		GDEDataManager.ResetToDefault(this._key, nowcarKey);

		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		LoadFromDict(_key, dict);
	}
}
}
