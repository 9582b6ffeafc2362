// Stand-in for the game engine's UI ScrollRect: a UI scroll view.
namespace UnityEngine.UI
{
	public class ScrollRect : Behaviour
	{
	}
}
