// Stand-in for the game engine's Collider: a shape that triggers or blocks.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}
}
