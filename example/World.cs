// The world side of the "main" scene, built in code (blank placeholders for art): the levels and
// seasons with their environments and spoots, the cars with their items, the gameplay managers,
// the HUD with the touch steering overlay (seen by its own camera), the pause menu and the
// end-of-round panels, and the summary and tutorial screens (menu viewpoints). MainScene.Build()
// creates the menu side first and then calls World.Build(). It holds no game logic: it only creates
// the objects, components and references the scripts read.
using System.Collections.Generic;
using UnityEngine;

public static class World
{
	/// <summary>GameManager.LevelsAndEnvirosContainer: levels, seasons, environments and ground.</summary>
	public static GameObject LevelsAndEnviros;
	/// <summary>GameManager.CameraStearing: the camera of the HUD and the steering overlay.</summary>
	public static Camera SteeringCamera;
	public static CameraMenuParametrs SummaryScreen;
	public static CameraMenuParametrs TutorialScreen;
	public static ContinueMenuControler SummaryPages;
	public static LevelsManager LevelsManager;
	public static CarsContainer CarsContainer;
	public static CarMain CarMain;
	public static GameplayManager GameplayManager;
	public static TouchSteering TouchSteering;

	/// <summary>Where the menu car stands (MainScene.MenuCarSpot is the origin).</summary>
	static readonly Vector3 CarSpot = Vector3.zero;

	/// <summary>Spacing of the spoots along a level's line (m).</summary>
	const float SpootSpacing = 20f;

	static Transform root;

	public static void Build()
	{
		root = MainScene.Root;
		BuildLevels();
		BuildCars();
		BuildManagers();
		BuildSteeringAndHud();
		BuildSummaryScreen();
		BuildTutorialScreen();
		Connect();
	}

	// ---- helpers -----------------------------------------------------------------------------

	static T Find<T>() where T : Object
	{
		return Object.FindObjectOfType(typeof(T)) as T;
	}

	static Material Paint(string name, Color color)
	{
		var material = new Material((Shader)null);
		material.name = name;
		material.color = color;
		return material;
	}

	/// <summary>A marker (SceneDummy) at a world position, facing the heading (degrees about y).</summary>
	static SceneDummy Dummy(string name, Transform parent, Vector3 position, float heading)
	{
		var go = Kit.Obj(name, parent);
		go.transform.position = position;
		go.transform.rotation = Quaternion.Euler(0f, heading, 0f);
		return go.AddComponent<SceneDummy>();
	}

	/// <summary>A touchable on the given layer with a box of the given size.</summary>
	static T Touch<T>(string name, Transform parent, Vector3 localPosition, Vector2 size, int layer = Kit.TouchLayer) where T : Component
	{
		var go = Kit.Box(name, parent, localPosition, new Vector3(size.x, size.y, 0.1f), layer);
		return go.AddComponent<T>();
	}

	static GameplayButton GameplayButton(string name, Transform parent, Vector3 localPosition, GameplayButtonType type, string label)
	{
		var button = Kit.Button<GameplayButton>(name, parent, localPosition);
		button.type = type;
		Label(button.transform, label);
		return button;
	}

	/// <summary>The caption of a button: a TextMesh on the button itself.</summary>
	static void Label(Transform button, string text)
	{
		var mesh = button.gameObject.AddComponent<TextMesh>();
		mesh.text = text;
	}

	/// <summary>A part of the steering overlay: a box on the steering layer with the tag TouchSteering reads.</summary>
	static GameObject Pad(string name, Transform parent, Vector3 localPosition, Vector2 size, string tag)
	{
		var go = Kit.Box(name, parent, localPosition, new Vector3(size.x, size.y, 0.1f), Kit.SteeringLayer);
		go.tag = tag;
		return go;
	}

	// ---- levels ------------------------------------------------------------------------------

	/// <summary>
	/// LevelsManager with four seasons (its direct children): 0 the tutorial season (the tutorial
	/// level), 1 open (two Drift Burner levels and a Drift Parking level), 2 unlocked by points of
	/// season 1, 3 the last season (never available: "soon more levels"). Each season has its
	/// environment; the ground is shared.
	/// </summary>
	static void BuildLevels()
	{
		// Saved inactive: GameManager switches it on at start. In edit mode it is open, as for
		// editing the levels.
		LevelsAndEnviros = Kit.Obj("LevelsAndEnviros", root);
		LevelsAndEnviros.SetActive(Program.Edit);
		var container = LevelsAndEnviros.transform;

		// A large flat ground whose top is y = 0, under the menu car and every level.
		Kit.Box("Ground", container, new Vector3(0f, -0.5f, 0f), new Vector3(4000f, 1f, 4000f));

		var enviros = Kit.Obj("Enviros", container).transform;
		var managerGo = Kit.Obj("LevelsManager", container);
		LevelsManager = managerGo.AddComponent<LevelsManager>();
		LevelsManager.DefaultStartPosition = Dummy("DefaultStart", managerGo.transform, CarSpot, 0f).transform;
		LevelsManager.seasons = new List<Season>();
		LevelsManager.Enviroments = new List<GameObject>();

		string[] names = { "Basics", "Docks", "Airfield", "Mountain Pass" };
		for (int s = 0; s < names.Length; s++)
		{
			var seasonGo = Kit.Obj("Season" + s, managerGo.transform);
			var season = seasonGo.AddComponent<Season>();
			season.id = s;
			season.season_name = names[s];
			season.tutorial = s == 0;
			season.PointsToUnlockFromPreviousSeason = 150;
			season.leaderboard = s == 0 ? PluginsConfiguration.Leaderboards.none : SeasonBoard(s);
			season.levels = new List<Level>();

			var enviro = Kit.Obj("EnviroSeason" + s, enviros);
			enviro.AddComponent<Enviro>();
			Kit.Visual("EnviroSeason" + s + "Props", enviro.transform, new Vector3(0f, 1f, 0f));
			season.enviro = enviro;
			LevelsManager.Enviroments.Add(enviro);

			// Levels stand apart along x; each drives along +z from its start.
			var origin = new Vector3(150f * (s + 1), 0f, 0f);
			if (s == 0)
			{
				var tutorial = AddLevel(season, 0, LevelType.Tutorial, origin, 3, 12f, new[] { 5, 10, 20 }, new[] { 50, 100, 200 });
				LevelsManager.tutorial = tutorial;
			}
			else if (s == 1)
			{
				AddLevel(season, 0, LevelType.DriftBurner, origin, 10, SpootSpacing, new[] { 30, 100, 250 }, new[] { 100, 250, 500 });
				AddLevel(season, 1, LevelType.DriftBurner, origin + new Vector3(40f, 0f, 0f), 10, SpootSpacing, new[] { 50, 150, 300 }, new[] { 150, 300, 600 });
				AddParkingLevel(season, 2, origin + new Vector3(80f, 0f, 0f), new[] { 20, 60, 120 }, new[] { 100, 200, 400 });
			}
			else
			{
				AddLevel(season, 0, LevelType.DriftBurner, origin, 10, SpootSpacing, new[] { 60, 180, 360 }, new[] { 200, 400, 800 });
			}

			// Where the Halloween pumpkin may stand in this season's rounds: on the line of the first level.
			season.EasterEggAnchor0 = new[] { Dummy("PumpkinAnchorSeason" + s, seasonGo.transform, origin + new Vector3(0f, 0f, 30f), 0f).transform };

			LevelsManager.seasons.Add(season);
		}
	}

