using System.Collections.Generic;

/// <summary>
/// Ids of the outside services: the leaderboards and achievements the game reports, their Game
/// Center names, and the Flurry key. The values are placeholders; no real service is reached.
/// </summary>
public class PluginsConfiguration
{
	/// <summary>
	/// The boards scores go to: none (a season without a board, like the tutorial), the total score
	/// of all seasons, and one board per season.
	/// </summary>
	public enum Leaderboards
	{
		none,
		totalScore,
		season1,
		season2,
		season3,
		season4,
		season5,
		season6,
		season7
	}

	/// <summary>
	/// One entry per AchievementsManager entry, with the same name.
	/// </summary>
	public enum Achievements
	{
		Drift45,
		Drift60,
		Drift90,
		Drift120,
		DriftAddicted,
		FinishTutorial,
		GarageVisited,
		ShopVisited,
		GetOneStar,
		GetTwoStars,
		GetThreeStars,
		NewCar,
		Truck,
		Selfie,
		Social,
		ShareScore,
		Unlock2ndSeason
	}

	public static string flurryAndroidId = "FLURRY_ANDROID_KEY";

	/// <summary>
	/// Game Center ids of the boards; none has no board, so it has no id.
	/// </summary>
	public static IDictionary<Leaderboards, string> gameCenterLeaderboards = new Dictionary<Leaderboards, string>
	{
		{ Leaderboards.totalScore, "leaderboard.total_score" },
		{ Leaderboards.season1, "leaderboard.season1" },
		{ Leaderboards.season2, "leaderboard.season2" },
		{ Leaderboards.season3, "leaderboard.season3" },
		{ Leaderboards.season4, "leaderboard.season4" },
		{ Leaderboards.season5, "leaderboard.season5" },
		{ Leaderboards.season6, "leaderboard.season6" },
		{ Leaderboards.season7, "leaderboard.season7" }
	};
}
