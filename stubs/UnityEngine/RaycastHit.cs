// Stand-in for the game engine's RaycastHit: where a ray met a collider.
namespace UnityEngine
{
	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;

		public Transform transform { get { return collider.transform; } }
	}
}
