// The "main" scene, menu side: cameras, the menu screens (each a CameraMenuParametrs viewpoint of
// CameraManager with its panel in front of it), the notifications and the services. World.Build()
// adds levels, cars, gameplay and HUD; the parts that need both (level tiles per season, garage
// selectors over the cars, the car on sale) come after it. Blank placeholders for art.
//
// Layout: the car stands in the menus at MenuCarSpot (the origin). The menu viewpoints look at it
// from 12 m, 60 degrees apart; each screen's panel hangs 3 m in front of its viewpoint, scaled
// 0.1 (panel units: x within +-28, y within +-16). The menu GUI camera (a child of the main
// camera) sees only screen panels within 5 m, so only the screen the camera stands at is seen and
// touched. Notifications hang in front of their own camera far above the world.
using System.Collections.Generic;
using UnityEngine;

public static class MainScene
{
	// ---- what World and Program use -----------------------------------------------------------
	public static Transform Root;
	/// <summary>Tagged MainCamera: CameraManager, CamSmoothFollow, CameraControl, BloonOnCameraMove.</summary>
	public static Camera MainCamera;
	/// <summary>The menu GUI camera (CameraManager.MainMenuGuiCamera), a child of MainCamera.</summary>
	public static Camera GuiCamera;
	/// <summary>The notification camera (ExtraNotification), far above the world.</summary>
	public static Camera NotificationCamera;
	public static TalvemexInputManager Input;
	public static CameraManager CameraManager;
	public static GameManager GameManager;
	public static MainMenuManager MainMenuManager;
	/// <summary>Where the car stands in the menus.</summary>
	public static Transform MenuCarSpot;
	/// <summary>Set when the build ran (the loading scene has switched to "main").</summary>
	public static bool Loaded;

	public static CameraMenuParametrs MainMenu, LevelSelect, Garage, Store, Options, Social;

	// Screen parts that are filled after World.Build().
	static MenuController_LevelChoose levelChoose;
	static Transform levelSelectPanel;
	static Transform garagePanel;
	static ShowOffer offerButton;

	const float PanelDistance = 3f;
	const float PanelScale = 0.1f;
	const float GuiFar = 5f;
	/// <summary>Distance of the menu viewpoints from the car; 60 degrees apart they stand 12 m from each other, so no screen sees another one's panel.</summary>
	const float ViewRadius = 12f;

	public static void Build()
	{
		Loaded = true;
		Root = Kit.Obj("Main").transform;
		MenuCarSpot = Kit.Obj("MenuCarSpot", Root, Vector3.zero).transform;

		BuildManagers();
		BuildCameras();
		BuildMainMenu();
		BuildLevelSelect();
		BuildGarage();
		BuildStore();
		BuildOptions();
		BuildSocial();
		BuildNotifications();

		World.Build();

		FillLevelSelect();
		FillGarage();
		FillOffers();
	}

	// ---- managers and services -----------------------------------------------------------------

	static void BuildManagers()
	{
		var managers = Kit.Obj("GameManager", Root);
		GameManager = managers.AddComponent<GameManager>();
		GameManager.devVersion = Program.Dev;
		managers.AddComponent<FlurryController>();
		managers.AddComponent<EventDispatcherMainMenu>();
		managers.AddComponent<EventDispatcherGameplayHelp>();
		MainMenuManager = managers.AddComponent<MainMenuManager>();
		managers.AddComponent<InputKeysManager>();
		var colors = managers.AddComponent<ColorManager>();
		colors.activeBorderColor = Color.white;
		colors.inactiveBorderColor = Color.gray;
		colors.Ambient = Color.gray;
		colors.AmbientOn = true;

		var gfx = Kit.Obj("PerformaceCheck", managers.transform);
		var particles = Kit.Obj("GfxParticles", gfx.transform);
		gfx.AddComponent<PerformaceCheck>().particleEmiter = particles.AddComponent<ParticleEmitter>();

		var services = Kit.Obj("Services", Root);
		services.AddComponent<FacebookController>();
		services.AddComponent<GooglePlayServicesController>();
		services.AddComponent<SpecialOffersManager>();
		services.AddComponent<MoreGamesController>();
		var sound = services.AddComponent<SoundManager>();
		sound.music = Kit.Obj("Music", services.transform).AddComponent<AudioSource>();
		sound.checkpoint = Kit.Obj("CheckpointSound", services.transform).AddComponent<AudioSource>();

		Input = Kit.Obj("Input", Root).AddComponent<TalvemexInputManager>();
		Input.layermask = 1 << Kit.TouchLayer;
	}

	// ---- cameras -------------------------------------------------------------------------------

