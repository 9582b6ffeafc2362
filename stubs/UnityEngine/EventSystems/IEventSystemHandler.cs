// Stand-in for the game engine's IEventSystemHandler: marks a UI event receiver.
namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler
	{
	}
}
