using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The timed drift round, the tutorial, pause, bullet time and extra
/// time; then the rules they rest on (LeaderBoards.SaveNewScore, the interstitial rounds, pause and
/// time scale, bullet time, CarMain.SendInput).</summary>
[Collection("in-process")]
public class RoundTests
{
	const string Season1 = "tap:NextSeasonButton";

	[Fact]
	public void TimedRoundEndsOnTheTimerAndSpootsGiveTimeBack()
	{
		var output = Play.Start("tap:PlayButton", Season1, "tap:Level2", "tap:StartButton", "wait:31", "screen",
			"tap:ContinueButton", "screen", "show:NewScore", "tap:SkipButton", "tap:PlayButton", "tap:StartButton",
			"hold:GasPedal:6", "screen", "wait:25", "screen");
		var rounds = output.Split("text: DriftPoints");
		// Untouched, the 30 s clock ends the round; its score goes to the season's board.
		Assert.Contains("score 0 submitted to season1", rounds[0]);
		Assert.Contains("text: EndGameTitle = ROUND OVER", rounds[0]);
		Assert.Contains("text: ResultsTitle = RESULTS", rounds[0]);
		Assert.Contains("text: NewScore = 0", rounds[1]);
		Assert.Contains("NewScoreStar1 active=False", rounds[1]);
		// Driving through spoots collects them (score pop-up) and gives time back: at 31 s the round goes on.
		Assert.Contains("text: DriftAllert", rounds[1]);
		Assert.DoesNotContain("ROUND OVER", rounds[1]);
		Assert.EndsWith("text: GameplayHint = DRIFT THROUGH THE CHECKPOINTS\n", output);
	}

	[Fact]
	public void TutorialEndsOnTheLastSpootAndDontShowAgainStartsStraightAway()
	{
		var folder = Play.NewFolder();
		var first = Play.In(folder, "tap:PlayButton", "tap:StartButton", "screen", "key:back", "screen", "tap:DontShowAgainButton",
			"tap:ChangeCameraButton", "hold:GasPedal:2.2", "screen", "hold:GasPedal:4", "screen");
		Assert.Contains("text: TutorialTitle = HOW TO DRIFT", first);
		// Back on the tutorial screen pauses nothing: the round has not started.
		Assert.Equal(3, first.Split("text: TutorialTitle").Length);
		Assert.DoesNotContain("PauseTitle", first);
		var parts = first.Split("achievement FinishTutorial unlocked");
		// One spoot of three collected (its score pop-up shows): the round goes on; the last one ends it.
		Assert.Contains("text: DriftAllert", parts[0]);
		Assert.DoesNotContain("TUTORIAL COMPLETE", parts[0]);
		Assert.Contains("text: TutorialDoneTitle = TUTORIAL COMPLETE", parts[1]);

		// "Don't show again" is kept: the next tutorial round starts without the tutorial screen.
		var second = Play.In(folder, "tap:PlayButton", "tap:StartButton", "screen", "wait:1", "show:MainCamera", "show:Coupe");
		Assert.DoesNotContain("HOW TO DRIFT", second);
		Assert.Contains("button: PauseButton", second);
		// The camera view chosen in the first start is kept: the low one (height 2.5, the default 5).
		var y = System.Text.RegularExpressions.Regex.Matches(second, @"\n(?:MainCamera|Coupe) active=True pos=\(\S+, (\S+),");
		Assert.InRange(float.Parse(y[0].Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture) - float.Parse(y[1].Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture), 3f, 4f);
	}

	[Fact]
	public void PauseButtonAndBackKeyPauseAndResumeAndExitShowsTheSummary()
	{
		var output = Play.Start("tap:PlayButton", Season1, "tap:StartButton", "hold:GasPedal:1", "tap:PauseButton",
			"screen", "show:Coupe", "wait:3", "show:Coupe", "tap:ResumeButton", "screen",
			"key:back", "screen", "key:back", "screen", "key:back", "tap:ExitButton", "screen");
		var screens = output.Split("text: GameplayHint");
		Assert.Contains("button: ResumeButton", screens[0]);
		Assert.DoesNotContain("button: PauseButton", screens[0]);
		// Paused, the car does not move.
		var at = System.Text.RegularExpressions.Regex.Matches(output, @"Coupe active=True pos=(\S+, \S+, \S+)");
		Assert.Equal(at[0].Groups[1].Value, at[1].Groups[1].Value);
		Assert.Contains("button: PauseButton", screens[1]);
		Assert.Contains("button: ResumeButton", screens[2]);
		Assert.Contains("button: PauseButton", screens[3]);
		Assert.Contains("score 0 submitted to season1", screens[4]);
		Assert.Contains("text: ResultsTitle = RESULTS", screens[4]);
	}