	static PluginsConfiguration.Leaderboards SeasonBoard(int season)
	{
		switch (season)
		{
			case 1: return PluginsConfiguration.Leaderboards.season1;
			case 2: return PluginsConfiguration.Leaderboards.season2;
			case 3: return PluginsConfiguration.Leaderboards.season3;
			case 4: return PluginsConfiguration.Leaderboards.season4;
			case 5: return PluginsConfiguration.Leaderboards.season5;
			case 6: return PluginsConfiguration.Leaderboards.season6;
			default: return PluginsConfiguration.Leaderboards.season7;
		}
	}

	/// <summary>
	/// A level (direct child of its season) with its start dummy and its spoot places: a straight
	/// line ahead of the start, so driving on collects them one after the other.
	/// </summary>
	static Level AddLevel(Season season, int id, LevelType type, Vector3 start, int spoots, float spacing, int[] stars, int[] revenue)
	{
		string name = "S" + season.id + "Level" + id;
		var go = Kit.Obj(name, season.transform);
		var level = go.AddComponent<Level>();
		level.id = id;
		level.type = type;
		level.season = season;
		level.stars = stars;
		level.revenue = revenue;
		level.scoreNeeded = stars[0];
		level.scoreScale = 1f;
		level.DriftBurnerSpootCount = 1;
		level.DriftBurnerTimeScale = 1f;
		level.spoots = new List<Spoot>();
		level.startPoint = Dummy(name + "Start", go.transform, start, 0f).transform;

		var dummiesGo = Kit.Obj(name + "Spoots", go.transform);
		var dummies = dummiesGo.AddComponent<DummiesForSpoots>();
		dummies.useSerializedPositionAndRotationList = true;
		dummies.positions = new List<Vector3>();
		dummies.ups = new List<float>();
		dummies.rotations = new List<Quaternion>();
		for (int i = 1; i <= spoots; i++)
		{
			dummies.positions.Add(start + new Vector3(0f, 0f, spacing * i));
			dummies.ups.Add(0f);
			dummies.rotations.Add(Quaternion.identity);
		}
		level.dummies = dummies;

		season.levels.Add(level);
		return level;
	}

	/// <summary>A Drift Parking level: the parking spot (trigger) 40 m ahead of the start.</summary>
	static Level AddParkingLevel(Season season, int id, Vector3 start, int[] stars, int[] revenue)
	{
		var level = AddLevel(season, id, LevelType.DriftParking, start, 1, 40f, stars, revenue);
		var spot = Kit.Visual("S" + season.id + "Level" + id + "ParkingSpot", level.transform);
		spot.transform.position = start + new Vector3(0f, 1.1f, 40f);
		var trigger = spot.AddComponent<BoxCollider>();
		trigger.size = new Vector3(4f, 1.6f, 6f);
		trigger.isTrigger = true;
		spot.AddComponent<parkingSpootTriger>();
		return level;
	}

	// ---- cars --------------------------------------------------------------------------------

	/// <summary>
	/// CarsContainer with three cars (a default coupe, a roadster and a truck to buy), each with its
	/// paints, upgrades and stats; the rims and rim colours (shared by all cars) and CarMain.
	/// </summary>
	static void BuildCars()
	{
		var go = Kit.Obj("CarsContainer", root);
		CarsContainer = go.AddComponent<CarsContainer>();
		CarsContainer.cars = new List<Car>();

		var coupe = BuildCar(go.transform, "Coupe", 0, 0, 0f, false, new Color(0.8f, 0.1f, 0.1f));
		var roadster = BuildCar(go.transform, "Roadster", 1, 1, 800f, false, new Color(0.1f, 0.3f, 0.9f));
		var truck = BuildCar(go.transform, "Truck", 2, 2, 5000f, true, new Color(0.2f, 0.6f, 0.2f));
		coupe.default_item = true;
		CarsContainer.cars.Add(coupe);
		CarsContainer.cars.Add(roadster);
		CarsContainer.cars.Add(truck);
		CarsContainer.id_current = 0;

		BuildRims(go.transform);

		var mainGo = Kit.Obj("CarMain", go.transform);
		CarMain = mainGo.AddComponent<CarMain>();
		CarMain.Cars = new[] { coupe.gameObject, roadster.gameObject, truck.gameObject };
		CarMain.MainCamera = MainScene.MainCamera != null ? MainScene.MainCamera.GetComponent<CameraControl>() : null;
		CarMain.MainMenuStartPosition = LevelsManager.DefaultStartPosition;
		CarMain.StartPosition = LevelsManager.DefaultStartPosition;
	}

