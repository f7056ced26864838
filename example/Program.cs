// The host: registers the two scenes the scripts name, loads the loading scene, runs frames until
// the main menu is up, then performs the player's actions given as arguments. It holds no game
// logic: it builds scenes, feeds input and prints.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

public static class Program
{
	/// <summary>A leading `dev` argument: MainScene builds GameManager with devVersion on.</summary>
	public static bool Dev;
	/// <summary>A leading `edit` argument: the scene runs with Application.isPlaying false.</summary>
	public static bool Edit;

	const int FramesPerSecond = 60;
	/// <summary>Frames a player lets pass after a tap or key, so menus settle before the next one.</summary>
	const int SettleFrames = 60;
	/// <summary>Upper bound for the loading scene (LoadingLevel needs about 800 frames).</summary>
	const int LoadingFrameLimit = 3000;

	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

	public static int Main(string[] args)
	{
		Console.OutputEncoding = new UTF8Encoding(false);
		int first = 0;
		while (first < args.Length && (args[first] == "edit" || args[first] == "dev"))
		{
			if (args[first] == "edit") Edit = true;
			if (args[first] == "dev") Dev = true;
			first++;
		}

		Host.PrefsPath = Path.Combine(Directory.GetCurrentDirectory(), "game.prefs");
		Host.EditMode = Edit;
		Host.RegisterScene("loading", LoadingScene.Build);
		Host.RegisterScene("main", MainScene.Build);

		if (Edit)
		{
			// The editor opens the scene itself; nothing plays, so there is no loading screen.
			Host.LoadScene("main");
			Frames(10);
		}
		else
		{
			Host.LoadScene("loading");
			int frames = 0;
			while (!MainScene.Loaded && frames < LoadingFrameLimit && !Host.QuitRequested)
			{
				Host.RunFrame();
				frames++;
			}
			if (!MainScene.Loaded)
			{
				Console.WriteLine("the main scene did not load");
				return 1;
			}
			// The menu camera glides to the main menu viewpoint.
			Frames(SettleFrames);
		}
		Console.WriteLine("ready");

		for (int i = first; i < args.Length && !Host.QuitRequested; i++)
		{
			Perform(args[i]);
		}
		if (!Host.QuitRequested)
		{
			Frames(10);
		}
		if (Host.QuitRequested)
		{
			Console.WriteLine("quit");
		}
		return 0;
	}

	/// <summary>Runs n frames, stopping early when the game asked to quit.</summary>
	public static void Frames(int n)
	{
		for (int i = 0; i < n && !Host.QuitRequested; i++)
		{
			Host.RunFrame();
		}
	}

	static int SecondsToFrames(string s)
	{
		float seconds = float.Parse(s, Inv);
		return Mathf.Max(1, Mathf.RoundToInt(seconds * FramesPerSecond));
	}

	static void Perform(string action)
	{
		string[] parts = action.Split(':');
		string verb = parts[0];
		try
		{
			switch (verb)
			{
				case "tap":
					Touch(Arg(parts, 1), 0);
					break;
				case "hold":
					Touch(Arg(parts, 1), parts.Length > 2 ? SecondsToFrames(parts[2]) : FramesPerSecond);
					break;
				case "key":
					Key(Arg(parts, 1), parts.Length > 2 ? SecondsToFrames(parts[2]) : 1);
					break;
				case "tilt":
					// tilt:X:0 leaves the device tilted (for the following actions) until the next tilt.
					bool keep = parts.Length > 2 && float.Parse(parts[2], Inv) <= 0f;
					Tilt(float.Parse(Arg(parts, 1), Inv), keep ? 0 : parts.Length > 2 ? SecondsToFrames(parts[2]) : FramesPerSecond);
					break;
				case "type":
					Host.TypeText(action.Substring("type:".Length));
					Frames(SettleFrames / 2);
					break;
				case "wait":
					Frames(SecondsToFrames(Arg(parts, 1)));
					break;
				case "screen":
					Screen();
					break;
				case "show":
					Show(Arg(parts, 1));
					break;
				case "swipe":
					Swipe(Arg(parts, 1), float.Parse(Arg(parts, 2), Inv));
					break;
				default:
					Console.WriteLine("unknown action " + action);
					break;
			}
		}
		catch (FormatException)
		{
			Console.WriteLine("bad action " + action);
		}
	}

	static string Arg(string[] parts, int i)
	{
		if (parts.Length <= i) throw new FormatException();
		return parts[i];
	}

