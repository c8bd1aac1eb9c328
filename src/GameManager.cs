using UnityEngine;

/// <summary>
/// Keeps the player's progress through the menus, the choices made on the selection screen and
/// the shot statistics. Totals and the all-time score live in PlayerPrefs.
/// </summary>
public class GameManager : Singleton<GameManager>
{
	public bool HasPlayerVisitedMainMenu;
	public bool IsPlayerInMainMenu;
	public bool GamePaused;

	public int SelectedStageIndex;
	public int SelectedPlayerCharacterIndex;
	public int SelectedSongIndex;
	public bool SelectedShuffleOfDeath;

	/// <summary>
	/// Counted since the last StoreStats.
	/// </summary>
	public int ShotsFired { get; private set; }
	public int Hits { get; private set; }

	public void IncreaseShotsFired()
	{
		ShotsFired++;
	}

	public void IncreaseHits()
	{
		Hits++;
	}

	/// <summary>
	/// Adds the shots and hits counted since the last store to the stored totals.
	/// </summary>
	public void StoreStats()
	{
		PlayerPrefs.SetInt("TotalShotsFired", PlayerPrefs.GetInt("TotalShotsFired") + ShotsFired);
		PlayerPrefs.SetInt("TotalHits", PlayerPrefs.GetInt("TotalHits") + Hits);
		PlayerPrefs.Save();

		ShotsFired = 0;
		Hits = 0;
	}

	public int GetAllTimeScoreStat()
	{
		return PlayerPrefs.GetInt("AllTimeScore", 0);
	}

	public void PlayMenuMusic()
	{
		Fabric.EventManager.Instance.PostEvent("MenuMusic", Fabric.EventAction.PlaySound, null, Fabric.EventManager.Instance.gameObject);
	}
}
