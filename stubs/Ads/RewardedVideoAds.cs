// Stands in for the rewarded video network (AdColony, its zones in ADCVideoZone) behind VideoAdsController; a plain stand-in, no real service here: a video is always available, "plays" at once and reports that it was watched to the end.
using System;
using UnityEngine;

namespace Ads
{
    public static class RewardedVideoAds
    {
        public static bool IsAvailable(string zoneId)
        {
            return true;
        }

        /// <summary>
        /// Plays the zone's video; onFinished(true) means it was watched to the end.
        /// </summary>
        public static void Play(string zoneId, Action<bool> onFinished)
        {
            Debug.Log("Ads: rewarded video of zone " + zoneId + " played");
            if (onFinished != null)
            {
                onFinished(true);
            }
        }
    }
}
