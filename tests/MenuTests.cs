using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void KeyboardMenuShowsButtonsAndLoadsSelectionOnceHalfwayThroughTheTransition()
	{
		Start("MainMenuScene");
		Assert.False(Active("StartGroup"));
		// With a keyboard the prompt is skipped and the buttons show at once.
		Assert.Equal(1f, Get<CanvasGroup>("ButtonsGroup").alpha);
		Assert.Equal(new[] { "Menu" }, EnabledMaps);

		Run("point ButtonsGroup/CreditsButton");
		Assert.Contains("ButtonSelect PlaySound", Posted);

		// The second click is ignored; the scene changes between 0.7 and 2 seconds after, with one
		// press sound.
		Run("click ButtonsGroup/StartButton", "click ButtonsGroup/StartButton", "wait 0.7");
		Assert.True(Exists("MainMenuScene"));
		Run("wait 1.3");
		Assert.True(Exists("SelectionScene"));
		Assert.Equal(1, CountPosted("StartButtonPress PlaySound"));
	}

	[Fact]
	public void GamepadFirstVisitFadesThePromptOutAndTheButtonsIn()
	{
		Start("MainMenuScene", gamepad: true);
		Assert.False(Active("ButtonsGroup"));

		// The hidden StartButton is refused by the click command, so only the prompt posts a
		// sound.
		Run("click ButtonsGroup/StartButton", "click StartGroup/PressStartButton");
		Assert.Equal(new[] { "StartButtonSelect PlaySound" }, Posted);

		Run("wait 1");
		Assert.True(Get<CanvasGroup>("StartGroup").alpha < 0.05f);

		Run("wait 1.5");
		Assert.Equal(1f, Get<CanvasGroup>("ButtonsGroup").alpha);
		Assert.Equal("StartButton", EventSystem.current.currentSelectedGameObject.name);
		Assert.Contains("ButtonSelect PlaySound", Posted);
		Assert.Equal(new[] { "Menu" }, EnabledMaps);
	}

	[Theory]
	[InlineData("ControlsButton", "SettingsScene")]
	[InlineData("CreditsButton", "CreditsScene")]
	[InlineData("HighScoresButton", "EndGameScene")]
	public void OtherButtonsLoadTheirScenes(string button, string scene)
	{
		Start("MainMenuScene");
		// Registered after Start has run Scenes.Register; the test finds the scene by this root
		// object.
		Host.RegisterScene(scene, () => new GameObject(scene));

		Run("click ButtonsGroup/" + button, "wait 2");

		Assert.True(Exists(scene));
		Assert.Equal(new[] { "ButtonPress PlaySound" }, Posted);
	}

	[Fact]
	public void ExitQuitsAndTearsEverythingDown()
	{
		Start("MainMenuScene");

		Run("click ButtonsGroup/ExitButton");

		Assert.False(Exists("EventSystem"));
	}

	[Fact]
	public void AnActiveTransitionStopsTheStartButtonOfTheSceneItLoaded()
	{
		Start("GameScene");
		// At 0.8 s into the exit the transition still runs, and it blocks the menu's start button
		// until done.
		Run("activate PauseMenu", "click PauseMenu/ExitButton", "wait 0.8");
		Assert.True(Transition.IsActive);

		Run("click ButtonsGroup/StartButton");
		Assert.Equal(0, CountPosted("StartButtonPress PlaySound"));

		Run("wait 1", "click ButtonsGroup/StartButton");
		Assert.Equal(1, CountPosted("StartButtonPress PlaySound"));
	}

	[Fact]
	public void SettingsSliderHighlightsOnPointOrSelectAndPostsOnlyThen()
	{
		Start("SettingsScene");
		var slider = Get<ResolutionSettingsSlider>("ResolutionSlider");

		Run("point ResolutionSlider");
		Assert.Same(slider.SelectedSprite, slider.Image.sprite);
		Assert.Equal(slider.SelectedColor, slider.ResolutionText.color);

		Run("leave ResolutionSlider");
		Assert.Same(slider.DeselectedSprite, slider.Image.sprite);
		Assert.Equal(slider.DeselectedColor, slider.ResolutionText.color);
		// One sound, from point; leave posts none.
		Assert.Equal(1, CountPosted("StartGameSelection PlaySound"));

		Run("select ResolutionSlider");
		Assert.Same(slider.SelectedSprite, slider.Image.sprite);
		Assert.Equal(2, CountPosted("StartGameSelection PlaySound"));
	}

	[Fact]
	public void ParticleDemoCyclesSnapshotsTurnsAndFadesItsLabel()
	{
		Start("PlaygroundScene");
		var label = Get<GUIText>("Label");
		var particles = Commands.Find("Particles").transform;

		Run("gui Fireworks");
		Assert.Equal("Galaxy", label.text);
		Run("gui Galaxy", "gui Waterfall");
		Assert.Equal("Fireworks", label.text);

		var before = particles.position;
		// Each "wait 0.016" rounds to one frame, so 60 of them make one second and about ten
		// degrees of turn.
		var alphas = Enumerable.Range(0, 60).Select(frame => { Run("wait 0.016"); return label.material.color.a; }).ToList();
		double turned = (Math.Atan2(-particles.position.z, particles.position.x) - Math.Atan2(-before.z, before.x)) * 180.0 / Math.PI;
		Assert.InRange(turned, 9.9, 10.1);
		Assert.All(alphas, alpha => Assert.InRange(alpha, 0.5f, 1f));
		Assert.True(alphas.Max() > 0.95f && alphas.Min() < 0.55f);
	}
}
