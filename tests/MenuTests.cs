using System;
using Xunit;

/// <summary>The options, the back key, notifications and quit, the edit mode and the dev panel.</summary>
public class MenuTests
{
	/// <summary>The part of the output after the last occurrence of a line.</summary>
	static string After(string output, string line)
	{
		int i = output.LastIndexOf(line, StringComparison.Ordinal);
		Assert.True(i >= 0, "missing: " + line);
		return output.Substring(i + line.Length);
	}

	/// <summary>The active states `show:NAME` printed for that object, in order.</summary>
	static string[] States(string output, string name)
	{
		var states = new System.Collections.Generic.List<string>();
		foreach (var line in output.Split('\n'))
		{
			if (line.StartsWith(name + " active=", StringComparison.Ordinal)) states.Add(line.Split(' ')[1].Substring(7));
		}
		return states.ToArray();
	}

	/// <summary>Options: each option shows its change at once; a second start keeps them all.</summary>
	[Fact]
	public void OptionsShowAtOnceAndAreKept()
	{
		var folder = Play.NewFolder();
		var first = Play.In(folder, "tap:OptionsButton", "screen", "show:CoupeBackLights",
			"tap:MusicButton", "tap:SoundButton", "tap:ControlButton", "tap:GfxButton", "tap:GfxButton",
			"tap:LightsButton", "tap:CameraViewButton", "tap:WheelSizeButton", "tap:WheelAngleButton",
			"screen", "show:OptionsView", "show:CoupeBackLights");
		Assert.Contains("text: MusicButton = MUSIC: on", first);
		Assert.Contains("text: GfxButton = GFX: auto", first);
		Assert.Contains("CoupeBackLightL active=True", first);
		var changed = After(first, "text: OptionsTitle = OPTIONS");
		Assert.Contains("text: MusicButton = MUSIC: off", changed);
		Assert.Contains("text: SoundButton = SOUND FX: off", changed);
		Assert.Contains("text: ControlButton = CONTROL: buttons", changed);
		Assert.Contains("text: GfxButton = GFX: high", changed);
		Assert.Contains("text: WheelSizeButton = 110%", changed);
		Assert.Contains("text: WheelAngleButton = 15", changed);
		// The camera view moves the options viewpoint to its second preset (higher).
		Assert.Contains("OptionsView active=True pos=(-8.66, 4.00, 5.00)", changed);
		Assert.Contains("CoupeBackLightL active=False", changed);

		var second = Play.In(folder, "tap:OptionsButton", "screen", "show:CoupeBackLights",
			"tap:OptionsBackButton", "tap:PlayButton", "tap:NextSeasonButton", "tap:StartButton", "show:ArrowControls");
		Assert.Contains("text: MusicButton = MUSIC: off", second);
		Assert.Contains("text: SoundButton = SOUND FX: off", second);
		Assert.Contains("text: ControlButton = CONTROL: buttons", second);
		Assert.Contains("text: GfxButton = GFX: high", second);
		Assert.Contains("CoupeBackLightL active=False", second);
		Assert.Contains("text: WheelSizeButton = 110%", second);
		Assert.Contains("text: WheelAngleButton = 15", second);
		// Button steering is in force in the round.
		Assert.Contains("ArrowControls active=True", second);
	}

	/// <summary>
	/// Back on the main menu opens the exit notification (a second back while it is open does
	/// nothing), NO closes it, back in a screen presses its BACK, the BACK buttons move between
	/// screens, and YES quits: nothing runs after it.
	/// </summary>
	[Fact]
	public void BackKeyNotificationsAndQuit()
	{
		var output = Play.Start("key:back", "show:ExitWindow", "key:back", "show:ExitWindow", "tap:StayButton", "show:ExitWindow",
			"tap:GarageButton", "tap:NextCarButton", "key:back", "wait:1", "show:MainCamera", "show:CarsContainer", "tap:StoreButton", "tap:StoreBackButton",
			"tap:SocialButton", "tap:SocialBackButton", "screen", "key:back", "tap:QuitButton", "screen");
		Assert.Equal(new[] { "True", "True", "False" }, States(output, "ExitWindow"));
		Assert.Matches(@"MainCamera active=True pos=\(-?0.00, 2.00, -12.00\)", output);
		// Back in the garage presses its BACK, which brings back the owned car.
		Assert.Contains("  Coupe active=True", output);
		Assert.Contains("  Roadster active=False", output);
		Assert.Contains("Play games: achievement ShopVisited unlocked", output);
		var menu = After(output, "MainCamera active=True");
		Assert.Contains("button: GarageButton", menu);
		Assert.DoesNotContain("SocialTitle", menu);
		// Without `dev` the dev panel hides itself.
		Assert.DoesNotContain("Dev", menu);
		var end = After(output, "Application.Quit");
		Assert.Equal("quit", end.Trim());
	}