	static Car BuildCar(Transform parent, string name, int idPrefs, int idMenu, float price, bool big, Color color)
	{
		float s = big ? 1.25f : 1f;
		var body = Kit.Obj(name, parent, CarSpot);
		var rigidbody = body.AddComponent<Rigidbody>();
		rigidbody.mass = big ? 1800f : 1100f;
		var collider = body.AddComponent<BoxCollider>();
		collider.center = new Vector3(0f, 0.9f * s, 0f);
		collider.size = new Vector3(1.8f * s, 0.7f * s, 4.2f * s);

		var parametrs = body.AddComponent<CarParametrs>();
		parametrs.id_prefsCopy = idPrefs;
		parametrs.default_wheel_size = 1;
		body.AddComponent<CarSettings>();

		// The look: the body (painted), an optional spoiler (upgrade), the follow camera's target
		// and the special camera views of CamSmoothFollow.
		var bodyMesh = Kit.Visual(name + "Body", body.transform, new Vector3(0f, 0.9f * s, 0f));
		bodyMesh.transform.localScale = new Vector3(1.8f * s, 0.7f * s, 4.2f * s);
		var spoiler = Kit.Visual(name + "Spoiler", body.transform, new Vector3(0f, 1.4f * s, -1.9f * s));
		var cameraTarget = Kit.Obj(name + "CameraTarget", body.transform, new Vector3(0f, 1f * s, 0f));
		Kit.Obj("CameraRear", body.transform, new Vector3(0f, 2f * s, -5f * s));
		Kit.Obj("CameraTire", body.transform, new Vector3(1.3f * s, 0.5f, -1.8f * s));
		Kit.Obj("CameraFront", body.transform, new Vector3(0f, 1.2f * s, 0.8f * s));
		var centerOfMass = Kit.Obj(name + "CenterOfMass", body.transform, new Vector3(0f, 0.35f, 0f));

		// Wheels: WheelCollider + CarWheel; their meshes (moved by CarVisuals) carry the rim as
		// first child (RimsColorContainer recolours child 0).
		float x = 0.8f * s, front = 1.35f * s, rear = -1.3f * s, y = 0.45f;
		var fl = Wheel(body.transform, name + "WheelFL", new Vector3(-x, y, front), s);
		var fr = Wheel(body.transform, name + "WheelFR", new Vector3(x, y, front), s);
		var rl = Wheel(body.transform, name + "WheelRL", new Vector3(-x, y, rear), s);
		var rr = Wheel(body.transform, name + "WheelRR", new Vector3(x, y, rear), s);

		var visuals = body.AddComponent<CarVisuals>();
		visuals.MeshFL = WheelMesh(body.transform, name + "MeshFL", fl);
		visuals.MeshFR = WheelMesh(body.transform, name + "MeshFR", fr);
		visuals.MeshRL = WheelMesh(body.transform, name + "MeshRL", rl);
		visuals.MeshRR = WheelMesh(body.transform, name + "MeshRR", rr);
		visuals.Camera_Target = cameraTarget.transform;

		var control = body.AddComponent<CarControl>();
		control.WheelFL = fl;
		control.WheelFR = fr;
		control.WheelRL = rl;
		control.WheelRR = rr;
		control.CenterOfMass = centerOfMass.transform;
		control.Front_ForwardWheelFriction = Curve(1f, 1.0f, 2.5f, 0.8f);
		control.Front_SidewaysWheelFriction = Curve(1f, 1.3f, 3f, 1.0f);
		control.Rear_ForwardWheelFriction = Curve(1f, 1.0f, 2.5f, 0.8f);
		control.Rear_SidewaysWheelFriction = Curve(1f, 1.0f, 3f, 0.7f);
		control.steerMax = big ? 35f : 45f;
		control.frontAxisExtraWidth = 0.1f;
		control.rearAxisExtraWidth = 0.1f;
		// Drag: about 1.9 v^2 + 39 v newtons (CarControl: 0.645 airDrag v^2 + 0.645 airDrag frictionDrag v).
		control.airDrag = 3f;
		control.frictionDrag = 20f;
		// A spinning (full gas) or locked (handbrake) rear tyre keeps a fifth of its sideways grip.
		control.sidewaysDriftFriction = 0.2f;

		var sound = body.AddComponent<CarSound>();
		sound.Engine01 = Audio(body.transform, name + "Engine01");
		sound.Engine02 = Audio(body.transform, name + "Engine02");
		sound.Slip01 = Audio(body.transform, name + "Slip01");
		sound.Crash01 = Audio(body.transform, name + "Crash01");

		// The rear lights (BackLights): lit in the menus as the options' lights switch says.
		var backLights = Kit.Obj(name + "BackLights", body.transform, new Vector3(0f, 0.9f * s, -2.15f * s));
		backLights.AddComponent<BackLights>();
		Kit.Visual(name + "BackLightL", backLights.transform, new Vector3(-0.6f * s, 0f, 0f));
		Kit.Visual(name + "BackLightR", backLights.transform, new Vector3(0.6f * s, 0f, 0f));

		body.AddComponent<CarCameras>();

		// Paints: the first is the car's own (owned), the others are bought per car.
		var paints = body.AddComponent<ChangeCarpaint>();
		paints.gfxObject_carpaint = new[] { bodyMesh };
		paints.gfxExtraObjects = new GameObject[0];
		paints.carPaints = new List<CarPaint>();
		var paintsGo = Kit.Obj(name + "Paints", body.transform);
		paints.carPaints.Add(PaintItem(paintsGo.transform, name + "PaintFactory", 0, 0, color));
		paints.carPaints.Add(PaintItem(paintsGo.transform, name + "PaintWhite", 1, 300, Color.white));
		paints.carPaints.Add(PaintItem(paintsGo.transform, name + "PaintBlack", 2, 600, Color.black));

		// Upgrades: stock (owned, nothing shown) and the spoiler kit.
		var upgrades = body.AddComponent<CarUpgrades>();
		upgrades.carUpgrades = new List<CarUpgrade>();
		var upgradesGo = Kit.Obj(name + "Upgrades", body.transform);
		upgrades.carUpgrades.Add(UpgradeItem(upgradesGo.transform, name + "UpgradeStock", 0, 0, null));
		upgrades.carUpgrades.Add(UpgradeItem(upgradesGo.transform, name + "UpgradeSpoiler", 1, 500, spoiler));

		var car = body.AddComponent<Car>();
		car.car = parametrs;
		car.id_prefs = idPrefs;
		car.id_menu = idMenu;
		car.price = (int)price;
		car.isBig = big;
		car.horsePower = big ? 420f : 300f + 40f * idMenu;
		car.stats = new List<carStat>();

		// Only the first car is out until CarsContainer chooses one.
		body.SetActive(idMenu == 0);
		return car;
	}

