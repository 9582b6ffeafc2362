// Stand-in for the more-games service: a plain stand-in.
using UnityEngine;

namespace ZenmerexGames.Common
{
	public class MoreGamesManager
	{
		static MoreGamesManager instance = new MoreGamesManager ();

		public static MoreGamesManager GetInstance () { return instance; }

		public void Show () { Debug.Log ("MoreGamesManager: show more games"); }
	}
}
