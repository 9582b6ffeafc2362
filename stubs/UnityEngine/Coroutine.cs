// Stand-in for the game engine's Coroutine: a running iterator of a script.
using System.Collections;

namespace UnityEngine
{
	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string name;
		internal float until;
		internal int frame;
		internal bool done;
	}
}
