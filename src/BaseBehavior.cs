using UnityEngine;

/// <summary>
/// Base of the game's behaviours: tells them when the application is quitting, so they can skip
/// work that would touch objects already torn down.
/// </summary>
public class BaseBehavior : MonoBehaviour
{
	protected bool applicationQuitting;

	void OnApplicationQuit()
	{
		applicationQuitting = true;
	}
}
