// Stand-in for the game engine's Collision: what hit a collider.
namespace UnityEngine
{
	public class Collision
	{
		public Rigidbody rigidbody;
	}
}