	static CarWheel.CarFrictionCurve Curve(float extremumSlip, float extremumValue, float asymptoteSlip, float asymptoteValue)
	{
		var curve = new CarWheel.CarFrictionCurve();
		curve.extremumSlip = extremumSlip;
		curve.extremumValue = extremumValue;
		curve.asymptoteSlip = asymptoteSlip;
		curve.asymptoteValue = asymptoteValue;
		curve.stiffness = 1f;
		return curve;
	}

	static CarWheel Wheel(Transform body, string name, Vector3 localPosition, float scale)
	{
		var go = Kit.Obj(name, body, localPosition);
		var collider = go.AddComponent<WheelCollider>();
		collider.radius = 0.35f;
		collider.suspensionDistance = 0.2f;
		return go.AddComponent<CarWheel>();
	}

	static Transform WheelMesh(Transform body, string name, CarWheel wheel)
	{
		var mesh = Kit.Visual(name, body, wheel.transform.localPosition);
		Kit.Visual(name + "Rim", mesh.transform);
		return mesh.transform;
	}

	static AudioSource Audio(Transform body, string name)
	{
		return Kit.Obj(name, body).AddComponent<AudioSource>();
	}

	static CarPaint PaintItem(Transform parent, string name, int id, int price, Color color)
	{
		var paint = Kit.Obj(name, parent).AddComponent<CarPaint>();
		paint.id_prefs = id;
		paint.price = price;
		paint.default_item = id == 0;
		paint.material = Paint(name, color);
		paint.extraObjects = new GameObject[0];
		return paint;
	}

	static CarUpgrade UpgradeItem(Transform parent, string name, int id, int price, GameObject shown)
	{
		var upgrade = Kit.Obj(name, parent).AddComponent<CarUpgrade>();
		upgrade.id_prefs = id;
		upgrade.price = price;
		upgrade.default_item = id == 0;
		upgrade.upgradeObject = shown;
		return upgrade;
	}

	/// <summary>
	/// RimsContainer (two groups of two rims, three wheel sizes) and RimsColorContainer (three
	/// colours); the first rim and colour are owned.
	/// </summary>
	static void BuildRims(Transform parent)
	{
		var go = Kit.Obj("Rims", parent);
		var rims = go.AddComponent<RimsContainer>();
		rims.rims = new List<Rim>();
		rims.groupe_of_rims = new List<RimsGroup>();
		rims.ids_groups = new List<int>();
		rims.WheelMesh = new List<Mesh> { new Mesh(), new Mesh(), new Mesh() };
		rims.RimsDimeter = new List<float> { 16f, 17f, 18f };
		string[][] groups = { new[] { "RimSport", "RimSportMesh" }, new[] { "RimClassic", "RimClassicSpoke" } };
		string[] groupNames = { "RimGroupSport", "RimGroupClassic" };
		int rimId = 0;
		for (int g = 0; g < groups.Length; g++)
		{
			var group = Kit.Obj(groupNames[g], go.transform).AddComponent<RimsGroup>();
			group.id_prefs = g;
			group.objects_in_group = new List<Rim>();
			foreach (var rimName in groups[g])
			{
				var rim = Kit.Obj(rimName, group.transform).AddComponent<Rim>();
				rim.id_prefs = rimId;
				rim.price = rimId * 200;
				rim.default_item = rimId == 0;
				rim.rim = Kit.Visual(rimName + "Model", rim.transform);
				group.objects_in_group.Add(rim);
				rims.rims.Add(rim);
				rimId++;
			}
			rims.groupe_of_rims.Add(group);
		}

		var colors = go.AddComponent<RimsColorContainer>();
		colors.rimsColors = new List<RimMaterial>();
		string[] colorNames = { "RimColorSilver", "RimColorGold", "RimColorBlack" };
		Color[] colorValues = { new Color(0.75f, 0.75f, 0.75f), new Color(0.85f, 0.65f, 0.1f), Color.black };
		for (int i = 0; i < colorNames.Length; i++)
		{
			var material = Kit.Obj(colorNames[i], go.transform).AddComponent<RimMaterial>();
			material.id_prefs = i;
			material.price = i * 150;
			material.default_item = i == 0;
			material.material = Paint(colorNames[i], colorValues[i]);
			colors.rimsColors.Add(material);
		}
	}

	// ---- gameplay managers ------------------------------------------------------------------

	static DriftBurnerManager burner;
	static TutorialManager tutorialManager;
	static GameplayScore gameplayScore;
	static EasterManager easter;

