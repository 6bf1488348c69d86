/*
 * Stand-in for Unity's event system (not Unity's code): the pointer handler interfaces that the
 * scripts implement. The example delivers the player's presses and releases to them.
 */
namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }

	public interface IPointerDownHandler : IEventSystemHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler : IEventSystemHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}

	public class PointerEventData { }
}
