using System;
using UnityEngine;
using Ads;

/// <summary>
/// The rewarded videos, from the network's V4VC (video for virtual currency) zone.
/// </summary>
public class VideoAdsController
{
	private static ADCVideoZone rewardedZone = new ADCVideoZone("rewarded_video", ADCVideoZoneType.V4VC);

	public static bool IsAnyVideoAvailable
	{
		get { return RewardedVideoAds.IsAvailable(rewardedZone.zoneId); }
	}

	/// <summary>
	/// onFinished(true) when the video was watched to the end, so the reward is due; false when none
	/// was available or it was cut short.
	/// </summary>
	public static void PlayRewardedVideo(Action<bool> onFinished)
	{
		if (!IsAnyVideoAvailable)
		{
			if (onFinished != null)
			{
				onFinished(false);
			}
			return;
		}
		RewardedVideoAds.Play(rewardedZone.zoneId, onFinished);
	}
}
