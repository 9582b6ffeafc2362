// Stand-in for the game engine's ContextMenu attribute: an editor menu entry.
namespace UnityEngine
{
	public class ContextMenu : System.Attribute
	{
		public ContextMenu(string itemName) { }
	}
}
