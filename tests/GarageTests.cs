using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The garage and buying, and the rules they rest on: refused purchases, the
/// choices kept per car, locked items never kept as the choice, the stats' bounds and reset.</summary>
public class GarageTests
{
	/// <summary>The turntable's y angles printed by each show:GarageTurntable, in order.</summary>
	static float[] TurntableAngles(string output)
	{
		var matches = Regex.Matches(output, @"GarageTurntable active=True pos=\([^)]*\) rot=\([-\d.]+, ([-\d.]+),");
		var angles = new float[matches.Count];
		for (int i = 0; i < angles.Length; i++) angles[i] = float.Parse(matches[i].Groups[1].Value, CultureInfo.InvariantCulture);
		return angles;
	}

	[Fact]
	public void GarageCyclesItemsTunesAndTurnsWithSwipes()
	{
		var output = Play.Start("tap:GarageButton", "show:GarageTurntable", "wait:1", "show:GarageTurntable",
			"tap:NextPaintButton", "tap:BuyPaintButton", "tap:NextUpgradeButton", "tap:BuyUpgradeButton", "show:CoupeSpoiler",
			"tap:NextRimButton", "tap:NextRimButton", "tap:NextRimButton", "tap:NextRimSizeButton", "tap:NextRimColorButton", "show:CoupeMeshFL",
			"tap:EnginePowerPlusButton", "screen", "show:GarageTurntable", "swipe:GarageSwipeArea:-300", "wait:1", "show:GarageTurntable",
			"tap:NextRimSizeButton", "screen");
		// Paint (300) and spoiler (500) bought; the spoiler shows on the car.
		Assert.Contains("text: GarageCashText = CASH: 200 ", output);
		Assert.Contains("CoupeSpoiler active=True", output);
		// Three steps cross into the second rim group: its last rim (600) and a rim colour (150), locked.
		Assert.Contains("text: RimPriceText = 600 ", output);
		Assert.Contains("button: BuyRimButton", output);
		Assert.Contains("text: RimColorPriceText = 150 ", output);
		// The wheel wears the chosen rim.
		Assert.Contains("  RimClassicSpokeModel(Clone) active=True", output);
		Assert.Contains("text: HorsePowerText = 330 hp", output);
		// A size step puts the saved rim colour back on the wheels, and the colour selector follows.
		var last = output.Substring(output.LastIndexOf("text: GarageTitle"));
		Assert.DoesNotContain("BuyRimColorButton", last);
		Assert.Contains("text: RimColorPriceText = 0 ", last);
		// The garage turns on its own and a swipe to the left turns it back.
		var a = TurntableAngles(output);
		Assert.Equal(4, a.Length);
		Assert.InRange(a[1] - a[0], 1f, 4f);
		Assert.True((a[3] - a[2] + 540f) % 360f - 180f < -5f, "the swipe did not turn the garage: " + a[2] + " -> " + a[3]);
	}

	[Fact]
	public void LockedCarShowsItsPriceAndSaleAndBuyingUnlocksIt()
	{
		var output = Play.Start("screen", "tap:GarageButton", "tap:NextCarButton", "screen", "tap:BuyCarButton", "screen");
		var screens = output.Split("text: GarageTitle");
		Assert.Equal(3, screens.Length);
		// The Roadster is on a timed sale: the main menu counts it down.
		Assert.Contains("button: OfferButton", screens[0]);
		Assert.Contains("text: OfferHours = 23", screens[0]);
		// Locked: the buy button with its price, the hot bar hidden.
		Assert.Contains("button: BuyCarButton", screens[1]);
		Assert.Contains("text: CarPriceText = 800 ", screens[1]);
		Assert.DoesNotContain("PaintLabel", screens[1]);
		// Bought: paid, unlocked, the hot bar back.
		Assert.Contains("text: GarageCashText = CASH: 200 ", screens[2]);
		Assert.DoesNotContain("BuyCarButton", screens[2]);
		Assert.Contains("text: PaintLabel", screens[2]);
	}

