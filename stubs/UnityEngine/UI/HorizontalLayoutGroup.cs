// Stand-in for the game engine's UI HorizontalLayoutGroup: a UI row layout.
namespace UnityEngine.UI
{
	public class HorizontalLayoutGroup : Behaviour
	{
		public RectOffset padding = new RectOffset();
	}
}
