/*
 * Holds one item's unlock flag and price and saves each change to GDEDataManager under the record
 * key, an underscore and the field name. Loading takes dictionary defaults first and lets saved
 * values override them.
 */
using System.Collections.Generic;
using GameDataEditor;

namespace GameDataEditor
{
/// <summary>
/// Game Data Editor record for one paint or wheel item; setters save a changed value at once.
/// </summary>
public class GDEItemData : IGDEData
{
	public GDEItemData()
	{
		_key = string.Empty;
	}
	
	public GDEItemData(string key)
	{
		_key = key;
	}
	
	private bool _isunlcok;
	private int _money;

	private static string isunlcokKey = "isunlcok";
	private static string moneyKey = "money";

	
	public bool isunlcok
	{
		get { return _isunlcok; }
		set
		{
			// The value is saved only when it changes.
			if(_isunlcok != value)
			{
				_isunlcok = value;
				GDEDataManager.SetBool(_key + "_" + isunlcokKey, _isunlcok);
			}
		}
	}
	
	public int money
	{
		get { return _money; }
		set
		{
			if(_money != value)
			{
				_money = value;
				GDEDataManager.SetInt(_key + "_" + moneyKey, _money);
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
		
		// For example, a dictionary default of false with a saved true gives true.
		dict.TryGetBool(isunlcokKey, out _isunlcok);
		dict.TryGetInt(moneyKey, out _money);
		LoadFromSavedData(dataKey);
	}

	public override void LoadFromSavedData(string dataKey)
	{
		_key = dataKey;
		
		_isunlcok = GDEDataManager.GetBool(_key + "_" + isunlcokKey, _isunlcok);
		_money = GDEDataManager.GetInt(_key + "_" + moneyKey, _money);
	}

	/// <summary>
	/// Restores the store's default, then reads it back from the dictionary.
	/// </summary>
	public void Reset_isunlcok()
	{
		GDEDataManager.ResetToDefault(this._key, isunlcokKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetBool(isunlcokKey, out _isunlcok);
	}

	public void Reset_money()
	{
		GDEDataManager.ResetToDefault(this._key, moneyKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetInt(moneyKey, out _money);
	}

	/// <summary>
	/// Both defaults are restored, then the whole record reloads through LoadFromDict.
	/// </summary>
	public void ResetAll()
	{
		GDEDataManager.ResetToDefault(this._key, isunlcokKey);
		GDEDataManager.ResetToDefault(this._key, moneyKey);

		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		LoadFromDict(_key, dict);
	}
}
}
