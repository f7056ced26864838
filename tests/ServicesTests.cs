using System;
using System.IO;
using Xunit;

/// <summary>Facebook, leaderboards and achievements, videos and more games on
/// the stand-in services; then the rules they rest on: an achievement unlocks and is reported once
/// and stays unlocked, and every fifth counted video pays the bonus.</summary>
public class ServicesTests
{
	const string Season1 = "tap:NextSeasonButton";

	static int Count(string output, string s)
	{
		return output.Split(s).Length - 1;
	}

	/// <summary>Facebook: log in, the friends panel, both shares paid, a screenshot posted with its typed
	/// caption and a second one cancelled (the share button is not there before a photo).</summary>
	[Fact]
	public void FacebookLogInSharesAndScreenshotPostedOrCancelled()
	{
		var output = Play.Start("tap:SocialButton", "tap:SharePhotoButton", "screen", "tap:LoginButton", "screen",
			"tap:ShareScoreButton", "tap:ShareAppButton", "screen",
			"tap:TakePhotoButton", "type:Sideways at sunset with my brand new coupe", "screen", "tap:SharePhotoButton", "screen",
			"tap:TakePhotoButton", "type:not this one", "tap:CancelPhotoButton", "screen", "key:back", "screen");
		var screens = output.Split("text: SocialTitle = SOCIAL");
		Assert.Contains("button: LoginButton", screens[1]);
		Assert.DoesNotContain("button: SharePhotoButton", screens[1]);
		Assert.Contains("Facebook: logged in as Player", screens[1]);
		Assert.Contains("text: NoFriendsText = NO FRIENDS FOUND", screens[2]);
		Assert.Contains("posted \"My drift score: 0 points. Can you beat it?\"", screens[2]);
		Assert.Contains("posted \"Come drifting with me!\"", screens[2]);
		Assert.Contains("text: ShareScoreButtonDone = DONE! +100", screens[3]);
		Assert.Contains("text: ShareAppButtonDone = DONE! +100", screens[3]);
		Assert.Contains("text: CaptionLine0 = Sideways at sunset with my bra", screens[4]);
		Assert.Contains("text: CaptionLine1 = nd new coupe", screens[4]);
		Assert.Contains("posted a photo with the caption \"Sideways at sunset with my brand new coupe\"", screens[4]);
		Assert.Contains("text: SelfieSuccessText = POSTED!", screens[5]);
		// The cancelled photo is not posted and its caption window closes.
		Assert.Equal(1, Count(output, "posted a photo"));
		Assert.DoesNotContain("button: CancelPhotoButton", screens[6]);
		Assert.Contains("text: SelfieDefaultText = TAKE A SELFIE WITH YOUR CAR", screens[6]);
		Assert.Equal(1, Count(output, "achievement ShareScore unlocked"));
		Assert.Equal(1, Count(output, "achievement Social unlocked"));
		Assert.Equal(1, Count(output, "achievement Selfie unlocked"));
		Assert.Contains("text: CashText = CASH: 1200 ", screens[6]);
	}

	/// <summary>The Facebook friends leaderboard: the store's other users are the friends, best first after
	/// the player, a page of slots at a time; the pages stop at both ends.</summary>
	[Fact]
	public void FriendsLeaderboardShowsThePlayerThenPagesThroughTheFriends()
	{
		var folder = Play.NewFolder();
		File.WriteAllText(Path.Combine(folder, "facebook.scores"), "anna\tAnna\t250\nben\tBen\t40\ncleo\tCleo\t120\ndan\tDan\t90\neve\tEve\t300\n");
		var output = Play.In(folder, "tap:SocialButton", "tap:LoginButton", "screen", "tap:NextFriendsButton", "screen",
			"tap:NextFriendsButton", "tap:NextFriendsButton", "screen", "tap:PreviousFriendsButton", "tap:PreviousFriendsButton",
			"tap:PreviousFriendsButton", "screen");
		var pages = output.Split("text: FriendsTitle = FRIENDS");
		Assert.Equal(5, pages.Length);
		Func<string, string> slots = page => string.Join(", ", System.Linq.Enumerable.Select(
			System.Text.RegularExpressions.Regex.Matches(page, @"FriendName\d = (\w+)\ntext: FriendScore\d = (\d+)"),
			m => m.Groups[1].Value + " " + m.Groups[2].Value));
		Assert.Equal("Player 0, Eve 300, Anna 250", slots(pages[1]));
		Assert.Equal("Player 0, Cleo 120, Dan 90", slots(pages[2]));
		Assert.Equal("Player 0, Ben 40", slots(pages[3]));
		Assert.Equal("Player 0, Eve 300, Anna 250", slots(pages[4]));
		// The player's score is stored beside the friends'.
		Assert.Contains("local_user\tPlayer\t0", File.ReadAllText(Path.Combine(folder, "facebook.scores")));
	}

