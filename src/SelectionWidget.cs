/*
 * A carousel of sprites with a wrapping index, shown in ContentImage, with controls that switch
 * between gamepad prompt images and clickable mouse buttons. Start hides the set that belongs to
 * the other input type. SetSelected shows the active set only on the selected widget and dims the
 * others with an overlay.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SelectionWidget : MonoBehaviour
{
	public Image ContentImage;

	public Image LeftArrowImage;
	public Image RightArrowImage;

	public Button LeftArrowButton;
	public Button RightArrowButton;

	public Image InputImage;

	public Button SelectButton;
	public Button BackButton;

	public Image Overlay;

	public List<Sprite> ImageSprites;

	/// <summary>
	/// Starts at 0, and ContentImage is only assigned on scroll, so before the first scroll it
	/// shows whatever sprite the scene gave it.
	/// </summary>
	int currentImageIndex;
	public int CurrentImageIndex
	{
		get { return currentImageIndex; }
	}
	
	void Start()
	{
		if (InputManager.Instance.IsUsingGamepad()) {
			LeftArrowButton.gameObject.SetActive(false);
			RightArrowButton.gameObject.SetActive(false);
			SelectButton.gameObject.SetActive(false);
			BackButton.gameObject.SetActive(false);
		}
		else {
			LeftArrowImage.gameObject.SetActive(false);
			RightArrowImage.gameObject.SetActive(false);
			InputImage.gameObject.SetActive(false);
		}
	}

	public void SetSelected(bool selected)
	{
		if (InputManager.Instance.IsUsingGamepad()) {
			LeftArrowImage.gameObject.SetActive(selected);
			RightArrowImage.gameObject.SetActive(selected);
			InputImage.gameObject.SetActive(selected);
		}
		else {
			LeftArrowButton.gameObject.SetActive(selected);
			RightArrowButton.gameObject.SetActive(selected);
			SelectButton.gameObject.SetActive(selected);
			BackButton.gameObject.SetActive(selected);
		}		

		Overlay.gameObject.SetActive(!selected);
	}

	public void ScrollLeft()
	{
		// Wraps below zero to the last index: with 5 sprites, 0 becomes 4.
		currentImageIndex--;
		if (currentImageIndex < 0)
			currentImageIndex = ImageSprites.Count - 1;

		ContentImage.sprite = ImageSprites[currentImageIndex];
	}

	public void ScrollRight()
	{
		// Wraps past the end: with 5 sprites, 4 becomes 0.
		currentImageIndex++;
		if (currentImageIndex == ImageSprites.Count)
			currentImageIndex = 0;

		ContentImage.sprite = ImageSprites[currentImageIndex];
	}

	public void EnableSelectButton()
	{
		SelectButton.gameObject.SetActive(true);
	}

	public void DisableSelectButton()
	{
		SelectButton.gameObject.SetActive(false);
	}
}
