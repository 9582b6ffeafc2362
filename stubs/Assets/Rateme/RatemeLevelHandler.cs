// Stand-in for the rate-me prompt service: a plain stand-in (goes on at once).
using System;
using UnityEngine;

namespace WelbeVel.Rateme
{
	public class RatemeLevelHandler
	{
		static RatemeLevelHandler instance = new RatemeLevelHandler ();

		public static RatemeLevelHandler GetInstance () { return instance; }

		public void CompleteLevel (string level, Action callback)
		{
			Debug.Log ("RatemeLevelHandler: level " + level + " complete");
			callback ();
		}
	}
}
