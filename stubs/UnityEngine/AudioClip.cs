// Stand-in for the game engine's AudioClip: a sound asset.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}
}
