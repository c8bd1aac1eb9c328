using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Fades a full-screen overlay in over half the duration, loads the level, then fades it out over
/// the other half. It counts unscaled time, so a paused game can still leave.
/// </summary>
public class Transition : Singleton<Transition>
{
	Color overlay;
	bool fading;

	public static bool IsActive
	{
		get { return instance != null && instance.fading; }
	}

	public static void LoadLevel(string level, float duration, Color color)
	{
		Instance.StartCoroutine(Instance.Fade(level, duration / 2f, color));
	}

	IEnumerator Fade(string level, float halfDuration, Color color)
	{
		fading = true;
		overlay = color;

		// Fade in
		for (float time = 0f; time < halfDuration; time += Time.unscaledDeltaTime) {
			overlay.a = time / halfDuration;
			yield return null;
		}

		SceneManager.LoadScene(level);

		// Fade out
		for (float time = 0f; time < halfDuration; time += Time.unscaledDeltaTime) {
			overlay.a = 1f - time / halfDuration;
			yield return null;
		}

		fading = false;
	}

	void OnGUI()
	{
		if (!fading)
			return;

		GUI.color = overlay;
		GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), Texture2D.whiteTexture);
	}
}