	/// <summary>
	/// The always-active gameplay object: GameplayManager, the spoot collectors (with the spoot
	/// prefab), scores, leaderboards, bullet time, the Halloween pumpkins.
	/// </summary>
	static void BuildManagers()
	{
		var go = Kit.Obj("Gameplay", root);
		GameplayManager = go.AddComponent<GameplayManager>();
		GameplayManager.type = GameplayManager.GameplayMode.TIME_ATACK;

		var prefab = BuildSpootPrefab();
		burner = go.AddComponent<DriftBurnerManager>();
		burner.spootPrefab = prefab;
		burner.spoots = new List<Spoot>();
		burner.spootArrowsOnHud = new List<SpootArrowOnHud>();
		tutorialManager = go.AddComponent<TutorialManager>();
		tutorialManager.spootPrefab = prefab;
		tutorialManager.spoots = new List<Spoot>();
		tutorialManager.spootArrowsOnHud = new List<SpootArrowOnHud>();

		gameplayScore = go.AddComponent<GameplayScore>();
		go.AddComponent<DriftOutput>();
		go.AddComponent<LeaderBoards>();
		go.AddComponent<TimeControler>();

		// Halloween: a pumpkin in the menu next to the car, and one on the level (its child
		// Pumpkin is the trigger that gives extra time and hides it).
		easter = go.AddComponent<EasterManager>();
		easter.pumpkinInMenu = Kit.Visual("PumpkinInMenu", go.transform, CarSpot + new Vector3(3f, 0.5f, 2f));
		// It waits away from the menu car until a round puts it on a season's anchor.
		var pumpkinInGameplay = Kit.Obj("PumpkinInGameplay", go.transform, new Vector3(0f, 0f, -500f));
		var pumpkin = Kit.Visual("Pumpkin", pumpkinInGameplay.transform, new Vector3(0f, 1f, 0f));
		var trigger = pumpkin.AddComponent<BoxCollider>();
		trigger.size = new Vector3(3f, 1.6f, 3f);
		trigger.isTrigger = true;
		pumpkin.AddComponent<Pumpkin>();
		easter.pumpkinInGameplay = pumpkinInGameplay;
	}

	/// <summary>The spoot (checkpoint flag) the collectors Instantiate: a prefab, out of the scene.</summary>
	static Spoot BuildSpootPrefab()
	{
		var go = Kit.Obj("Spoot");
		var spoot = go.AddComponent<Spoot>();
		spoot.size = 4.5f;
		spoot.positive = true;
		var sign = Kit.Visual("SpootSign", go.transform, new Vector3(0f, 0.05f, 0f));
		sign.transform.localScale = new Vector3(4.5f, 1f, 4.5f);
		sign.AddComponent<MeshSpoot>();
		spoot.sign = sign;
		spoot.choragiew = Kit.Visual("SpootFlag", go.transform, new Vector3(0f, 2f, 0f));
		Host.MarkAsPrefab(go);
		return spoot;
	}

	// ---- HUD and steering --------------------------------------------------------------------

	static GameObject hud;
	static GameObject pauseMenu;
	static GameObject endGame;
	static GameObject endGameTutorial;
	static GameObject gameplayHint;

