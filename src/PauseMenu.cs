using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Pausing follows the object's active state. Enabling stops time, switches to the menu map, stops
/// vibration and mutes music; disabling undoes each step.
/// </summary>
public class PauseMenu : MonoBehaviour
{
	public Button DefaultButton;

	bool applyUIHack;

	void Start()
	{
		// Set the first selected object
		EventSystem.current.SetSelectedGameObject(DefaultButton.gameObject);
	}

	void OnEnable()
	{
		GameManager.Instance.GamePaused = true;
		Time.timeScale = 0f;
		InputManager.Instance.EnableMenuMap();
		InputManager.Instance.StopGamepadVibration();

		Fabric.EventManager.Instance.PostEvent("DynamicMixer", Fabric.EventAction.SetSwitch, "MuteMusic");
	}

	void OnDisable()
	{
		GameManager.Instance.GamePaused = false;
		Time.timeScale = 1f;
		InputManager.Instance.EnableGameMap();

		Fabric.EventManager.Instance.PostEvent("DynamicMixer", Fabric.EventAction.ResetSwitch, "MuteMusic");
	}

	void Update()
	{
		// Hack to fix bug where the first button wouldn't be highlighted after pausing.
		if (applyUIHack) {
			EventSystem.current.SetSelectedGameObject(DefaultButton.gameObject);
			applyUIHack = false;
		}

		if (InputManager.Instance.GetButtonDown("Unpause"))
			OnResumeButtonPressed();
	}

	public void OnResumeButtonPressed()
	{
		// Post event
		Fabric.EventManager.Instance.PostEvent("Unpause", Fabric.EventAction.PlaySound, null, Fabric.EventManager.Instance.gameObject);

		// Clear the selected object
		EventSystem.current.SetSelectedGameObject(null);

		// Set flag to fix unhighlighted resume button bug
		applyUIHack = true;

		// Hide the pause menu
		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// Hiding first lets OnDisable restore the time scale and game map before the restart event
	/// fires.
	/// </summary>
	public void OnRestartButtonPressed()
	{
		// Clear the selected object
		EventSystem.current.SetSelectedGameObject(null);

		// Set flag to fix unhighlighted resume button bug
		applyUIHack = true;

		// Hide the pause menu
		this.gameObject.SetActive(false);

		// Restart the game
		EventManager.Instance.TriggerEvent(new GameStartedEvent(true));
	}

	public void OnExitButtonPressed()
	{
		GameManager.Instance.PlayMenuMusic();
		Transition.LoadLevel("MainMenuScene", 1.5f, Color.black);
	}
}
