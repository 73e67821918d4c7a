/*
 * Loads GamePlay at a given level and checks the mission briefing shown before the first tap. It
 * also checks that Start mission hands over the controls and Help takes them back, and how the
 * on-screen countdown rounds and ends.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Hosting;
using Xunit;

/// <summary>Mission start, objective and help, and the countdown.</summary>
public class MissionStartTests : PlayerTest
{
	static readonly string[] Controls = { "JoyStick", "MoveUp", "MoveDown", "PauseButton", "HelpButton" };

	[Fact]
	public void LevelShowsItsObjectiveAndStartMissionHandsOverTheControls()
	{
		Load("MainMenu");
		// Only reports made after this point, during the GamePlay load, are checked below.
		int before = Host.Reports.Count;
		Load("GamePlay", 3);
		// Level 3 asks for 3 destroyed objects in 540 seconds, so only the third objective is
		// shown.
		Assert.Equal(3, Find("GameController").GetComponent<GameController>().TargetNoOfObjectsToDestroy);
		Assert.Equal(540f, Constants.TimeForWave);
		Assert.NotNull(Find("ObjectiveText3"));
		Assert.NotNull(Find("Objective3"));
		Assert.Null(Find("ObjectiveText2"));
		Assert.Null(Find("Objective2"));
		Assert.All(Controls.Append("FireButton"), n => Assert.Null(Find(n)));
		Assert.False(MoPubAds.bannerShown);
		var reports = Host.Reports.Skip(before).Select(r => r.ToString()).ToList();
		Assert.Contains("ad: interstitial " + MoPubAds._interstitialOnGpEndId + " loaded", reports);
		Assert.Contains("analytics: Gameplay", reports);

		Driver.Tap("StartMissionButton");
		Assert.Null(Find("ObjectiveLayer"));
		Assert.All(Controls, n => Assert.NotNull(Find(n)));
		Assert.False(Constants.isGameSlow);

		Driver.Tap("HelpButton");
		Assert.NotNull(Find("ObjectiveLayer"));
		Assert.NotNull(Find("HelpScreen"));
		Assert.NotNull(Find("ObjectiveText3"));
		Assert.All(Controls, n => Assert.Null(Find(n)));
		Assert.True(Constants.ishelpon && Constants.isGameSlow);
	}

	[Fact]
	public void CountdownShowsWholeSecondsOnlyInLivePlayAndEndsTheGameAtHalfASecond()
	{
		Load("GamePlay", 1);
		var text = Find("TimerText").GetComponent<TextMesh>();
		Wait(1);
		Assert.Equal("300", text.text);
		Driver.Tap("StartMissionButton");
		Wait(1.5f);
		// 300 minus 1.5 seconds is 298.5, shown as 298, so the text drops the fraction.
		Assert.Equal("298", text.text);
		Driver.Tap("HelpButton");
		Wait(1);
		Assert.Equal("298", text.text);
		Driver.Tap("StartMissionButton");
		// With 1.5 seconds left, 0.9 seconds later 0.6 remain and the text reads 0 but the game
		// goes on. After 0.2 more, 0.4 remain and the game is over.
		Constants.TimeForWave = 1.5f;
		Wait(0.9f);
		Assert.Equal("0", text.text);
		Assert.False(Constants.isGameOver);
		Wait(0.2f);
		Assert.True(Constants.isGameOver);
	}
}
