using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class GameSceneTests : SceneTest
{
	[Fact]
	public void PauseMenuPausesResumesRestartsAndExitsWhileTimeStands()
	{
		Start("GameScene");
		Run("activate PauseMenu");
		Assert.True(GameManager.Instance.GamePaused);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(new[] { "Menu" }, EnabledMaps);
		Assert.Equal("MuteMusic", Fabric.EventManager.Instance.Switches["DynamicMixer"]);
		Assert.Equal("ResumeButton", EventSystem.current.currentSelectedGameObject.name);
		Assert.Contains("PauseScroll PlaySound", Posted);

		Run("press Unpause");
		Assert.False(Active("PauseMenu"));
		Assert.False(GameManager.Instance.GamePaused);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(new[] { "Game" }, EnabledMaps);
		Assert.Empty(Fabric.EventManager.Instance.Switches);

		// Restart after a green pick-up must clear the timer and bring back the blue icon.
		Run("trigger PlayerPickedUpWeaponEvent Green 10", "activate PauseMenu", "click PauseMenu/RestartButton");
		Assert.Equal(0f, Get<Image>("PowerUpTimer").fillAmount);
		Assert.Equal("blueIcon", Get<Animator>("PowerUpIcon").runtimeAnimatorController.name);

		Run("activate PauseMenu", "click PauseMenu/ExitButton", "wait 2");
		Assert.Contains("MenuMusic PlaySound", Posted);
		Assert.True(Exists("MainMenuScene"));
	}

	[Fact]
	public void PowerUpShowsItsColourAndExpiresByTimeOrALostLife()
	{
		Start("GameScene");
		var icon = Get<Animator>("PowerUpIcon");
		var timer = Get<Image>("PowerUpTimer");

		Run("trigger PlayerPickedUpWeaponEvent Red 10", "wait 5");
		Assert.Equal(("redIcon", "redTimer"), (icon.runtimeAnimatorController.name, timer.sprite.name));
		// Ten seconds of red, about half gone after five.
		Assert.InRange(timer.fillAmount, 0.45f, 0.55f);
		// After 1 + 300 + 294 frames, 9.92 s, still red; 12 more frames, 10.12 s, and it has gone
		// back to blue.
		Run("wait 4.9");
		Assert.Equal("redIcon", icon.runtimeAnimatorController.name);
		Run("wait 0.2");
		Assert.Equal(("blueIcon", "blueTimer"), (icon.runtimeAnimatorController.name, timer.sprite.name));

		Run("trigger PlayerPickedUpWeaponEvent Pink 10", "trigger PlayerLostLifeEvent");
		Assert.Equal(("blueIcon", 0f), (icon.runtimeAnimatorController.name, timer.fillAmount));
	}

	[Fact]
	public void PowerUpWidgetKeepsItsListenersWhileTheApplicationQuits()
	{
		Start("GameScene");
		var events = EventManager.Instance;
		var timer = Get<Image>("PowerUpTimer");
		Run("trigger PlayerPickedUpWeaponEvent Red 10");

		// Listeners must outlive Quit: the lost-life event still clears the timer.
		Application.Quit();
		events.TriggerEvent(new PlayerLostLifeEvent());

		Assert.Equal(0f, timer.fillAmount);
	}

	[Theory]
	[InlineData("DefaultWeapon", "DefaultBulletPool", "WeaponDefault", new[] { 0f })]
	[InlineData("SpreadWeapon", "SpreadBulletPool", "WeaponSpread", new[] { 0f, -15f, 15f })]
	[InlineData("ShotgunWeapon", "ShotgunBulletPool", "WeaponShotgun", new[] { -10f, 10f, -20f, 20f })]
	[InlineData("LaserWeapon", "LaserBulletPool", "WeaponLaser", new[] { 0f })]
	public void WeaponFiresAtOnceThenEachFireRateUntilStopped(string weapon, string pool, string sound, float[] angles)
	{
		Start("GameScene");
		pool = "ObjectPools/" + pool;

		Run("send Player/" + weapon + " StartShooting");
		Assert.Equal(angles.Length, ActiveCopies(pool).Count);
		Run("wait 1", "send Player/" + weapon + " StopShooting");
		int volleys = CountPosted(sound + " PlaySound");
		// One volley at once and one per FireRate after: 0.25 gives 4 + 1 = 5 in a second.
		Assert.Equal((int)(1f / Get<BulletWeapon>("Player/" + weapon).FireRate) + 1, volleys);
		Run("wait 1");

		var bullets = ActiveCopies(pool);
		// StopShooting ended firing: no sound comes in the second wait.
		Assert.Equal(volleys, CountPosted(sound + " PlaySound"));
		Assert.Equal(volleys * angles.Length, bullets.Count);
		Assert.Equal(bullets.Count, GameManager.Instance.ShotsFired);
		var fanned = bullets.Take(angles.Length).Select(b => b.GetComponent<Rigidbody2D>().totalForce)
			.Select(f => (float)Math.Round(Math.Atan2(-f.x, f.y) * 180.0 / Math.PI));
		Assert.Equal(angles, fanned);
		if (weapon == "LaserWeapon")
			Assert.Equal(90f, (float)Math.Round(2 * Math.Atan2(bullets[0].transform.rotation.z, bullets[0].transform.rotation.w) * 180.0 / Math.PI));
	}

	[Fact]
	public void BulletsAreSpentOnHitsBeamsPassOnAndNeitherHitsWhatTakesNoDamage()
	{
		Start("GameScene");
		var target = Get<DamageReceiver>("Target");
		Run("send Player/DefaultWeapon StartShooting", "send Player/LaserWeapon StartShooting");
		var bullet = Commands.Find("ObjectPools/DefaultBulletPool/Bullet(Clone)");
		var beam = Commands.Find("Laser(Clone)");

		Run("send ObjectPools/DefaultBulletPool/Bullet(Clone) OnTriggerEnter2D Player", "send Laser(Clone) OnTriggerEnter2D Player");
		// Hitting the shooter counts nothing and spends nothing.
		Assert.Equal((100, 0, true, true), (target.Health, GameManager.Instance.Hits, bullet.activeSelf, beam.activeSelf));

		Run("send ObjectPools/DefaultBulletPool/Bullet(Clone) OnTriggerEnter2D Target", "send Laser(Clone) OnTriggerEnter2D Target");
		// 100 - 10 (bullet) - 25 (beam) = 65; the bullet is spent, the beam goes on.
		Assert.Equal((65, 2, false, true), (target.Health, GameManager.Instance.Hits, bullet.activeSelf, beam.activeSelf));

		Run("send Laser(Clone) OnBecameInvisible");
		Assert.False(beam.activeSelf);

		Run("send Player/LaserWeapon Equip Player");
		Assert.Equal("LaserWeaponMuzzle", Get<Animator>("Player").runtimeAnimatorController.name);
		Run("send Player/LaserWeapon Unequip");
		Assert.False(Active("Player/LaserWeapon"));
	}

	[Fact]
	public void SwordCutsOnlyWhileSwungAndATargetFallsAtNoHealth()
	{
		Start("GameScene");
		var sword = Commands.Find("Player/Sword");

		Run("send Player/Sword StartShooting");
		Assert.True(sword.GetComponent<SpriteRenderer>().enabled && sword.GetComponent<BoxCollider2D>().enabled);
		Assert.True(Get<ParticlePlayground.PlaygroundParticlesC>("SwordParticles").enabled);
		Assert.Contains("WeaponSword", Fabric.EventManager.Instance.Playing);

		Run("send Player/Sword OnTriggerEnter2D Target", "send Player/Sword OnTriggerEnter2D Target");
		// 100 - 40 - 40 = 20; the third cut takes it below zero.
		Assert.Equal(20, Get<DamageReceiver>("Target").Health);
		Assert.Equal(2, CountPosted("SwordHit PlaySound"));
		Run("send Player/Sword OnTriggerEnter2D Target");
		Assert.False(Active("Target"));

		Run("send Player/Sword StopShooting");
		Assert.False(sword.GetComponent<SpriteRenderer>().enabled || sword.GetComponent<BoxCollider2D>().enabled);
		Assert.False(Get<ParticlePlayground.PlaygroundParticlesC>("SwordParticles").enabled);
		Assert.DoesNotContain("WeaponSword", Fabric.EventManager.Instance.Playing);
	}
}
