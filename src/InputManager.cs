/*
 * Routes the game's input through Rewired's player 0, fetched anew on each use. It reports
 * joystick presence, switches which map category is live, stops vibration, and reads each action
 * as pressed this frame or as seconds held.
 */
using Rewired;

/// <summary>
/// The game's input over Rewired's first player. Each Enable...Map call leaves only that map
/// category enabled.
/// </summary>
public class InputManager : Singleton<InputManager>
{
	Player Player
	{
		get { return ReInput.players.GetPlayer(0); }
	}

	public bool IsUsingGamepad()
	{
		return Player.controllers.joystickCount > 0;
	}

	public void EnableMenuMap()
	{
		EnableMapCategory("Menu");
	}

	public void EnableGameMap()
	{
		EnableMapCategory("Game");
	}

	public void EnableSelectionScreenMap()
	{
		EnableMapCategory("SelectionScreen");
	}

	void EnableMapCategory(string category)
	{
		Player.controllers.maps.SetAllMapsEnabled(false);
		Player.controllers.maps.SetMapsEnabled(true, category);
	}

	public void StopGamepadVibration()
	{
		Player.StopVibration();
	}

	public bool GetButtonDown(string action)
	{
		return Player.GetButtonDown(action);
	}

	public float GetButtonTimePressed(string action)
	{
		// Rewired reports the seconds held as a double, which is narrowed to float for callers.
		return (float)Player.GetButtonTimePressed(action);
	}
}