	/// <summary>
	/// The steering camera far below the world; in front of it (10 m) the HUD (GuiManager.GuiObject:
	/// timer, score, pause, bullet time, extra time, score pop-ups and the steering overlay on the
	/// steering layer), the pause menu and the end-of-round panels. TouchSteering, AccleSteering,
	/// GuiManager and GameplayGui sit on the camera object, which stays active.
	/// </summary>
	static void BuildSteeringAndHud()
	{
		var go = Kit.Obj("SteeringCamera", root, new Vector3(0f, -1000f, 0f));
		go.SetActive(false); // as LevelsAndEnviros
		SteeringCamera = go.AddComponent<Camera>();
		SteeringCamera.fieldOfView = 60f;
		var cam = go.transform;

		hud = Kit.Obj("Hud", cam);
		hud.AddComponent<Hud>();
		var h = hud.transform;

		// Steering overlay (TouchSteering raycasts layer 12 through parentCamera).
		var gasPedal = Pad("GasPedal", h, new Vector3(8.6f, -3f, 10f), new Vector2(1.6f, 2.6f), "gasPedal");
		var gasMin = Kit.Obj("GasMin", gasPedal.transform, new Vector3(0f, -1.3f, 0f));
		var gasMax = Kit.Obj("GasMax", gasPedal.transform, new Vector3(0f, 0.3f, 0f));
		var reverse = Pad("ReverseBrake", h, new Vector3(6.4f, -4.2f, 10f), new Vector2(1.6f, 1.2f), "rdb");
		var rdbSwapper = reverse.AddComponent<button_mesh_swapper>();
		var handbrake = Pad("Handbrake", h, new Vector3(-8.6f, -1.2f, 10f), new Vector2(2f, 1.4f), "handBreak");
		var turnLeft = Pad("TurnLeft", h, new Vector3(-8.6f, -4f, 10f), new Vector2(1.8f, 1.6f), "turnLeft");
		var turnRight = Pad("TurnRight", h, new Vector3(-6.2f, -4f, 10f), new Vector2(1.8f, 1.6f), "turnRight");
		var arrows = Pad("ArrowControls", h, new Vector3(0.5f, -4.6f, 10f), new Vector2(6f, 1f), "arrowControls");
		var arrowMin = Kit.Obj("ArrowMin", arrows.transform, new Vector3(-3f, 0f, 0f));
		var arrowMax = Kit.Obj("ArrowMax", arrows.transform, new Vector3(3f, 0f, 0f));
		var leftPrint = Kit.Visual("LeftAccelPrint", h, new Vector3(-9.5f, 1f, 10f));
		var rightPrint = Kit.Visual("RightAccelPrint", h, new Vector3(9.5f, 1f, 10f));
		var fingerPrint = Kit.Visual("GasFingerPrint", h, new Vector3(8.6f, -3f, 10.05f)).AddComponent<FingerPrint>();

		// Menu buttons of the HUD (TalvemexInputManager, layer 8).
		GameplayButton("PauseButton", h, new Vector3(-9.3f, 5f, 10f), GameplayButtonType.PAUSE, "II");
		Label(Kit.Button<ChangeCameraButton>("ChangeCameraButton", h, new Vector3(-7.6f, 4.9f, 10f)).transform, "CAMERA");
		var timeShift = Kit.Button<TimeShiftButton>("TimeShiftButton", h, new Vector3(9.3f, 4.9f, 10f));
		Label(timeShift.transform, "BULLET TIME");
		var timeShiftInfo = Kit.Text("TimeShiftInfo", h, new Vector3(0f, 1.2f, 10f), "BULLET TIME: everything slows down while the stock lasts");
		timeShift.info = timeShiftInfo.gameObject;
		var extraTime = Kit.Button<ExtraTimeButton>("ExtraTimeButton", h, new Vector3(7.6f, 4.9f, 10f));
		Label(extraTime.transform, "+10 s");

		var bulletStock = Kit.Text("BulletTimeStock", h, new Vector3(9.3f, 3.8f, 10f));
		bulletStock.gameObject.AddComponent<GameplayScoreText>().type = GameplayScoreTextType.TIMESHIFT;
		var sign = Kit.Obj("TimeShiftSign", h, new Vector3(9.3f, 2.8f, 10f)).AddComponent<TimeShiftSign>();
		sign.meshSpot = Kit.Visual("TimeShiftSignFill", sign.transform).AddComponent<MeshSpoot>();
		sign.meshSpotInvert = Kit.Visual("TimeShiftSignBack", sign.transform).AddComponent<MeshSpoot>();
		var refill = Kit.Obj("TimeShiftRefill", h, new Vector3(8.6f, 2f, 10f)).AddComponent<TimeLeftForTimeShift>();
		refill.min = Kit.Text("TimeShiftRefillMinutes", refill.transform, new Vector3(-0.5f, 0f, 0f));
		refill.vibrator = Kit.Text("TimeShiftRefillColon", refill.transform, new Vector3(0f, 0f, 0f));
		refill.sec = Kit.Text("TimeShiftRefillSeconds", refill.transform, new Vector3(0.5f, 0f, 0f));

		// The round clock and the score.
		var timer = Kit.Visual("Timer", h, new Vector3(0f, 4.8f, 10f));
		timer.AddComponent<MeshSpoot>();
		timer.AddComponent<Timer>().time_for_gameplay = 30f;
		var score = Kit.Text("DriftScore", h, new Vector3(-3f, 5f, 10f));
		score.gameObject.AddComponent<GameplayScoreText>().type = GameplayScoreTextType.DRIFT;

		// Score pop-ups (GameplayScore.allert0/1): points on the pop-up, the bonus on its child.
		gameplayScore.allert0 = Allert("DriftAllert", h, new Vector3(0f, 2.8f, 10f));
		gameplayScore.allert1 = Allert("ParkingAllert", h, new Vector3(0f, 2f, 10f));

		var steering = go.AddComponent<TouchSteering>();
		TouchSteering = steering;
		steering.parentCamera = SteeringCamera;
		steering.gasPedal = gasPedal.transform;
		steering.gasMin = gasMin.transform;
		steering.gasMax = gasMax.transform;
		steering.turnLeftButton = turnLeft.transform;
		steering.turnRightButton = turnRight.transform;
		steering.arrowControls = arrows.transform;
		steering.arrowMin = arrowMin.transform;
		steering.arrowMax = arrowMax.transform;
		steering.steeringWheel = arrows.transform;
		steering.extraTimeButton = extraTime;
		steering.gasPedal_fingerPrint = fingerPrint;
		steering.leftAccelPrint = leftPrint.GetComponent<Renderer>();
		steering.rightAccelPrint = rightPrint.GetComponent<Renderer>();
		steering.Objects_for_Acceleration_Mode = new[] { leftPrint, rightPrint };
		steering.Objects_for_Button_Mode = new[] { turnLeft, turnRight, arrows };
		steering.gas100 = new Color(0.1f, 1f, 0.2f, 1f);
		steering.gas50 = new Color(1f, 0.8f, 0.1f, 1f);
		steering.gas0 = new Color(0.3f, 0.3f, 0.3f, 1f);
		steering.AccelPrintColor = new Color(0.2f, 0.6f, 1f, 1f);
		go.AddComponent<AccleSteering>();

		var gui = go.AddComponent<GuiManager>();
		gui.GuiObject = hud;
		gui.scoreObject = score.gameObject;
		gui.RDB_Buttons = new[] { rdbSwapper };
		gui.sizeSteeringWheel = 1f;

		var gameplayGui = go.AddComponent<GameplayGui>();
		gameplayGui.TimeShiftButton = timeShift.gameObject;

		// Pause menu (GameplayManager.PauseMenu): resume or leave the round.
		pauseMenu = Kit.Obj("PauseMenu", cam);
		Kit.Text("PauseTitle", pauseMenu.transform, new Vector3(0f, 2.5f, 10f), "PAUSE");
		GameplayButton("ResumeButton", pauseMenu.transform, new Vector3(-2f, 0f, 10f), GameplayButtonType.PAUSE, "RESUME");
		GameplayButton("ExitButton", pauseMenu.transform, new Vector3(2f, 0f, 10f), GameplayButtonType.EXIT, "EXIT");

		// End of a round (GameplayManager.EndGame / EndGameIfTutorial): on to the summary.
		endGame = Kit.Obj("EndGame", cam);
		Kit.Text("EndGameTitle", endGame.transform, new Vector3(0f, 2.5f, 10f), "ROUND OVER");
		GameplayButton("ContinueButton", endGame.transform, new Vector3(0f, 0f, 10f), GameplayButtonType.SUMMARY, "CONTINUE");
		endGameTutorial = Kit.Obj("EndGameTutorial", cam);
		Kit.Text("TutorialDoneTitle", endGameTutorial.transform, new Vector3(0f, 2.5f, 10f), "TUTORIAL COMPLETE");
		GameplayButton("TutorialContinueButton", endGameTutorial.transform, new Vector3(0f, 0f, 10f), GameplayButtonType.SUMMARY, "CONTINUE");

		// The hint shown during a round (GameplayManager.TutorialTextInGameplay).
		gameplayHint = Kit.Text("GameplayHint", cam, new Vector3(0f, 3.6f, 10f), "DRIFT THROUGH THE CHECKPOINTS").gameObject;

		GameplayManager.PauseMenu = pauseMenu;
		GameplayManager.EndGame = endGame;
		GameplayManager.EndGameIfTutorial = endGameTutorial;
		GameplayManager.TutorialTextInGameplay = gameplayHint;
		GameplayManager.Gui = hud;
		GameplayManager.GameplayGui = hud;

		// Out of a round none of these show.
		hud.SetActive(false);
		pauseMenu.SetActive(false);
		endGame.SetActive(false);
		endGameTutorial.SetActive(false);
		gameplayHint.SetActive(false);
	}

