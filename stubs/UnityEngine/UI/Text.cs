// Stand-in for the game engine's UI Text: a UI label.
namespace UnityEngine.UI
{
	public class Text : Graphic
	{
		public string text = "";
	}
}
