using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;

/// <summary>
/// Normal or free mode, and whether free mode is unlocked (by stars or by a purchase).
/// </summary>
public class ModeInfo {

	private static ModeInfo sington;

	public static ModeInfo GetSington () {
		if (sington == null) {
			sington = new ModeInfo ();
		}
		return sington;
	}

	// PlayerPrefs keys.
	public string IsFreeMode = "IsFreeMode";
	public string HaveEnteredFreeMode = "HaveEnteredFreeMode";
	public string FreeModeIsUnLock = "FreeModeIsUnLock";

	public bool IsInFreeMode () {
		return PlayerPrefs.GetInt (IsFreeMode, 0) == 1;
	}

	/// <summary>
	/// A new game starts in normal mode.
	/// </summary>
	public void GameStartSet () {
		PlayerPrefs.SetInt (IsFreeMode, 0);
	}

	/// <summary>
	/// The best stars of every level added up.
	/// </summary>
	public int NowStarNumber () {
		Dictionary<string, object> data = Main.Sington ().GetGameDate ();
		List<string> keys;
		int stars = 0;
		if (GDEDataManager.GetAllDataKeysBySchema ("LevelData", out keys)) {
			for (int i = 0; i < keys.Count; i++) {
				GDELevelDataData level;
				if (data.TryGetCustom (keys [i], out level)) {
					stars += level.nowStars;
				}
			}
		}
		return stars;
	}

	public bool UnlockFreeMode () {
		return NowStarNumber () >= Main.Sington ().GetUserData ().unlockStarsNumber
			|| PlayerPrefs.GetInt (FreeModeIsUnLock, 0) == 1;
	}
}