	static Allert Allert(string name, Transform parent, Vector3 localPosition)
	{
		var text = Kit.Text(name, parent, localPosition);
		Kit.Text(name + "Bonus", text.transform, new Vector3(1.5f, 0f, 0f));
		return text.gameObject.AddComponent<Allert>();
	}

	// ---- summary screen ----------------------------------------------------------------------

	/// <summary>
	/// The summary screen: a menu viewpoint high above the origin whose continue pages
	/// (ContinueMenuControler; pages are its siblings) show the results, a new season's
	/// qualification and the video offers, then lead to the main menu.
	/// </summary>
	static void BuildSummaryScreen()
	{
		SummaryScreen = MainScene.AddViewpoint("SummaryScreen", new Vector3(0f, 40f, -20f), Quaternion.identity);
		SummaryScreen.dontTouchCar = false;
		SummaryScreen.super_fast_camera = true;
		var v = SummaryScreen.transform;

		var controllerGo = Kit.Obj("SummaryPages", v, new Vector3(0f, 0f, 3f));
		SummaryPages = controllerGo.AddComponent<ContinueMenuControler>();
		var summary = controllerGo.AddComponent<SummaryControler>();
		SummaryScreen.continueMenuControler = SummaryPages;

		// Page 1: the round's results.
		var results = Page("ResultsPage", v, NotificationTypeInMenu.DEFAULT, true);
		var r = results.transform;
		Kit.Text("ResultsTitle", r, new Vector3(0f, 1.2f, 0f), "RESULTS");
		summary.OnTimeAtackObject = Kit.Text("TimeAttackBadge", r, new Vector3(1.8f, 1.2f, 0f), "TIME ATTACK").gameObject;
		StaticScore("DriftPoints", r, new Vector3(-1.5f, 0.7f, 0f), GameplayScoreTextType.DRIFT);
		StaticScore("EarnedCash", r, new Vector3(1.5f, 0.7f, 0f), GameplayScoreTextType.CASH);
		Recount("NewScore", r, new Vector3(-1.5f, 0.1f, 0f), LeaderBoardTextType.NEW, true);
		Recount("BestScore", r, new Vector3(1.5f, 0.1f, 0f), LeaderBoardTextType.CURRENT, true);
		Recount("StarBonus", r, new Vector3(0f, -0.5f, 0f), LeaderBoardTextType.DEAL, false);
		var adThanks = Kit.Obj("AdThanks", r, new Vector3(0f, -0.9f, 0f)).AddComponent<ShowIfInterestitialWasWatched>();
		adThanks.objToShow = Kit.Text("AdThanksText", adThanks.transform, Vector3.zero, "THANKS FOR WATCHING!").gameObject;
		PageButton("ResultsNextButton", r, new Vector3(2f, -1.2f, 0f), ChangeContinueMenuButtonType.NEXT, "NEXT");
		PageButton("SkipButton", r, new Vector3(-2f, -1.2f, 0f), ChangeContinueMenuButtonType.SKIP, "SKIP");

		// Page 2: a season qualified by this round's points.
		var qualification = Page("QualificationPage", v, NotificationTypeInMenu.QUALIFICATION, false);
		Kit.Text("QualificationTitle", qualification.transform, new Vector3(0f, 0.8f, 0f), "YOU QUALIFIED FOR THE NEXT SEASON!");
		PageButton("QualificationNextButton", qualification.transform, new Vector3(2f, -1.2f, 0f), ChangeContinueMenuButtonType.NEXT, "NEXT");

		// Page 3: the video offers (free cash, bullet time) and the bonus for every fifth video.
		var offers = Page("VideoOffersPage", v, NotificationTypeInMenu.ONLOW_TIMESHIFT, false);
		var o = offers.transform;
		Kit.Text("VideoOffersTitle", o, new Vector3(0f, 1.2f, 0f), "WATCH A VIDEO");
		var popUps = offers.gameObject.AddComponent<SalesAndPromoPopUps>();
		var freeCash = Kit.Button<WatchVideo>("FreeCashButton", o, new Vector3(-1.5f, 0.4f, 0f));
		freeCash.reward = WatchVideo.VideoReward.FreeCash;
		Label(freeCash.transform, "FREE CASH");
		popUps.FreeCash = freeCash.gameObject;
		popUps.cashAmount = Kit.Text("FreeCashAmount", freeCash.transform, new Vector3(0f, -0.6f, 0f));
		var freeBullet = Kit.Button<WatchVideo>("FreeBulletTimeButton", o, new Vector3(1.5f, 0.4f, 0f));
		freeBullet.reward = WatchVideo.VideoReward.FreeBulletTime;
		Label(freeBullet.transform, "FILL BULLET TIME");
		popUps.FreeBulletTime = freeBullet.gameObject;

		var bonus = Kit.Obj("VideoBonus", o, new Vector3(0f, -0.5f, 0f)).AddComponent<ExtraBonusesForVideo>();
		bonus.showInfoButton = Kit.Button<ButtonWithDelegate>("VideoBonusInfoButton", bonus.transform, new Vector3(-2f, 0f, 0f));
		Label(bonus.showInfoButton.transform, "?");
		bonus.info = Kit.Text("VideoBonusInfo", bonus.transform, new Vector3(0f, 0.3f, 0f));
		bonus.progress_bar = Kit.Visual("VideoBonusProgress", bonus.transform, new Vector3(0f, -0.2f, 0f));
		PageButton("OffersNextButton", o, new Vector3(2f, -1.2f, 0f), ChangeContinueMenuButtonType.NEXT, "NEXT");

		SummaryPages.Menus = new[] { results, qualification, offers };
	}

