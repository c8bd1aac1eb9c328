/*
 * Runs the pre-game selection screen as four steps: stage, character, band, then a final confirm
 * step where selectedWidget is null. Submit moves one step forward and Cancel one step back, and
 * Cancel on the stage step leaves to the main menu. The arrows scroll only the active widget.
 * Character index 4 is gated by an unlock check and can't be confirmed while locked. The band step
 * plays a preview snippet with the music muted. On the final submit the three indices go to
 * GameManager and the game scene loads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class SelectionScene : Scene
{
	[Header("Widgets")]
	public SelectionWidget StageSelectionWidget;
	public SelectionWidget CharacterSelectionWidget;
	public SelectionWidget BandSelectionWidget;

	[Header("Images")]
	public Image ReadyToDieImageOn;
	public Image ReadyToDieImageOff;
	public Button ReadyToDieButton;
	public Button BackButton;
	public Image TankUnlockedImage;
	public TextMeshProUGUI TankUnlockProgressText;

	/// <summary>
	/// The widget that the arrows scroll and that submit advances; null marks the final confirm
	/// step.
	/// </summary>
	SelectionWidget selectedWidget;

	[Header("Song snippets")]
	public List<string> SongSnippets;
	/// <summary>
	/// Index of the last snippet started, so StopSongSnippet stops that one even after the band
	/// index has changed.
	/// </summary>
	int currentSnippet;

	// Extra content flags
	bool isTankUnlocked;

	// Button timing
	bool lockSubmitButton;

	void Start()
	{
		// Activate selection map
		InputManager.Instance.EnableSelectionScreenMap();
		
		// By default select the first one
		StageSelectionWidget.SetSelected(true);
		CharacterSelectionWidget.SetSelected(false);
		BandSelectionWidget.SetSelected(false);
		selectedWidget = StageSelectionWidget;

		// With a gamepad, the confirm prompt image is shown and the clickable Ready and Back
		// buttons are hidden. With a mouse, both prompt images are hidden and the buttons are left
		// as the scene set them until the final step.
		if (InputManager.Instance.IsUsingGamepad()) {
			ReadyToDieImageOff.gameObject.SetActive(true);
			ReadyToDieButton.gameObject.SetActive(false);
			BackButton.gameObject.SetActive(false);
		}
		else {
			ReadyToDieImageOn.gameObject.SetActive(false);
			ReadyToDieImageOff.gameObject.SetActive(false);
		}

		// Check progress for death tank unlock
		int allTimeScoreStat = GameManager.Instance.GetAllTimeScoreStat();
		// The format groups thousands, so 1234567 shows as 1,234,567; the trailing 0 placeholder
		// makes a total of 0 show as 0.
		TankUnlockProgressText.text = string.Format("Current total points: {0:#,###0}", allTimeScoreStat);
	}

	void Update()
	{
		// Only one of the four actions runs per frame, checked in this order.
		if (InputManager.Instance.GetButtonDown("LeftArrow"))
			OnLeftArrowPressed();
		else if (InputManager.Instance.GetButtonDown("RightArrow"))
			OnRightArrowPressed();
		else if (InputManager.Instance.GetButtonDown("SubmitSelection"))
			OnSelectButtonPressed();
		else if (InputManager.Instance.GetButtonDown("CancelSelection"))
			OnCancelButtonPressed();

		// Tint the locked tank while submit is held
		if (!lockSubmitButton) {
			// While the character step shows the locked tank, holding submit tints it dark red and
			// releasing restores white. The tint is skipped while lockSubmitButton is set, which
			// lasts from advancing off the stage step until the next submit on the character step.
			if (selectedWidget == CharacterSelectionWidget && selectedWidget.CurrentImageIndex == 4 && !isTankUnlocked) {
				if (InputManager.Instance.GetButtonTimePressed("SubmitSelection") > 0f)
					CharacterSelectionWidget.ContentImage.color = new Color(158f / 255f, 0f, 0f, 1f);
				else
					CharacterSelectionWidget.ContentImage.color = Color.white;
			}
		}
	}

	public void OnLeftArrowPressed()
	{
		// Nothing scrolls on the final confirm step
		if (selectedWidget == null)
			return;

		// ScrollLeft wraps, so the index never leaves the widget's sprite range.
		selectedWidget.ScrollLeft();

		// Check if tank is unlocked
		if (selectedWidget == CharacterSelectionWidget)
			CheckIfTankIsUnlocked();
		else if (selectedWidget == BandSelectionWidget)
			PlaySongSnippet();
		
		// Post event
		Fabric.EventManager.Instance.PostEvent("StartGameSelection", Fabric.EventAction.PlaySound, null, Fabric.EventManager.Instance.gameObject);
	}

	public void OnRightArrowPressed()
	{
		// Nothing scrolls on the final confirm step
		if (selectedWidget == null)
			return;

		selectedWidget.ScrollRight();

		// Check if tank is unlocked
		if (selectedWidget == CharacterSelectionWidget)
			CheckIfTankIsUnlocked();
		else if (selectedWidget == BandSelectionWidget)
			PlaySongSnippet();

		// Post event
		Fabric.EventManager.Instance.PostEvent("StartGameSelection", Fabric.EventAction.PlaySound, null, Fabric.EventManager.Instance.gameObject);
	}

	/// <summary>
	/// Resets the lock UI to its unlocked state, then re-locks only if the character widget shows
	/// index 4 and the unlock check fails. It runs after every character scroll, so moving off
	/// index 4 clears the lock.
	/// </summary>
	void CheckIfTankIsUnlocked()
	{
		// Disable image
		TankUnlockedImage.gameObject.SetActive(false);
		TankUnlockProgressText.gameObject.SetActive(false);

		CharacterSelectionWidget.ContentImage.color = Color.white;

		// The select button only exists for mouse input; the gamepad confirms via SubmitSelection,
		// which the character step blocks on its own.
		if (!InputManager.Instance.IsUsingGamepad())
			CharacterSelectionWidget.EnableSelectButton();

		isTankUnlocked = false;

		// Check if it's the tank
		if (selectedWidget == CharacterSelectionWidget && selectedWidget.CurrentImageIndex == 4) {

			bool unlocked = SteamDirector.Instance.IsDeathTankUnlocked();
			if (unlocked) {
				isTankUnlocked = true;
			}
			else {
				TankUnlockedImage.gameObject.SetActive(true);
				TankUnlockProgressText.gameObject.SetActive(true);

				if (!InputManager.Instance.IsUsingGamepad())
					CharacterSelectionWidget.DisableSelectButton();
			}
		}
	}

	/// <summary>
	/// Advances the step sequence; each branch deselects the current widget, selects the next and
	/// points selectedWidget at it.
	/// </summary>
	public void OnSelectButtonPressed()
	{
		CharacterSelectionWidget.ContentImage.color = Color.white;

		if (selectedWidget == StageSelectionWidget) {
			// Post event
			Fabric.EventManager.Instance.PostEvent("ButtonPress", Fabric.EventAction.PlaySound, null, Fabric.EventManager.Instance.gameObject);

			lockSubmitButton = true;

			StageSelectionWidget.SetSelected(false);
			CharacterSelectionWidget.SetSelected(true);
			selectedWidget = CharacterSelectionWidget;

			// Check if tank is unlocked
			if (selectedWidget.CurrentImageIndex == 4 && !isTankUnlocked)
				CharacterSelectionWidget.DisableSelectButton();
		}
		else if (selectedWidget == CharacterSelectionWidget) {
			// Can't proceed if tank is locked            
			lockSubmitButton = false;
			// This return keeps the player on the character step with no sound. lockSubmitButton
			// is already cleared, so holding submit now tints the locked tank.
			if (selectedWidget.CurrentImageIndex == 4 && !isTankUnlocked)
				return;

			// Post event
			Fabric.EventManager.Instance.PostEvent("ButtonPress", Fabric.EventAction.PlaySound, null, Fabric.EventManager.Instance.gameObject);

			CharacterSelectionWidget.SetSelected(false);
			BandSelectionWidget.SetSelected(true);
			selectedWidget = BandSelectionWidget;

			PlaySongSnippet();
		}
		else if (selectedWidget == BandSelectionWidget) {
            // Post event
            Fabric.EventManager.Instance.PostEvent("ButtonPress", Fabric.EventAction.PlaySound, null, Fabric.EventManager.Instance.gameObject);

			BandSelectionWidget.SetSelected(false);
			// Null marks the confirm step, which the last branch handles on the next submit.
			selectedWidget = null;

			// Ready to die
			if (InputManager.Instance.IsUsingGamepad()) {
				ReadyToDieImageOn.gameObject.SetActive(true);
			}
			else {
				ReadyToDieButton.gameObject.SetActive(true);
				BackButton.gameObject.SetActive(true);
			}			

			// Stopping the snippet also resets the music mute switch that was set when it started.
			StopSongSnippet();

			// Check "We Shuffle Off This Mortal Coil"
			if (BandSelectionWidget.CurrentImageIndex == BandSelectionWidget.ImageSprites.Count - 1)
				GameManager.Instance.SelectedShuffleOfDeath = true;
			else
				GameManager.Instance.SelectedShuffleOfDeath = false;
		}
		else if (selectedWidget == null) {
			// Store selections
			GameManager.Instance.SelectedStageIndex = StageSelectionWidget.CurrentImageIndex;
			GameManager.Instance.SelectedPlayerCharacterIndex = CharacterSelectionWidget.CurrentImageIndex;
			GameManager.Instance.SelectedSongIndex = BandSelectionWidget.CurrentImageIndex;

			// Start game
			Transition.LoadLevel("GameScene", 1.5f, Color.black);
		}
	}

	/// <summary>
	/// Steps back one stage. From the stage step it leaves for the main menu, restoring the menu
	/// input map first.
	/// </summary>
	public void OnCancelButtonPressed()
	{
		CharacterSelectionWidget.ContentImage.color = Color.white;

		if (selectedWidget == StageSelectionWidget) {
			// Post event
			Fabric.EventManager.Instance.PostEvent("BackButtonPress", Fabric.EventAction.PlaySound, null, Fabric.EventManager.Instance.gameObject);

			InputManager.Instance.EnableMenuMap();
			Transition.LoadLevel("MainMenuScene", 1.5f, Color.black);
		}
		else if (selectedWidget == CharacterSelectionWidget) {
			// Post event
			Fabric.EventManager.Instance.PostEvent("BackButtonPress", Fabric.EventAction.PlaySound, null, Fabric.EventManager.Instance.gameObject);

			CharacterSelectionWidget.SetSelected(false);
			StageSelectionWidget.SetSelected(true);
			selectedWidget = StageSelectionWidget;
		}
		else if (selectedWidget == BandSelectionWidget) {
			// Post event
			Fabric.EventManager.Instance.PostEvent("BackButtonPress", Fabric.EventAction.PlaySound, null, Fabric.EventManager.Instance.gameObject);

			BandSelectionWidget.SetSelected(false);
			CharacterSelectionWidget.SetSelected(true);
			selectedWidget = CharacterSelectionWidget;

			StopSongSnippet();
		}
		else if (selectedWidget == null) {
			// Going back from confirm re-enters the band step and replays its snippet.
			BandSelectionWidget.SetSelected(true);
			selectedWidget = BandSelectionWidget;

			// Back from sure
			if (InputManager.Instance.IsUsingGamepad()) {
				ReadyToDieImageOn.gameObject.SetActive(false);
			}
			else {
				ReadyToDieButton.gameObject.SetActive(false);
				BackButton.gameObject.SetActive(false);
			}

			PlaySongSnippet();
		}
	}

	/// <summary>
	/// Stops the previous snippet first so only one plays. For example, scrolling from band 1 to
	/// band 2 stops SongSnippets[1]; then, if 2 is below the list count, it mutes the music and
	/// plays SongSnippets[2].
	/// </summary>
	void PlaySongSnippet()
	{
		StopSongSnippet();

		if (BandSelectionWidget.CurrentImageIndex < SongSnippets.Count) {
			currentSnippet = BandSelectionWidget.CurrentImageIndex;
			Fabric.EventManager.Instance.PostEvent("DynamicMixer", Fabric.EventAction.SetSwitch, "MuteMusic");
			Fabric.EventManager.Instance.PostEvent(SongSnippets[currentSnippet], Fabric.EventAction.PlaySound, null, Fabric.EventManager.Instance.gameObject);
		}
	}

	void StopSongSnippet()
	{
		// Uses the recorded currentSnippet rather than the current band index, since the widget
		// may already have scrolled. The music mute is reset even when no snippet was playing.
		Fabric.EventManager.Instance.PostEvent(SongSnippets[currentSnippet], Fabric.EventAction.StopSound, null, Fabric.EventManager.Instance.gameObject);
		Fabric.EventManager.Instance.PostEvent("DynamicMixer", Fabric.EventAction.ResetSwitch, "MuteMusic");
	}
}
