/*
 * Keeps scores in `PlayerPrefs` and turns them into stars and cash. `OldLeaderboards` reads legacy
 * per-season totals once, but only when the player is judged to have played before. `LeaderBoards`
 * reads a level's best score under a key built from `Level.PlayerPreffsString`, and counts the
 * star thresholds a score meets. After a run, `SaveNewScore` stores a new record, pays cash and
 * submits scores to Facebook and Google Play unless a persistent flag blocks it.
 */
using UnityEngine;
using System.Collections.Generic;

public class OldLeaderboards
{
	public static Dictionary<int,int> TotalScoresForSeasons = new Dictionary<int, int>();
	public static Dictionary<int,List<int>> TotalScoresForAllLevels = new Dictionary<int, List<int>>();
	public static int TotalScore = 0;
	static bool _haveOldScores = false;
	public static bool haveOldScores
	{
		get
		{
			return _haveOldScores;
		}
	}
	/// <summary>
	/// The first call decides from the session count and stores the answer, so later calls reuse
	/// that first decision even as sessions grow.
	/// </summary>
	public static void Inicialize()
	{

		if (PlayerPrefs.HasKey("have_old_scores_checked"))
		{
			_haveOldScores = PlayerPrefsX.GetBool("have_old_scores_checked");
		}
		else
		{
			if (GameSettings.NUMBER_OF_SESSIONS > 1)
			{
				_haveOldScores = true;
				PlayerPrefsX.SetBool("have_old_scores_checked", true);
			}
			else
			{
				_haveOldScores = false;
				PlayerPrefsX.SetBool("have_old_scores_checked",false);
			}
		}


		if (!haveOldScores)
			return;
		
		// The per-season dictionaries keep the results and TotalScore their sum.
		int total = 0;
		// Reads 7 seasons by 4 levels from keys like "leaderboards3.2", with missing keys read as
		// 0. Because `Dictionary.Add` throws on an existing key, this part can only succeed once
		// per app run.
		for (int season = 0; season < 7; season++)
		{
			List<int> scores  = new List<int>();
			int scoreSeason = 0;
			for (int level = 0; level < 4; level++)
			{
				int value = PlayerPrefs.GetInt("leaderboards"+season+"."+level);
				scores.Add(value);
				scoreSeason += value;
			}
			TotalScoresForAllLevels.Add(season, scores);
			TotalScoresForSeasons.Add(season, scoreSeason);
			total += scoreSeason;

		}
		TotalScore = total;

	}
}

public class LeaderBoards : SingletonBehaviour<LeaderBoards>
{

	private int lastErnedCash;
	private int record_bonus;
	private int deal_revenue;

	public int TopScoreForLevel(Level level = null)
	{
		if (level == null)
			level = LevelsManager.CurrentLevel;
		int maxScore = PlayerPrefs.GetInt("leaderboards" + level.PlayerPreffsString, 0);
		return maxScore;

	}
	/// <summary>
	/// Counts how many of the level's three thresholds the score reaches, stopping at the first
	/// miss. With `stars` {1000,3000,6000}, a score of 3500 returns 2. It also fires the
	/// achievement for the count reached, and returns 0 when there is no current level.
	/// </summary>
	public int Stars(int score, Level level = null)
	{

		if (level == null)
			level = LevelsManager.CurrentLevel;
		if (LevelsManager.CurrentLevel == null)
			return 0;
		int i = 0;
		for (; i < 3; i++)
		{
			if (score < level.stars[i])
				break;
		}
		if (i == 1)
			AchievementsManager.GetOneStar.Achieve(false);
		if (i == 2)
			AchievementsManager.GetTwoStars.Achieve(false);
		if (i == 3)
			AchievementsManager.GetThreeStars.Achieve(false);

		return i;
	}
	public int TopScoreStars(Level level = null)
	{
		return Stars(TopScoreForLevel(level), level);
	}
	public int NewStars()
	{
		return Stars((int)GameplayScore.Value, null);
	}
	public int ernedCash
	{
		get
		{
			return lastErnedCash;
		}
	}
	public int dealBonus
	{
		get
		{
			return deal_revenue;
		}
	}
	/// <summary>
	/// Must run while `GameplayScore.Value` still holds the finished run and `CurrentLevel` is the
	/// level just played.
	/// </summary>
	public void SaveNewScore()
	{
		int currentHighScore = TopScoreForLevel();
		int lastCompletionScore = (int)GameplayScore.Value;
		int bonus = 0;
		lastErnedCash = 0;
		record_bonus = 0;
		deal_revenue = 0;

		// Only a new record pays star revenue, and only for thresholds it crosses for the first
		// time. With an old best of 2000, a new score of 6500 and `stars` {1000,3000,6000}, this
		// pays `revenue[1]` plus `revenue[2]`.
		if (lastCompletionScore > currentHighScore)
		{
			PlayerPrefs.SetInt("leaderboards" + LevelsManager.CurrentLevel.PlayerPreffsString, lastCompletionScore);
			for (int i = 0; i < 3; i++) // STARS SCORE
			{
				int star = LevelsManager.CurrentLevel.stars[i];
				if (currentHighScore < star && lastCompletionScore >= star)
				{
					deal_revenue += LevelsManager.CurrentLevel.revenue[i];
				}
			}
		}
		bonus += deal_revenue;
		bonus += record_bonus;
		int totalGameplays = GameSettings.NUMBER_OF_TOTAL_GAMEPLAYS;
		// Score cash is multiplier times score divided by 10, truncated. A multiplier of 1 and a
		// score of 5000 give 500. The second multiplier applies from the 20th total gameplay on.
		if (totalGameplays < 20)
			bonus += (int)(ResourcesData.cashMultiply.value * GameplayScore.Value / 10f);		// SCORE
		else
			bonus += (int)(ResourcesData.cashMultiply2.value * GameplayScore.Value / 10f);		// SCORE

		Score.cash += bonus;
		lastErnedCash = bonus;

		// Once stored as true, the flag blocks every later submission. A first score over 7000
		// blocks only this submission. A score above 7000 and over twice the previous best is both
		// blocked and stored.
		bool somethingWrong = PlayerPrefsX.GetBool("somethingwrong", false);
		if(!somethingWrong)
		{
			if (currentHighScore == 0)
			{
				somethingWrong = lastCompletionScore > 7000;
			}
			else if (lastCompletionScore < 7000)
			{
				somethingWrong = false;
			}
			else if (lastCompletionScore > currentHighScore * 2)
			{
				somethingWrong = true;
				PlayerPrefsX.SetBool("somethingwrong", true);
			}
		}


		if (!somethingWrong)
		{

			FacebookController.Instance.SubmitScore(Score.score);
			GooglePlayServicesController.Instance.SaveLeadboard(LevelsManager.CurrentSeason.leaderboard, LevelsManager.CurrentSeason.TotalScore);
			GooglePlayServicesController.Instance.SaveLeadboard(PluginsConfiguration.Leaderboards.totalScore, Score.score);
		}

		// Set whether or not anything was submitted.
		Score.isDirty = true;
	}
}
