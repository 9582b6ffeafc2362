// Stand-in for the game engine's Camera: a view, renders nothing.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
	}
}