	static ObjectOfContinueMenu Page(string name, Transform viewpoint, NotificationTypeInMenu type, bool gameplayEnd)
	{
		var page = Kit.Obj(name, viewpoint, new Vector3(0f, 0f, 3f)).AddComponent<ObjectOfContinueMenu>();
		page.type = type;
		page.GameplayEndMenu = gameplayEnd;
		return page;
	}

	static void PageButton(string name, Transform parent, Vector3 localPosition, ChangeContinueMenuButtonType type, string label)
	{
		var button = Touch<ChangeContinueMenuButton>(name, parent, localPosition, new Vector2(0.9f, 0.4f));
		button.type = type;
		Label(button.transform, label);
	}

	static void StaticScore(string name, Transform parent, Vector3 localPosition, GameplayScoreTextType type)
	{
		var text = Kit.Text(name, parent, localPosition);
		text.gameObject.AddComponent<GamplayStaticScoreText>().type = type;
	}

	/// <summary>A counting number (RecountText) of a leaderboard value, with stars where the type sets them.</summary>
	static void Recount(string name, Transform parent, Vector3 localPosition, LeaderBoardTextType type, bool stars)
	{
		var text = Kit.Text(name, parent, localPosition);
		var go = text.gameObject;
		// RecountText first: its OnEnable takes the TextMesh before LeaderBoardRecountText runs it.
		go.AddComponent<RecountText>().text = text;
		if (stars)
		{
			var starsComponent = go.AddComponent<Stars>();
			starsComponent.stars = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				starsComponent.stars[i] = Kit.Visual(name + "Star" + (i + 1), go.transform, new Vector3(-0.3f + 0.3f * i, -0.25f, 0f));
			}
		}
		go.AddComponent<LeaderBoardRecountText>().type = type;
	}

	// ---- tutorial screen ---------------------------------------------------------------------

	/// <summary>
	/// The tutorial screen (CameraManager.tutorial) where season 0's PLAY leads: how to drive, then
	/// PLAY or "don't show again".
	/// </summary>
	static void BuildTutorialScreen()
	{
		TutorialScreen = MainScene.AddViewpoint("TutorialScreen", new Vector3(40f, 40f, -20f), Quaternion.identity);
		TutorialScreen.dontTouchCar = true;
		TutorialScreen.super_fast_camera = true;
		var panel = Kit.Obj("TutorialPanel", TutorialScreen.transform, new Vector3(0f, 0f, 3f)).transform;
		Kit.Text("TutorialTitle", panel, new Vector3(0f, 1.2f, 0f), "HOW TO DRIFT");
		Kit.Text("TutorialHowTo", panel, new Vector3(0f, 0.5f, 0f), "Hold GAS, tilt to steer, pull the HANDBRAKE to kick the rear out.\nDrive through every checkpoint.");
		GameplayButton("TutorialPlayButton", panel, new Vector3(-1.2f, -0.8f, 0f), GameplayButtonType.PLAY, "PLAY");
		GameplayButton("DontShowAgainButton", panel, new Vector3(1.2f, -0.8f, 0f), GameplayButtonType.DONTSHOW, "DON'T SHOW AGAIN");
	}

	// ---- links with the menu side ------------------------------------------------------------

	static void Connect()
	{
		GameplayManager.summaryContinueMenu = SummaryPages;

		var gameManager = MainScene.GameManager != null ? MainScene.GameManager : Find<GameManager>();
		if (gameManager != null)
		{
			if (gameManager.LevelsAndEnvirosContainer == null) gameManager.LevelsAndEnvirosContainer = LevelsAndEnviros;
			if (gameManager.CameraStearing == null) gameManager.CameraStearing = SteeringCamera.gameObject;
		}

		// The HUD's buttons are touched through the steering camera; it goes first so a HUD button
		// wins over whatever the menu cameras see behind it.
		var input = MainScene.Input != null ? MainScene.Input : Find<TalvemexInputManager>();
		if (input != null)
		{
			var cameras = new List<Camera> { SteeringCamera };
			if (input.cameras != null) cameras.AddRange(input.cameras);
			input.cameras = cameras.ToArray();
		}

		var cameraManager = MainScene.CameraManager != null ? MainScene.CameraManager : Find<CameraManager>();
		if (cameraManager != null)
		{
			if (cameraManager.summaryScreen == null) cameraManager.summaryScreen = SummaryScreen;
			if (cameraManager.tutorial == null) cameraManager.tutorial = TutorialScreen;
		}

		// After the last page the summary leads to the main menu.
		var mainMenu = MainScene.MainMenu;
		if (mainMenu == null)
		{
			var menu = Find<MainMenuManager>();
			if (menu != null) mainMenu = menu.MainMenu;
		}
		SummaryPages.cameraOnEnd = mainMenu;
	}
}
