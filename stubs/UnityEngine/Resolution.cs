// Stand-in for the game engine's Resolution: a screen size.
namespace UnityEngine
{
	public struct Resolution
	{
		public int width, height;
	}
}
