// Stand-in for Unity's event system: the current one keeps the selected object and tells it and the
// one before of the change; pointer events are the host's calls of the handlers.
namespace UnityEngine.EventSystems
{
	public class BaseEventData { }
	public class PointerEventData : BaseEventData { }

	public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
	public interface ISelectHandler { void OnSelect(BaseEventData eventData); }
	public interface IDeselectHandler { void OnDeselect(BaseEventData eventData); }

	public class EventSystem : MonoBehaviour
	{
		public static EventSystem current { get; private set; }

		public GameObject currentSelectedGameObject { get; private set; }

		void OnEnable() { current = this; }

		public void SetSelectedGameObject(GameObject selected)
		{
			if (selected == currentSelectedGameObject)
				return;
			var data = new BaseEventData();
			if (currentSelectedGameObject != null)
				foreach (var handler in currentSelectedGameObject.GetComponents<IDeselectHandler>())
					handler.OnDeselect(data);
			currentSelectedGameObject = selected;
			if (selected != null)
				foreach (var handler in selected.GetComponents<ISelectHandler>())
					handler.OnSelect(data);
		}
	}
}
