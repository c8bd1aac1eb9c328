/*
 * Highlights a resolution slider row when it is pointed at or selected by swapping the background
 * sprite and text colour. The deselected look returns on pointer exit or deselect. Entering by
 * either path also plays the selection sound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;

/// <summary>
/// resolution slider settings
/// </summary>
public class ResolutionSettingsSlider : MonoBehaviour, IPointerEnterHandler, ISelectHandler, IPointerExitHandler, IDeselectHandler
{
	public Image Image;
	public Sprite SelectedSprite;
	public Sprite DeselectedSprite;
	public TextMeshProUGUI ResolutionText;
	public Color SelectedColor;
	public Color DeselectedColor;

	/// <summary>
	/// Pointer and navigation events are handled separately, so a row that is hovered by the mouse
	/// and also selected by the gamepad takes the deselected look on whichever exit event comes
	/// first.
	/// </summary>
	public void OnPointerEnter(PointerEventData data)
	{
		Image.sprite = SelectedSprite;
		ResolutionText.color = SelectedColor;

		// Post event
		Fabric.EventManager.Instance.PostEvent("StartGameSelection", Fabric.EventAction.PlaySound, null, Fabric.EventManager.Instance.gameObject);
	}

	public void OnPointerExit(PointerEventData data)
	{
		Image.sprite = DeselectedSprite;
		ResolutionText.color = DeselectedColor;
	}

	public void OnSelect(BaseEventData data)
	{
		Image.sprite = SelectedSprite;
		ResolutionText.color = SelectedColor;

		// Post event
		Fabric.EventManager.Instance.PostEvent("StartGameSelection", Fabric.EventAction.PlaySound, null, Fabric.EventManager.Instance.gameObject);
	}

	public void OnDeselect(BaseEventData data)
	{
		Image.sprite = DeselectedSprite;
		ResolutionText.color = DeselectedColor;
	}
}
