// Stand-in for the game engine's IDragHandler: receives OnDrag.
namespace UnityEngine.EventSystems
{
	public interface IDragHandler : IEventSystemHandler
	{
		void OnDrag(PointerEventData eventData);
	}
}
