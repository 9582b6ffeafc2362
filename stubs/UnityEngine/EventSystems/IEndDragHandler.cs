// Stand-in for the game engine's IEndDragHandler: receives OnEndDrag.
namespace UnityEngine.EventSystems
{
	public interface IEndDragHandler : IEventSystemHandler
	{
		void OnEndDrag(PointerEventData eventData);
	}
}
