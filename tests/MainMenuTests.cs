/*
 * Loads the main menu over seeded state and checks what its start resets, which ads it requests,
 * how the background traffic moves, and where each button or the Escape key leads. A second test
 * drives remove-ads and restore through the store reports and the private purchase-success
 * callback.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Hosting;
using Xunit;

/// <summary>The main menu, and remove ads and restore.</summary>
public class MainMenuTests : PlayerTest
{
	/// <summary>
	/// Returns -1 for a missing key, so an unwritten preference never reads as 0 or 1.
	/// </summary>
	static int Pref(string key) { return PlayerPrefs.GetInt(key, -1); }

	[Fact]
	public void MenuStartResetsStateShowsAdsAndRoutesEachButton()
	{
		// These are stale values from an earlier game: the menu must reset the current level to 1
		// but keep the 9 unlocked levels.
		PlayerPrefs.SetInt(Constants.PLAYER_PREF_CURRENT_LEVEL_VALUE, 7);
		PlayerPrefs.SetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED, 9);
		Time.timeScale = 0;
		Constants.isGamePaused = Constants.isGameOver = Constants.IsLevelCompleted = true;
		Load("MainMenu");
		Assert.Equal(1, Pref(Constants.PLAYER_PREF_CURRENT_LEVEL_VALUE));
		Assert.Equal(9, Pref(Constants.PLAYER_PREF_LEVELS_UNLOCKED));
		Assert.Equal(0, Pref(Constants.PLAYER_PREF_APP_REVIEW));
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Constants.isGamePaused || Constants.isGameOver || Constants.IsLevelCompleted);
		Assert.Equal(new[] { "Main Menu" }, Host.Reported("analytics"));
		Assert.True(MoPubAds.bannerShown);
		Assert.Equal(new[] { MoPubAds._interstitialOnStartId, MoPubAds._interstitialOnGpEndId }, MoPubAds.loaded);

		// After one second the submarine has moved 30 units along its own forward, and each
		// vehicle clone has moved 4.8, checked to one decimal place.
		var movers = new[] { "MenuSubmarine", "Car(Clone)", "Bus(Clone)", "Truck(Clone)", "Jeep(Clone)" }.Select(n => Find(n).transform).ToList();
		var before = movers.Select(t => t.position).ToList();
		Wait(1);
		for (int i = 0; i < movers.Count; i++)
			Assert.Equal(i == 0 ? 30f : 4.8f, Vector3.Dot(movers[i].position - before[i], movers[i].forward), 1);

		Driver.Tap("MoreApps");
		Assert.Equal(new[] { "market://search?q=pub:com.example" }, Host.Reported("url"));
		Assert.Equal("MoreApps", Find("MoreApps").GetComponent<SpriteRenderer>().sprite.name);
		// Escape opens the exit dialog and shows the start interstitial once.
		Driver.Key(KeyCode.Escape);
		Assert.NotNull(Find("ExitDialog"));
		Assert.Equal(new[] { MoPubAds._interstitialOnStartId }, MoPubAds.shown);
		Driver.Tap("NoButton");
		Assert.Null(Find("ExitDialog"));
		Driver.Key(KeyCode.Escape);
		Driver.Tap("YesButton");
		Assert.True(Host.QuitRequested);

		var play = Find("PlayButton").GetComponent<SpriteRenderer>();
		Driver.Tap("PlayButton");
		Assert.Equal("PlayButtonPressed", play.sprite.name);
		Assert.Equal(3, MoPubAds.shown.Count);
		// Four clicks, matching the four button taps: MoreApps, No, Yes and Play.
		Assert.Equal(Enumerable.Repeat("ButtonClick", 4), Host.Reported("sound"));
		Assert.Equal("LevelSelectionNew", Application.loadedLevelName);
	}

	[Fact]
	public void RemoveAdsAsksTheStoreAndOnlyAPaidAnswerEndsAds()
	{
		Load("MainMenu");
		Driver.Tap("RemoveAds");
		Driver.Tap("Restore");
		// An unpaid purchase and an empty restore leave the banner up and the remove-ads
		// preference unset.
		Assert.Equal(new[] { "buy remove_ads", "remove_ads not purchased", "restore purchases", "nothing restored" }, Host.Reported("store"));
		Assert.True(MoPubAds.bannerShown);
		Assert.NotEqual(1, Pref(MoPubAds._RemoveAdPrefs));

		var button = Find("RemoveAds");
		// The private static success callback is read by reflection and invoked with the
		// remove-ads tag, as a completed purchase would invoke it.
		var paid = (Action<string>)typeof(IAPPlugin).GetField("onPurchaseSuccessfullEvent", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		paid(GameConstants.string_Tag_For_InApp_Remove_Ads_Preference);
		Assert.False(MoPubAds.bannerCreated || MoPubAds.bannerShown);
		Assert.Contains("banner destroyed", Host.Reported("ad"));
		Assert.Equal(1, Pref(MoPubAds._RemoveAdPrefs));
		Assert.False(button.activeSelf);
		button.SetActive(true); // even shown again, a tap asks the store no more
		Driver.Tap("RemoveAds");
		Assert.Equal(4, Host.Reported("store").Count);

		// On a fresh menu the stored preference alone keeps ads off: Escape adds no ad report, no
		// banner shows, and the RemoveAds button is not found.
		int ads = Host.Reported("ad").Count;
		Load("MainMenu");
		Driver.Key(KeyCode.Escape);
		Assert.Equal(ads, Host.Reported("ad").Count);
		Assert.False(MoPubAds.bannerShown);
		Assert.Null(Find("RemoveAds"));
	}
}
