using UnityEngine;

/// <summary>
/// Store and preference names for the remove-ads purchase. The preference tag is the same key
/// that every ad check reads, so once the purchase is saved the remove-ads tap asks no more.
/// </summary>
public class GameConstants
{
	public static string remove_Ads_Preference_Tag = MoPubAds._RemoveAdPrefs;

	/// <summary>
	/// Product id of the remove-ads purchase, asked of the store and matched on success.
	/// </summary>
	public static string string_Tag_For_InApp_Remove_Ads_Preference = "remove_ads";
}
