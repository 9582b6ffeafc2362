// Stand-in for the game engine's PointerEventData: a pointer's move.
namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector2 delta;
		public bool dragging;
	}
}
