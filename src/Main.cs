using System.Collections.Generic;
using GameDataEditor;

/// <summary>
/// Entry to the game data. Every call builds a fresh record; saved values live in PlayerPrefs,
/// so two records of the same item always agree.
/// </summary>
public class Main {

	private static Main sington;

	public static Main Sington () {
		if (sington == null) {
			sington = new Main ();
			GDEDataManager.Init ("gde_data");
		}
		return sington;
	}

	public GDEUserDataData GetUserData () {
		GDEUserDataData data;
		GDEDataManager.DataDictionary.TryGetCustom ("UserData", out data);
		return data;
	}

	public Dictionary<string, object> GetGameDate () {
		return GDEDataManager.DataDictionary;
	}

	/// <summary>
	/// Null when the data has no such level, e.g. the one after the last.
	/// </summary>
	public GDELevelDataData GetNowLevelData (int level) {
		GDELevelDataData data;
		if (!GDEDataManager.DataDictionary.TryGetCustom ("Level" + level, out data)) {
			return null;
		}
		return data;
	}
}
