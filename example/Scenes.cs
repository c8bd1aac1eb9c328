// The host's scenes: each builder makes a scene's objects with the game's components, their
// inspector values and the buttons' onClick wiring. Sprites, controllers and clips are blank
// placeholders that only carry a name.
using System.Collections.Generic;
using System.Linq;
using ParticlePlayground;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Each scene name maps to its builder. CreditsScene and EndGameScene get only an EventSystem.
	/// </summary>
	public static void Register()
	{
		Host.RegisterScene("MainMenuScene", MainMenu);
		Host.RegisterScene("SelectionScene", Selection);
		Host.RegisterScene("SettingsScene", Settings);
		Host.RegisterScene("GameScene", Game);
		Host.RegisterScene("PlaygroundScene", Playground);
		Host.RegisterScene("CreditsScene", () => Add<EventSystem>("EventSystem"));
		Host.RegisterScene("EndGameScene", () => Add<EventSystem>("EventSystem"));
	}

	static void MainMenu()
	{
		Add<EventSystem>("EventSystem");
		var scene = Add<MainMenuScene>("MainMenuScene");
		scene.StartGroup = Add<CanvasGroup>("StartGroup");
		AddButton("PressStartButton", scene.StartGroup.gameObject, scene.OnPressStartButtonPressed);
		// StartGroup and ButtonsGroup are top-level objects. The five menu buttons are children of
		// ButtonsGroup, which starts transparent and, at the end, hidden.
		scene.ButtonsGroup = Add<CanvasGroup>("ButtonsGroup");
		scene.ButtonsGroup.alpha = 0f;
		var buttons = scene.ButtonsGroup.gameObject;
		// The Start button's object becomes the menu's DefaultButton.
		scene.DefaultButton = AddButton("StartButton", buttons, scene.OnStartButtonPressed).gameObject;
		AddButton("ControlsButton", buttons, scene.OnControlsButtonPressed);
		AddButton("CreditsButton", buttons, scene.OnCreditsButtonPressed);
		AddButton("HighScoresButton", buttons, scene.OnHighScoresButtonPressed);
		AddButton("ExitButton", buttons, scene.OnExitButtonPressed);
		// This runs after all five buttons exist, so each one gets a MainMenuButton.
		foreach (Transform button in buttons.transform)
			button.gameObject.AddComponent<MainMenuButton>();
		buttons.SetActive(false);
	}

	static void Selection()
	{
		Add<EventSystem>("EventSystem");
		var scene = Add<SelectionScene>("SelectionScene");
		var root = scene.gameObject;
		// Each widget is a top-level object holding its sprites in the order given, and the first
		// sprite is shown at start.
		scene.StageSelectionWidget = Widget("StageSelectionWidget", scene, "Graveyard", "Highway", "Volcano");
		scene.CharacterSelectionWidget = Widget("CharacterSelectionWidget", scene, "Drummer", "Guitarist", "Bassist", "Singer", "DeathTank");
		scene.BandSelectionWidget = Widget("BandSelectionWidget", scene, "SongOne", "SongTwo", "SongThree", "ShuffleOfDeath");
		scene.SongSnippets = new List<string> { "SnippetSongOne", "SnippetSongTwo" };
		scene.ReadyToDieImageOn = Add<Image>("ReadyToDieImageOn", root);
		scene.ReadyToDieImageOff = Add<Image>("ReadyToDieImageOff", root);
		scene.ReadyToDieButton = AddButton("ReadyToDieButton", root, scene.OnSelectButtonPressed);
		scene.BackButton = AddButton("BackButton", root, scene.OnCancelButtonPressed);
		scene.TankUnlockedImage = Add<Image>("TankUnlockedImage", root);
		scene.TankUnlockProgressText = Add<TextMeshProUGUI>("TankUnlockProgressText", root);
		// Only ReadyToDieImageOff stays visible at start. The on image, both buttons, and the tank
		// unlock image and text start hidden.
		foreach (Component hidden in new Component[] { scene.ReadyToDieImageOn, scene.ReadyToDieButton, scene.BackButton, scene.TankUnlockedImage, scene.TankUnlockProgressText })
			hidden.gameObject.SetActive(false);
	}

	static SelectionWidget Widget(string name, SelectionScene scene, params string[] sprites)
	{
		var widget = Add<SelectionWidget>(name);
		// Fill must run first: the widget's button and image fields used below are null until it
		// makes them as children.
		Fill(widget);
		// The placeholder sprites are named after the words, such as "Graveyard". At least one
		// word is needed for ImageSprites[0].
		widget.ImageSprites = sprites.Select(Placeholder<Sprite>).ToList();
		widget.ContentImage.sprite = widget.ImageSprites[0];
		widget.LeftArrowButton.onClick.AddListener(scene.OnLeftArrowPressed);
		widget.RightArrowButton.onClick.AddListener(scene.OnRightArrowPressed);
		widget.SelectButton.onClick.AddListener(scene.OnSelectButtonPressed);
		widget.BackButton.onClick.AddListener(scene.OnCancelButtonPressed);
		return widget;
	}

	static void Settings()
	{
		Add<EventSystem>("EventSystem");
		var slider = Add<ResolutionSettingsSlider>("ResolutionSlider");
		// Image and text sit on the slider's own object. The starting sprite and white text match
		// the deselected values, while SelectedColor is (1, 0.8, 0, 1).
		slider.Image = slider.gameObject.AddComponent<Image>();
		slider.ResolutionText = slider.gameObject.AddComponent<TextMeshProUGUI>();
		slider.ResolutionText.text = "1920 x 1080";
		slider.SelectedSprite = Placeholder<Sprite>("SliderSelected");
		slider.DeselectedSprite = slider.Image.sprite = Placeholder<Sprite>("SliderDeselected");
		slider.SelectedColor = new Color(1f, 0.8f, 0f, 1f);
		slider.DeselectedColor = slider.ResolutionText.color = Color.white;
	}

	static void Game()
	{
		Add<EventSystem>("EventSystem");
		var pools = new GameObject("ObjectPools");
		// The default, shotgun and spread pools each get their own template named Bullet that
		// carries a Bullet. The laser pool's template carries a Laser.
		Pool<Bullet>("DefaultBulletPool", pools, "Bullet");
		Pool<Laser>("LaserBulletPool", pools, "Laser");
		Pool<Bullet>("ShotgunBulletPool", pools, "Bullet");
		Pool<Bullet>("SpreadBulletPool", pools, "Bullet");

		var player = new GameObject("Player");
		player.AddComponent<Animator>();
		player.AddComponent<BoxCollider2D>();
		// Each weapon is a child of Player named after its type, with the damage and fire rate
		// given here. The returned weapon lets the shotgun and spread weapons get their
		// SpreadAngle of 20 and 15.
		AddWeapon<DefaultWeapon>(player, 10, 0.25f);
		AddWeapon<LaserWeapon>(player, 25, 0.5f);
		AddWeapon<ShotgunWeapon>(player, 8, 0.5f).SpreadAngle = 20f;
		AddWeapon<SpreadWeapon>(player, 10, 0.3f).SpreadAngle = 15f;
		var sword = Add<Sword>("Sword", player);
		sword.Damage = 40;
		sword.gameObject.AddComponent<SpriteRenderer>();
		sword.gameObject.AddComponent<BoxCollider2D>();
		Add<PlaygroundParticlesC>("SwordParticles", sword.gameObject);

		var target = Add<DamageReceiver>("Target");
		// DamageReceiver hides the target once Health reaches 0. That takes ten
		// OnReceivedDamage(10) calls, or three of 40 (100 → 60 → 20 → -20).
		target.Health = 100;
		target.gameObject.AddComponent<BoxCollider2D>();

		var hud = new GameObject("HUD");
		var powerUps = Add<PowerUpWidget>("PowerUpWidget", hud);
		Fill(powerUps);
		// blueIcon and blueTimer are placeholders made by Fill. Blue is the default weapon's
		// colour, so the HUD starts on it.
		powerUps.PowerUpIcon.gameObject.AddComponent<Animator>().runtimeAnimatorController = powerUps.blueIcon;
		powerUps.PowerUpTimer.sprite = powerUps.blueTimer;
		// The clips are in this order: PowerUp, then LifeLost.
		hud.AddComponent<SoundFxArray>().sounds = new[] { Placeholder<AudioClip>("PowerUp"), Placeholder<AudioClip>("LifeLost") };

		var pause = Add<PauseMenu>("PauseMenu");
		// Resume is the default button. The loop then gives all three buttons a PauseMenuButton,
		// and the menu starts hidden.
		pause.DefaultButton = AddButton("ResumeButton", pause.gameObject, pause.OnResumeButtonPressed);
		AddButton("RestartButton", pause.gameObject, pause.OnRestartButtonPressed);
		AddButton("ExitButton", pause.gameObject, pause.OnExitButtonPressed);
		foreach (Transform button in pause.transform)
			button.gameObject.AddComponent<PauseMenuButton>();
		pause.gameObject.SetActive(false);
	}

	/// <summary>
	/// The constraint accepts both Laser and Bullet, which derives from it.
	/// </summary>
	static void Pool<T>(string name, GameObject pools, string prefabName) where T : Laser
	{
		var pool = Add<ObjectPool>(name, pools);
		// Each pool gets a size of eight. The template is parented under the pool and hidden, like
		// the copies ObjectPool makes from it.
		pool.Size = 8;
		pool.Prefab = new GameObject(prefabName);
		pool.Prefab.AddComponent<T>();
		pool.Prefab.AddComponent<Rigidbody2D>();
		pool.Prefab.AddComponent<BoxCollider2D>();
		pool.Prefab.transform.parent = pool.transform;
		pool.Prefab.SetActive(false);
	}

	static T AddWeapon<T>(GameObject player, int damage, float fireRate) where T : BulletWeapon
	{
		var weapon = Add<T>(typeof(T).Name, player);
		weapon.Damage = damage;
		weapon.FireRate = fireRate;
		// All weapons share a speed of 500. Muzzle is a placeholder controller named after the
		// type, such as "LaserWeaponMuzzle".
		weapon.BulletSpeed = 500f;
		weapon.Muzzle = Placeholder<RuntimeAnimatorController>(typeof(T).Name + "Muzzle");
		return weapon;
	}

	static void Playground()
	{
		var particles = Add<PlaygroundParticlesC>("Particles");
		particles.transform.position = new Vector3(10f, 0f, 0f);
		particles.snapshots = new[] { "Fireworks", "Galaxy", "Waterfall" }.Select(n => new PlaygroundSave { name = n }).ToList();
		// Load(0) takes index 0 modulo the snapshot count, so "Fireworks" is loaded and becomes
		// the label text.
		particles.Load(0);
		particles.gameObject.AddComponent<PlaygroundCycleSnapshots>();
		particles.gameObject.AddComponent<PlaygroundAutoRotate>();
		var label = Add<GUIText>("Label");
		label.text = particles.loadedSnapshot;
		label.material.color = new Color(1f, 1f, 1f, 1f);
		label.gameObject.AddComponent<TextFader>();
		// PlaygroundScenes gets the label so that UpdateParticlesLabel can rewrite it to the
		// loaded snapshot. This scene has no EventSystem.
		Add<PlaygroundScenes>("PlaygroundScenes").Label = label;
	}

	static T Add<T>(string name, GameObject parent = null) where T : Component
	{
		// This delegates to the runtime-type Add, which Fill also calls with a field's type.
		return (T)Add(typeof(T), name, parent);
	}

	static Component Add(System.Type type, string name, GameObject parent)
	{
		var go = new GameObject(name);
		// A null parent leaves the new object at the top level.
		go.transform.parent = parent?.transform;
		return go.AddComponent(type);
	}

	static Button AddButton(string name, GameObject parent, UnityAction onClick)
	{
		var button = Add<Button>(name, parent);
		button.onClick.AddListener(onClick);
		return button;
	}

	static T Placeholder<T>(string name) where T : Object, new()
	{
		// Object here is UnityEngine.Object. The new() constraint lets sprites, clips and
		// controllers be made directly.
		return new T { name = name };
	}

	/// <summary>Gives each empty public component field a child object named after it, and each
	/// asset field a placeholder.</summary>
	static void Fill(Component owner)
	{
		// Only public fields of a UnityEngine.Object type that are still null are filled; fields
		// already set are kept.
		foreach (var field in owner.GetType().GetFields().Where(f => typeof(Object).IsAssignableFrom(f.FieldType) && f.GetValue(owner) == null)) {
			// Component fields get a child object of the owner, and other asset types get a
			// parameterless instance. A RuntimeAnimatorController field named blueIcon yields a
			// controller named "blueIcon".
			if (typeof(Component).IsAssignableFrom(field.FieldType))
				field.SetValue(owner, Add(field.FieldType, field.Name, owner.gameObject));
			else
				field.SetValue(owner, System.Activator.CreateInstance(field.FieldType));
			((Object)field.GetValue(owner)).name = field.Name;
		}
	}
}
