// Stand-in for the game engine's WaitForSeconds: a coroutine pause in scaled time.
namespace UnityEngine
{
	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