	// ---- objects -----------------------------------------------------------------------------

	/// <summary>Every GameObject of the scene, inactive ones too, in creation order.</summary>
	static List<GameObject> AllObjects()
	{
		var list = new List<GameObject>();
		foreach (var o in Host.SceneObjects())
		{
			if (o != null) list.Add(o);
		}
		return list;
	}

	/// <summary>
	/// The object with that name; one a camera shows wins over other active namesakes, and an active
	/// one over inactive ones.
	/// </summary>
	public static GameObject Find(string name)
	{
		NameLevelTiles();
		GameObject active = null, inactive = null;
		var cameras = ActiveCameras();
		foreach (var go in AllObjects())
		{
			if (go.name != name) continue;
			if (go.activeInHierarchy)
			{
				if (Seen(go, cameras)) return go;
				if (active == null) active = go;
			}
			else if (inactive == null)
			{
				inactive = go;
			}
		}
		return active != null ? active : inactive;
	}

	/// <summary>The first component of type T in the scene, on inactive objects too.</summary>
	public static T FindComponent<T>() where T : Component
	{
		foreach (var go in AllObjects())
		{
			var c = go.GetComponent<T>();
			if (c != null) return c;
		}
		return null;
	}

	/// <summary>
	/// The level tiles are instantiated from one prefab ("LevelTile(Clone)"); the host names each
	/// after the number it shows, so a player can name them ("Level1", "Level2" ...).
	/// </summary>
	static void NameLevelTiles()
	{
		foreach (var go in AllObjects())
		{
			if (!go.name.StartsWith("LevelTile(")) continue;
			var tile = go.GetComponent<ChooseLevel>();
			if (tile != null && tile.level != null) go.name = "Level" + (tile.level.id + 1);
		}
	}

	static List<Camera> ActiveCameras()
	{
		var cameras = new List<Camera>();
		foreach (var c in UnityEngine.Object.FindObjectsOfType(typeof(Camera)))
		{
			var camera = c as Camera;
			if (camera != null && camera.enabled) cameras.Add(camera);
		}
		return cameras;
	}

	static bool Seen(GameObject go, List<Camera> cameras)
	{
		Vector3 p;
		foreach (var camera in cameras)
		{
			if (MainScene.Sees(camera, go, out p)) return true;
		}
		return false;
	}

	// ---- input -------------------------------------------------------------------------------

	/// <summary>
	/// Touches the screen point of the named object as the camera the game raycasts through sees
	/// it: a Began frame, Stationary frames for a hold, then an Ended frame. Names joined by '+'
	/// ("GasPedal+TurnLeft") are touched at once, one finger each (fingerIds 0, 1, ...).
	/// </summary>
	static void Touch(string names, int holdFrames)
	{
		var positions = new List<Vector2>();
		foreach (var name in names.Split('+'))
		{
			var go = Find(name);
			if (go == null)
			{
				Console.WriteLine("no object " + name);
				return;
			}
			Vector3 point;
			if (!ScreenPointOf(go, out point))
			{
				Console.WriteLine("not on screen " + name);
				return;
			}
			positions.Add(new Vector2(point.x, point.y));
		}
		Host.SetTouches(Fingers(positions, TouchPhase.Began));
		Host.RunFrame();
		for (int i = 0; i < holdFrames && !Host.QuitRequested; i++)
		{
			Host.SetTouches(Fingers(positions, TouchPhase.Stationary));
			Host.RunFrame();
		}
		Host.SetTouches(Fingers(positions, TouchPhase.Ended));
		Host.RunFrame();
		Host.SetTouches();
		if (holdFrames == 0)
		{
			Frames(SettleFrames);
		}
	}

	/// <summary>One touch a position, all in the same phase, finger i at position i.</summary>
	static Touch[] Fingers(List<Vector2> positions, TouchPhase phase)
	{
		var touches = new Touch[positions.Count];
		for (int i = 0; i < touches.Length; i++)
		{
			touches[i] = new Touch(i, positions[i], phase);
		}
		return touches;
	}

