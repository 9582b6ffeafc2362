/*
 * Holds one level-data entry's values in memory and saves each change to GDEDataManager storage.
 * Every field is stored under its own key, made of the entry key, an underscore and the field
 * name. Loading works in two layers: LoadFromDict first reads fields from a supplied dictionary,
 * then LoadFromSavedData overlays saved values. Each current field is passed as the fallback for
 * its saved lookup. Property setters save only when the value actually changes. The per-field
 * Reset methods and ResetAll restore stored defaults, then re-read fields from the dictionary
 * GDEDataManager returns for this entry, so the in-memory copy matches storage after a reset.
 */
using System.Collections.Generic;
using GameDataEditor;

namespace GameDataEditor
{
/// <summary>
/// The inherited _key prefixes every storage key used here, so it must hold the entry's key before
/// any setter or Reset method runs. The constructors and both load methods are what set it.
/// </summary>
public class GDELevelDataData : IGDEData
{
	/// <summary>
	/// Leaves the key empty; a later LoadFromDict or LoadFromSavedData call supplies the real one.
	/// </summary>
	public GDELevelDataData()
	{
		_key = string.Empty;
	}
	
	/// <summary>
	/// Stores only the key; fields keep their type defaults (false, 0, 0f, null) until a load
	/// method fills them.
	/// </summary>
	public GDELevelDataData(string key)
	{
		_key = key;
	}
	
	/// <summary>
	/// Backing fields. The load and reset paths write these directly, or through out parameters, so
	/// no setter and no save is triggered while loading.
	/// </summary>
	private bool _isunlcok;
	private int _unlockMoney;
	private int _item;
	private int _box;
	private int _house;
	private int _water;
	private int _hp;
	private int _nowStars;
	private int _money;
	private int _itemmoney;
	private int _TargetMoney;
	private float _Time;
	private float _g3st;
	private float _g2st;
	private float _g1st;
	private float _best;
	private string _showName;
	private string _belongscene;

	/// <summary>
	/// Field names used both as dictionary keys in LoadFromDict and as suffixes of storage keys.
	/// For an entry keyed "Level1", hp is saved as "Level1_hp". Renaming one of these strings
	/// changes the storage key, so values saved under the old name would no longer be read.
	/// </summary>
	private static string isunlcokKey = "isunlcok";
	private static string unlockMoneyKey = "unlockMoney";
	private static string itemKey = "item";
	private static string boxKey = "box";
	private static string houseKey = "house";
	private static string waterKey = "water";
	private static string hpKey = "hp";
	private static string nowStarsKey = "nowStars";
	private static string moneyKey = "money";
	private static string itemmoneyKey = "itemmoney";
	private static string TargetMoneyKey = "TargetMoney";
	private static string TimeKey = "Time";
	private static string g3stKey = "g3st";
	private static string g2stKey = "g2st";
	private static string g1stKey = "g1st";
	private static string bestKey = "best";
	private static string showNameKey = "showName";
	private static string belongsceneKey = "belongscene";

	
	/// <summary>
	/// Every property below follows the same setter pattern. Assigning an equal value does nothing
	/// and causes no storage write. A different value updates the field and immediately saves it
	/// under key + "_" + field name.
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
	
	public int unlockMoney
	{
		get { return _unlockMoney; }
		set
		{
			if(_unlockMoney != value)
			{
				_unlockMoney = value;
				GDEDataManager.SetInt(_key + "_" + unlockMoneyKey, _unlockMoney);
			}
		}
	}
	
	public int item
	{
		get { return _item; }
		set
		{
			if(_item != value)
			{
				_item = value;
				GDEDataManager.SetInt(_key + "_" + itemKey, _item);
			}
		}
	}
	
	public int box
	{
		get { return _box; }
		set
		{
			if(_box != value)
			{
				_box = value;
				GDEDataManager.SetInt(_key + "_" + boxKey, _box);
			}
		}
	}
	
	public int house
	{
		get { return _house; }
		set
		{
			if(_house != value)
			{
				_house = value;
				GDEDataManager.SetInt(_key + "_" + houseKey, _house);
			}
		}
	}
	
