// Stand-in for the game engine's UI Graphic: a drawn UI element with a colour.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}
}
