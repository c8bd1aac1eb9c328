/// <summary>
/// Extra content unlocked by play.
/// </summary>
public class SteamDirector : Singleton<SteamDirector>
{
	/// <summary>
	/// All-time points that unlock the death tank.
	/// </summary>
	const int DeathTankUnlockScore = 1000000;

	public bool IsDeathTankUnlocked()
	{
		return GameManager.Instance.GetAllTimeScoreStat() >= DeathTankUnlockScore;
	}
}
