// Stand-in for the game engine's UI Button: a UI button.
namespace UnityEngine.UI
{
	public class Button : Behaviour
	{
	}
}
