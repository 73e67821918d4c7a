// Stand-in for the game's third-party service plugins: MoPub ads, the in-app billing plugin, Google Analytics v4 and the publisher's AGameUtils links. Each reports what it is asked through Host.Report; billing always answers unpaid.
using UnityEngine;
using UnityEngine.Hosting;
using System;

public enum MoPubAdPosition { BOTTOM_CENTER }

/// <summary>Ad service: keeps banner and interstitial state that the host and tests can read.</summary>
public static class MoPubAds
{
	public static string _RemoveAdPrefs = "remove_ads";
	public static string _bannerAdUnitId = "banner-unit";
	public static string _interstitialOnStartId = "interstitial-start";
	public static string _interstitialOnGpEndId = "interstitial-gameplay-end";

	public static bool bannerCreated, bannerShown;
	public static readonly System.Collections.Generic.List<string> loaded = new System.Collections.Generic.List<string>();
	public static readonly System.Collections.Generic.List<string> shown = new System.Collections.Generic.List<string>();

	public static void initBanner(string adUnitId, MoPubAdPosition position)
	{
		bannerCreated = true;
		Host.Report("ad", "banner " + adUnitId + " created at " + position);
	}

	public static void showBanner()
	{
		if (bannerCreated) { bannerShown = true; Host.Report("ad", "banner shown"); }
		else Host.Report("ad", "banner not shown: none created");
	}

	public static void hideBanner()
	{
		if (bannerCreated) { bannerShown = false; Host.Report("ad", "banner hidden"); }
		else Host.Report("ad", "banner not hidden: none created");
	}

	public static void destroyBanner()
	{
		bannerCreated = bannerShown = false;
		Host.Report("ad", "banner destroyed");
	}

	public static void loadAd(string adUnitId)
	{
		if (!loaded.Contains(adUnitId)) loaded.Add(adUnitId);
		Host.Report("ad", "interstitial " + adUnitId + " loaded");
	}

	public static void showAd(string adUnitId)
	{
		if (loaded.Contains(adUnitId)) { shown.Add(adUnitId); Host.Report("ad", "interstitial " + adUnitId + " shown"); }
		else Host.Report("ad", "interstitial " + adUnitId + " not ready");
	}

	/// <summary>Clears all state; the host calls it between test runs.</summary>
	public static void Reset()
	{
		bannerCreated = bannerShown = false;
		loaded.Clear();
		shown.Clear();
	}
}

/// <summary>Billing: every purchase and restore answers unpaid; nothing here raises the success event.</summary>
public static class IAPPlugin
{
#pragma warning disable 67
	public static event Action<string> onPurchaseSuccessfullEvent;
#pragma warning restore 67

	public static void BuyProduct(string productId)
	{
		Host.Report("store", "buy " + productId);
		Host.Report("store", productId + " not purchased");
	}

	public static void RestorePurchases()
	{
		Host.Report("store", "restore purchases");
		Host.Report("store", "nothing restored");
	}
}

/// <summary>Analytics: one shared instance that reports each logged screen.</summary>
public class GoogleAnalyticsV4
{
	static GoogleAnalyticsV4 instance;
	public static GoogleAnalyticsV4 getInstance() { return instance ?? (instance = new GoogleAnalyticsV4()); }
	public void LogScreen(string title) { Host.Report("analytics", title); }
}

/// <summary>Publisher links: rate, more apps and feedback mail, opened with neutral addresses.</summary>
public static class AGameUtils
{
	public static void rateUsLink() { Application.OpenURL("market://details?id=com.example.air.combat.shooting"); }
	public static void moreAppsLink() { Application.OpenURL("market://search?q=pub:com.example"); }
	public static void SendFeedbackMail() { Application.OpenURL("mailto:feedback@example.com?subject=Feedback"); }
}
