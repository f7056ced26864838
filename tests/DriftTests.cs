using System.Text.RegularExpressions;
using Xunit;

/// <summary>Scoring: a drift scores on the HUD and the summary and the best round is the one
/// submitted; on the Drift Parking level a stop in the spot after a drift pays the parking bonus.</summary>
public class DriftTests
{
	const string Season1 = "tap:NextSeasonButton";

	static int Number(string output, string text)
	{
		return int.Parse(Regex.Match(output, "text: " + text + " = (\\d+)").Groups[1].Value);
	}

	[Fact]
	public void DriftingScoresAndTheBestRoundIsKept()
	{
		// Round 1 drifts through a checkpoint and slides on; round 2 only slides (pause, exit).
		var output = Play.Start("tap:PlayButton", Season1, "tap:StartButton", "hold:GasPedal:5", "tilt:0.4:0",
			"hold:GasPedal:1", "tilt:-0.7:0", "hold:GasPedal:2.5", "tilt:0:0", "hold:GasPedal:1", "screen", "wait:30",
			"tap:ContinueButton", "screen", "tap:SkipButton", "tap:PlayButton", "tap:StartButton", "hold:GasPedal:5",
			"tilt:-0.5:0", "hold:GasPedal:2", "tilt:0.15:0", "hold:GasPedal:6", "tilt:0:0", "screen",
			"tap:PauseButton", "tap:ExitButton", "screen");
		var rounds = output.Split("text: ResultsTitle");
		// The checkpoint taken in a drift pops up its points; the HUD counts the drift.
		Assert.True(Number(rounds[0], "DriftAllert") > 0);
		Assert.True(Number(rounds[0], "DriftScore") > 0);
		int best = Number(rounds[1], "NewScore");
		Assert.True(best > 0);
		Assert.True(Number(rounds[1], "DriftPoints") > 0);
		Assert.Equal(best, Number(rounds[1], "BestScore"));
		Assert.Contains("score " + best + " submitted to season1", rounds[0]);
		// The shorter drift scores less: the best stays on the summary and on the board.
		int second = Number(rounds[2], "NewScore");
		Assert.InRange(second, 1, best - 1);
		Assert.True(Number(rounds[1], "DriftScore") > 0);
		Assert.Equal(best, Number(rounds[2], "BestScore"));
		Assert.Contains("score " + best + " submitted to season1", rounds[1]);
	}

	[Fact]
	public void StoppingInTheParkingSpotAfterADriftPaysTheBonus()
	{
		// Level 3 of season 1 (Drift Parking): a sliding turn into the spot, then the handbrake.
		var output = Play.Start("tap:PlayButton", Season1, "tap:Level3", "tap:StartButton", "tilt:-0.1:0",
			"hold:GasPedal:3.05", "tilt:0.86:0", "hold:GasPedal:1.4", "tilt:0.77:0", "hold:GasPedal:2.5", "tilt:-0.26:0",
			"hold:Handbrake:1.5", "tilt:0:0", "screen", "tap:PauseButton", "tap:ExitButton", "screen",
			"tap:SkipButton", "tap:PlayButton", "tap:Level3", "tap:StartButton", "hold:GasPedal:3.4",
			"hold:Handbrake:4", "screen", "tap:PauseButton", "tap:ExitButton", "screen");
		var rounds = output.Split("text: ResultsTitle");
		// Precision (place and heading) times the drift bonus goes to the score.
		Assert.True(Number(rounds[0], "ParkingAllert") > 0);
		int bonus = int.Parse(Regex.Match(rounds[0], "ParkingAllertBonus = \\*(\\d+)").Groups[1].Value);
		Assert.True(bonus > 0);
		int score = Number(rounds[0], "DriftScore");
		Assert.InRange(score, 1, bonus);
		Assert.Equal(score, Number(rounds[1], "NewScore"));
		// A straight stop in the spot without a drift pays nothing.
		Assert.Contains("text: ParkingAllertBonus = *0", rounds[1]);
		Assert.Contains("text: DriftScore = 0", rounds[1]);
		Assert.Equal(score, Number(rounds[2], "BestScore"));
	}
}
