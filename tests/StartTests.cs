using Xunit;

/// <summary>Starting the game: the loading scene loads "main", the main menu shows cash and total score, and a
/// second start keeps the first one's progress.</summary>
public class StartTests
{
	[Fact]
	public void StartShowsTheMainMenuAndASecondStartKeepsProgress()
	{
		var folder = Play.NewFolder();
		var first = Play.In(folder, "screen", "tap:GarageButton", "tap:NextPaintButton", "tap:BuyPaintButton", "screen");
		Assert.Contains("Flurry: session started", first);
		Assert.Contains("button: PlayButton", first);
		Assert.Contains("text: CashText = CASH: 1000 ", first);
		Assert.Contains("text: TotalScoreText = 0", first);
		Assert.Contains("text: GarageCashText = CASH: 700 ", first);

		var second = Play.In(folder, "screen");
		Assert.Contains("text: CashText = CASH: 700 ", second);
	}
}
