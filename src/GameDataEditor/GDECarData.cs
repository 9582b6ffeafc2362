/*
 * Keeps one car's values in memory and saves each scalar to GDEDataManager under the record key,
 * an underscore and the field name: a record keyed "car1" saves money as "car1_money". Loading
 * reads defaults from the record's dictionary first, then lets saved values override them. With no
 * dictionary, only saved values are read, and the fields' current contents act as the fallback.
 * The reset methods restore defaults in the store and read them back from the dictionary.
 */
using System.Collections.Generic;
using GameDataEditor;

namespace GameDataEditor
{
/// <summary>
/// Game Data Editor record for one car. Scalar setters save a changed value at once; the paint
/// and wheel lists name Item records and are read from the data only, never saved.
/// </summary>
public class GDECarData : IGDEData
{
	public GDECarData()
	{
		_key = string.Empty;
	}
	
	public GDECarData(string key)
	{
		_key = key;
	}
	
	private bool _isunlcok;
	private int _money;
	private int _nowLevel;
	private int _upDateMoney;
	private float _scoreAd;
	private List<GDEItemData> _paint_list;
	private List<GDEItemData> _wheel_list;

	private static string isunlcokKey = "isunlcok";
	private static string moneyKey = "money";
	private static string nowLevelKey = "nowLevel";
	private static string upDateMoneyKey = "upDateMoney";
	private static string scoreAdKey = "scoreAd";
	private static string paint_listKey = "paint_list";
	private static string wheel_listKey = "wheel_list";

	
	/// <summary>
	/// Each setter writes only when the value changes, so assigning the current value makes no
	/// store call.
	/// </summary>
	public bool isunlcok
	{
		get { return _isunlcok; }
		set
		{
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
	
	public int nowLevel
	{
		get { return _nowLevel; }
		set
		{
			if(_nowLevel != value)
			{
				_nowLevel = value;
				GDEDataManager.SetInt(_key + "_" + nowLevelKey, _nowLevel);
			}
		}
	}
	
	public int upDateMoney
	{
		get { return _upDateMoney; }
		set
		{
			if(_upDateMoney != value)
			{
				_upDateMoney = value;
				GDEDataManager.SetInt(_key + "_" + upDateMoneyKey, _upDateMoney);
			}
		}
	}
	
	/// <summary>
	/// The float is compared exactly.
	/// </summary>
	public float scoreAd
	{
		get { return _scoreAd; }
		set
		{
			if(_scoreAd != value)
			{
				_scoreAd = value;
				GDEDataManager.SetFloat(_key + "_" + scoreAdKey, _scoreAd);
			}
		}
	}
	
	public List<GDEItemData> paint_list
	{
		get { return _paint_list; }
	}
	
	public List<GDEItemData> wheel_list
	{
		get { return _wheel_list; }
	}

	
	/// <summary>
	/// Dictionary values come first and saved values override them. Dict money 500 with a saved 800
	/// gives 800; with nothing saved, GetInt returns the 500 passed as the default.
	/// </summary>
	public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
	{
		_key = dataKey;
		
		// Without a dictionary, the fields and both lists keep what they held. For a new object
		// the lists stay null.
		if(dict == null)
		{
			LoadFromSavedData(dataKey);
			return;
		}
		
		dict.TryGetBool(isunlcokKey, out _isunlcok);
		dict.TryGetInt(moneyKey, out _money);
		dict.TryGetInt(nowLevelKey, out _nowLevel);
		dict.TryGetInt(upDateMoneyKey, out _upDateMoney);
		dict.TryGetFloat(scoreAdKey, out _scoreAd);
		// Each listed item loads its own saved values, so an unlocked paint reads as unlocked.
		// A car without a list gets an empty one.
		if(!dict.TryGetCustomList(paint_listKey, out _paint_list) || _paint_list == null)
			_paint_list = new List<GDEItemData>();
		if(!dict.TryGetCustomList(wheel_listKey, out _wheel_list) || _wheel_list == null)
			_wheel_list = new List<GDEItemData>();
		LoadFromSavedData(dataKey);
	}

	/// <summary>
	/// Only the five scalars are read here; the paint and wheel lists are left as they are.
	/// </summary>
	public override void LoadFromSavedData(string dataKey)
	{
		_key = dataKey;
		
		_isunlcok = GDEDataManager.GetBool(_key + "_" + isunlcokKey, _isunlcok);
		_money = GDEDataManager.GetInt(_key + "_" + moneyKey, _money);
		_nowLevel = GDEDataManager.GetInt(_key + "_" + nowLevelKey, _nowLevel);
		_upDateMoney = GDEDataManager.GetInt(_key + "_" + upDateMoneyKey, _upDateMoney);
		_scoreAd = GDEDataManager.GetFloat(_key + "_" + scoreAdKey, _scoreAd);
	}

	/// <summary>
	/// Restores the default in the store, then copies the dictionary's default value into the
	/// field.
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

	public void Reset_nowLevel()
	{
		GDEDataManager.ResetToDefault(this._key, nowLevelKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetInt(nowLevelKey, out _nowLevel);
	}

	public void Reset_upDateMoney()
	{
		GDEDataManager.ResetToDefault(this._key, upDateMoneyKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetInt(upDateMoneyKey, out _upDateMoney);
	}

	public void Reset_scoreAd()
	{
		GDEDataManager.ResetToDefault(this._key, scoreAdKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetFloat(scoreAdKey, out _scoreAd);
	}

	/// <summary>
	/// After the five scalars are reset, LoadFromDict rebuilds both lists and then re-reads any
	/// saved values.
	/// </summary>
	public void ResetAll()
	{
		GDEDataManager.ResetToDefault(this._key, isunlcokKey);
		GDEDataManager.ResetToDefault(this._key, moneyKey);
		GDEDataManager.ResetToDefault(this._key, nowLevelKey);
		GDEDataManager.ResetToDefault(this._key, upDateMoneyKey);
		GDEDataManager.ResetToDefault(this._key, scoreAdKey);

		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		LoadFromDict(_key, dict);
	}
}
}