	[Fact]
	public void PurchaseWithoutCashIsRefusedAndTheLockedCarIsNotKept()
	{
		var folder = Play.NewFolder();
		var first = Play.In(folder, "tap:GarageButton", "tap:NextCarButton", "tap:NextCarButton", "tap:BuyCarButton", "screen",
			"tap:GarageBackButton", "show:CarsContainer");
		Assert.Contains("text: CarPriceText = 5000 ", first);
		Assert.Contains("button: BuyCarButton", first);
		Assert.Contains("text: GarageCashText = CASH: 1000 ", first);
		// Leaving the garage brings back the owned car.
		Assert.Contains("  Coupe active=True", first);
		Assert.Contains("  Truck active=False", first);

		var second = Play.In(folder, "screen", "show:CarsContainer", "tap:GarageButton", "tap:PreviousCarButton", "screen");
		Assert.Contains("text: CashText = CASH: 1000 ", second);
		Assert.Contains("  Coupe active=True", second);
		Assert.Contains("button: BuyCarButton", second);
		Assert.DoesNotContain("achievement Truck", second);
	}

	[Fact]
	public void ChoicesAreSavedPerCarAndRestoredOnASecondStart()
	{
		var folder = Play.NewFolder();
		// Coupe: engine down. Roadster: bought (200 left), white paint refused, rim 2 bought, engine up.
		var first = Play.In(folder, "tap:GarageButton", "tap:EnginePowerMinusButton", "tap:NextCarButton", "tap:BuyCarButton",
			"tap:NextPaintButton", "tap:BuyPaintButton", "screen", "tap:NextRimButton", "tap:BuyRimButton", "tap:EnginePowerPlusButton", "screen");
		Assert.Contains("text: GarageCashText = CASH: 200 ", first);
		Assert.Contains("button: BuyPaintButton", first);
		Assert.Contains("text: GarageCashText = CASH: 0 ", first);

		var second = Play.In(folder, "tap:GarageButton", "screen", "show:CarsContainer", "tap:PreviousCarButton", "screen");
		var screens = second.Split("text: GarageTitle");
		Assert.Equal(3, screens.Length);
		Assert.Contains("  Roadster active=True", screens[1]);
		Assert.Contains("text: HorsePowerText = 370 hp", screens[1]);
		Assert.Contains("text: RimPriceText = 200 ", screens[1]);
		Assert.DoesNotContain("BuyRimButton", screens[1]);
		// The refused white paint is not the Roadster's paint.
		Assert.Contains("text: PaintPriceText = 0 ", screens[1]);
		Assert.DoesNotContain("BuyPaintButton", screens[1]);
		// The Coupe keeps its own engine and rim.
		Assert.Contains("text: HorsePowerText = 270 hp", screens[2]);
		Assert.Contains("text: RimPriceText = 0 ", screens[2]);
	}

	[Fact]
	public void TuningStaysInItsBoundsAndResetRestores()
	{
		var actions = new System.Collections.Generic.List<string> { "tap:GarageButton" };
		for (int i = 0; i < 7; i++) actions.Add("tap:EnginePowerPlusButton");
		actions.AddRange(new[] { "screen", "tap:ResetTuningButton", "screen" });
		for (int i = 0; i < 7; i++)
		{
			actions.Add("tap:EnginePowerMinusButton");
			if (i == 1) actions.Add("screen");
		}
		actions.Add("screen");
		var hp = Regex.Matches(Play.Start(actions.ToArray()), @"HorsePowerText = (\d+) hp");
		Assert.Equal(4, hp.Count);
		// 300 hp, five steps of a tenth each way at most.
		Assert.Equal("450", hp[0].Groups[1].Value);
		Assert.Equal("300", hp[1].Groups[1].Value);
		// Two steps down show 240, not the float steps' 239.99 floored to 230.
		Assert.Equal("240", hp[2].Groups[1].Value);
		Assert.Equal("150", hp[3].Groups[1].Value);
	}
}
