// Stand-in for the game engine's Rigidbody: mass and velocity, no physics solver.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity;

		public void AddForce(Vector3 force) { velocity += force / mass * Time.deltaTime; }

		public void Sleep() { velocity = Vector3.zero; }
	}
}
