// Stand-in for the game engine's Header attribute: an editor label.
namespace UnityEngine
{
	public class HeaderAttribute : System.Attribute
	{
		public HeaderAttribute(string header) { }
	}
}
