/*
 * Plays levels to their target count of destroyed vessels and checks what follows: the
 * level-complete or review screen, the ad, the stopped time, the unlock and current-level
 * settings, the buttons that leave the screen, the start banner and the review-prompt counter.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Hosting;
using Xunit;

public class LevelCompleteTests : PlayerTest
{
	/// <summary>
	/// Shorter names for the three player preference keys the tests read and set.
	/// </summary>
	static readonly string Unlocked = Constants.PLAYER_PREF_LEVELS_UNLOCKED, Current = Constants.PLAYER_PREF_CURRENT_LEVEL_VALUE, Review = Constants.PLAYER_PREF_APP_REVIEW;

	/// <summary>Plays the level and destroys its target count of vessels, as the missiles report them.</summary>
	static void Complete(int level)
	{
		var game = Play(level);
		for (int i = 0; i < game.TargetNoOfObjectsToDestroy; i++) Find("Broadcaster").SendMessage("ObjectDestroyed");
		Wait(0.6f);
	}

	static bool Shown(string name) { return Find(name) != null; }

	[Fact]
	public void TargetReachedUnlocksNextLevelStopsTheGameAndContinueReturnsToThePicker()
	{
		Load("MainMenu");
		PlayerPrefs.SetInt(Unlocked, 4);
		PlayerPrefs.SetInt(Review, 0);
		Constants.isappreviewed = false;
		var game = Play(4);
		for (int i = 0; i < 3; i++) Find("Broadcaster").SendMessage("ObjectDestroyed");
		Assert.Equal(3, game.NoOfObjectsDestroyed);
		Wait(0.4f);
		Assert.True(Constants.IsLevelCompleted);
		Assert.False(Shown("LevelCompleteLayer"));
		Wait(0.2f);
		Assert.True(Shown("LevelCompleteLayer"));
		Assert.False(Shown("AppReviewLayer"));
		// Beating level 4 with 4 unlocked sets both the unlocked and current values to 5 and
		// raises the review counter from 0 to 1.
		Assert.Equal(new[] { 5, 5, 1 }, new[] { Unlocked, Current, Review }.Select(k => PlayerPrefs.GetInt(k)));
		Assert.All(new[] { "JoyStick", "MoveUp", "MoveDown", "PauseButton", "HelpButton", "ZoomButton", "SwitchWeapon" }, n => Assert.False(Shown(n)));
		// The end-of-gameplay interstitial is shown once and time is stopped; Continue shows the
		// banner ad again, restores time and opens the level picker.
		Assert.Equal(new[] { MoPubAds._interstitialOnGpEndId }, MoPubAds.shown);
		Assert.Equal(0f, Time.timeScale);
		Driver.Tap("ContinueButton");
		Assert.True(MoPubAds.bannerShown);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("LevelSelectionNew", Application.loadedLevelName);

		// Marked reviewed so no prompt can replace the screen while Retry and Home are checked.
		Constants.isappreviewed = true;
		Complete(1);
		Driver.Tap("RetryButton");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.Null(Find("LevelCompleteLayer"));
		Complete(1);
		Driver.Tap("HomeButton");
		Assert.Equal("MainMenuScene", Application.loadedLevelName);

		// With WaitForLevelStart the banner holds still for 2.4 s, then by 3.6 s has risen 6 units
		// and the destroyed count is back to 0.
		game = Play(1);
		game.NoOfObjectsDestroyed = 1;
		var banner = Find("LevelStartBanner").transform;
		float y = banner.position.y;
		game.gameObject.SendMessage("WaitForLevelStart");
		Wait(2.4f);
		Assert.Equal(y, banner.position.y);
		Assert.Equal(1, game.NoOfObjectsDestroyed);
		Wait(1.2f);
		Assert.Equal(y + 6, banner.position.y, 3);
		Assert.Equal(0, game.NoOfObjectsDestroyed);
		game.gameObject.SendMessage("StopAnimationAndStartNewLevel");
		Host.Step(Driver.Frame);
		Assert.Equal("Level2", Application.loadedLevelName);
	}

	[Fact]
	public void TwoTargetsDestroyedInOneFramePastTheCountCompleteTheLevel()
	{
		var game = Play(2);
		// One short of the target, two more reports overshoot the count by one, and the level
		// still completes.
		game.NoOfObjectsDestroyed = game.TargetNoOfObjectsToDestroy - 1;
		for (int i = 0; i < 2; i++) Find("Broadcaster").SendMessage("ObjectDestroyed");
		Wait(0.6f);
		Assert.True(Constants.IsLevelCompleted);
		Assert.True(Shown("LevelCompleteLayer") || Shown("AppReviewLayer"));
	}

	[Fact]
	public void ProgressUnlocksOnlyWhenTheHighestLevelIsBeatenAndWrapsAfter15()
	{
		Constants.isappreviewed = true;
		PlayerPrefs.SetInt(Unlocked, 5);
		// Beating level 3 with 5 unlocked changes nothing, the current value staying 5; beating 5
		// raises both to 6, and beating 15 wraps both to 1.
		Complete(3);
		Assert.Equal(5, PlayerPrefs.GetInt(Unlocked));
		Assert.Equal(5, PlayerPrefs.GetInt(Current));
		Complete(5);
		Assert.Equal(6, PlayerPrefs.GetInt(Unlocked));
		Assert.Equal(6, PlayerPrefs.GetInt(Current));
		PlayerPrefs.SetInt(Unlocked, 15);
		Complete(15);
		Assert.Equal(1, PlayerPrefs.GetInt(Unlocked));
		Assert.Equal(1, PlayerPrefs.GetInt(Current));
	}

	[Fact]
	public void ReviewPromptReplacesEveryThirdCompletionUntilReviewed()
	{
		Constants.isappreviewed = false;
		PlayerPrefs.SetInt(Review, 0);
		// For each button, completions one and two show the usual screen and the third shows the
		// review prompt, after which the counter is 0; the tap closes the prompt and shows the
		// usual screen.
		foreach (var button in new[] { "FeedBackButton", "CloseButton", "ReviewButton" })
		{
			for (int i = 1; i <= 3; i++)
			{
				Complete(1);
				Assert.Equal(i == 3, Shown("AppReviewLayer"));
				Assert.Equal(i < 3, Shown("LevelCompleteLayer"));
			}
			Assert.Equal(0, PlayerPrefs.GetInt(Review));
			Assert.False(Constants.isappreviewed);
			Driver.Tap(button);
			Assert.False(Shown("AppReviewLayer"));
			Assert.True(Shown("LevelCompleteLayer"));
		}
		// Only the review button marks the game reviewed; feedback opens the mail link, review
		// opens the store page, and close opens nothing.
		Assert.True(Constants.isappreviewed);
		Assert.Equal(new[] { "mailto:feedback@example.com?subject=Feedback", "market://details?id=com.example.air.combat.shooting" }, Host.Reported("url"));
		// Once reviewed, three more completions bring no prompt and leave the counter at 0.
		for (int i = 0; i < 3; i++)
		{
			Complete(1);
			Assert.False(Shown("AppReviewLayer"));
			Assert.True(Shown("LevelCompleteLayer"));
		}
		Assert.Equal(0, PlayerPrefs.GetInt(Review));
	}
}