	/// <summary>Leaderboards and achievements: a round submits its scores, the world scores show on the level select, garage
	/// and shop visits unlock their achievements, the leaderboards and achievements screens open.</summary>
	[Fact]
	public void ScoresComeBackToTheLevelSelectAndAchievementsScreensOpen()
	{
		var output = Play.Start("tap:PlayButton", Season1, "screen", "tap:StartButton", "wait:60", "tap:ContinueButton",
			"tap:SkipButton", "tap:PlayButton", "screen", "key:back", "tap:GarageButton", "key:back", "tap:GarageButton",
			"key:back", "tap:StoreButton", "key:back", "tap:LeaderboardsButton", "tap:AchievementsButton");
		var parts = output.Split("Play games: score 0 submitted to season1");
		Assert.Contains("text: WorldSeasonScore = N/A", parts[0]);
		Assert.Contains("Play games: score 0 submitted to totalScore", parts[1]);
		Assert.Contains("text: WorldSeasonScore = 0", parts[1]);
		Assert.Contains("text: WorldTotalScore = 0", parts[1]);
		Assert.Equal(1, Count(output, "achievement GarageVisited unlocked"));
		Assert.Contains("Play games: leaderboards (2)\n  season1: 0\n  totalScore: 0", output.Replace("\r", ""));
		Assert.Contains("achievements unlocked (2)\n  GarageVisited\n  ShopVisited", output.Replace("\r", ""));
	}

	/// <summary>Videos and more games: after two rounds with a low bullet-time stock the video offers show; watching
	/// pays 500 then 300 cash and fills the stock, a watched offer is gone; after a round the next
	/// start's more-games button opens its link.</summary>
	[Fact]
	public void VideoOffersPayAfterEachRoundAndMoreGamesOpensItsLink()
	{
		var folder = Play.NewFolder();
		var output = Play.In(folder, "tap:PlayButton", Season1, "tap:StartButton", "key:T:8", "wait:60",
			"tap:ContinueButton", "tap:ResultsNextButton", "screen", "tap:FreeCashButton", "tap:FreeBulletTimeButton", "screen",
			"tap:FreeCashButton", "tap:OffersNextButton", "tap:PlayButton", "tap:StartButton", "screen", "key:T:8", "wait:60",
			"tap:ContinueButton", "tap:ResultsNextButton", "screen", "tap:FreeCashButton", "tap:OffersNextButton", "screen");
		var offers = output.Split("text: VideoOffersTitle = WATCH A VIDEO");
		Assert.Contains("text: FreeCashAmount = 500", offers[1]);
		Assert.Contains("button: FreeBulletTimeButton", offers[1]);
		// A new player's videos don't count toward the bonus yet.
		Assert.Contains("text: VideoBonusInfo = 5 times", offers[1]);
		Assert.DoesNotContain("button: VideoBonusInfoButton", offers[1]);
		Assert.DoesNotContain("button: FreeCashButton", offers[2]);
		Assert.DoesNotContain("button: FreeBulletTimeButton", offers[2]);
		Assert.Contains("text: BulletTimeStock = 10", offers[2]);
		Assert.Contains("text: FreeCashAmount = 300", offers[3]);
		Assert.Equal(3, Count(output, "rewarded video of zone rewarded_video played"));
		Assert.Contains("text: CashText = CASH: 1800 ", offers[3]);

		var second = Play.In(folder, "wait:1", "tap:MoreGamesButton");
		Assert.Contains("OpenURL: http://www.more-games.example", second);
	}

	/// <summary>An achievement is reported once: a second visit and a second start report nothing new;
	/// a bought car unlocks NewCar once.</summary>
	[Fact]
	public void AchievementUnlocksOnceAndStaysUnlockedOnASecondStart()
	{
		var folder = Play.NewFolder();
		var first = Play.In(folder, "tap:GarageButton", "tap:NextCarButton", "tap:BuyCarButton", "key:back",
			"tap:GarageButton", "key:back");
		Assert.Equal(1, Count(first, "achievement GarageVisited unlocked"));

		var second = Play.In(folder, "tap:GarageButton", "key:back", "tap:StoreButton");
		Assert.Equal(1, Count(first + second, "achievement NewCar unlocked"));
		Assert.Equal(1, Count(second, "achievement ShopVisited unlocked"));
		Assert.DoesNotContain("GarageVisited", second);

		var third = Play.In(folder, "tap:StoreButton");
		Assert.DoesNotContain("Play games: achievement", third);
	}

	/// <summary>A long-time player's fifth counted video pays 2000 cash and starts the count over.</summary>
	[Fact]
	public void FifthCountedVideoPaysTheBonus()
	{
		var folder = Play.NewFolder();
		File.WriteAllText(Path.Combine(folder, "game.prefs"), "i\tnof_sessions\t5\ni\tnof_gameplays\t41\ni\twatched_vids\t3\n");
		var output = Play.In(folder, "tap:PlayButton", Season1, "tap:StartButton", "key:T:8", "wait:60",
			"tap:ContinueButton", "tap:ResultsNextButton", "screen", "tap:FreeCashButton", "screen",
			"tap:FreeBulletTimeButton", "screen", "tap:OffersNextButton", "screen");
		var offers = output.Split("text: VideoOffersTitle = WATCH A VIDEO");
		Assert.Contains("button: VideoBonusInfoButton", offers[1]);
		Assert.Contains("text: VideoBonusInfo = 2 times", offers[1]);
		Assert.Contains("text: VideoBonusInfo = one more time", offers[2]);
		Assert.Contains("text: VideoBonusInfo = 5 times", offers[3]);
		Assert.Contains("text: CashText = CASH: 3500 ", offers[3]);
	}
}
