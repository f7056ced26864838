using UnityEngine;

/// <summary>
/// A video offer button (FreeCash or FreeBulletTime of SalesAndPromoPopUps): a touch plays a
/// rewarded video, and a video watched to the end pays its reward, counts for
/// ExtraBonusesForVideo and hides the offer. The free cash is the first, second or a later amount
/// by NumberOfCashWatched; the bullet-time video fills the stock.
/// </summary>
public class WatchVideo : MenuButton
{
	public enum VideoReward
	{
		FreeCash,
		FreeBulletTime
	}

	public VideoReward reward;

	/// <summary>
	/// Hidden once the reward is paid; this object when unset.
	/// </summary>
	public GameObject offer;

	/// <summary>
	/// Free-cash videos watched, kept between starts.
	/// </summary>
	public static int NumberOfCashWatched
	{
		get { return PlayerPrefs.GetInt("nof_cash_videos", 0); }
		set { PlayerPrefs.SetInt("nof_cash_videos", value); }
	}

	/// <summary>
	/// Rounds counted by SalesAndPromoPopUps while the free cash is used up, kept between starts.
	/// </summary>
	public static int NumberOfVideoCashCounter
	{
		get { return PlayerPrefs.GetInt("nof_video_cash_counter", 0); }
		set { PlayerPrefs.SetInt("nof_video_cash_counter", value); }
	}

	/// <summary>
	/// The amount SalesAndPromoPopUps shows on the offer.
	/// </summary>
	private static int FreeCashAmount
	{
		get
		{
			int amount;
			if (NumberOfCashWatched == 0)
				amount = ResourcesData.firstFreeCashAmount.value;
			else if (NumberOfCashWatched == 1)
				amount = ResourcesData.secondFreeCashAmount.value;
			else
				amount = ResourcesData.thirdFreeCashAmount.value;
			return amount * ResourcesData.driftTrucksExtraCashX.value;
		}
	}

	public override void OnTouch()
	{
		VideoAdsController.PlayRewardedVideo(OnVideoFinished);
	}

	private void OnVideoFinished(bool watched)
	{
		if (!watched)
		{
			return;
		}

		if (reward == VideoReward.FreeCash)
		{
			Score.cash += FreeCashAmount;
			NumberOfCashWatched++;
			// SalesAndPromoPopUps brings the offer back after some rounds.
			PlayerPrefsX.SetBool("videoCashConsumed", true);
		}
		else
		{
			TimeControler.RefillTimeShift();
		}

		ExtraBonusesForVideo bonuses = SingletonBehaviour<ExtraBonusesForVideo>.Instance;
		if (bonuses != null)
		{
			bonuses.VideoWatched();
		}

		if (offer != null)
			offer.SetActive(false);
		else
			gameObject.SetActive(false);
	}
}
