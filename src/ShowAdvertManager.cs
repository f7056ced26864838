using System;
using UnityEngine;
using Ads;

/// <summary>
/// The interstitial adverts: after the summary on the configured rounds, and on the way back to the
/// main menu when GameplayManager left one pending. A paid user sees none.
/// </summary>
public class ShowAdvertManager
{
	/// <summary>
	/// A main-menu interstitial is due and was not shown yet.
	/// </summary>
	public static bool showInterestitalInMainMenuNotConsumed = false;

	/// <summary>
	/// Steps the main-menu cycle by one each time it fell on a summary advert (GameplayManager).
	/// </summary>
	public static int resync = 0;

	/// <summary>
	/// Interstitials watched and not yet acknowledged; ShowIfInterestitialWasWatched uses one up
	/// per showing.
	/// </summary>
	public static int SomeInterestitialWasWatched = 0;

	/// <summary>
	/// Called after each interstitial that was watched.
	/// </summary>
	public static Action SomeInterestitialWasWatchedAction;

	/// <summary>
	/// mainMenu: the main-menu interstitial, which uses up the pending flag.
	/// </summary>
	public static void ShowInterestitial(bool mainMenu)
	{
		if (mainMenu)
		{
			showInterestitalInMainMenuNotConsumed = false;
		}
		if (GameSettings.IS_PAID_USER)
		{
			return;
		}
		InterstitialAds.Show(mainMenu ? "main_menu" : "summary", OnInterstitialFinished);
	}

	private static void OnInterstitialFinished(bool watched)
	{
		if (!watched)
		{
			return;
		}
		SomeInterestitialWasWatched++;
		if (SomeInterestitialWasWatchedAction != null)
		{
			SomeInterestitialWasWatchedAction();
		}
	}
}
