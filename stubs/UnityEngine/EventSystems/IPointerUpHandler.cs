// Stand-in for the game engine's IPointerUpHandler: receives OnPointerUp.
namespace UnityEngine.EventSystems
{
	public interface IPointerUpHandler : IEventSystemHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}
}
