using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RuleTests : SceneTest
{
	[Fact]
	public void EventManagerCallsTheTriggeredTypesListenersOnlyAndNotOnceRemoved()
	{
		Start("CreditsScene");
		var heard = new List<string>();
		// Kept in a variable so RemoveListener gets the same delegate that was added.
		System.Action<PlayerLostLifeEvent> lostLife = e => heard.Add("lost life");
		EventManager.Instance.AddListener(lostLife);
		EventManager.Instance.AddListener<GameStartedEvent>(e => heard.Add("started"));

		EventManager.Instance.TriggerEvent(new PlayerLostLifeEvent());
		EventManager.Instance.RemoveListener(lostLife);
		EventManager.Instance.TriggerEvent(new PlayerLostLifeEvent());

		// The second trigger comes after removal and GameStartedEvent is never triggered, so only
		// one entry is heard.
		Assert.Equal(new[] { "lost life" }, heard);
	}

	[Fact]
	public void ObjectPoolHandsOutAnIdleCopyAgainAndGrowsWhenAllAreOut()
	{
		Start("GameScene");
		var pool = Get<ObjectPool>("DefaultBulletPool");
		var copies = new List<GameObject>();
		for (int i = 0; i < pool.Size; i++)
			copies.Add(pool.GetObject());
		Assert.Equal(pool.Size, new HashSet<GameObject>(copies).Count);

		copies[3].SetActive(false);
		// A copy set inactive counts as idle and is handed out again.
		Assert.Same(copies[3], pool.GetObject());

		// Every copy is active again, so the pool has to make a new one.
		var extra = pool.GetObject();
		Assert.DoesNotContain(extra, copies);
		Assert.True(extra.activeSelf);
	}

	[Fact]
	public void TransitionLoadsHalfwayOnUnscaledTimeAndStaysActiveUntilItsFadeEnds()
	{
		Start("CreditsScene");
		// Game time is frozen, so the fade only advances on unscaled time.
		Time.timeScale = 0f;

		Transition.LoadLevel("SettingsScene", 1f, Color.black);
		// A 1 s fade loads at 0.5 s, checked at 0.45 and 0.55, then is still active at 0.95 and
		// gone by 1.05.
		Run("wait 0.45");
		Assert.False(Exists("ResolutionSlider"));
		Run("wait 0.1");
		Assert.True(Exists("ResolutionSlider"));
		Run("wait 0.4");
		Assert.True(Transition.IsActive);
		Run("wait 0.1");
		Assert.False(Transition.IsActive);
	}

	[Fact]
	public void StoreStatsAddsWhatWasCountedSinceTheLastStoreToTheTotals()
	{
		Start("CreditsScene");
		PlayerPrefs.SetInt("TotalShotsFired", 5);
		PlayerPrefs.SetInt("TotalHits", 2);
		GameManager.Instance.IncreaseShotsFired();
		GameManager.Instance.IncreaseShotsFired();
		GameManager.Instance.IncreaseHits();

		GameManager.Instance.StoreStats();
		// The second store adds nothing, so the totals are 5+2=7 shots and 2+1=3 hits.
		GameManager.Instance.StoreStats();

		Assert.Equal((7, 3), (PlayerPrefs.GetInt("TotalShotsFired"), PlayerPrefs.GetInt("TotalHits")));
	}

	[Fact]
	public void DeathTankUnlocksAtAMillionAllTimePoints()
	{
		Start("CreditsScene", allTimeScore: 999999);
		Assert.False(SteamDirector.Instance.IsDeathTankUnlocked());

		PlayerPrefs.SetInt("AllTimeScore", 1000000);
		Assert.True(SteamDirector.Instance.IsDeathTankUnlocked());
	}
}
