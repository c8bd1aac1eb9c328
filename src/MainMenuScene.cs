using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Main menu. On a first visit with a gamepad, the start prompt stays up until pressed; otherwise
/// the buttons show at once.
/// </summary>
public class MainMenuScene : Scene
{
	public CanvasGroup StartGroup;
	public CanvasGroup ButtonsGroup;
	public GameObject DefaultButton;

	bool blockInput;

	void Start()
	{
		GameManager.Instance.StoreStats();

		// Return visits and keyboard or mouse players skip the start prompt and its fade.
		if (GameManager.Instance.HasPlayerVisitedMainMenu || !InputManager.Instance.IsUsingGamepad() ) {
			// Activate and display interface with buttons
			StartGroup.gameObject.SetActive(false);
			ButtonsGroup.gameObject.SetActive(true);
			ButtonsGroup.alpha = 1f;

			// Switch InputManager to the menu map
			InputManager.Instance.EnableMenuMap();

			// Only gamepad players get a preselected button here.
			if (InputManager.Instance.IsUsingGamepad()) {
				// Set selected game object to first button (gamepad only)
				EventSystem.current.SetSelectedGameObject(DefaultButton.gameObject);
			}
		}

		// Flag player as having visited this scene already
		GameManager.Instance.HasPlayerVisitedMainMenu = true;
		GameManager.Instance.IsPlayerInMainMenu = true;
	}

	public void OnPressStartButtonPressed()
	{
		// blockInput stops repeated presses from restarting the fade or posting a second load.
		// Only the fade clears it, so after a load request it stays set.
		if (Transition.IsActive || blockInput)
			return;

		blockInput = true;

		// Post event
		Fabric.EventManager.Instance.PostEvent("StartButtonSelect", Fabric.EventAction.PlaySound, null, Fabric.EventManager.Instance.gameObject);

		StartCoroutine(FadeMainMenu());
	}

	/// <summary>
	/// Fades the prompt out over one second, then the buttons in over one second. Selection and the
	/// menu map are applied only after both fades.
	/// </summary>
	IEnumerator FadeMainMenu()
	{
		// Fade out
		float time = 0f;
		float duration = 1f;
		while (time < duration) {
			time += Time.deltaTime;
			// Alpha is one minus the elapsed fraction, clamped: at 0.25 s it is 0.75. It follows
			// Time.deltaTime, so a zero time scale holds it still.
			StartGroup.alpha = Mathf.InverseLerp(1f, 0f, time / duration);
			yield return new WaitForEndOfFrame();
		}

		// Disable start UI
		StartGroup.gameObject.SetActive(false);

		// Enable buttons ui
		ButtonsGroup.gameObject.SetActive(true);

		yield return new WaitForEndOfFrame();

		// Fade in
		time = 0f;
		while (time < duration) {
			time += Time.deltaTime;
			ButtonsGroup.alpha = Mathf.InverseLerp(0f, 1f, time / duration);
			yield return new WaitForEndOfFrame();
		}

		// Set selected game object to first button
		EventSystem.current.SetSelectedGameObject(DefaultButton.gameObject);

		// Switch InputManager to the menu map
		InputManager.Instance.EnableMenuMap();

		blockInput = false;
	}

	public void OnStartButtonPressed()
	{
		if (Transition.IsActive || blockInput)
			return;

		blockInput = true;

		// Post event
		Fabric.EventManager.Instance.PostEvent("StartButtonPress", Fabric.EventAction.PlaySound, null, Fabric.EventManager.Instance.gameObject);

		// Load selection scene
		Transition.LoadLevel("SelectionScene", 1.5f, Color.black);
	}

	public void OnControlsButtonPressed()
	{
		if (blockInput)
			return;

		blockInput = true;

		// Post event
		Fabric.EventManager.Instance.PostEvent("ButtonPress", Fabric.EventAction.PlaySound, null, Fabric.EventManager.Instance.gameObject);

		// Load settings scene
		Transition.LoadLevel("SettingsScene", 1.5f, Color.black);
	}

	public void OnCreditsButtonPressed()
	{
		if (blockInput)
			return;

		blockInput = true;

		// Post event
		Fabric.EventManager.Instance.PostEvent("ButtonPress", Fabric.EventAction.PlaySound, null, Fabric.EventManager.Instance.gameObject);

		// Load credits scene
		Transition.LoadLevel("CreditsScene", 1.5f, Color.black);
	}

	public void OnHighScoresButtonPressed()
	{
		if (blockInput)
			return;

		blockInput = true;

		// Post event
		Fabric.EventManager.Instance.PostEvent("ButtonPress", Fabric.EventAction.PlaySound, null, Fabric.EventManager.Instance.gameObject);

		// Load end game scene
		Transition.LoadLevel("EndGameScene", 1.5f, Color.black);
	}

	public void OnExitButtonPressed()
	{
		if (blockInput)
			return;

		blockInput = true;

		// Exit
		Application.Quit();
	}
}