	public int water
	{
		get { return _water; }
		set
		{
			if(_water != value)
			{
				_water = value;
				GDEDataManager.SetInt(_key + "_" + waterKey, _water);
			}
		}
	}
	
	public int hp
	{
		get { return _hp; }
		set
		{
			if(_hp != value)
			{
				_hp = value;
				GDEDataManager.SetInt(_key + "_" + hpKey, _hp);
			}
		}
	}
	
	public int nowStars
	{
		get { return _nowStars; }
		set
		{
			if(_nowStars != value)
			{
				_nowStars = value;
				GDEDataManager.SetInt(_key + "_" + nowStarsKey, _nowStars);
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
	
	public int itemmoney
	{
		get { return _itemmoney; }
		set
		{
			if(_itemmoney != value)
			{
				_itemmoney = value;
				GDEDataManager.SetInt(_key + "_" + itemmoneyKey, _itemmoney);
			}
		}
	}
	
	public int TargetMoney
	{
		get { return _TargetMoney; }
		set
		{
			if(_TargetMoney != value)
			{
				_TargetMoney = value;
				GDEDataManager.SetInt(_key + "_" + TargetMoneyKey, _TargetMoney);
			}
		}
	}
	
	/// <summary>
	/// Float properties are saved with SetFloat and read back with GetFloat or TryGetFloat. The
	/// setter type, getter type and reset reader must stay matched for each field.
	/// </summary>
	public float Time
	{
		get { return _Time; }
		set
		{
			if(_Time != value)
			{
				_Time = value;
				GDEDataManager.SetFloat(_key + "_" + TimeKey, _Time);
			}
		}
	}
	
	public float g3st
	{
		get { return _g3st; }
		set
		{
			if(_g3st != value)
			{
				_g3st = value;
				GDEDataManager.SetFloat(_key + "_" + g3stKey, _g3st);
			}
		}
	}
	
	public float g2st
	{
		get { return _g2st; }
		set
		{
			if(_g2st != value)
			{
				_g2st = value;
				GDEDataManager.SetFloat(_key + "_" + g2stKey, _g2st);
			}
		}
	}
	
	public float g1st
	{
		get { return _g1st; }
		set
		{
			if(_g1st != value)
			{
				_g1st = value;
				GDEDataManager.SetFloat(_key + "_" + g1stKey, _g1st);
			}
		}
	}
	
	public float best
	{
		get { return _best; }
		set
		{
			if(_best != value)
			{
				_best = value;
				GDEDataManager.SetFloat(_key + "_" + bestKey, _best);
			}
		}
	}
	
	/// <summary>
	/// Strings compare by value, so assigning an equal string is a no-op. A null that differs from
	/// the current value is still passed on to SetString.
	/// </summary>
	public string showName
	{
		get { return _showName; }
		set
		{
			if(_showName != value)
			{
				_showName = value;
				GDEDataManager.SetString(_key + "_" + showNameKey, _showName);
			}
		}
	}
	
	public string belongscene
	{
		get { return _belongscene; }
		set
		{
			if(_belongscene != value)
			{
				_belongscene = value;
				GDEDataManager.SetString(_key + "_" + belongsceneKey, _belongscene);
			}
		}
	}

	
	/// <summary>
	/// Sets the key, reads fields from dict, then overlays saved values. With a null dict only the
	/// saved-data step runs, so any field with no saved entry keeps whatever it held before the
	/// call.
	/// </summary>
	public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
	{
		_key = dataKey;
		
		if(dict == null)
		{
			LoadFromSavedData(dataKey);
			return;
		}
		
		// The TryGet* calls write straight into the backing fields via out, bypassing the setters,
		// so loading does not re-save the values it just read.
		dict.TryGetBool(isunlcokKey, out _isunlcok);
		dict.TryGetInt(unlockMoneyKey, out _unlockMoney);
		dict.TryGetInt(itemKey, out _item);
		dict.TryGetInt(boxKey, out _box);
		dict.TryGetInt(houseKey, out _house);
		dict.TryGetInt(waterKey, out _water);
		dict.TryGetInt(hpKey, out _hp);
		dict.TryGetInt(nowStarsKey, out _nowStars);
		dict.TryGetInt(moneyKey, out _money);
		dict.TryGetInt(itemmoneyKey, out _itemmoney);
		dict.TryGetInt(TargetMoneyKey, out _TargetMoney);
		dict.TryGetFloat(TimeKey, out _Time);
		dict.TryGetFloat(g3stKey, out _g3st);
		dict.TryGetFloat(g2stKey, out _g2st);
		dict.TryGetFloat(g1stKey, out _g1st);
		dict.TryGetFloat(bestKey, out _best);
		dict.TryGetString(showNameKey, out _showName);
		dict.TryGetString(belongsceneKey, out _belongscene);
		// Runs after the dictionary reads so saved values take precedence. Each field read above
		// becomes the fallback for its own saved lookup.
		LoadFromSavedData(dataKey);
	}

	/// <summary>
	/// Each Get call passes the current field as its default, so a field with no saved entry keeps
	/// its present value. For example, if dict gave money 50 and nothing is stored under
	/// "Level1_money", money stays 50. LoadFromDict relies on this to layer saved data over
	/// dictionary values.
	/// </summary>
	public override void LoadFromSavedData(string dataKey)
	{
		_key = dataKey;
		
		// Storage keys are rebuilt here from _key exactly as the setters build them, so a value
		// written by a setter is found again on the next load.
		_isunlcok = GDEDataManager.GetBool(_key + "_" + isunlcokKey, _isunlcok);
		_unlockMoney = GDEDataManager.GetInt(_key + "_" + unlockMoneyKey, _unlockMoney);
		_item = GDEDataManager.GetInt(_key + "_" + itemKey, _item);
		_box = GDEDataManager.GetInt(_key + "_" + boxKey, _box);
		_house = GDEDataManager.GetInt(_key + "_" + houseKey, _house);
		_water = GDEDataManager.GetInt(_key + "_" + waterKey, _water);
		_hp = GDEDataManager.GetInt(_key + "_" + hpKey, _hp);
		_nowStars = GDEDataManager.GetInt(_key + "_" + nowStarsKey, _nowStars);
		_money = GDEDataManager.GetInt(_key + "_" + moneyKey, _money);
		_itemmoney = GDEDataManager.GetInt(_key + "_" + itemmoneyKey, _itemmoney);
		_TargetMoney = GDEDataManager.GetInt(_key + "_" + TargetMoneyKey, _TargetMoney);
		_Time = GDEDataManager.GetFloat(_key + "_" + TimeKey, _Time);
		_g3st = GDEDataManager.GetFloat(_key + "_" + g3stKey, _g3st);
		_g2st = GDEDataManager.GetFloat(_key + "_" + g2stKey, _g2st);
		_g1st = GDEDataManager.GetFloat(_key + "_" + g1stKey, _g1st);
		_best = GDEDataManager.GetFloat(_key + "_" + bestKey, _best);
		_showName = GDEDataManager.GetString(_key + "_" + showNameKey, _showName);
		_belongscene = GDEDataManager.GetString(_key + "_" + belongsceneKey, _belongscene);
	}

	/// <summary>
	/// Resets this one field's stored entry, fetches the entry's dictionary from GDEDataManager and
	/// re-reads only isunlcok from it. Other fields are left untouched. Each Reset method below
	/// repeats these three steps for its own field and type.
	/// </summary>
	public void Reset_isunlcok()
	{
		GDEDataManager.ResetToDefault(this._key, isunlcokKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		// The field is refreshed from the fetched dictionary rather than from saved data, so after
		// a reset the in-memory value matches the dictionary's value for this key.
		dict.TryGetBool(isunlcokKey, out _isunlcok);
	}

	public void Reset_unlockMoney()
	{
		GDEDataManager.ResetToDefault(this._key, unlockMoneyKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetInt(unlockMoneyKey, out _unlockMoney);
	}

	public void Reset_item()
	{
		GDEDataManager.ResetToDefault(this._key, itemKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetInt(itemKey, out _item);
	}

	public void Reset_box()
	{
		GDEDataManager.ResetToDefault(this._key, boxKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetInt(boxKey, out _box);
	}

	public void Reset_house()
	{
		GDEDataManager.ResetToDefault(this._key, houseKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetInt(houseKey, out _house);
	}

	public void Reset_water()
	{
		GDEDataManager.ResetToDefault(this._key, waterKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetInt(waterKey, out _water);
	}

	public void Reset_hp()
	{
		GDEDataManager.ResetToDefault(this._key, hpKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetInt(hpKey, out _hp);
	}

	public void Reset_nowStars()
	{
		GDEDataManager.ResetToDefault(this._key, nowStarsKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetInt(nowStarsKey, out _nowStars);
	}

	public void Reset_money()
	{
		GDEDataManager.ResetToDefault(this._key, moneyKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetInt(moneyKey, out _money);
	}

	public void Reset_itemmoney()
	{
		GDEDataManager.ResetToDefault(this._key, itemmoneyKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetInt(itemmoneyKey, out _itemmoney);
	}

	public void Reset_TargetMoney()
	{
		GDEDataManager.ResetToDefault(this._key, TargetMoneyKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetInt(TargetMoneyKey, out _TargetMoney);
	}

	/// <summary>
	/// Same reset sequence as the others, using TryGetFloat to match the float type that the Time
	/// setter saves with SetFloat.
	/// </summary>
	public void Reset_Time()
	{
		GDEDataManager.ResetToDefault(this._key, TimeKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetFloat(TimeKey, out _Time);
	}

	public void Reset_g3st()
	{
		GDEDataManager.ResetToDefault(this._key, g3stKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetFloat(g3stKey, out _g3st);
	}

	public void Reset_g2st()
	{
		GDEDataManager.ResetToDefault(this._key, g2stKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetFloat(g2stKey, out _g2st);
	}

	public void Reset_g1st()
	{
		GDEDataManager.ResetToDefault(this._key, g1stKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetFloat(g1stKey, out _g1st);
	}

	public void Reset_best()
	{
		GDEDataManager.ResetToDefault(this._key, bestKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetFloat(bestKey, out _best);
	}

	/// <summary>
	/// String resets read back with TryGetString, so showName takes whatever the fetched dictionary
	/// holds for it.
	/// </summary>
	public void Reset_showName()
	{
		GDEDataManager.ResetToDefault(this._key, showNameKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetString(showNameKey, out _showName);
	}

	public void Reset_belongscene()
	{
		GDEDataManager.ResetToDefault(this._key, belongsceneKey);
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		dict.TryGetString(belongsceneKey, out _belongscene);
	}

	/// <summary>
	/// Resets the stored entry of each of the 18 fields, then reloads all of them in one pass. The
	/// order of the reset calls differs from the field order but covers the same keys.
	/// </summary>
	public void ResetAll()
	{
		GDEDataManager.ResetToDefault(this._key, isunlcokKey);
		GDEDataManager.ResetToDefault(this._key, showNameKey);
		GDEDataManager.ResetToDefault(this._key, belongsceneKey);
		GDEDataManager.ResetToDefault(this._key, unlockMoneyKey);
		GDEDataManager.ResetToDefault(this._key, TimeKey);
		GDEDataManager.ResetToDefault(this._key, itemKey);
		GDEDataManager.ResetToDefault(this._key, boxKey);
		GDEDataManager.ResetToDefault(this._key, houseKey);
		GDEDataManager.ResetToDefault(this._key, waterKey);
		GDEDataManager.ResetToDefault(this._key, g3stKey);
		GDEDataManager.ResetToDefault(this._key, g2stKey);
		GDEDataManager.ResetToDefault(this._key, g1stKey);
		GDEDataManager.ResetToDefault(this._key, hpKey);
		GDEDataManager.ResetToDefault(this._key, nowStarsKey);
		GDEDataManager.ResetToDefault(this._key, moneyKey);
		GDEDataManager.ResetToDefault(this._key, bestKey);
		GDEDataManager.ResetToDefault(this._key, itemmoneyKey);
		GDEDataManager.ResetToDefault(this._key, TargetMoneyKey);

		// Reloading through LoadFromDict re-reads every field from the fetched dictionary and then
		// runs LoadFromSavedData, so any stored value still present after the resets is applied on
		// top.
		Dictionary<string, object> dict;
		GDEDataManager.Get(_key, out dict);
		LoadFromDict(_key, dict);
	}
}
}
