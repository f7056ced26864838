using UnityEngine;
using GooglePlayGames;

/// <summary>
/// The game's side of Google Play games services (the same shape as GameCenterController): world
/// scores of the boards, score submission, achievements and the service's own screens. A board is
/// known to the service by its PluginsConfiguration.Leaderboards name.
/// </summary>
public class GooglePlayServicesController : SingletonBehaviour<GooglePlayServicesController>
{
	public bool showDebug;

	/// <summary>
	/// The world score of the board as text; "N/A" for none and for a board without scores.
	/// </summary>
	public string this[PluginsConfiguration.Leaderboards leaderboard] {
		get {
			long score;
			if (leaderboard == PluginsConfiguration.Leaderboards.none || !PlayGamesService.TryGetTopScore(leaderboard.ToString(), out score))
			{
				return "N/A";
			}
			return score.ToString();
		}
	}

	/// <summary>
	/// Seasons without a board (none) submit nothing.
	/// </summary>
	public void SaveLeadboard(PluginsConfiguration.Leaderboards leaderboard, int score)
	{
		if (leaderboard == PluginsConfiguration.Leaderboards.none)
		{
			return;
		}
		if (showDebug)
		{
			Debug.Log("Saving " + score + " to " + leaderboard);
		}
		PlayGamesService.SubmitScore(leaderboard.ToString(), score);
	}

	public void ShowLeaderboards()
	{
		PlayGamesService.ShowLeaderboardsUI();
	}

	public void UnlockAchievement(PluginsConfiguration.Achievements achievement)
	{
		PlayGamesService.UnlockAchievement(achievement.ToString());
	}

	public void ShowAchievements()
	{
		PlayGamesService.ShowAchievementsUI();
	}
}
