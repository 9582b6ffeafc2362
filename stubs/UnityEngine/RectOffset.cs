// Stand-in for the game engine's RectOffset: padding of a layout.
namespace UnityEngine
{
	[System.Serializable]
	public class RectOffset
	{
		public int left, right, top, bottom;
	}
}