	[Fact]
	public void BulletTimeRunsOnItsStockAndExtraTimeIsOneChargeARound()
	{
		var output = Play.Start("tap:PlayButton", Season1, "tap:StartButton", "tap:TimeShiftButton", "wait:2", "key:T", "screen",
			"tap:ExtraTimeButton", "tap:ExtraTimeButton", "screen", "key:T", "wait:9", "screen",
			"wait:30", "key:back", "screen", "tap:PlayButton", "tap:StartButton", "screen", "hold:GasPedal:4");
		var screens = output.Split("text: PauseButton");
		// Three real seconds of bullet time used three seconds of the stock; off, it refills.
		Assert.Contains("text: BulletTimeStock = 7", screens[1]);
		Assert.Contains("text: TimeShiftRefillMinutes = 1", screens[1]);
		Assert.Contains("text: TimeShiftRefillSeconds = 32", screens[1]);
		// One extra-time charge a round: the button hides, a second touch gives nothing.
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(screens[1], "Extra time: \\+10 s"));
		Assert.DoesNotContain("ExtraTimeButton", screens[2]);
		Assert.Contains("text: BulletTimeStock = 0", screens[3]);
		// Back after ROUND OVER: the main menu, the round's panels gone.
		Assert.Contains("text: Title = DRIFT", screens[3]);
		Assert.DoesNotContain("ROUND OVER", screens[3]);
		// The next round has its charge again, the stock refilled a second, and the pumpkin gives extra time.
		Assert.Contains("button: ExtraTimeButton", screens[4]);
		Assert.Contains("text: BulletTimeStock = 1", screens[4]);
		Assert.Contains("Extra time: +10 s", screens[4]);
	}

	// ---- rules (in this process) --------------------------------------------------------------

	internal static void MainScene()
	{
		CarsContainer.list_inicialized = false; // as in a fresh start
		InProcess.Scene(global::MainScene.Build);
		for (int i = 0; i < 120; i++) Host.RunFrame();
	}

	[Fact]
	public void SaveNewScoreKeepsTheBestPaysCashAndEachStarsRevenueOnce()
	{
		MainScene();
		PlayerPrefsX.SetBool("somethingwrong", true);
		GameSettings.NUMBER_OF_TOTAL_GAMEPLAYS = 0;
		var level = LevelsManager.Instance.seasons[1].levels[0]; // stars 30/100/250, revenue 100/250/500
		LevelsManager.CurrentLevel = level;
		var boards = LeaderBoards.Instance;
		System.Func<float, int> round = score =>
		{
			GameplayScore.Reset();
			GameplayScore.driftScore = score;
			int cash = Score.cash;
			boards.SaveNewScore();
			return Score.cash - cash;
		};
		Assert.Equal(100 + 250 + 12, round(120));
		Assert.Equal(350, boards.dealBonus);
		Assert.Equal(2, boards.TopScoreStars(level));
		Assert.Equal(8, round(80));
		Assert.Equal(120, boards.TopScoreForLevel(level));
		Assert.Equal(500 + 30, round(300));
		Assert.Equal(30, round(300));
		Assert.Equal(0, boards.dealBonus);
		GameSettings.NUMBER_OF_TOTAL_GAMEPLAYS = 20;
		Assert.Equal(15, round(300));
		Assert.Equal(300, boards.TopScoreForLevel(level));
	}

	[Fact]
	public void InterstitialsFollowTheConfiguredRoundsAndAPaidUserSeesNone()
	{
		MainScene();
		var gameplay = GameplayManager.Instance;
		System.Func<string> rounds = () =>
		{
			var seen = "";
			ShowAdvertManager.resync = 0;
			for (int n = 1; n <= 8; n++)
			{
				int watched = ShowAdvertManager.SomeInterestitialWasWatched;
				ShowAdvertManager.showInterestitalInMainMenuNotConsumed = false;
				GameSettings.NUMBER_OF_GAMEPLAYS_SINCE_STARTUP = n;
				gameplay.EndGameplayInterestitialStuff();
				if (ShowAdvertManager.showInterestitalInMainMenuNotConsumed) ShowAdvertManager.ShowInterestitial(true);
				if (ShowAdvertManager.SomeInterestitialWasWatched > watched) seen += n;
			}
			return seen;
		};
		// The summary ones from round 3 every 2 rounds, the main-menu ones from round 4 every 4.
		Assert.Equal("34578", rounds());
		PlayerPrefsX.SetBool("paid_user", true);
		Assert.Equal("", rounds());
	}

	[Fact]
	public void PauseAndBulletTimeSetTheTimeScaleAndTheStockRunsOut()
	{
		MainScene();
		var gameplay = GameplayManager.Instance;
		gameplay.PauseSwitch();
		Assert.Equal(1f, Time.timeScale); // no round: no pause
		Assert.False(gameplay.PauseMenu.activeSelf);

		gameplay.gameplayOn = true;
		TimeControler.timeShift = 10f;
		TimeControler.TimeShiftOnOff();
		Assert.Equal(0.3f, Time.timeScale);
		gameplay.PauseSwitch();
		Assert.Equal(0.0004f, Time.timeScale);
		Assert.False(gameplay.stearing);
		Assert.True(gameplay.PauseMenu.activeSelf);
		for (int i = 0; i < 120; i++) Host.RunFrame();
		Assert.True(TimeControler.timeShift > 9.9f); // the stock does not run while paused
		gameplay.PauseSwitch();
		Assert.Equal(0.3f, Time.timeScale);
		Assert.True(gameplay.stearing);

		for (int i = 0; i < 300; i++) Host.RunFrame();
		Assert.InRange(TimeControler.timeShift, 4.9f, 5.1f);
		for (int i = 0; i < 305; i++) Host.RunFrame();
		Assert.False(TimeControler.timeShiftOn);
		Assert.Equal(1f, Time.timeScale);
		for (int i = 0; i < 60 * 15; i++) Host.RunFrame();
		Assert.InRange(TimeControler.timeShift, 0.45f, 0.55f); // a second of stock each 30 s
	}

	[Fact]
	public void SendInputMapsPedalsToGearMotorAndBrake()
	{
		MainScene();
		var steering = TouchSteering.Instance;
		var send = typeof(CarMain).GetMethod("SendInput", BindingFlags.NonPublic | BindingFlags.Instance);
		var car = CurrentCar.carControl;
		System.Func<float, float, float, float, bool, string> input = (gas, brake, steer, hand, reverse) =>
		{
			steering.gasValue = gas; steering.breakValue = brake; steering.steerValue = steer; steering.handBreakValue = hand;
			CarMain.Instance.reverse = reverse;
			send.Invoke(CarMain.Instance, null);
			return car.gearInput + " " + car.motorInput + " " + car.brakeInput + " " + car.steerInput + " " + car.handbrakeInput;
		};
		CarMain.constantBrake = false; // the menu car brakes; a round lifts it
		Assert.Equal("1 0.5 0 0 0", input(0.5f, 0, 0, 0, false));
		Assert.Equal("0 0 0 0 0", input(0.1f, 0, 0, 0, false));
		Assert.Equal("-1 0.3 0 -1 1", input(0, 0.3f, -1.5f, 2f, false));
		Assert.Equal("-1 0.6 0 1 0", input(0.6f, 0, 1f, 0, true));
		CarMain.constantBrake = true;
		Assert.Equal("1 1 0.8 0 0", input(1f, 0, 0, 0, false));
		CarMain.constantBrake = false;
	}

	[Fact]
	public void DriveSlipIsTractionLimitedAndEnginePitchTakesTheTimeScaleOnce()
	{
		MainScene();
		var car = CurrentCar.carControl;
		var traction = typeof(CarControl).GetMethod("ApplyTraction", BindingFlags.NonPublic | BindingFlags.Instance);
		car.motorMax = 3f; // past the rear tyre's peak slip (1)
		traction.Invoke(car, new object[] { car.WheelRL, 3f, 0f, 0f });
		// At rest the drive is held to the peak slip: ten times 1, not ten times 3.
		Assert.Equal(10f, car.WheelRL.motorInput, 3);

		CarSound.active = true;
		Time.timeScale = 0.3f;
		for (int i = 0; i < 120; i++) Host.RunFrame();
		// 0.3 times the eased pitch (between 0.6 and 1), not scaled again every frame.
		Assert.InRange(car.GetComponent<CarSound>().Engine01.pitch, 0.18f, 0.3f);
		Time.timeScale = 1f;
	}

	[Fact]
	public void CashSetBeforeItsFirstReadIsKept()
	{
		MainScene();
		typeof(Score).GetField("cash_loaded", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false); // as in a fresh start
		Score.cash = 500;
		Assert.Equal(500, Score.cash);
		Assert.Equal(500, PlayerPrefs.GetInt("cash"));
	}
}