	/// <summary>The back key's gameplay branch: in a round it pauses, and again resumes.</summary>
	[Fact]
	public void BackKeyPausesAndResumesARound()
	{
		var output = Play.Start("tap:PlayButton", "tap:NextSeasonButton", "tap:StartButton", "wait:1",
			"key:back", "show:ResumeButton", "key:back", "show:ResumeButton", "show:ExitWindow");
		Assert.Equal(new[] { "True", "False" }, States(output, "ResumeButton"));
		// The exit notification stays closed in a round.
		Assert.Equal(new[] { "False" }, States(output, "ExitWindow"));
	}

	/// <summary>In edit mode LevelsManager names the levels "@id"; previews refresh; nothing plays.</summary>
	[Fact]
	public void EditModeNamesLevelsAndRefreshesPreviews()
	{
		var output = Play.Start("edit", "show:Season1", "screen");
		Assert.Contains("  @0 active=True", output);
		Assert.Contains("  @2 active=True", output);
		Assert.DoesNotContain("S1Level", output);
		Assert.Contains("text: CashText = CASH: 1000", output);
		Assert.DoesNotContain("Flurry: session started", output);
	}

	/// <summary>The dev panel unlocks the seasons, shares the app, reports the achievements again and hides.</summary>
	[Fact]
	public void DevPanelUnlocksSharesReportsAndHides()
	{
		var output = Play.Start("dev", "tap:DevUnlockSeasonsButton", "screen", "tap:PlayButton", "tap:NextSeasonButton",
			"tap:NextSeasonButton", "screen", "tap:LevelSelectBackButton", "tap:GarageButton", "tap:GarageBackButton",
			"tap:DevShareAppButton", "tap:DevAchievementsButton", "tap:DevHideButton", "screen");
		Assert.Contains("text: DevUnlockSeasonsButton = LOCK SEASONS", output);
		var season2 = After(output, "text: SeasonTitle = SEASON 02");
		Assert.Contains("button: StartButton", season2);
		Assert.DoesNotContain("Locker = LOCKED", season2.Substring(0, season2.IndexOf("Play games", StringComparison.Ordinal)));
		Assert.Contains("Facebook: posted \"Come drifting with me!\"", output);
		var hidden = After(output, "Play games: achievement GarageVisited reported again");
		Assert.Contains("button: PlayButton", hidden);
		Assert.DoesNotContain("Dev", hidden);
	}

	[Collection("in-process")]
	public class InThisProcess
	{
		/// <summary>Graphics: from forced ultra back to auto, the ultra particles go.</summary>
		[Fact]
		public void GraphicsBackToAutoAfterUltraDropsTheUltraParticles()
		{
			RoundTests.MainScene();
			var check = PerformaceCheck.Instance;
			float auto = check.particleEmiter.maxEmission;
			PerformaceCheck.id = 3;
			check.ChangeMode();
			Assert.Equal(40f, check.particleEmiter.maxEmission);
			PerformaceCheck.id = 0;
			check.ChangeMode();
			for (int i = 0; i < 120; i++) UnityEngine.Host.RunFrame(); // auto measures the frames again
			Assert.Equal(auto, check.particleEmiter.maxEmission);
		}

		/// <summary>A scene's labels and menu listeners leave the menu events when it goes.</summary>
		[Fact]
		public void ASecondSceneLeavesNoHandlerOfTheFirstOnTheMenuEvents()
		{
			RoundTests.MainScene();
			RoundTests.MainScene();
			foreach (var name in new[] { "Show", "Hide", "Update" })
			{
				var handlers = (Delegate)typeof(EventDispatcherMainMenu).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
				foreach (var handler in handlers.GetInvocationList())
				{
					Assert.True((UnityEngine.Object)handler.Target, name + " keeps a destroyed " + handler.Method.DeclaringType);
				}
			}
		}
	}
}