	static void BuildCameras()
	{
		var main = Kit.Obj("MainCamera", Root, new Vector3(0f, 2f, -8f));
		main.tag = "MainCamera";
		MainCamera = main.AddComponent<Camera>();
		CameraManager = main.AddComponent<CameraManager>();
		var follow = main.AddComponent<CamSmoothFollow>();
		follow.cameraSettings = new CameraSettings[]
		{
			new CameraSettings { rotateFactor = 4f, distance = 6f, height = 2.5f },
			new CameraSettings { rotateFactor = 3f, distance = 8f, height = 3.5f },
			new CameraSettings { rotateFactor = 4f, distance = 10f, height = 5f },
		};
		follow.enabled = false;
		main.AddComponent<CameraControl>().enabled = false;
		var bloom = main.AddComponent<BloonOnCameraMove>();
		bloom.Vinete_Gameplay = Kit.Obj("VigneteGameplay", main.transform);
		bloom.Vinete_MainMenu = Kit.Obj("VigneteMainMenu", main.transform);

		GuiCamera = Kit.Obj("MenuGuiCamera", main.transform).AddComponent<Camera>();
		GuiCamera.farClipPlane = GuiFar;
		CameraManager.MainMenuGuiCamera = GuiCamera;
		CameraManager.camera = MainCamera;
		CameraManager.loadingCamera = main.transform;

		NotificationCamera = Kit.Obj("NotificationCamera", Root, new Vector3(0f, 1000f, 0f)).AddComponent<Camera>();
		NotificationCamera.farClipPlane = 10f;

		// The notification camera first, so an open notification takes the touches.
		Input.cameras = new Camera[] { NotificationCamera, GuiCamera };
	}

	/// <summary>
	/// A menu screen: a viewpoint of CameraManager with the next id, looking at the menu car from
	/// the given angle (degrees around it), distance and height.
	/// </summary>
	public static CameraMenuParametrs AddViewpoint(string name, Vector3 position, Quaternion rotation, Transform parent = null)
	{
		var go = Kit.Obj(name, parent != null ? parent : Root);
		go.transform.position = position;
		go.transform.rotation = rotation;
		var vp = go.AddComponent<CameraMenuParametrs>();
		vp.id = CameraManager.cameras.Count;
		CameraManager.cameras.Add(vp);
		return vp;
	}

	static CameraMenuParametrs CarViewpoint(string name, float angle, float distance, float height)
	{
		Vector3 target = new Vector3(0f, 0.5f, 0f);
		Vector3 position = Quaternion.Euler(0f, angle, 0f) * new Vector3(0f, height, -distance);
		return AddViewpoint(name, position, Quaternion.LookRotation(target - position, Vector3.up));
	}

	/// <summary>The panel of a screen: 3 m in front of its viewpoint, in panel units.</summary>
	static Transform Panel(CameraMenuParametrs vp, string name)
	{
		var panel = Kit.Obj(name, vp.transform, new Vector3(0f, 0f, PanelDistance)).transform;
		panel.localScale = Vector3.one * PanelScale;
		// The screen's objects belong to its viewpoint (shown on its Show, hidden on its Hide).
		panel.gameObject.AddComponent<MenuObjectListener>();
		return panel;
	}

	static void MenuCar(CameraMenuParametrs vp)
	{
		vp.DefaultStartPosition = true;
		vp.StartPoint = MenuCarSpot;
		vp.constantBrake = true;
	}

	// ---- small builders ------------------------------------------------------------------------

	/// <summary>A touchable of type T with a label on its own TextMesh (the button scripts read it).</summary>
	static T Button<T>(string name, Transform parent, float x, float y, string label) where T : Component
	{
		var button = Kit.Button<T>(name, parent, new Vector3(x, y, 0f));
		button.transform.localScale = new Vector3(4f, 1.5f, 1f);
		if (label != null)
		{
			button.gameObject.AddComponent<TextMesh>().text = label;
		}
		return button;
	}

	static TextMesh Label(string name, Transform parent, float x, float y, string text = "")
	{
		return Kit.Text(name, parent, new Vector3(x, y, 0f), text);
	}

	static ChangeCameraMenu MenuLink(string name, Transform parent, float x, float y, string label, CameraMenuParametrs menu)
	{
		var link = Button<ChangeCameraMenu>(name, parent, x, y, label);
		link.menu = menu;
		link.id = menu.id;
		return link;
	}

	static NextPreviousChooser Chooser(string name, Transform parent, float x, float y, string label, NextPreviousChooserType type)
	{
		var chooser = Button<NextPreviousChooser>(name, parent, x, y, label);
		chooser.type = type;
		return chooser;
	}

