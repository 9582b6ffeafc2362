// Stand-in for the eeGames Widget UI asset's base: a plain stand-in.
using UnityEngine;

namespace eeGames.Widget
{
	public class Widget : MonoBehaviour
	{
		protected virtual void Awake () { }

		public void DestroyWidget () { }
	}
}
