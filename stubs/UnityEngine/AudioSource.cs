// Stand-in for the game engine's AudioSource: records what it was asked to play, no sound device.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, playOnAwake = true, isPlaying;

		public void Play() { isPlaying = true; }
	}
}
