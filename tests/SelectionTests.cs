using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SelectionTests : SceneTest
{
	static SelectionWidget Widget(string name) { return Get<SelectionWidget>(name); }

	[Fact]
	public void KeyboardStepsThroughStageCharacterAndSongAndStartsTheGame()
	{
		Start("SelectionScene");
		Run("click StageSelectionWidget/RightArrowButton", "click StageSelectionWidget/SelectButton");
		// Four steps from index 0 reach the locked tank at index 4.
		for (int i = 0; i < 4; i++)
			Run("click CharacterSelectionWidget/RightArrowButton");

		// The locked tank: its image and progress show, and nothing moves on.
		Assert.True(Active("SelectionScene/TankUnlockedImage"));
		Assert.Equal("Current total points: 0", Get<TextMeshProUGUI>("SelectionScene/TankUnlockProgressText").text);
		Assert.False(Active("CharacterSelectionWidget/SelectButton"));
		// On the locked tank, submit does not move on and the arrows stay active.
		Run("press SubmitSelection");
		Assert.True(Active("CharacterSelectionWidget/RightArrowButton"));

		// One more step wraps from 4 back to 0.
		Run("click CharacterSelectionWidget/RightArrowButton");
		Assert.Equal(0, Widget("CharacterSelectionWidget").CurrentImageIndex);
		Run("click CharacterSelectionWidget/SelectButton");
		Assert.Contains("SnippetSongOne", Fabric.EventManager.Instance.Playing);

		// Songs past SongSnippets.Count have no preview but still stop the last one.
		Run("click BandSelectionWidget/RightArrowButton", "click BandSelectionWidget/RightArrowButton");
		Assert.DoesNotContain("SnippetSongTwo", Fabric.EventManager.Instance.Playing);
		Assert.Empty(Fabric.EventManager.Instance.Switches);
		// SnippetSongTwo was posted once while index 1 showed, and not again.
		Assert.Equal(1, CountPosted("SnippetSongTwo PlaySound"));

		Run("click BandSelectionWidget/SelectButton");
		Assert.False(GameManager.Instance.SelectedShuffleOfDeath);
		// Back reopens the song step, where index 3 sets the shuffle of death and index 2 does
		// not.
		Run("click SelectionScene/BackButton", "click BandSelectionWidget/RightArrowButton", "click BandSelectionWidget/SelectButton");
		Assert.True(GameManager.Instance.SelectedShuffleOfDeath);

		// The 2 s wait lets the scene change finish.
		Run("click SelectionScene/ReadyToDieButton", "wait 2");
		Assert.True(Exists("Player"));
		Assert.Equal(new[] { 1, 0, 3 }, new[] { GameManager.Instance.SelectedStageIndex, GameManager.Instance.SelectedPlayerCharacterIndex, GameManager.Instance.SelectedSongIndex });
	}

	[Fact]
	public void StageBackButtonReturnsToTheMainMenu()
	{
		Start("SelectionScene");

		Run("click StageSelectionWidget/BackButton", "wait 2");

		Assert.True(Exists("MainMenuScene"));
	}

	[Fact]
	public void TankCanBeChosenWithEnoughPoints()
	{
		Start("SelectionScene", allTimeScore: 1500000);

		// Left from character 0 wraps to the tank at 4, and 1,500,000 points is past the million
		// needed.
		Run("click StageSelectionWidget/SelectButton", "click CharacterSelectionWidget/LeftArrowButton");

		Assert.Equal("Current total points: 1,500,000", Get<TextMeshProUGUI>("SelectionScene/TankUnlockProgressText").text);
		Assert.False(Active("SelectionScene/TankUnlockedImage"));
		Run("click CharacterSelectionWidget/SelectButton");
		Assert.True(Active("BandSelectionWidget/SelectButton"));
	}

	[Fact]
	public void GamepadDrivesTheStepsForwardAndBackAndTintsTheLockedTankWhileHeld()
	{
		Start("SelectionScene", gamepad: true);
		// With a gamepad the select buttons stay hidden.
		Assert.False(Active("StageSelectionWidget/SelectButton"));

		// Right sets stage 1, submit confirms it, and left wraps the character from 0 to 4.
		Run("press RightArrow", "press SubmitSelection", "press LeftArrow");
		Assert.Equal(1, Widget("StageSelectionWidget").CurrentImageIndex);
		Assert.Equal(4, Widget("CharacterSelectionWidget").CurrentImageIndex);

		var tank = Get<Image>("CharacterSelectionWidget/ContentImage");
		// Holding submit on the locked tank tints it red, while release restores white and does
		// not move on.
		Run("hold SubmitSelection");
		Assert.Equal(new Color(158f / 255f, 0f, 0f, 1f), tank.color);
		Run("release SubmitSelection");
		Assert.Equal(Color.white, tank.color);
		Assert.True(Active("StageSelectionWidget/Overlay"));

		// The first cancel reopens the stage step in the selection map, the second returns to the
		// menu map, and each plays the back sound.
		Run("press CancelSelection");
		Assert.False(Active("StageSelectionWidget/Overlay"));
		Assert.Equal(new[] { "SelectionScreen" }, EnabledMaps);
		Run("press CancelSelection");
		Assert.Equal(new[] { "Menu" }, EnabledMaps);
		Assert.Equal(2, CountPosted("BackButtonPress PlaySound"));
	}

	[Fact]
	public void GamepadArrowsOnTheFinalConfirmStepChangeNothing()
	{
		Start("SelectionScene", gamepad: true);
		// Three submits take the default stage, character and song.
		Run("press SubmitSelection", "press SubmitSelection", "press SubmitSelection");
		Assert.True(Active("SelectionScene/ReadyToDieImageOn"));

		Run("press RightArrow", "press LeftArrow");

		Assert.Equal(0, Widget("BandSelectionWidget").CurrentImageIndex);
		Run("press SubmitSelection", "wait 2");
		Assert.True(Exists("Player"));
	}
}