	static Stars StarsOn(GameObject go)
	{
		var stars = go.AddComponent<Stars>();
		stars.stars = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			stars.stars[i] = Kit.Visual("Star" + (i + 1), go.transform, new Vector3(i - 1f, -1f, 0f));
		}
		return stars;
	}

	// ---- screens -------------------------------------------------------------------------------

	static void BuildMainMenu()
	{
		// The ids follow the order of creation: 0 main menu, 1 level select, 2 garage, 3 store,
		// 4 options, 5 social (CameraManager renumbers by sorted id, which keeps them).
		MainMenu = CarViewpoint("MainMenuView", 0f, ViewRadius, 2f);
		MenuCar(MainMenu);
		LevelSelect = CarViewpoint("LevelSelectView", 180f, ViewRadius, 2f);
		LevelSelect.dontTouchCar = true;
		var garagePivot = Kit.Obj("GarageTurntable", Root, Vector3.zero);
		garagePivot.AddComponent<GarageRotation>().speed = 20f;
		{
			Vector3 target = new Vector3(0f, 0.5f, 0f);
			Vector3 position = new Vector3(0f, 10f, -6f);
			Garage = AddViewpoint("GarageView", position, Quaternion.LookRotation(target - position, Vector3.up), garagePivot.transform);
		}
		MenuCar(Garage);
		Store = CarViewpoint("StoreView", -60f, ViewRadius, 2f);
		Store.dontTouchCar = true;
		Options = CarViewpoint("OptionsView", 120f, ViewRadius, 2f);
		Options.dontTouchCar = true;
		Social = CarViewpoint("SocialView", -120f, ViewRadius, 2f);
		Social.dontTouchCar = true;

		MainMenuManager.MainMenu = MainMenu;
		MainMenuManager.Garage = Garage;
		MainMenuManager.Store = Store;
		CameraManager.main_menu_home = MainMenu.transform;
		// The camera starts on the main menu viewpoint (as the scene was saved).
		MainCamera.transform.position = MainMenu.transform.position;
		MainCamera.transform.rotation = MainMenu.transform.rotation;
		CameraManager.currentCamera = MainMenu.transform;

		var panel = Panel(MainMenu, "MainMenuPanel");
		Label("Title", panel, 0f, 14f, "DRIFT");
		var cash = Label("CashText", panel, -18f, 14f).gameObject.AddComponent<Cash_or_Bullet_Text>();
		cash.type = ItemAmountType.AVAILABLE;
		cash.prefix = "CASH:";
		var total = Label("TotalScoreText", panel, 18f, 14f).gameObject;
		total.AddComponent<ScoreText>();
		total.AddComponent<TotalScoreText>();
		Label("TotalScoreLabel", panel, 18f, 12f, "TOTAL SCORE");

		MenuLink("PlayButton", panel, 0f, 4f, "PLAY", LevelSelect);
		MenuLink("GarageButton", panel, -10f, 0f, "GARAGE", Garage);
		MenuLink("StoreButton", panel, 10f, 0f, "STORE", Store);
		var options = Button<GoToOptions>("OptionsButton", panel, -20f, -4f, "OPTIONS");
		options.menu = Options;
		options.id = Options.id;
		MenuLink("SocialButton", panel, -10f, -4f, "SOCIAL", Social);
		var leaderboards = Button<GoToLeaderboards>("LeaderboardsButton", panel, 0f, -4f, "LEADERBOARDS");
		leaderboards.Loading = Kit.Obj("LeaderboardsLoading", leaderboards.transform);
		var achievements = Button<GoToAchievements>("AchievementsButton", panel, 10f, -4f, "ACHIEVEMENTS");
		achievements.Loading = Kit.Obj("AchievementsLoading", achievements.transform);
		Button<GoToMireRen>("PartnerButton", panel, 20f, -4f, "PARTNER SITE");

		// The more-games button pops in (T) and shows its slides.
		var moreGames = Kit.Obj("MoreGames", panel, new Vector3(20f, 4f, 0f)).AddComponent<MoreGamesFunkyButton>();
		var anim = Kit.Obj("MoreGamesAnim", moreGames.transform);
		moreGames.T = anim.transform;
		moreGames.button = Button<ButtonWithDelegate>("MoreGamesButton", anim.transform, 0f, 0f, null);
		moreGames.MoreGamesObjects.Add(Label("MoreGamesSlide", anim.transform, 0f, 1f, "MORE GAMES").transform);
		var newGame = Label("NewGameSlide", anim.transform, 0f, 1f, "NEW GAME");
		moreGames.NewGameObjects.Add(newGame.transform);
		moreGames.NewGameObject = newGame.gameObject;
		moreGames.StateGoal = MoreGamesFunkyButton.State.MOREGAMES;
		moreGames.speed = 2f;
		moreGames.delay = 0.5f;
		moreGames.hill = 0.2f;
		moreGames.slideIntervalTime = 3f;

		// The timed sale of a car (SpecialOffersManager); the countdown runs on its TimeCounter.
		offerButton = Button<ShowOffer>("OfferButton", panel, -20f, 4f, "SPECIAL OFFER");
		var counter = offerButton.gameObject.AddComponent<TimeCounter>();
		counter.hours = Label("OfferHours", offerButton.transform, -0.3f, -1f, "00");
		counter.minutes = Label("OfferMinutes", offerButton.transform, 0f, -1f, "00");
		counter.seconds = Label("OfferSeconds", offerButton.transform, 0.3f, -1f, "00");
		offerButton.Timer_In_PromotionButton = counter;

		BuildDevPanel(panel);
	}

	static void BuildDevPanel(Transform panel)
	{
		var dev = Kit.Obj("DevPanel", panel, new Vector3(0f, -12f, 0f)).AddComponent<DevOptions>();
		dev.Hide = Button<ButtonWithDelegate>("DevHideButton", dev.transform, -15f, 0f, "HIDE");
		dev.UnlockSeasons = Button<ButtonWithDelegate>("DevUnlockSeasonsButton", dev.transform, -5f, 0f, null);
		dev.UnlockSeasonsText = dev.UnlockSeasons.gameObject.AddComponent<TextMesh>();
		dev.UnlockSeasonsText.text = "UNLOCK SEASONS";
		dev.ShareApplicationButton = Button<ButtonWithDelegate>("DevShareAppButton", dev.transform, 5f, 0f, "SHARE APP");
		dev.RefreshAchievements = Button<ButtonWithDelegate>("DevAchievementsButton", dev.transform, 15f, 0f, "ACHIEVEMENTS AGAIN");
	}

	static void BuildLevelSelect()
	{
		var panel = Panel(LevelSelect, "LevelSelectPanel");
		levelSelectPanel = panel;
		// Filled in FillLevelSelect, once World has made the seasons; the controller wakes after
		// the build, so its references can be completed there.
		var go = Kit.Obj("LevelSelect", panel);
		levelChoose = go.AddComponent<MenuController_LevelChoose>();
		var c = levelChoose;

		c.SeasonTittle = Label("SeasonTitle", panel, 0f, 14f).gameObject.AddComponent<TextPrint>();
		c.NextButton = Chooser("NextSeasonButton", panel, 22f, 14f, ">", NextPreviousChooserType.NEXT);
		c.PreviousButton = Chooser("PreviousSeasonButton", panel, -22f, 14f, "<", NextPreviousChooserType.PREVIOUS);
		c.Tutorial = Kit.Obj("TutorialInfo", panel);
		c.SeasonScoreText = Label("SeasonScoreText", panel, 0f, 11f);
		c.SeasonTuUnlockText = Label("SeasonUnlockText", panel, 0f, -6f);

		var scores = Kit.Obj("Scores", panel, new Vector3(0f, 8f, 0f));
		c.Scores = scores;
		Label("WorldSeasonScoreLabel", scores.transform, -12f, 0f, "WORLD SEASON SCORE");
		c.WorldSeasonScore = Label("WorldSeasonScore", scores.transform, -12f, -1.5f);
		Label("WorldTotalScoreLabel", scores.transform, 12f, 0f, "WORLD TOTAL SCORE");
		c.WorldTotalScore = Label("WorldTotalScore", scores.transform, 12f, -1.5f);

		c.Button_TimeAtackMode = Button<ButtonWithDelegate>("TimeAttackButton", panel, -10f, -10f, "TIME ATTACK");
		c.Button_FreeRide = Button<ButtonWithDelegate>("FreeRideButton", panel, 10f, -10f, "FREE RIDE");

		var start = Button<GameplayButton>("StartButton", panel, 0f, -14f, "START");
		start.type = GameplayButtonType.PLAY_AND_TUTORIAL;
		c.StartButton = start.gameObject;
		c.gamePlayButton = start;

		// The level modes (Drift Burner, Drift Parking) and the mode switch.
		var burner = ModeButton("DriftBurnerModeButton", panel, -20f, -10f, LevelType.DriftBurner);
		ModeButton("DriftParkingModeButton", panel, 20f, -10f, LevelType.DriftParking);
		var swap = Button<ModeSwap>("ModeSwapButton", panel, 20f, -14f, null);
		swap.gameObject.AddComponent<TextMesh>();
		swap.gameObject.AddComponent<TextSwap>();
		swap.modesStrings = new string[] { "ARCADE", "FREE RIDE" };

		// The star deal of the chosen level: reward per star, or "rewarded" once earned.
		var deal = Kit.Obj("DealPanel", panel, new Vector3(0f, -2f, 0f));
		c.DealPanel = deal;
		c.Deal_star1 = DealStar(deal.transform, 1, -12f, out c.Deal1_Rewarded, out c.Deal_score_needed1);
		c.Deal_star2 = DealStar(deal.transform, 2, 0f, out c.Deal2_Rewarded, out c.Deal_score_needed2);
		c.Deal_star3 = DealStar(deal.transform, 3, 12f, out c.Deal3_Rewarded, out c.Deal_score_needed3);

		// Buying the next locked season with cash.
		var unlockPanel = Kit.Obj("UnlockSeasonPanel", panel, new Vector3(0f, 8f, 0f));
		c.unlockLastSeason = unlockPanel;
		var unlock = Button<UnlockNextSeason>("UnlockSeasonButton", unlockPanel.transform, 0f, 0f, "UNLOCK SEASON");
		unlock.buy = Label("UnlockBuyText", unlockPanel.transform, 0f, -1.5f, "BUY NOW").gameObject;
		unlock.need_more_gold = Label("UnlockNeedMoreCashText", unlockPanel.transform, 0f, -1.5f, "NEED MORE CASH").gameObject;
		unlock.great_deal = Label("UnlockDoneText", unlockPanel.transform, 0f, -1.5f, "GREAT DEAL!").gameObject;
		unlock.info_all_allready_unlocked = Label("UnlockAllUnlockedText", unlockPanel.transform, 0f, -1.5f, "ALL SEASONS UNLOCKED").gameObject;
		var price = Label("UnlockPriceText", unlockPanel.transform, 8f, 0f).gameObject.AddComponent<Cash_or_Bullet_Text>();
		price.type = ItemAmountType.TOSPEND;
		unlock.unlockText = price;

		// Shown on a locked level: a lock with the score it needs (the tiles show the records).
		var locked = Label("LevelLockedText", panel, -20f, 4f, "LOCKED").gameObject.AddComponent<OnLockedLevel>();
		locked.locked = true;
		Label("NeededScoreText", locked.transform, 0f, -1.5f).gameObject.AddComponent<ScoreNeededToUnlock>();

		Button<BackButton>("LevelSelectBackButton", panel, -22f, -14f, "BACK").gameObject.AddComponent<RegistrAsABackButton>();

		// The tile prefab the controller instantiates for every level.
		var tile = Kit.Box("LevelTile", null, Vector3.zero, new Vector3(1f, 1f, 0.1f), Kit.TouchLayer);
		// Scaled as the panel's children end up (4 x 3 panel units): the controller parents the
		// copies under a season panel, which keeps their world scale.
		tile.transform.localScale = new Vector3(4f, 3f, 1f) * PanelScale;
		var choose = tile.AddComponent<ChooseLevel>();
		var button = tile.AddComponent<DelegateButton>();
		button.ObjectWith_IDelegateForButton = tile;
		choose.border = Kit.Visual("Border", tile.transform).AddComponent<Border>();
		choose.wip = Label("Wip", tile.transform, 0f, 0f, "SOON").gameObject;
		choose.locker = Label("Locker", tile.transform, 0f, 0f, "LOCKED").gameObject;
		choose.number = Label("Number", tile.transform, 0f, 0.2f);
		var score = Label("TileScore", tile.transform, 0f, -0.3f).gameObject;
		choose.leaderBoardText = score.AddComponent<LeaderBoardText>();
		choose.leaderBoardText.type = LeaderBoardTextType.SPECIFIED;
		StarsOn(score);
		choose.textPrint = choose.number.gameObject.AddComponent<TextPrint>();
		Host.MarkAsPrefab(tile);
		c.LevelPrefab = choose;
		c.Center = Kit.Obj("TilesCenter", panel, new Vector3(0f, 1f, 0f));
		c.Offset = Kit.Obj("TilesOffset", panel, new Vector3(6f, 1f, 0f));
		c.SeasonPanels = new List<GameObject>();
	}

	static ModeChoose ModeButton(string name, Transform parent, float x, float y, LevelType type)
	{
		var mode = Button<ModeChoose>(name, parent, x, y, null);
		mode.type = type;
		mode.gameObject.AddComponent<TextMesh>().color = Color.white;
		mode.gameObject.AddComponent<TextPrint>();
		Label(name + "Shadow", mode.transform, 0.05f, -0.05f, type == LevelType.DriftBurner ? "Drift Burner" : "Drift Parking").color = Color.white;
		return mode;
	}

	static Cash_or_Bullet_Text DealStar(Transform deal, int n, float x, out GameObject rewarded, out TextMesh needed)
	{
		needed = Label("DealScoreNeeded" + n, deal, x, 1.5f);
		var reward = Label("DealReward" + n, deal, x, 0f).gameObject.AddComponent<Cash_or_Bullet_Text>();
		reward.type = ItemAmountType.TOGET;
		reward.prefix = "+";
		rewarded = Label("DealRewarded" + n, deal, x, 0f, "REWARDED").gameObject;
		return reward;
	}

	/// <summary>One panel per season of World's LevelsManager; the controller lays tiles on them.</summary>
	static void FillLevelSelect()
	{
		var levels = Program.FindComponent<LevelsManager>();
		int count = levels != null ? levels.seasons.Count : 0;
		for (int i = 0; i < count; i++)
		{
			levelChoose.SeasonPanels.Add(Kit.Obj("SeasonPanel" + i, levelSelectPanel));
		}
	}

	static void BuildGarage()
	{
		garagePanel = Panel(Garage, "GaragePanel");
		Label("GarageTitle", garagePanel, 0f, 14f, "GARAGE");
		var cash = Label("GarageCashText", garagePanel, 18f, 14f).gameObject.AddComponent<Cash_or_Bullet_Text>();
		cash.type = ItemAmountType.AVAILABLE;
		cash.prefix = "CASH:";
		// Back through ChangeCameraMenu, which reloads the owned cars, so a locked car or item only
		// browsed here is not kept.
		var back = Button<ChangeCameraMenu>("GarageBackButton", garagePanel, -22f, -14f, "BACK");
		back.back = true;
		back.gameObject.AddComponent<RegistrAsABackButton>();
		// Dragging across the garage turns it.
		var swipe = Button<SwipeCarsRotationInGarage>("GarageSwipeArea", garagePanel, 0f, 0f, null);
		swipe.transform.localPosition = new Vector3(0f, 0f, 2f);
		swipe.transform.localScale = new Vector3(56f, 32f, 1f);
	}

	/// <summary>
	/// The garage selectors read the cars (CarsContainer, CurrentCar) as they wake, so they are made
	/// after World's cars.
	/// </summary>
	static void FillGarage()
	{
		var p = garagePanel;
		var hotBar = Kit.Obj("GarageHotBar", p);
		var controller = p.gameObject.AddComponent<GarageController>();
		controller.MainHotBar = hotBar;
		controller.SelectCarControler = Selector("Car", ItemType.CAR, p, 12f);
		Selector("Paint", ItemType.CARPAINT, hotBar.transform, 8f);
		Selector("Rim", ItemType.RIMS, hotBar.transform, 4f);
		Selector("RimColor", ItemType.RIM_MATERIAL, hotBar.transform, 0f, "RIM COLOR");
		Selector("RimSize", ItemType.RIM_SIZE, hotBar.transform, -4f, "RIM SIZE");
		Selector("Upgrade", ItemType.CAR_UPGRADE, hotBar.transform, -8f);

		// Tuning: +/- per stat, reset, the engine power bar and the horsepower.
		var tuning = Kit.Obj("Tuning", hotBar.transform, new Vector3(16f, 0f, 0f)).transform;
		Stat(tuning, "EnginePower", "ENGINE POWER", CarStatEnum.EnginePower, 8f);
		Stat(tuning, "SteerMax", "STEERING", CarStatEnum.SteerMax, 4f);
		Stat(tuning, "FrontGrip", "FRONT GRIP", CarStatEnum.FrontGrip, 0f);
		Stat(tuning, "RearGrip", "REAR GRIP", CarStatEnum.RearGrip, -4f);
		Button<ResetCarParametrsButton>("ResetTuningButton", tuning, 0f, -8f, "RESET");
		Kit.Visual("EnginePowerBar", tuning, new Vector3(0f, 11f, 0f)).AddComponent<EnginePowerBar>();
		Label("HorsePowerText", tuning, 0f, 13f).gameObject.AddComponent<HoursPower_Text>();
	}

	static SelectVisual Selector(string what, ItemType type, Transform parent, float y, string label = null)
	{
		var select = Kit.Obj(what + "Selector", parent, new Vector3(-16f, y, 0f)).AddComponent<SelectVisual>();
		select.type = type;
		select.previousButton = Chooser("Previous" + what + "Button", select.transform, -6f, 0f, "<", NextPreviousChooserType.PREVIOUS);
		select.nextButton = Chooser("Next" + what + "Button", select.transform, 6f, 0f, ">", NextPreviousChooserType.NEXT);
		Label(what + "Label", select.transform, 0f, 1f, label != null ? label : what.ToUpperInvariant());
		if (type != ItemType.RIM_SIZE)
		{
			select.buyListener = Button<BuyListener>("Buy" + what + "Button", select.transform, 0f, -1f, "BUY");
			select.priceText = Label(what + "PriceText", select.transform, 0f, 0f).gameObject.AddComponent<PriceText>();
		}
		return select;
	}

	static void Stat(Transform parent, string name, string label, CarStatEnum stat, float y)
	{
		Label(name + "Label", parent, 0f, y, label);
		var minus = Button<CarParametrsButton>(name + "MinusButton", parent, -5f, y - 1.5f, "-");
		minus.type = stat;
		minus.change_type = CarParametrsButtonType.Decrese;
		var plus = Button<CarParametrsButton>(name + "PlusButton", parent, 5f, y - 1.5f, "+");
		plus.type = stat;
		plus.change_type = CarParametrsButtonType.Increse;
	}

	static void BuildStore()
	{
		var panel = Panel(Store, "StorePanel");
		Label("StoreTitle", panel, 0f, 14f, "STORE");
		var cash = Label("StoreCashText", panel, 18f, 14f).gameObject.AddComponent<Cash_or_Bullet_Text>();
		cash.type = ItemAmountType.AVAILABLE;
		cash.prefix = "CASH:";
		var list = Kit.Obj("StoreList", panel).AddComponent<ListInStore>();
		list.NextButton = Chooser("NextStorePageButton", panel, 22f, 0f, ">", NextPreviousChooserType.NEXT);
		list.PreviosButton = Chooser("PreviousStorePageButton", panel, -22f, 0f, "<", NextPreviousChooserType.PREVIOUS);
		list.allLists = new ListInStoreEntity[]
		{
			new ListInStoreEntity { allObjects = new GameObject[] { Label("StorePage1", panel, 0f, 4f, "CASH PACKS").gameObject } },
			new ListInStoreEntity { allObjects = new GameObject[] { Label("StorePage2", panel, 0f, 4f, "FREE CASH").gameObject } },
		};
		var back = Button<ChangeCameraMenu>("StoreBackButton", panel, -22f, -14f, "BACK");
		back.back = true;
		back.gameObject.AddComponent<RegistrAsABackButton>();
	}

	static void BuildOptions()
	{
		var panel = Panel(Options, "OptionsPanel");
		Label("OptionsTitle", panel, 0f, 14f, "OPTIONS");
		Button<MusicOnOff>("MusicButton", panel, -10f, 8f, "MUSIC");
		Button<SoundEffectsOnOff>("SoundButton", panel, 10f, 8f, "SOUND FX");
		Button<ControlChooseMode>("ControlButton", panel, -10f, 4f, "CONTROL");
		Button<GfxModeChooser>("GfxButton", panel, 10f, 4f, "GFX");
		Button<ChangeSteeringWheelSize>("WheelSizeButton", panel, -10f, 0f, "100%");
		Button<ChangeSteeringWheelAngle>("WheelAngleButton", panel, 10f, 0f, "0");
		Button<SwitchLightsInMenu>("LightsButton", panel, 10f, -4f, "LIGHTS");

		// The camera view cycles the options viewpoint through presets around the car.
		var view = Button<SwitchRearFrontView>("CameraViewButton", panel, -10f, -4f, "CAMERA VIEW");
		view.camera = Options.transform;
		view.textMesh = view.GetComponent<TextMesh>();
		var presets = Kit.Obj("OptionsViewPresets", Root).transform;
		view.cameras = new Transform[]
		{
			Preset(presets, "OptionsViewDefault", 120f, ViewRadius, 2f),
			Preset(presets, "OptionsViewHigh", 120f, 10f, 4f),
			Preset(presets, "OptionsViewLow", 125f, 13f, 1f),
		};
		var back = Button<ChangeCameraMenu>("OptionsBackButton", panel, -22f, -14f, "BACK");
		back.back = true;
		back.gameObject.AddComponent<RegistrAsABackButton>();
	}

	static Transform Preset(Transform parent, string name, float angle, float distance, float height)
	{
		Vector3 target = new Vector3(0f, 0.5f, 0f);
		Vector3 position = Quaternion.Euler(0f, angle, 0f) * new Vector3(0f, height, -distance);
		var t = Kit.Obj(name, parent).transform;
		t.position = position;
		t.rotation = Quaternion.LookRotation(target - position, Vector3.up);
		return t;
	}

	static void BuildSocial()
	{
		var panel = Panel(Social, "SocialPanel");
		Label("SocialTitle", panel, 0f, 14f, "SOCIAL");
		Button<BackButton>("SocialBackButton", panel, -22f, -14f, "BACK").gameObject.AddComponent<RegistrAsABackButton>();
		SocialButtonOn("ShareScoreButton", panel, -10f, 10f, SocialButton.SocialButtonType.ShareScore, "SHARE SCORE", "+100 CASH");
		SocialButtonOn("ShareAppButton", panel, 10f, 10f, SocialButton.SocialButtonType.ShareApp, "SHARE APP", "+100 CASH");

		// The friends leaderboard.
		var friends = Kit.Obj("FriendsPanel", panel, new Vector3(-10f, 0f, 0f)).AddComponent<FriendsPanel>();
		var ft = friends.transform;
		friends.notLoggedInPanel = Kit.Obj("NotLoggedInPanel", ft);
		friends.loginButton = SocialButtonOn("LoginButton", friends.notLoggedInPanel.transform, 0f, 0f, SocialButton.SocialButtonType.LogIn, "LOG IN", "SEE YOUR FRIENDS' SCORES");
		friends.loggedInPanel = Kit.Obj("LoggedInPanel", ft);
		friends.loadingPanel = Label("FriendsLoading", ft, 0f, 0f, "LOADING...").gameObject;
		friends.loadingPanel.SetActive(false);
		friends.loggedInPanel.SetActive(false);
		var lt = friends.loggedInPanel.transform;
		friends.CantFindFriends = Label("NoFriendsText", lt, 0f, 4f, "NO FRIENDS FOUND").gameObject;
		friends.CanFindFriends = Label("FriendsTitle", lt, 0f, 4f, "FRIENDS").gameObject;
		friends.Center = Kit.Obj("FriendsCenter", lt, new Vector3(0f, 0f, 0f)).transform;
		friends.Offset = Kit.Obj("FriendsOffset", lt, new Vector3(5f, 0f, 0f)).transform;
		friends.panels = new FbProfileAndScore[3];
		for (int i = 0; i < friends.panels.Length; i++)
		{
			var slot = Kit.Obj("FriendSlot" + (i + 1), lt).AddComponent<FbProfileAndScore>();
			slot.playerNameMesh = Label("FriendName" + (i + 1), slot.transform, 0f, 1f);
			slot.score = Label("FriendScore" + (i + 1), slot.transform, 0f, -1f);
			slot.picture = Kit.Visual("FriendPicture" + (i + 1), slot.transform).GetComponent<Renderer>();
			friends.panels[i] = slot;
		}
		friends.N = friends.panels.Length;
		friends.NextButton = Button<ButtonWithDelegate>("NextFriendsButton", lt, 8f, -4f, ">");
		friends.PreviousButton = Button<ButtonWithDelegate>("PreviousFriendsButton", lt, -8f, -4f, "<");

		// The screenshot with a typed caption.
		var capture = Kit.Obj("Selfie", panel, new Vector3(12f, 0f, 0f)).AddComponent<CaptureScreenLayout>();
		var ct = capture.transform;
		capture.object_to_hide = Kit.Obj("SelfieInfo", ct);
		capture.default_info = Label("SelfieDefaultText", capture.object_to_hide.transform, 0f, 6f, "TAKE A SELFIE WITH YOUR CAR").gameObject;
		capture.success = Label("SelfieSuccessText", capture.object_to_hide.transform, 0f, 6f, "POSTED!").gameObject;
		capture.failure = Label("SelfieFailureText", capture.object_to_hide.transform, 0f, 6f, "NOT POSTED").gameObject;
		capture.take_photo_button = Button<ButtonWithDelegate>("TakePhotoButton", ct, 0f, 2f, "TAKE PHOTO");
		capture.take_photo_button.gameObject.AddComponent<TakeScreenshot>();
		capture.window_with_custom_message = Kit.Obj("CaptionWindow", ct);
		var wt = capture.window_with_custom_message.transform;
		capture.screenshot = Kit.Visual("Screenshot", wt, new Vector3(0f, 0f, 0.5f)).GetComponent<Renderer>();
		capture.custom_text_line0 = Label("CaptionLine0", wt, 0f, -1f);
		capture.custom_text_line1 = Label("CaptionLine1", wt, 0f, -2.5f);
		capture.textAreaButton = Button<ButtonWithDelegate>("CaptionButton", wt, 0f, -6f, "EDIT CAPTION");
		capture.cancel_button = Button<ButtonWithDelegate>("CancelPhotoButton", wt, -6f, -10f, "CANCEL");
		capture.share_photo_button = Button<ButtonWithDelegate>("SharePhotoButton", wt, 6f, -10f, "SHARE PHOTO");
	}

	static SocialButton SocialButtonOn(string name, Transform parent, float x, float y, SocialButton.SocialButtonType type, string label, string info)
	{
		var button = Button<SocialButton>(name, parent, x, y, null);
		button.type = type;
		var t = button.transform;
		button.ButtonGFX = Label(name + "Label", t, 0f, 0f, label).gameObject;
		button.LoadGFX = Label(name + "Loading", t, 0f, -0.7f, "...").gameObject;
		button.SuccessGFX = Label(name + "Done", t, 0f, -0.7f, "DONE! +100").gameObject;
		button.InfoGFX = Label(name + "Info", t, 0f, 0.7f, info).gameObject;
		return button;
	}

	// ---- notifications -------------------------------------------------------------------------

	static void BuildNotifications()
	{
		var camera = NotificationCamera.gameObject;
		var notification = camera.AddComponent<ExtraNotification>();
		var panel = Kit.Obj("NotificationPanel", camera.transform, new Vector3(0f, 0f, PanelDistance)).transform;
		panel.localScale = Vector3.one * PanelScale;

		notification.dark_plane = Kit.Visual("DarkPlane", panel, new Vector3(0f, 0f, 1.5f));
		notification.dark_plane.transform.localScale = new Vector3(60f, 34f, 1f);
		// Takes the touches that miss the window's buttons, so the menu behind stays untouched.
		var blocker = Kit.Button<Touchable>("NotificationBlocker", panel, new Vector3(0f, 0f, 1f));
		blocker.transform.localScale = new Vector3(60f, 34f, 1f);
		notification.collider = blocker.gameObject;

		var exit = Window(notification, panel, "ExitWindow", "EXIT THE GAME?");
		notification.pause = exit;
		Button<Quit>("QuitButton", exit.transform, -6f, -4f, "YES");
		MenuLink("StayButton", exit.transform, 6f, -4f, "NO", MainMenu);
		notification.with_moregames = Label("ExitMoreGamesText", exit.transform, 0f, 4f, "PLAY MORE GAMES").gameObject;
		notification.without_moregames = Label("ExitThanksText", exit.transform, 0f, 4f, "THANKS FOR PLAYING").gameObject;

		var sale = Window(notification, panel, "SaleWindow", "SPECIAL OFFER: A NEW CAR ON SALE");
		notification.sale_car03 = sale;
		MenuLink("SaleGarageButton", sale.transform, 6f, -4f, "SEE IT", Garage);
		MenuLink("SaleCloseButton", sale.transform, -6f, -4f, "CLOSE", MainMenu);

		var showroom = Window(notification, panel, "ShowroomWindow", "SHOWROOM");
		notification.showroom = showroom;
		MenuLink("ShowroomCloseButton", showroom.transform, 0f, -4f, "CLOSE", MainMenu);
	}

	static ExtraNotificationWindow Window(ExtraNotification notification, Transform panel, string name, string title)
	{
		var window = Kit.Obj(name, panel).AddComponent<ExtraNotificationWindow>();
		window.darkPlane = true;
		Label(name + "Title", window.transform, 0f, 8f, title);
		return window;
	}

	/// <summary>The cars World marks for sale (not default, not the big one) get the offer button.</summary>
	static void FillOffers()
	{
		var offers = Program.FindComponent<SpecialOffersManager>();
		var cars = Program.FindComponent<CarsContainer>();
		if (offers == null)
		{
			return;
		}
		if (offers.carsForSale.Count == 0 && cars != null)
		{
			foreach (var car in cars.cars)
			{
				if (!car.default_item)
				{
					offers.carsForSale.Add(car);
					break;
				}
			}
		}
		offers.offerButtons = new ShowOffer[] { offerButton };
		offerButton.item = offers.carsForSale.Count > 0 ? offers.carsForSale[0] : null;
	}

	// ---- what the cameras see (used by Program) -------------------------------------------------

	/// <summary>
	/// The menu GUI camera renders only the menu screens' panels (objects under a viewpoint); the
	/// other cameras render everything else. Each sees up to its far clip plane.
	/// </summary>
	public static bool Sees(Camera camera, GameObject go, out Vector3 screenPoint)
	{
		screenPoint = camera.WorldToScreenPoint(go.transform.position);
		if (screenPoint.z < camera.nearClipPlane || screenPoint.z > camera.farClipPlane)
		{
			return false;
		}
		if (screenPoint.x < 0f || screenPoint.x > UnityEngine.Screen.width || screenPoint.y < 0f || screenPoint.y > UnityEngine.Screen.height)
		{
			return false;
		}
		bool onScreenPanel = InMenuScreen(go.transform);
		return camera == GuiCamera ? onScreenPanel : !onScreenPanel;
	}

	static bool InMenuScreen(Transform t)
	{
		for (; t != null; t = t.parent)
		{
			if (t.GetComponent<CameraMenuParametrs>() != null)
			{
				return true;
			}
		}
		return false;
	}
}