	/// <summary>
	/// The steering overlay is touched through TouchSteering.parentCamera; everything else through
	/// the cameras of TalvemexInputManager, the first one whose ray reaches the object (as
	/// FindTouchable picks it), else the first that has it on screen.
	/// </summary>
	static bool ScreenPointOf(GameObject go, out Vector3 point)
	{
		point = Vector3.zero;
		var cameras = new List<Camera>();
		if (go.layer == Kit.SteeringLayer)
		{
			var steering = UnityEngine.Object.FindObjectOfType(typeof(TouchSteering)) as TouchSteering;
			if (steering != null && steering.parentCamera != null) cameras.Add(steering.parentCamera);
		}
		else
		{
			var input = UnityEngine.Object.FindObjectOfType(typeof(TalvemexInputManager)) as TalvemexInputManager;
			if (input != null && input.cameras != null) cameras.AddRange(input.cameras);
		}
		bool found = false;
		foreach (var camera in cameras)
		{
			if (camera == null || !camera.enabled) continue;
			Vector3 p;
			if (!MainScene.Sees(camera, go, out p)) continue;
			RaycastHit hit;
			int mask = go.layer == Kit.SteeringLayer ? 1 << Kit.SteeringLayer : 1 << Kit.TouchLayer;
			if (Physics.Raycast(camera.ScreenPointToRay(p), out hit, 500f, mask) && hit.transform == go.transform)
			{
				point = p;
				return true;
			}
			if (!found)
			{
				point = p;
				found = true;
			}
		}
		return found;
	}

	/// <summary>
	/// One finger drags from the named object's screen point dx pixels sideways over half a second
	/// (Began, Moved frames, Ended), as a player swipes.
	/// </summary>
	static void Swipe(string name, float dx)
	{
		var go = Find(name);
		Vector3 point;
		if (go == null || !ScreenPointOf(go, out point))
		{
			Console.WriteLine((go == null ? "no object " : "not on screen ") + name);
			return;
		}
		const int frames = FramesPerSecond / 2;
		Host.SetTouches(new Touch(0, new Vector2(point.x, point.y), TouchPhase.Began));
		Host.RunFrame();
		for (int i = 1; i <= frames && !Host.QuitRequested; i++)
		{
			Host.SetTouches(new Touch(0, new Vector2(point.x + dx * i / frames, point.y), TouchPhase.Moved));
			Host.RunFrame();
		}
		Host.SetTouches(new Touch(0, new Vector2(point.x + dx, point.y), TouchPhase.Ended));
		Host.RunFrame();
		Host.SetTouches();
	}

	static void Key(string name, int frames)
	{
		KeyCode key;
		if (name.Equals("back", StringComparison.OrdinalIgnoreCase))
		{
			key = KeyCode.Escape;
		}
		else if (!Enum.TryParse(name, true, out key))
		{
			Console.WriteLine("unknown key " + name);
			return;
		}
		Host.SetKey(key, true);
		Frames(frames);
		Host.SetKey(key, false);
		Frames(SettleFrames);
	}

	static void Tilt(float x, int frames)
	{
		Host.Acceleration = new Vector3(x, 0f, -1f);
		if (frames == 0) return;
		Frames(frames);
		Host.Acceleration = new Vector3(0f, 0f, -1f);
	}

	// ---- output ------------------------------------------------------------------------------

	/// <summary>What a player sees: the active texts and buttons in view of an active camera.</summary>
	static void Screen()
	{
		NameLevelTiles();
		var cameras = ActiveCameras();
		foreach (var go in AllObjects())
		{
			if (!go.activeInHierarchy || !Seen(go, cameras)) continue;
			var text = go.GetComponent<TextMesh>();
			if (text != null)
			{
				Console.WriteLine("text: " + go.name + " = " + OneLine(text.text));
			}
			var touchable = go.GetComponent<Touchable>();
			if (touchable != null && touchable.enabled)
			{
				Console.WriteLine("button: " + go.name);
			}
		}
	}

	static string OneLine(string s)
	{
		if (s == null) return string.Empty;
		return s.Replace("\r", "").Replace("\n", "\\n");
	}

	static void Show(string name)
	{
		var go = Find(name);
		if (go == null)
		{
			Console.WriteLine("no object " + name);
			return;
		}
		Console.WriteLine(Describe(go));
		var t = go.transform;
		for (int i = 0; i < t.childCount; i++)
		{
			Console.WriteLine("  " + Describe(t.GetChild(i).gameObject));
		}
	}

	static string Describe(GameObject go)
	{
		var t = go.transform;
		return go.name + " active=" + (go.activeInHierarchy ? "True" : "False") + " pos=" + V(t.position) + " rot=" + V(t.eulerAngles);
	}

	static string V(Vector3 v)
	{
		return "(" + v.x.ToString("0.00", Inv) + ", " + v.y.ToString("0.00", Inv) + ", " + v.z.ToString("0.00", Inv) + ")";
	}
}
