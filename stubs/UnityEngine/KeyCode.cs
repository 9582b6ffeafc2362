// Stand-in for the game engine's KeyCode: the keys the scripts read.
namespace UnityEngine
{
	public enum KeyCode
	{
		C,
		V,
		Escape,
	}
}
