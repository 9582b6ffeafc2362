// Stand-in for the game engine's Animator: keeps the state it was told to play, animates nothing.
namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public float speed = 1;
		public string currentState;

		public void Play(string stateName, int layer = -1, float normalizedTime = 0) { currentState = stateName; }

		public void CrossFade(string stateName, float transitionDuration) { currentState = stateName; }
	}
}
