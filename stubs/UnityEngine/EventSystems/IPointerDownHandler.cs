// Stand-in for the game engine's IPointerDownHandler: receives OnPointerDown.
namespace UnityEngine.EventSystems
{
	public interface IPointerDownHandler : IEventSystemHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}
}
