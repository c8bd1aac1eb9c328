/*
 * Plays the same scroll sound whenever a pause-menu button is hovered by the pointer or selected
 * by gamepad or keyboard navigation, so both input paths sound alike.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PauseMenuButton : MonoBehaviour, IPointerEnterHandler, ISelectHandler
{
	public void OnPointerEnter(PointerEventData data)
	{
		Fabric.EventManager.Instance.PostEvent("PauseScroll", Fabric.EventAction.PlaySound, null, Fabric.EventManager.Instance.gameObject);
	}

	public void OnSelect(BaseEventData data)
	{
		Fabric.EventManager.Instance.PostEvent("PauseScroll", Fabric.EventAction.PlaySound, null, Fabric.EventManager.Instance.gameObject);
	}
}
