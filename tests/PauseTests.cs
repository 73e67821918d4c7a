/*
 * Plays a level and drives the pause menu and the game-over screen. It checks the time scale, the
 * Constants flags, which controls exist, how many interstitials were shown, and which scene each
 * button or controller message loads.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Hosting;
using Xunit;

/// <summary>Pause and game over.</summary>
public class PauseTests : PlayerTest
{
	static readonly string[] Controls = { "JoyStick", "MoveUp", "MoveDown", "PauseButton", "HelpButton", "ZoomButton", "SwitchWeapon" };

	/// <summary>
	/// Counts loads of a scene from the host's scene reports.
	/// </summary>
	static int Loads(string scene) { return Host.Reported("scene").Count(s => s == scene); }

	[Fact]
	public void PauseStopsTimeAndResumeRetryHomeLeaveIt()
	{
		Play(2);
		Driver.Tap("PauseButton");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Constants.isGamePaused);
		Assert.NotNull(Find("PauseLayer"));
		Assert.All(Controls, n => Assert.Null(Find(n)));
		// The countdown does not move while paused.
		float left = Constants.TimeForWave;
		Wait(1);
		Assert.Equal(left, Constants.TimeForWave);

		Driver.Tap("ResumeButton");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Constants.isGamePaused);
		Assert.Null(Find("PauseLayer"));
		Assert.All(new[] { "JoyStick", "PauseButton", "HelpButton", "ZoomButton" }, n => Assert.NotNull(Find(n)));
		// Outside zoom, resume brings back these four controls but no FireButton.
		Assert.Null(Find("FireButton"));

		Driver.Key(KeyCode.Escape);
		Assert.NotNull(Find("PauseLayer"));
		Assert.Equal(0f, Time.timeScale);
		Driver.Tap("RetryButton");
		// There are two GamePlay loads, one from Play and one from Retry, and Retry also shows the
		// gameplay-end interstitial.
		Assert.Equal(2, Loads("GamePlay"));
		Assert.Equal(new[] { MoPubAds._interstitialOnGpEndId }, MoPubAds.shown);
		Play(2);
		Driver.Tap("PauseButton");
		Driver.Tap("HomeButton");
		Assert.Equal(2, MoPubAds.shown.Count);
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void PauseIsRefusedAfterGameOverOrCompletion()
	{
		for (int ending = 0; ending < 2; ending++)
		{
			// Round 0 ends the game by health and round 1 by reaching the destroy target. One
			// frame lets the controller see the ending, after which Pause and Escape change
			// nothing.
			var game = Play(1);
			if (ending == 0) Constants.playerHealth = 0;
			else game.NoOfObjectsDestroyed = game.TargetNoOfObjectsToDestroy;
			Host.Step(Driver.Frame);
			Assert.True(ending == 0 ? Constants.isGameOver : Constants.IsLevelCompleted);
			Driver.Tap("PauseButton");
			Driver.Key(KeyCode.Escape);
			Assert.Equal(1f, Time.timeScale);
			Assert.False(Constants.isGamePaused);
			Assert.Null(Find("PauseLayer"));
			Assert.All(new[] { "PauseButton", "ZoomButton" }, n => Assert.NotNull(Find(n)));
		}
	}

	[Fact]
	public void GameOverShowsAfterOneSecondAndItsButtonsLeave()
	{
		Load("MainMenu");
		Play(1);
		Constants.playerHealth = 0;
		// At 0.9 seconds the game is over, but the layer is not up and time still runs. By 1.1
		// seconds the layer is up and time stops.
		Wait(0.9f);
		Assert.True(Constants.isGameOver);
		Assert.Null(Find("GameOverLayer"));
		Assert.Equal(1f, Time.timeScale);
		Wait(0.2f);
		Assert.NotNull(Find("GameOverLayer"));
		Assert.Equal(0f, Time.timeScale);
		Assert.All(Controls.Append("FireButton"), n => Assert.Null(Find(n)));
		Assert.Equal(new[] { MoPubAds._interstitialOnGpEndId }, MoPubAds.shown);
		Assert.True(MoPubAds.bannerShown);

		Driver.Tap("RetryButton");
		Assert.Equal(2, Loads("GamePlay"));
		Assert.Equal(2, MoPubAds.shown.Count);
		Play(1);
		Constants.playerHealth = 0;
		Wait(1.1f);
		Driver.Tap("HomeButton");
		Assert.Equal(4, MoPubAds.shown.Count); // game over, then home
		Assert.Equal("MainMenuScene", Application.loadedLevelName);

		foreach (var order in new[] { "GameOverReload:SelectLevel", "GameReload:Level1", "GoToMainMenu:MainMenuScene" })
		{
			var parts = order.Split(':');
			Load("GamePlay");
			// Each controller message is sent by name, and the scene it loads is compared with the
			// name after the colon.
			Find("GameController").SendMessage(parts[0]);
			Host.Step(Driver.Frame);
			Assert.Equal(parts[1], Application.loadedLevelName);
		}
		Assert.Equal(5, MoPubAds.shown.Count); // GameReload's interstitial
	}
}
