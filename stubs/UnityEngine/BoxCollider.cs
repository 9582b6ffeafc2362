// Stand-in for the game engine's BoxCollider: an axis-aligned box for ray queries.
namespace UnityEngine
{
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}
}
