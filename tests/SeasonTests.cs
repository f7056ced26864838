/*
 * Season selection and unlocking are tested by writing a PlayerPrefs file into a fresh folder,
 * starting the game process there with Play.In, and checking that given pieces of its printed
 * output come in order. Runs that share a folder see each other's saved progress, which the tests
 * use to check that an unlock survives a second start. The nested Qualification class instead
 * builds a small scene of four seasons in this process and raises the score of one level to check
 * the qualification flag of the season after it.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The level select, free ride and the seasons' unlock, played by a returning player
/// whose earlier progress is in the PlayerPrefs file (best scores, rounds played, cash).</summary>
public class SeasonTests
{
	/// <summary>
	/// Expected verbatim ahead of the requirement in each season unlock text, so the assertions
	/// build the whole line from it.
	/// </summary>
	const string Quad = "<quad material=1 size=110 x=0.25 y=0.25 width=0.25 height=0.25 />";

	/// <summary>
	/// Takes key and value pairs and writes each as an integer line of the tab-separated game.prefs
	/// file, after one fixed string entry; an odd count of arguments throws when reading prefs[i +
	/// 1].
	/// </summary>
	static string Folder(params string[] prefs)
	{
		var folder = Play.NewFolder();
		var lines = new List<string> { "s\tpervss\t11" };
		for (int i = 0; i < prefs.Length; i += 2) lines.Add("i\t" + prefs[i] + "\t" + prefs[i + 1]);
		File.WriteAllLines(Path.Combine(folder, "game.prefs"), lines);
		return folder;
	}

	/// <summary>Each part appears, in this order.</summary>
	static void InOrder(string output, params string[] parts)
	{
		// Each search starts where the previous part ended, so parts must appear in the given
		// order without overlapping: for "B", "A" against "A B", the search for "A" starts past
		// "B" and fails.
		int at = 0;
		foreach (var part in parts)
		{
			int i = output.IndexOf(part, at);
			Assert.True(i >= 0, "missing after " + at + ": " + part + "\n" + output);
			at = i + part.Length;
		}
	}

	[Fact]
	public void LevelSelectShowsSeasonsTilesDealAndWorldScores()
	{
		// The prefs give season1's first level a best of 100; the round started and then exited
		// submits that best, after which the world scores read 100.
		var o = Play.In(Folder("leaderboardsv2.season1.0", "100"), "tap:PlayButton", "screen", "tap:ModeSwapButton", "tap:NextSeasonButton",
			"tap:Level2", "screen", "tap:NextSeasonButton", "screen", "tap:NextSeasonButton", "screen",
			"tap:PreviousSeasonButton", "tap:PreviousSeasonButton", "tap:StartButton", "tap:PauseButton", "tap:ExitButton",
			"tap:SkipButton", "tap:PlayButton", "screen");
		InOrder(o, "SeasonTitle = TUTORIAL – Basics", "ModeSwapButton = ARCADE",
			"SeasonTitle = SEASON 01 – Docks", "SeasonScoreText = 100", "WorldSeasonScore = N/A", "button: FreeRideButton",
			"button: StartButton", "ModeSwapButton = FREE RIDE", "DealScoreNeeded1 = 50", "DealReward1 = + 150", "TileScore = 100",
			"SeasonTitle = SEASON 02 – Airfield", "SeasonUnlockText = TO UNLOCK: " + Quad + "150 from previous season",
			"Locker = LOCKED", "SeasonTitle = SOON MORE LEVELS!", "Wip = SOON",
			"score 100 submitted to season1", "SeasonTitle = SEASON 01 – Docks", "WorldSeasonScore = 100",
			"WorldTotalScore = 100", "DealScoreNeeded1 = 30", "DealRewarded1 = REWARDED", "DealReward3 = + 500");
		// These are the host's reports of an action it could not carry out; their absence shows
		// every scripted tap was taken.
		Assert.DoesNotContain("unknown action", o);
		Assert.DoesNotContain("not on screen", o);
	}

	[Fact]
	public void FreeRideAtItsThresholdHasNoTimerAndNoScore()
	{
		// A total of 3000 is exactly the free ride threshold: after 35 s there is still no ROUND
		// OVER, and exiting submits only the stored 3000.
		var o = Play.In(Folder("leaderboardsv2.season1.0", "3000"), "tap:PlayButton", "tap:NextSeasonButton",
			"tap:FreeRideButton", "screen", "tap:StartButton", "wait:35", "screen", "tap:PauseButton", "tap:ExitButton", "screen");
		InOrder(o, "SeasonScoreText = 3000", "button: StartButton", "Number = 1",
			"button: PauseButton", "GameplayHint", "score 3000 submitted to season1", "DriftPoints = 0");
		Assert.DoesNotContain("total score", o);
		Assert.DoesNotContain("ROUND OVER", o);
		Assert.DoesNotContain("text: DriftScore", o);
		Assert.DoesNotContain("TimeAttackBadge", o);
	}

	[Fact]
	public void FreeRideBelowItsThresholdIsLockedAndItsTilesIgnoreTouches()
	{
		// One point short of 3000 keeps free ride locked, so the later taps on a tile and a mode
		// button start nothing.
		var o = Play.In(Folder("leaderboardsv2.season1.0", "2999"), "tap:PlayButton", "tap:NextSeasonButton",
			"tap:FreeRideButton", "tap:Level2", "tap:DriftBurnerModeButton", "screen");
		InOrder(o, "SeasonUnlockText = TO UNLOCK: " + Quad + "3000 total score", "LevelLockedText = LOCKED",
			"NeededScoreText = <color=#00ffffff>30</color> total score", "Locker = LOCKED");
		Assert.DoesNotContain("button: StartButton", o);
		Assert.DoesNotContain("Number = ", o);
	}

	[Fact]
	public void SeasonBoughtWithCashAfterEnoughRoundsStaysUnlocked()
	{
		// Six rounds played make the purchase available; buying for 5000 out of 6000 leaves the
		// 1000 checked at the end.
		var folder = Folder("leaderboardsv2.season1.0", "100", "nof_gameplays", "6", "cash", "6000");
		var o = Play.In(folder, "tap:PlayButton", "tap:NextSeasonButton", "tap:NextSeasonButton", "screen",
			"tap:UnlockSeasonButton", "screen", "tap:LevelSelectBackButton", "screen");
		InOrder(o, "150 from previous season", "UnlockBuyText = BUY NOW", "UnlockPriceText =  5000",
			"achievement Unlock2ndSeason unlocked", "SeasonTitle = SEASON 02 – Airfield", "button: StartButton",
			"Number = 1", "CashText = CASH: 1000 ");
		// A second start in the same folder must open on season 02, already unlocked from the
		// saved purchase.
		var again = Play.In(folder, "tap:PlayButton", "screen");
		InOrder(again, "SeasonTitle = SEASON 02 – Airfield", "button: StartButton", "Number = 1");
		Assert.DoesNotContain("TO UNLOCK", again);
	}

	[Fact]
	public void PurchaseIsOfferedOnlyAfterEnoughRoundsAndRefusedWithoutCash()
	{
		// Five rounds are one too few, so no unlock button is offered even with enough cash.
		var few = Play.In(Folder("nof_gameplays", "5", "cash", "6000"), "tap:PlayButton", "tap:NextSeasonButton",
			"tap:NextSeasonButton", "screen");
		InOrder(few, "150 from previous season", "WorldSeasonScore");
		Assert.DoesNotContain("UnlockSeasonButton", few);

		// 4999 is one short of the 5000 price: the purchase is refused and the cash is unchanged.
		var poor = Play.In(Folder("nof_gameplays", "6", "cash", "4999"), "tap:PlayButton", "tap:NextSeasonButton",
			"tap:NextSeasonButton", "tap:UnlockSeasonButton", "screen", "tap:NextSeasonButton", "tap:PreviousSeasonButton",
			"tap:LevelSelectBackButton", "screen");
		InOrder(poor, "150 from previous season", "UnlockNeedMoreCashText = NEED MORE CASH", "Locker = LOCKED",
			"CashText = CASH: 4999 ");
		Assert.DoesNotContain("Unlock2ndSeason", poor);
		Assert.DoesNotContain("button: StartButton", poor);
	}

	[Fact]
	public void SeasonUnlocksAtThePointsOfThePreviousSeason()
	{
		string[] look = { "tap:PlayButton", "tap:NextSeasonButton", "tap:NextSeasonButton", "screen" };
		// Season 02 needs 150 points from season 01: 100 + 49 = 149 leaves it locked, while 100 +
		// 50 = 150 unlocks it.
		var below = Play.In(Folder("leaderboardsv2.season1.0", "100", "leaderboardsv2.season1.1", "49"), look);
		InOrder(below, "SEASON 02", "150 from previous season", "Locker = LOCKED");
		var at = Play.In(Folder("leaderboardsv2.season1.0", "100", "leaderboardsv2.season1.1", "50"), look);
		InOrder(at, "achievement Unlock2ndSeason unlocked", "SEASON 02", "button: StartButton", "Number = 1");
		Assert.DoesNotContain("TO UNLOCK", at);
	}

	/// <summary>The qualification notice: the season whose threshold a round's score reaches reports
	/// a new qualification once (ObjectOfContinueMenu reads it after the round), and stays unlocked.</summary>
	[Collection("in-process")]
	public class Qualification
	{
		[Fact]
		public void ReachingThePointsReportsAQualificationOnce()
		{
			// Every season needs 150 points from the season before it and holds one parking level;
			// season 0 is the tutorial.
			var seasons = new List<Season>();
			InProcess.Scene(() =>
			{
				var root = new GameObject("Root");
				var game = root.AddComponent<GameManager>();
				game.LevelsAndEnvirosContainer = new GameObject("Levels");
				game.CameraStearing = new GameObject("Steering");
				root.AddComponent<GameplayManager>();
				root.AddComponent<LeaderBoards>();
				root.AddComponent<GooglePlayServicesController>();
				var manager = new GameObject("LevelsManager").AddComponent<LevelsManager>();
				for (int s = 0; s < 4; s++)
				{
					var season = new GameObject("Season" + s).AddComponent<Season>();
					season.id = s;
					season.tutorial = s == 0;
					season.PointsToUnlockFromPreviousSeason = 150;
					season.leaderboard = PluginsConfiguration.Leaderboards.totalScore + s;
					var level = new GameObject("Level").AddComponent<Level>();
					level.type = LevelType.DriftParking;
					level.season = season;
					season.levels = new List<Level> { level };
					seasons.Add(season);
				}
				manager.seasons = seasons;
			});
			// Season 2's threshold is read from this level, the only level of season 1.
			var previous = seasons[1].levels[0];
			previous.LeaderBoardScore = 149;
			Assert.False(seasons[2].NewQualification);
			Assert.False(seasons[2].Availabe);

			// Reaching exactly 150 raises the notice; consuming it clears the flag, but the season
			// stays available and is stored under "season2".
			previous.LeaderBoardScore = 150;
			Assert.True(seasons[2].NewQualification);
			seasons[2].ConsumeNotification_Qualification();
			Assert.False(seasons[2].NewQualification);
			Assert.True(seasons[2].Availabe);
			Assert.True(PlayerPrefsX.GetBool("season2"));
			// Season 3 stays locked because season 2's level has no score.
			Assert.False(seasons[3].Availabe);
		}
	}
}
