// Stands in for the interstitial ad network (Chartboost) behind ShowAdvertManager; a plain stand-in, no real service here: an ad "plays" at once and reports that it finished.
using System;
using UnityEngine;

namespace Ads
{
    public static class InterstitialAds
    {
        /// <summary>
        /// Shows an interstitial at the named place in the game; onFinished(true) follows at once.
        /// </summary>
        public static void Show(string location, Action<bool> onFinished)
        {
            Debug.Log("Ads: interstitial at " + location + " played");
            if (onFinished != null)
            {
                onFinished(true);
            }
        }
    }
}
